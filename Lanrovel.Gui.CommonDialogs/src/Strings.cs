/*
 * Gives the common dialogs their localized texts; each property looks up its key in the embedded
 * string resources through one shared ResourceManager that is created on first use.
 */
namespace Lanrovel.Gui.CommonDialogs
{
    /// <summary>
    /// The texts of the common dialogs, read from Strings.resx beside this file.
    /// </summary>
    internal static class Strings
    {
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Created lazily on first access. The base name must match the manifest name of the
        /// embedded resources, or lookups throw MissingManifestResourceException.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.CommonDialogs.Strings", typeof(Strings).Assembly));

        /// <summary>
        /// While this is null, every lookup uses the calling thread's current UI culture. Setting
        /// it switches all texts at once, with the neutral resources as the fallback for keys a
        /// culture lacks.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property looks up its text on every read, so a change of Culture shows on the next
        /// access. A key absent from the resources yields null.
        /// </summary>
        internal static string ActiveValue => ResourceManager.GetString("ActiveValue", Culture);
        internal static string Error => ResourceManager.GetString("Error", Culture);
        internal static string ErrorPdo64bit => ResourceManager.GetString("ErrorPdo64bit", Culture);
        internal static string Information => ResourceManager.GetString("Information", Culture);
        internal static string InvalidFileFormat => ResourceManager.GetString("InvalidFileFormat", Culture);
        internal static string Length => ResourceManager.GetString("Length", Culture);
        internal static string NoFreeSpace => ResourceManager.GetString("NoFreeSpace", Culture);
        internal static string NotImported => ResourceManager.GetString("NotImported", Culture);
        internal static string NotImportedTitle => ResourceManager.GetString("NotImportedTitle", Culture);
        internal static string Parameter => ResourceManager.GetString("Parameter", Culture);
        internal static string ParameterAlreadyIncludeInSelection => ResourceManager.GetString("ParameterAlreadyIncludeInSelection", Culture);
        internal static string Unit => ResourceManager.GetString("Unit", Culture);
        internal static string UnknownParameter => ResourceManager.GetString("UnknownParameter", Culture);
        internal static string Warning => ResourceManager.GetString("Warning", Culture);
    }
}
