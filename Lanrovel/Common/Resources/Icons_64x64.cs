/*
 * Serves four 64x64 bitmaps from this assembly's resources. Each property looks up its own fixed
 * key through one shared ResourceManager, created on first use, and casts the result to Bitmap, so
 * a missing key yields null.
 */
namespace Lanrovel.Common.Resources
{
    /// <summary>
    /// The 64x64 images of the insertion pages, read from Icons_64x64.resx beside this file.
    /// </summary>
    public static class Icons_64x64
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Common.Resources.Icons_64x64", typeof(Icons_64x64).Assembly));

        /// <summary>
        /// Null unless it is set, so lookups follow the current UI culture; assigning it redirects
        /// all four properties at once.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        public static System.Drawing.Bitmap ic_converter_64x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_converter_64x64", Culture);
        public static System.Drawing.Bitmap ic_no_converter_64x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_no_converter_64x64", Culture);
        public static System.Drawing.Bitmap ic_laptop_64x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_laptop_64x64", Culture);
        public static System.Drawing.Bitmap ic_device2_64x64 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_device2_64x64", Culture);
    }
}
