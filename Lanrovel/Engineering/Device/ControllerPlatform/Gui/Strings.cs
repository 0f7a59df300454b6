namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    /// <summary>
    /// The messages the controller-platform settings dialogs share, read from Strings.resx beside this file.
    /// </summary>
    internal static class Strings
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Engineering.Device.ControllerPlatform.Gui.Strings", typeof(Strings).Assembly));

        internal static string OnlineNecessary => ResourceManager.GetString("OnlineNecessary");
    }
}
