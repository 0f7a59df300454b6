namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    /// <summary>
    /// The images the controller-platform settings dialogs share, read from Resources.resx beside this file (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Engineering.Device.ControllerPlatform.Gui.Resources", typeof(Resources).Assembly));

        internal static System.Drawing.Bitmap message_warning_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_40x40");
    }
}
