using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace SelleVik.Mdxf
{
    /// <summary>
    /// The checks of an MDXF file: the schema MDXF.xsd next to this assembly, and the rules the
    /// schema does not hold.
    /// </summary>
    public static class MdxfValidator
    {
        /// <summary>The name of the schema file next to this assembly.</summary>
        public const string MdxfSchemaFileName = "MDXF.xsd";

        /// <summary>
        /// The MDXF schema found next to this assembly, <c>null</c> where there is none.
        /// </summary>
        public static XmlSchemaSet SearchMdxfSchema()
        {
            string directory = Path.GetDirectoryName(typeof(MdxfValidator).Assembly.Location);
            string schemaFile = directory == null ? null : Path.Combine(directory, MdxfSchemaFileName);
            if (schemaFile == null || !File.Exists(schemaFile))
            {
                return null;
            }

            var schemaSet = new XmlSchemaSet();
            schemaSet.Add(null, schemaFile);
            return schemaSet;
        }

        /// <summary>
        /// The format version (SchemaVersion of the root) must be one of major version 1, the
        /// version the MDXF export writes; a later format is refused.
        /// </summary>
        public static void BeyondSchemaValidation(XmlDocument mdxfXmlDocument)
        {
            string schemaVersion = mdxfXmlDocument.DocumentElement?.GetAttribute("SchemaVersion");
            Version version;
            if (!Version.TryParse(schemaVersion, out version) || version.Major != 1)
            {
                throw new XmlSchemaValidationException("Unsupported MDXF SchemaVersion \"" + schemaVersion + "\"");
            }
        }
    }
}
