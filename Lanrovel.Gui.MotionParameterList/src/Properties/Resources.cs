/*
 * Supplies the page's one localized text by name through a lazily created ResourceManager, looked
 * up on each read in Culture.
 */
namespace Lanrovel.Gui.MotionParameterList.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The page's texts.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager => resourceManager ?? (resourceManager = new ResourceManager("Lanrovel.Gui.MotionParameterList.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// When null, lookups fall back to the thread's current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>The page's name: Parameter list.</summary>
        internal static string ParameterList => ResourceManager.GetString("ParameterList", Culture);
    }
}
