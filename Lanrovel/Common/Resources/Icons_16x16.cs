/*
 * Gives typed access to 16x16 bitmaps stored as resources in this assembly. Every property goes
 * through one shared ResourceManager, which is created on first use. Each property asks that
 * manager for the object under its fixed name, using the Culture property, and casts the result to
 * Bitmap.
 */
namespace Lanrovel.Common.Resources
{
    /// <summary>
    /// The strings and images of this part, read from Icons_16x16.resx beside this file.
    /// </summary>
    public static class Icons_16x16
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; it is created there once and reused by
        /// every later call.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name must match the embedded resource's full name, or every icon property
        /// throws MissingManifestResourceException when read.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Common.Resources.Icons_16x16", typeof(Icons_16x16).Assembly));

        /// <summary>
        /// When this is left null, GetObject uses the current thread's UI culture; setting it makes
        /// every icon lookup in this class use that culture instead.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read calls GetObject again. A name with no entry yields null, and an entry of
        /// another type makes the cast throw InvalidCastException, so the string here must match
        /// the resource entry exactly.
        /// </summary>
        public static System.Drawing.Bitmap ic_device_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_device_16x16", Culture);
        public static System.Drawing.Bitmap ic_device_error_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_device_error_16x16", Culture);
        public static System.Drawing.Bitmap ic_device_online_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_device_online_16x16", Culture);
        public static System.Drawing.Bitmap ic_device_online_warning_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_device_online_warning_16x16", Culture);
        public static System.Drawing.Bitmap ic_device_online_without_communication_and_actual_description_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_device_online_without_communication_and_actual_description_16x16", Culture);
        public static System.Drawing.Bitmap ic_directory_open_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_directory_open_16x16", Culture);
        public static System.Drawing.Bitmap ic_enable_start_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_enable_start_16x16", Culture);
        public static System.Drawing.Bitmap ic_import_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_import_16x16", Culture);
        public static System.Drawing.Bitmap ic_start_warning_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_start_warning_16x16", Culture);
        public static System.Drawing.Bitmap ic_device_warning_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_device_warning_16x16", Culture);
        public static System.Drawing.Bitmap ic_drive_command_save_parameterset_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_drive_command_save_parameterset_16x16", Culture);
        public static System.Drawing.Bitmap ic_inhibit_stop_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_inhibit_stop_16x16", Culture);
        public static System.Drawing.Bitmap ic_login_logout_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_login_logout_16x16", Culture);
        public static System.Drawing.Bitmap ic_protected_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_protected_16x16", Culture);
        public static System.Drawing.Bitmap ic_save_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_save_16x16", Culture);
        public static System.Drawing.Bitmap ic_info_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_info_16x16", Culture);
    }
}
