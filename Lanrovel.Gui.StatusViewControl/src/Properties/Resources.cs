/*
 * Gives the status view typed access to its strings embedded in the assembly. The class sits in
 * the Lanrovel.Gui.StatusViewControl namespace, yet the manager's base name carries .Properties,
 * and only that base name decides which resources are read. All properties share one lazily
 * created manager and the Culture property, and each read looks the string up again.
 */
namespace Lanrovel.Gui.StatusViewControl
{
    /// <summary>
    /// The strings of the status view, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until the first string is read.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// If the base name matches no embedded resources, the first GetString throws
        /// MissingManifestResourceException rather than returning null.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.StatusViewControl.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// When null, lookups use the current UI culture of the calling thread, so strings read on
        /// different threads can differ in language.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string ActiveProtection => ResourceManager.GetString("ActiveProtection", Culture);
        internal static string ApplicationChanged => ResourceManager.GetString("ApplicationChanged", Culture);
        internal static string ApplicationRunning => ResourceManager.GetString("ApplicationRunning", Culture);
        internal static string ApplicationStopped => ResourceManager.GetString("ApplicationStopped", Culture);
        internal static string ControllerDisabled => ResourceManager.GetString("ControllerDisabled", Culture);
        internal static string ControllerEnabled => ResourceManager.GetString("ControllerEnabled", Culture);
        internal static string DriveFault => ResourceManager.GetString("DriveFault", Culture);
        /// <summary>
        /// The A, B and AB variants are separate keys, and nothing here combines them. Each must
        /// exist in the resources, or its property returns null.
        /// </summary>
        internal static string DriveFaultA => ResourceManager.GetString("DriveFaultA", Culture);
        internal static string DriveFaultAB => ResourceManager.GetString("DriveFaultAB", Culture);
        internal static string DriveFaultB => ResourceManager.GetString("DriveFaultB", Culture);
        internal static string Error => ResourceManager.GetString("Error", Culture);
        internal static string FavoritesOnlyWAPProtection => ResourceManager.GetString("FavoritesOnlyWAPProtection", Culture);
        internal static string FolderDescriptionChanged => ResourceManager.GetString("FolderDescriptionChanged", Culture);
        internal static string FullWAPProtection => ResourceManager.GetString("FullWAPProtection", Culture);
        internal static string NoConnection => ResourceManager.GetString("NoConnection", Culture);
        internal static string NoConnectionNoDescription => ResourceManager.GetString("NoConnectionNoDescription", Culture);
        internal static string NoDeviceDescription => ResourceManager.GetString("NoDeviceDescription", Culture);
        internal static string NoWAPProtection => ResourceManager.GetString("NoWAPProtection", Culture);
        internal static string NotYetIdentified => ResourceManager.GetString("NotYetIdentified", Culture);
        internal static string ParametersetChanged => ResourceManager.GetString("ParametersetChanged", Culture);
        internal static string ParametersetSaved => ResourceManager.GetString("ParametersetSaved", Culture);
        internal static string STOActive => ResourceManager.GetString("STOActive", Culture);
        internal static string STOActiveA => ResourceManager.GetString("STOActiveA", Culture);
        internal static string STOActiveAB => ResourceManager.GetString("STOActiveAB", Culture);
        /// <summary>
        /// Its key ends in a lowercase b, unlike its three siblings. ResourceManager lookups are
        /// case-sensitive by default, so the resource entry must carry the same casing.
        /// </summary>
        internal static string STOActiveb => ResourceManager.GetString("STOActiveb", Culture);
        internal static string UnexactDeviceDescription => ResourceManager.GetString("UnexactDeviceDescription", Culture);
    }
}
