/*
 * Serves the optimizing pages' bitmaps from their own embedded resource. The Systembus class has
 * the same name, so which Resource a caller gets depends on the caller's namespace. One
 * ResourceManager is created lazily on first access, and every property hands it the shared
 * Culture.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    /// <summary>
    /// The images of the optimizing pages, read from Resource.resx beside this file; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name ties this class to the Optimizing resource file; it must change together
        /// with the namespace, or the lookups fail.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.Optimizing.Resource", typeof(Resource).Assembly));

        /// <summary>
        /// Null means the current UI culture; a value set here sends every image lookup below to
        /// that culture's resources, falling back to the neutral ones where the culture has no
        /// entry.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each getter casts the object found under its key to Bitmap; a missing key gives null,
        /// and an entry of another type throws InvalidCastException.
        /// </summary>
        internal static System.Drawing.Bitmap Interpolation_velocity_825x475 => (System.Drawing.Bitmap)ResourceManager.GetObject("Interpolation_velocity_825x475", Culture);
        internal static System.Drawing.Bitmap Ramp_function_velocity_1_875x475 => (System.Drawing.Bitmap)ResourceManager.GetObject("Ramp_function_velocity_1_875x475", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_L2a_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_L2a_70x55", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_L2b_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_L2b_70x55", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_La_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_La_70x55", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_Lb_70x55 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_Lb_70x55", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_R2a_70x30 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_R2a_70x30", Culture);
        internal static System.Drawing.Bitmap Signal_flow_switch_R2b_70x30 => (System.Drawing.Bitmap)ResourceManager.GetObject("Signal_flow_switch_R2b_70x30", Culture);
        internal static System.Drawing.Bitmap Position_controller_700x375 => (System.Drawing.Bitmap)ResourceManager.GetObject("Position_controller_700x375", Culture);
        internal static System.Drawing.Bitmap Speed_controller_850x375 => (System.Drawing.Bitmap)ResourceManager.GetObject("Speed_controller_850x375", Culture);
    }
}
