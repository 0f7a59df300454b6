namespace Lanrovel.Engineering.CommonResources
{
    /// <summary>
    /// The strings and images of this part, read from EngineeringResources.resx beside this file.
    /// </summary>
    public static class EngineeringResources
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Engineering.CommonResources.EngineeringResources", typeof(EngineeringResources).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        public static System.Drawing.Bitmap LanrovelPrintoutLogo => (System.Drawing.Bitmap)ResourceManager.GetObject("LanrovelPrintoutLogo", Culture);
    }
}
