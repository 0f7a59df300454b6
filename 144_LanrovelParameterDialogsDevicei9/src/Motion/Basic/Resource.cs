namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resource.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.Resource", typeof(Resource).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap Following_error_325x300 => (System.Drawing.Bitmap)ResourceManager.GetObject("Following_error_325x300", Culture);
        internal static string NotSupportedByApplication => ResourceManager.GetString("NotSupportedByApplication", Culture);
        internal static string SetVelocity => ResourceManager.GetString("SetVelocity", Culture);
        internal static System.Drawing.Bitmap message_info_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_info_40x40", Culture);
        internal static System.Drawing.Bitmap reference_1_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("reference_1_16x16", Culture);
        internal static System.Drawing.Bitmap reference_2_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("reference_2_16x16", Culture);
        internal static string resx => ResourceManager.GetString("resx", Culture);
        internal static System.Drawing.Bitmap stop_ramp2_300x225 => (System.Drawing.Bitmap)ResourceManager.GetObject("stop_ramp2_300x225", Culture);
    }
}
