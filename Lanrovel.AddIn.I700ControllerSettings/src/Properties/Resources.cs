namespace Lanrovel.AddIn.I700ControllerSettings.Properties
{
    /// <summary>
    /// The strings of the i700 controller settings, read from Resources.resx beside this file (written: the
    /// part's resources are missing; plain texts after the names).
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.AddIn.I700ControllerSettings.Properties.Resources", typeof(Resources).Assembly));

        internal static string PleaseChoose => ResourceManager.GetString("PleaseChoose");
        internal static string TabPageNameControllerSettings => ResourceManager.GetString("TabPageNameControllerSettings");
        internal static string TxtOperationMode2 => ResourceManager.GetString("TxtOperationMode2");
        internal static string TxtOperationMode8 => ResourceManager.GetString("TxtOperationMode8");
        internal static string TxtOperationMode9 => ResourceManager.GetString("TxtOperationMode9");
        internal static string TxtOperationMode10 => ResourceManager.GetString("TxtOperationMode10");
    }
}
