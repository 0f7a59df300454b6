/*
 * Gives the print part typed access to strings embedded in its assembly, through one lazily
 * created ResourceManager and a Culture shared by all lookups. Every property reads from the
 * manager afresh, so a change to Culture shows on the next read.
 */
namespace Lanrovel.Gui.Print.Properties
{
    /// <summary>
    /// The strings and images of this part, read from Resources.resx beside this file.
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Created on the first read and reused after that. The base name must match the embedded
        /// resources, or lookups throw.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.Print.Properties.Resources", typeof(Resources).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each string is looked up by a key equal to its property name, and is null if that key is
        /// absent.
        /// </summary>
        internal static string Address => ResourceManager.GetString("Address", Culture);
        internal static string AddressPath => ResourceManager.GetString("AddressPath", Culture);
        internal static string Code => ResourceManager.GetString("Code", Culture);
        internal static string DisplayCode => ResourceManager.GetString("DisplayCode", Culture);
        internal static string Index => ResourceManager.GetString("Index", Culture);
        internal static string Name => ResourceManager.GetString("Name", Culture);
        internal static string Offline => ResourceManager.GetString("Offline", Culture);
        internal static string PageNumber => ResourceManager.GetString("PageNumber", Culture);
        internal static string SubCode => ResourceManager.GetString("SubCode", Culture);
        internal static string SubIndex => ResourceManager.GetString("SubIndex", Culture);
        internal static string Type => ResourceManager.GetString("Type", Culture);
        internal static string Unit => ResourceManager.GetString("Unit", Culture);
        internal static string Value => ResourceManager.GetString("Value", Culture);
        internal static string Version => ResourceManager.GetString("Version", Culture);
    }
}
