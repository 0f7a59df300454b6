/*
 * Exposes dialog texts as internal string properties. Each property is a GetString lookup by a
 * fixed key through one shared ResourceManager, which is created on first use.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    /// <summary>
    /// The texts the controller-platform settings dialogs share, read from Strings.resx beside this file
    /// (plain texts after the names).
    /// </summary>
    internal static class Strings
    {
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name must equal the embedded resource's full name, namespace included; a
        /// mismatch makes every property throw MissingManifestResourceException on first read.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Engineering.Device.ControllerPlatform.Gui.Strings", typeof(Strings).Assembly));

        /// <summary>
        /// No culture is passed, so the text comes from the current thread's UI culture, falling
        /// back through parent cultures to the neutral resources; a key with no entry returns null,
        /// not an empty string.
        /// </summary>
        internal static string OnlineNecessary => ResourceManager.GetString("OnlineNecessary");
        internal static string PdIdTechnologyApplicationCiAAdvanced => ResourceManager.GetString("PdIdTechnologyApplicationCiAAdvanced");
        internal static string PdIdTechnologyApplicationElectronicGearbox => ResourceManager.GetString("PdIdTechnologyApplicationElectronicGearbox");
        internal static string PdIdTechnologyApplicationSpeedControl => ResourceManager.GetString("PdIdTechnologyApplicationSpeedControl");
        internal static string PdIdTechnologyApplicationSyncAndCorrection => ResourceManager.GetString("PdIdTechnologyApplicationSyncAndCorrection");
        internal static string PdIdTechnologyApplicationTablePositioning => ResourceManager.GetString("PdIdTechnologyApplicationTablePositioning");
        internal static string PdIdTechnologyApplicationWinderDancer => ResourceManager.GetString("PdIdTechnologyApplicationWinderDancer");
        internal static string PdIdTechnologyApplicationWinderTension => ResourceManager.GetString("PdIdTechnologyApplicationWinderTension");
    }
}
