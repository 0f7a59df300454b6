/*
 * Holds the MDXF import's message texts as constants. The ones containing {0} are composite format
 * strings: formatting MissingElement with "Header" gives "Missing element Header".
 */
namespace SelleVik.Mdxf
{
    /// <summary>
    /// The messages of the MDXF import.
    /// </summary>
    internal static class MdxfResources
    {
        internal const string FileNotFound = "The file \"{0}\" was not found.";

        internal const string UnableToLocateMdxfSchema = "Unable to locate the MDXF schema (MDXF.xsd).";

        internal const string Line = "Line";

        internal const string Position = "Position";

        internal const string MissingElement = "Missing element {0}";

        internal const string MissingOrInvalidEntry = "Missing or invalid entry {0}";
    }
}
