namespace Lanrovel.Gui.DeviceTree.Properties {
    /// <summary>
    ///   The device tree's texts (written for the build: the part's resources are missing).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Gui.DeviceTree.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }



        internal static string LicenseEasyAdvancedRequired => ResourceManager.GetString("LicenseEasyAdvancedRequired", Culture);

        internal static string OfflineDevices => ResourceManager.GetString("OfflineDevices", Culture);

        internal static string OfflineDevicesWithCommunicationPath => ResourceManager.GetString("OfflineDevicesWithCommunicationPath", Culture);

        internal static string OnlineDevicesFolder => ResourceManager.GetString("OnlineDevicesFolder", Culture);

        internal static string Removelink => ResourceManager.GetString("Removelink", Culture);

        internal static string Rename => ResourceManager.GetString("Rename", Culture);

        internal static string SelectLinksTooltip => ResourceManager.GetString("SelectLinksTooltip", Culture);
    }
}
