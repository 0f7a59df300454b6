/*
 * Supplies fixed English texts for the datalogger contracts as static properties that return the
 * same literal on every call. CouldNotLoadConfiguration and ErrZooming are messages; the rest are
 * column or field captions.
 */
namespace Lanrovel.Datalogger.Contracts.Model
{
    /// <summary>
    /// The datalogger contracts' texts.
    /// </summary>
    public static class Strings
    {
        public static string CouldNotLoadConfiguration => "The configuration could not be loaded.";

        public static string ErrZooming => "The curves could not be zoomed.";

        public static string ChColumn => "Ch";

        public static string CodeIndex => "Code";

        public static string SubCodeIndex => "Subcode";

        public static string Index => "Index";

        public static string Subindex => "Subindex";
    }
}
