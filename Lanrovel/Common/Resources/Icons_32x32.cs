/*
 * Serves 32x32 bitmaps from this assembly's resources through one lazily created ResourceManager.
 * Each property is a thin lookup: it passes its own fixed key and the shared Culture to GetObject,
 * then casts the result to Bitmap. Adding an icon therefore means adding an entry to the resource
 * data and a property with the same key.
 */
namespace Lanrovel.Common.Resources
{
    /// <summary>
    /// The strings and images of this part, read from Icons_32x32.resx beside this file.
    /// </summary>
    public static class Icons_32x32
    {
        /// <summary>
        /// Null until the first icon is requested; the ?? in ResourceManager creates it then, and
        /// it is kept for as long as the static class lives.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name is the namespace plus the class name, which is how the compiled resources
        /// are named in the assembly; renaming or moving the resources without changing this string
        /// makes every property below throw MissingManifestResourceException.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Common.Resources.Icons_32x32", typeof(Icons_32x32).Assembly));

        /// <summary>
        /// Shared by all properties of this class and null by default, in which case lookups use
        /// the current UI culture; because it is static, a change affects every later lookup.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// The key string and the property name are kept identical, but only the string matters to
        /// the lookup, and a key without an entry returns null instead of throwing.
        /// </summary>
        public static System.Drawing.Bitmap ic_center_cursor_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_center_cursor_32x32", Culture);
        public static System.Drawing.Bitmap ic_copy_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_copy_32x32", Culture);
        public static System.Drawing.Bitmap ic_login_logout_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_login_logout_32x32", Culture);
        public static System.Drawing.Bitmap ic_edit_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_edit_32x32", Culture);
        public static System.Drawing.Bitmap ic_export_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_export_32x32", Culture);
        public static System.Drawing.Bitmap ic_cursor_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_cursor_32x32", Culture);
        public static System.Drawing.Bitmap ic_enable_start_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_enable_start_32x32", Culture);
        public static System.Drawing.Bitmap ic_import_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_import_32x32", Culture);
        public static System.Drawing.Bitmap ic_file_open_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_file_open_32x32", Culture);
        public static System.Drawing.Bitmap ic_inhibit_stop_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_inhibit_stop_32x32", Culture);
        public static System.Drawing.Bitmap ic_manual_scale_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_manual_scale_32x32", Culture);
        public static System.Drawing.Bitmap ic_print_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_print_32x32", Culture);
        public static System.Drawing.Bitmap ic_refresh_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_refresh_32x32", Culture);
        public static System.Drawing.Bitmap ic_save_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_save_32x32", Culture);
        public static System.Drawing.Bitmap ic_search_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_search_32x32", Culture);
        public static System.Drawing.Bitmap ic_setting_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_setting_32x32", Culture);
        public static System.Drawing.Bitmap ic_start_warning_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_start_warning_32x32", Culture);
        public static System.Drawing.Bitmap ic_upload_oscilloscope_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_upload_oscilloscope_32x32", Culture);
        public static System.Drawing.Bitmap ic_apply_factory_setting_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_apply_factory_setting_32x32", Culture);
        public static System.Drawing.Bitmap ic_write_value_from_device_to_linked_offline_device_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_write_value_from_device_to_linked_offline_device_32x32", Culture);
        public static System.Drawing.Bitmap ic_write_value_from_linked_offline_device_to_device_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_write_value_from_linked_offline_device_to_device_32x32", Culture);
    }
}
