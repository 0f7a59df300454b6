/*
 * Gives typed access to the texts and bitmaps of the c500 dialogs, all served by one
 * ResourceManager for the base name Lanrovel.ParameterDialogs.Devicec500.Resources in this
 * assembly.
 */
namespace Lanrovel.ParameterDialogs.Devicec500
{
    /// <summary>
    /// The strings and images of the c500 dialogs, read from Resources.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until the ResourceManager property is first read.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Creates the manager on first access and returns the stored one after that.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicec500.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Looks the string up by name on every call, in the current UI culture; a missing name
        /// yields null.
        /// </summary>
        internal static string BasicControl => ResourceManager.GetString("BasicControl");
        /// <summary>
        /// The cast needs the stored object to be a Bitmap; a missing name yields null.
        /// </summary>
        internal static System.Drawing.Bitmap c550_front_70x140 => (System.Drawing.Bitmap)ResourceManager.GetObject("c550_front_70x140");
        internal static System.Drawing.Bitmap cxxx_NoModul_1 => (System.Drawing.Bitmap)ResourceManager.GetObject("cxxx_NoModul_1");
        internal static System.Drawing.Bitmap cxxx_NoModul_2 => (System.Drawing.Bitmap)ResourceManager.GetObject("cxxx_NoModul_2");
        internal static System.Drawing.Bitmap cxxx_PROFINET_1_40x70 => (System.Drawing.Bitmap)ResourceManager.GetObject("cxxx_PROFINET_1_40x70");
        internal static System.Drawing.Bitmap cxxx_UnkownModul_1 => (System.Drawing.Bitmap)ResourceManager.GetObject("cxxx_UnkownModul_1");
        internal static System.Drawing.Bitmap EtherCATLogo_80x30 => (System.Drawing.Bitmap)ResourceManager.GetObject("EtherCATLogo_80x30");
        internal static System.Drawing.Bitmap PROFINETLogo_100x50 => (System.Drawing.Bitmap)ResourceManager.GetObject("PROFINETLogo_100x50");
    }
}
