namespace Lanrovel.AddIn.Information {
    /// <summary>
    ///   The add-in's texts (written for the build: the part's resources are missing).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.AddIn.Information.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string TabPageNameInformation {
            get {
                return ResourceManager.GetString("TabPageNameInformation");
            }
        }
    }
}
