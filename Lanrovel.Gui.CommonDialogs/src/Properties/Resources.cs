/*
 * Gives the common dialogs typed, read-only access to the strings and bitmaps stored in this
 * assembly under the resource base name Lanrovel.Gui.CommonDialogs.Properties.Resources. Every
 * property looks up its entry through one shared, lazily created ResourceManager and passes
 * Culture, so changing Culture affects every later read.
 */
namespace Lanrovel.Gui.CommonDialogs.Properties
{
    /// <summary>
    /// The strings and images of the common dialogs, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read; after that the same manager is reused.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.CommonDialogs.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// While this is null, the ResourceManager looks entries up for the current UI culture.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string Code => ResourceManager.GetString("Code", Culture);
        /// <summary>
        /// Each bitmap is cast from GetObject, so an entry that is missing gives null.
        /// </summary>
        internal static System.Drawing.Bitmap doubleLeft => (System.Drawing.Bitmap)ResourceManager.GetObject("doubleLeft", Culture);
        internal static System.Drawing.Bitmap down_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("down_32x32", Culture);
        internal static System.Drawing.Bitmap export_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("export_32x32", Culture);
        internal static System.Drawing.Bitmap import_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("import_32x32", Culture);
        internal static System.Drawing.Bitmap left_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("left_32x32", Culture);
        internal static System.Drawing.Bitmap right_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("right_32x32", Culture);
        internal static System.Drawing.Bitmap up_32x32 => (System.Drawing.Bitmap)ResourceManager.GetObject("up_32x32", Culture);
        internal static System.Drawing.Bitmap update => (System.Drawing.Bitmap)ResourceManager.GetObject("update", Culture);
    }
}
