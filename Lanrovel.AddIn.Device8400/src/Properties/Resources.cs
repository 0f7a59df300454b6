/*
 * Exposes named text resources as static properties, each looked up by key through one shared
 * ResourceManager over the assembly's embedded resources.
 */
namespace Lanrovel.AddIn.Device8400.Properties
{
    /// <summary>
    /// The export's texts (written for the build: the part's resources are missing).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// GetString returns null when a key is absent from the resource set.
        /// </summary>
        private static readonly System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("Lanrovel.AddIn.Device8400.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Each access queries again with the current UI culture, so a culture change shows on the
        /// next read.
        /// </summary>
        internal static string EnterLoaderPassword => ResourceManager.GetString("EnterLoaderPassword");

        internal static string EnterDownloadPassword => ResourceManager.GetString("EnterDownloadPassword");

        internal static string ExportCapture => ResourceManager.GetString("ExportCapture");

        internal static string ExportFilter => ResourceManager.GetString("ExportFilter");

        internal static string LoaderPassword => ResourceManager.GetString("LoaderPassword");

        internal static string DownloaPassword => ResourceManager.GetString("DownloaPassword");
    }
}
