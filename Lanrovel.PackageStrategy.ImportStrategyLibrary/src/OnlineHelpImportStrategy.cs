/*
 * Packages online help described by a revision XML file, which qualifies when its root element is
 * Changes with a Guid id attribute and an integer Version attribute. Import compares that version
 * with the one stored in the manifest properties. When the file is newer or the import is forced,
 * it derives the manifest name, language and per-culture display nodes from the directories above
 * the revision file. It then replaces the package modules with every .chm file in the revision
 * file's directory, their map files, and every .pdf file there. ContainsModule recognizes a file
 * by the id it declares, not by its name.
 */
using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using Lanrovel.Model.Packages;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.SystemManagement.Utilities;

// ReSharper disable once CheckNamespace

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    public class OnlineHelpImportStrategy : DefaultImportStrategy
    {
        /// <summary>
        /// The root element name is compared ordinally and attributes are looked up by exact name,
        /// so case must match.
        /// </summary>
        private const string DocumentElementName = "Changes";
        private const string IdAttributeName = "Guid";
        private const string VersionAttributeName = "Version";

        /// <summary>
        /// Manifest property keys for the language directory name and for the revision version of
        /// the last import, which the next import compares against.
        /// </summary>
        internal const string LanguagePropertyName = "Language";
        internal const string RevisionFileVersionPropertyName = "RevisionFileVersion";

        /// <summary>
        /// Localized first display node for each culture; the invariant culture keeps "Online Help"
        /// as set in GetDisplayNodes.
        /// </summary>
        private readonly Dictionary<CultureInfo, string> onlineHelpTexts = new Dictionary<CultureInfo, string>{
            { new CultureInfo("de-DE"), "Onlinehilfe" },
            { new CultureInfo("en-US"), "Online help" }
        };

        private readonly ITracing tracing;

        public OnlineHelpImportStrategy()
        {
            tracing = SystemManager.GetTracing(this);
        }

        public override bool IsSupported(FileInfo import)
        {
            return IsOnlineHelpRevisionFile(import);
        }

        public override string DisplayName
        {
            get { return PackageStrategy.ImportStrategyLibrary.Properties.Resources.OnlineHelpImportText; }
        }

        public override string ImportFileSelectText
        {
            get { return PackageStrategy.ImportStrategyLibrary.Properties.Resources.OnlineHelpSelectText; }
        }

        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
                throw new ArgumentNullException("package");

            FileInfo revisionFile;
            if (importInfo != null)
            {
                revisionFile = importInfo;
            }
            else
            {
                return new ImportResultObject(importInfo, package, ImportResult.Failed, 
                    PackageStrategy.ImportStrategyLibrary.Properties.Resources.OnlineHelpRevisionFileNotValid);
            }

            RevisionInfo revision = GetRevision(revisionFile);
            if (revision == null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Failed, 
                    PackageStrategy.ImportStrategyLibrary.Properties.Resources.OnlineHelpRevisionFileNotValid);
            }

            // A package that already has modules must carry the same id as the revision file; an
            // empty package takes the revision id further down.
            if (package.Modules.Count > 0 && package.Manifest.Id != revision.Id)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Failed, 
                    PackageStrategy.ImportStrategyLibrary.Properties.Resources.OnlineHelpInvalidPackageId);
            }

            int revisionVersion = 0;
            // A missing or non-numeric stored version counts as 0. So a stored 3 against a file
            // version 4 imports, while 4 against 4 is UpToDate unless forced.
            if (package.Manifest.Properties.Contains(RevisionFileVersionPropertyName) && !int.TryParse(package.Manifest.Properties[RevisionFileVersionPropertyName], out revisionVersion))
                revisionVersion = 0;

            if (revisionVersion < revision.Version || forceImport)
            {
                IPackageManager packageManager = SystemManager.GetService<IPackageManager>();

                DirectoryInfo importDir = revisionFile.Directory;
                if (importDir == null)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Failed, 
                        PackageStrategy.ImportStrategyLibrary.Properties.Resources.OnlineHelpRevisionFileNotValid);
                }

                // The product name is the directory above the one holding the revision file, or
                // empty when there is none.
                string productName = importDir.Parent != null ? importDir.Parent.Name : string.Empty;
                DirectoryStructure displayNodeStructure = GetDisplayNodes(importDir);
                if (displayNodeStructure == null)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Failed, 
                        PackageStrategy.ImportStrategyLibrary.Properties.Resources.OnlineHelpDirectoryStructureInvalid);
                }

                package.Manifest.Id = revision.Id;
                package.Manifest.Content = "Help";
                package.Manifest.InstallStrategyName = "OnlineHelpInstallStrategy";

                // importFile stays null when the manifest already has a name, so the result then
                // names no file.
                string importFile = null;

                if (string.IsNullOrEmpty(package.Manifest.Name))
                {
                    package.Manifest.Name = string.Format(
                        CultureInfo.InvariantCulture, "{0}_{1}_{2}", productName, importDir.Name,
                        displayNodeStructure.Language);

                    // The file name is the whole manifest name plus the package extension, e.g.
                    // "Prod_Help_de" or "Prod_v1.2_Help_de" with any dots kept.
                    importFile = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                                               package.Manifest.Name,
                                               packageManager.PackageFileExtension);
                }

                // Writes the invariant, German and US English node lists built by GetDisplayNodes.
                foreach (CultureInfo culture in displayNodeStructure.Cultures)
                {
                    List<string> displayNodes =
                        new List<string>(displayNodeStructure.GetDisplayNodes(culture));
                    package.Manifest.SetDisplayNodes(displayNodes.ToArray(), culture);
                }

                package.Manifest.Properties[LanguagePropertyName] = displayNodeStructure.Language;
                package.Manifest.Properties[RevisionFileVersionPropertyName] = revision.Version.ToString(CultureInfo.InvariantCulture);

                package.ClearModules();
                // Every module gets the revision number as its major version with minor 0, e.g.
                // revision 4 gives 4.0.
                Version version = new Version(revision.Version, 0);
                // Only the top level of the directory is searched. For Help.chm the files
                // Help_fbMap.xml, Help_DMap.xml, Help_TpMap.xml and Help_dlgMap.xml are added when
                // they exist.
                foreach (FileInfo chmFile in importDir.GetFiles("*.chm"))
                {
                    packageManager.AddModule(package, chmFile, version);

                    //add optional payload files, if they exist (e.g. maps)
                    foreach (string extension in new[]{"_fbMap.xml","_DMap.xml","_TpMap.xml","_dlgMap.xml"})
                    {
                        string fileName = string.Format(CultureInfo.InvariantCulture, "{0}{1}",
                                                        Path.GetFileNameWithoutExtension(chmFile.Name), extension);
                        FileInfo payload = importDir.AddFileName(fileName);

                        if (payload.Exists)
                        {
                            packageManager.AddModule(package, payload, version);
                        }
                    }
                }
                foreach (FileInfo pdfFile in importDir.GetFiles("*.pdf"))
                    packageManager.AddModule(package, pdfFile, version);

                return new ImportResultObject(importInfo, package, ImportResult.FileCreated, importFile);
            }

            return new ImportResultObject(importInfo, package, ImportResult.UpToDate);
        }

        /// <summary>
        /// True only when moduleInfo parses as a revision file with this manifest's id; null
        /// arguments and unreadable files give false.
        /// </summary>
        public override bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo)
        {
            if (packageManifest == null || moduleInfo == null)
                return false;

            FileInfo moduleFile = moduleInfo;
            RevisionInfo revision = GetRevision(moduleFile);
            if (revision != null)
                return revision.Id.Equals(packageManifest.Id);
            return false;
        }

        public override bool ContainsImportFile
        {
            get { return false; } //no import file, because all module files are payload files for the revision file
        }

        /// <summary>
        /// Null or missing files are rejected before GetRevision tries to load them.
        /// </summary>
        private bool IsOnlineHelpRevisionFile(FileInfo importSystemInfo)
        {
            FileInfo revisionFile;
            if (importSystemInfo != null)
            {
                revisionFile = importSystemInfo;
            }
            else
            {
                return false;
            }

            if (!revisionFile.Exists)
                return false;

            return GetRevision(revisionFile) != null;
        }

        private RevisionInfo GetRevision(FileInfo revisionFile)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file
            // references.
            xmlDocument.XmlResolver = null;

            try
            {
                xmlDocument.Load(revisionFile.FullName);

                if (xmlDocument.DocumentElement != null)
                {
                    if (string.CompareOrdinal(xmlDocument.DocumentElement.Name, DocumentElementName) == 0)
                    {
                        string id = xmlDocument.DocumentElement.GetAttribute(IdAttributeName);
                        string version = xmlDocument.DocumentElement.GetAttribute(VersionAttributeName);

                        if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(version))
                        {
                            // An id that is not a valid Guid throws here and is traced; that case,
                            // like a non-integer version, falls through to null.
                            try
                            {
                                Guid parsedId = new Guid(id);

                                int parsedVersion;
                                if (int.TryParse(version, out parsedVersion))
                                {
                                    return new RevisionInfo(parsedId, parsedVersion);
                                }
                            }
                            catch (Exception ex)
                            {
                                //guids may not be in a valid format at this point as data is entered by user
                                tracing.Exception(ex);
                            }
                        }

                    }
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Walks up from the parent of the revision file's directory to the nearest directory named
        /// de or en (ignoring case), collecting the names in between top-down. For a revision file
        /// in en\Drives\Prod\Help the language is en, and the invariant list is Online Help, %en%,
        /// Drives, Prod. Without such an ancestor it returns null, which Import reports as an
        /// invalid directory structure.
        /// </summary>
        private DirectoryStructure GetDisplayNodes(DirectoryInfo importDirectory)
        {
            List<string> displayNodeList = new List<string>();

            // the import file must be in a language directory
            DirectoryInfo currDirectory = importDirectory.Parent;
            while (currDirectory != null &&
                string.Compare("de", currDirectory.Name, StringComparison.OrdinalIgnoreCase) != 0 && 
                string.Compare("en", currDirectory.Name, StringComparison.OrdinalIgnoreCase) != 0)
            {
                displayNodeList.Insert(0, currDirectory.Name);
                currDirectory = currDirectory.Parent;
            }

            if (currDirectory != null)
            {
                displayNodeList.Insert(0, string.Format(CultureInfo.InvariantCulture, "%{0}%", currDirectory.Name));
                displayNodeList.Insert(0, "Online Help");

                DirectoryStructure structure = new DirectoryStructure(currDirectory.Name);
                structure.AddDisplayNodes(CultureInfo.InvariantCulture, displayNodeList);
                // Only the first entry is overwritten in place, which leaves the invariant list
                // intact because AddDisplayNodes stores its own copy.
                foreach (KeyValuePair<CultureInfo, string> onlineHelpText in onlineHelpTexts)
                {
                    displayNodeList[0] = onlineHelpText.Value;
                    structure.AddDisplayNodes(onlineHelpText.Key, displayNodeList);
                }

                return structure;
            }

            return null;
        }

        /// <summary>
        /// Id and version parsed from a revision file; neither can change after construction.
        /// </summary>
        private class RevisionInfo
        {
            public RevisionInfo(Guid id, int version)
            {
                Id = id;
                Version = version;
            }

            public Guid Id { get; }

            public int Version { get; }
        }

        /// <summary>
        /// Holds one display node list per culture plus the language directory name. Adding a
        /// culture again replaces its list, and GetDisplayNodes returns null for a culture never
        /// added.
        /// </summary>
        private class DirectoryStructure
        {
            readonly Dictionary<CultureInfo, List<string>> displayNodeList = new Dictionary<CultureInfo, List<string>>();

            public DirectoryStructure(string language)
            {
                Language = language;
            }

            public void AddDisplayNodes(CultureInfo culture, IEnumerable<string> displayNodes)
            {
                displayNodeList[culture] = new List<string>(displayNodes);
            }

            public IEnumerable<CultureInfo> Cultures
            {
                get { return displayNodeList.Keys; }
            }

            public IEnumerable<string> GetDisplayNodes(CultureInfo culture)
            {
                if (displayNodeList.ContainsKey(culture))
                {
                    return displayNodeList[culture];
                }
                return null;
            }

            public string Language { get; private set; }
        }
    }
}
