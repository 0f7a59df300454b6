/*
 * Exposes the add-in's texts as properties that each pass their own name to the ResourceManager on
 * every read, so a text follows the current UI culture at the moment it is read; a name that the
 * embedded Strings resources lack yields null instead of an exception.
 */
namespace Lanrovel.AddIn.DeviceI700
{
    /// <summary>
    /// The add-in's texts (written for the build: the part's string resources are missing).
    /// </summary>
    internal static class Strings
    {
        private static readonly System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("Lanrovel.AddIn.DeviceI700.Strings", typeof(Strings).Assembly);

        internal static string NotSupported => ResourceManager.GetString("NotSupported");

        internal static string LoadLanrovelDefaultSetting => ResourceManager.GetString("LoadLanrovelDefaultSetting");

        internal static string DeleteLogbook => ResourceManager.GetString("DeleteLogbook");

        internal static string HintDeleteLogbook => ResourceManager.GetString("HintDeleteLogbook");

        internal static string IODiagnosisTitle => ResourceManager.GetString("IODiagnosisTitle");
    }
}
