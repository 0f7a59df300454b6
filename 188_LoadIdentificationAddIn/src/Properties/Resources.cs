namespace LoadIdentificationAddIn.Properties
{
    /// <summary>
    /// The strings of the load identification add-in, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("LoadIdentificationAddIn.Properties.Resources", typeof(Resources).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string NichtZugeordnet => ResourceManager.GetString("NichtZugeordnet", Culture);
        internal static string ScopeDelayWarnung => ResourceManager.GetString("ScopeDelayWarnung", Culture);
        internal static string ScopeStartWarnung => ResourceManager.GetString("ScopeStartWarnung", Culture);
    }
}
