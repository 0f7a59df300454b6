namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    /// <summary>
    /// The images the controller platform's dialogs share, read from Resources.resx beside this
    /// file; the images are blank placeholders.
    /// </summary>
    public static class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Engineering.Device.ControllerPlatform.Gui.Resources", typeof(Resources).Assembly));

        public static System.Drawing.Bitmap message_warning_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_40x40");
        public static System.Drawing.Bitmap RJ45_R_125x125 => (System.Drawing.Bitmap)ResourceManager.GetObject("RJ45_R_125x125");
    }
}
