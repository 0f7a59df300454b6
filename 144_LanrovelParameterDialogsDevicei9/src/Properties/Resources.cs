namespace Lanrovel.ParameterDialogs.Devicei900.Properties
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resources.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.Properties.Resources", typeof(Resources).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap message_warning_20x20 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_20x20", Culture);
        internal static string resx => ResourceManager.GetString("resx", Culture);
    }
}
