/*
 * Supplies this part's localized strings, each looked up by name through one lazily created
 * ResourceManager with the Culture set here.
 */
namespace Lanrovel.Implementations.DialogsService.Properties
{
    /// <summary>
    /// The strings and images of this part, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Created on first access and reused afterwards; lookups succeed only if the base name
        /// matches the embedded resource's full name.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Implementations.DialogsService.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// When null, GetString falls back to the current UI culture.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read performs a fresh lookup, so a Culture change applies to the next read.
        /// </summary>
        internal static string RequiredLicenseNotInstalled => ResourceManager.GetString("RequiredLicenseNotInstalled", Culture);
        internal static string EASYLicenseCaption => ResourceManager.GetString("EASYLicenseCaption", Culture);
    }
}
