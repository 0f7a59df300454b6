namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resource.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer.Resource", typeof(Resource).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string PdIdQuickStop => ResourceManager.GetString("PdIdQuickStop", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_La_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_La_70x55", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_Lb_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_Lb_70x55", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_R2a_70x30 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_R2a_70x30", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_R2b_70x30 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_R2b_70x30", Culture);
        internal static System.Drawing.Bitmap Table_positioning_switch_0_50x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Table_positioning_switch_0_50x55", Culture);
        internal static System.Drawing.Bitmap Table_positioning_switch_1_50x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Table_positioning_switch_1_50x55", Culture);
        internal static System.Drawing.Bitmap Table_positioning_switch_2_50x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Table_positioning_switch_2_50x55", Culture);
        internal static System.Drawing.Bitmap Table_positioning_switch_3_50x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Table_positioning_switch_3_50x55", Culture);
        internal static System.Drawing.Bitmap Table_positioning_switch_4_50x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Table_positioning_switch_4_50x55", Culture);
        internal static System.Drawing.Bitmap Technology_application_1125x850 => (System.Drawing.Bitmap)ResourceManager.GetObject("Technology_application_1125x850", Culture);
        internal static string TooltipIdentMInertia => ResourceManager.GetString("TooltipIdentMInertia", Culture);
        internal static string resx => ResourceManager.GetString("resx", Culture);
    }
}
