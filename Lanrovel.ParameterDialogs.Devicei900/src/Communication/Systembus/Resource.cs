/*
 * Serves the Systembus dialogs' texts and two bitmaps from an embedded resource, through one
 * ResourceManager that is created on first use. Every getter passes the shared Culture and looks
 * its key up again on each read, so a change to Culture applies to the next read.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resource.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name must equal the embedded resource's full name, the namespace plus Resource;
        /// if the namespace or the file moves without it, the lookups throw
        /// MissingManifestResourceException.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus.Resource", typeof(Resource).Assembly));

        /// <summary>
        /// While this is null, the lookups use the calling thread's current UI culture.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string Master => ResourceManager.GetString("Master", Culture);
        internal static string ReloadMatrixData => ResourceManager.GetString("ReloadMatrixData", Culture);
        internal static string Slave => ResourceManager.GetString("Slave", Culture);
        internal static string SystembusDevices => ResourceManager.GetString("SystembusDevices", Culture);
        internal static string TaSpecific => ResourceManager.GetString("TaSpecific", Culture);
        internal static string ThisDevice => ResourceManager.GetString("ThisDevice", Culture);
        internal static string Timestamp => ResourceManager.GetString("Timestamp", Culture);
        internal static string Torque => ResourceManager.GetString("Torque", Culture);
        internal static string ValueDiffersFactorySettings => ResourceManager.GetString("ValueDiffersFactorySettings", Culture);
        /// <summary>
        /// GetObject returns null for a missing key, and the cast then yields null rather than
        /// throwing.
        /// </summary>
        internal static System.Drawing.Bitmap ic_refresh_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_refresh_32x32", Culture);
        internal static System.Drawing.Bitmap message_info_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_info_40x40", Culture);
    }
}
