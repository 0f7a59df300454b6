namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resource.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.Resource", typeof(Resource).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static System.Drawing.Bitmap Friction_compensation_1450x350 => (System.Drawing.Bitmap)ResourceManager.GetObject("Friction_compensation_1450x350", Culture);
        internal static string M => ResourceManager.GetString("M", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_La_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_La_70x55", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_Lb_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_Lb_70x55", Culture);
        internal static string Unit => ResourceManager.GetString("Unit", Culture);
        internal static string i => ResourceManager.GetString("i", Culture);
        internal static System.Drawing.Bitmap ic_ta_winder_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_winder_100x100", Culture);
        internal static string resx => ResourceManager.GetString("resx", Culture);
    }
}
