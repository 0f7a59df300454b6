using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Schema;
using DorsaVo;

namespace LanrovelDocumentPackage
{
    /// <summary>The files of one LXD document: the main document, its string tables by culture and its data files.</summary>
    public class LXDFileStructure
    {
        public LXDFileStructure(string mainDocumentPath)
        {
            this.MainDocumentPath = mainDocumentPath;
        }

        public string MainDocumentPath { get; }

        public Dictionary<CultureInfo, string> StringTablePathList { get; } = new Dictionary<CultureInfo, string>();

        public List<string> DataFilePathList { get; } = new List<string>();

        /// <summary>
        /// The structure of an LXD file: the string tables LXDWriter writes beside it
        /// ("Name.de-DE.lxd", in its folder or in a folder named after the culture).
        /// </summary>
        public static LXDFileStructure IdentifyLXDFileStructure(string mainDocumentPath)
        {
            LXDFileStructure structure = new LXDFileStructure(mainDocumentPath);
            string directory = Path.GetDirectoryName(Path.GetFullPath(mainDocumentPath));
            string pattern = Path.GetFileNameWithoutExtension(mainDocumentPath) + ".*." + LXD.StandardFileExtension;
            foreach (string file in Directory.GetFiles(directory, pattern, SearchOption.AllDirectories))
            {
                string culture = Path.GetExtension(Path.GetFileNameWithoutExtension(file)).TrimStart('.');
                structure.StringTablePathList[new CultureInfo(culture)] = file;
            }

            return structure;
        }

        /// <summary>Checks the main document and the string tables against a schema.</summary>
        public static void Validate(LXDFileStructure lxdFileStructure, XmlSchema schema, LxdValidationOptions options)
        {
            LXDValidator.Validate(lxdFileStructure.MainDocumentPath, schema, options);
            foreach (string stringTable in lxdFileStructure.StringTablePathList.Values)
            {
                LXDValidator.Validate(stringTable, schema, options);
            }
        }
    }
}
