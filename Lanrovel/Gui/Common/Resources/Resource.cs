/*
 * Gives typed access to two bitmaps in this assembly's resources. Each property casts the result
 * of a GetObject lookup by a fixed key. The ResourceManager behind them is created on first use,
 * and no culture is passed, so lookups use the current UI culture.
 */
namespace Lanrovel.Gui.Common.Resources
{
    /// <summary>
    /// The common dialog images, read from Resource.resx beside this file (blank placeholders).
    /// </summary>
    public static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.Common.Resources.Resource", typeof(Resource).Assembly));

        public static System.Drawing.Bitmap Horizontal___Closing_level_and_holding_load_active_900x650 => (System.Drawing.Bitmap)ResourceManager.GetObject("Horizontal___Closing_level_and_holding_load_active_900x650");

        public static System.Drawing.Bitmap message_warning_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_40x40");
    }
}
