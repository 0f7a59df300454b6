/*
 * Exposes named strings and one bitmap from the embedded resource set
 * "Lanrovel.Gui.Licenses.Properties.Resources". Each property looks up its key anew on every read,
 * through one lazily created ResourceManager and the Culture setting.
 */
namespace Lanrovel.Gui.Licenses.Properties
{
    /// <summary>
    /// The strings and images of this part, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read, then holds the one manager that every
        /// property uses.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.Licenses.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// When null, lookups use the calling thread's current UI culture.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is absent from the resource set.
        /// </summary>
        internal static string ForInstallation => ResourceManager.GetString("ForInstallation", Culture);
        internal static string LicenseError => ResourceManager.GetString("LicenseError", Culture);
        internal static string LicenseNumber => ResourceManager.GetString("LicenseNumber", Culture);
        internal static string LicenseSaveFailed => ResourceManager.GetString("LicenseSaveFailed", Culture);
        internal static string RemoveLicense => ResourceManager.GetString("RemoveLicense", Culture);
        internal static string RemoveLicenseAcknowledge => ResourceManager.GetString("RemoveLicenseAcknowledge", Culture);
        internal static string TestLicense => ResourceManager.GetString("TestLicense", Culture);
        internal static string ValidityExpired => ResourceManager.GetString("ValidityExpired", Culture);
        internal static string ValidityUnlimited => ResourceManager.GetString("ValidityUnlimited", Culture);
        /// <summary>
        /// GetObject returns object, so the cast expects the entry to be a bitmap; a missing key
        /// gives null, which the cast passes through.
        /// </summary>
        internal static System.Drawing.Bitmap LicenseCertificate => (System.Drawing.Bitmap)ResourceManager.GetObject("LicenseCertificate", Culture);
    }
}
