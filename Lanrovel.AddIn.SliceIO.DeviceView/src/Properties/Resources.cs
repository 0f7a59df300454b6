namespace Lanrovel.AddIn.SliceIO.DeviceView.Properties
{
    /// <summary>
    /// The texts and images of the controls here (written: texts from their names, blank images).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Lanrovel.AddIn.SliceIO.DeviceView.Properties.Resources", typeof(Resources).Assembly));

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Modules => ResourceManager.GetString("Modules", Culture);
    }
}
