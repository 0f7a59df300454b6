/*
 * Imports an error-hints package from an XML config file whose root element is
 * ErrorHintsPackageConfig. Import parses the config into ErrorHintsPackageConfigData, then reads
 * every *.xml file in the configured import directory as a module and takes its DocumentVersion.
 * It compares names and display nodes with the package manifest, and module names and versions
 * with the package's modules, to decide which modules to add and which to remove. If nothing
 * differs the package is left untouched and reported UpToDate. Otherwise obsolete modules are
 * removed, new or newer ones added, and the manifest is rewritten.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Microsoft.Deployment.WindowsInstaller;
using MsiTableAccess;
using MsiTableAccess.MsiTables;
using Lanrovel.Services.Packages;
using System.Xml.XPath;
using Lanrovel.Services.Configuration;
using Unity;
using DorsaVo;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    public class ErrorHintsImportStrategy : DefaultImportStrategy
    {
        /// <summary>
        /// Parsed form of the package config, filled only by ReadPackageConfig. A successful result
        /// has non-empty TargetLpkFile and ImportDirectory and at least one entry in PackageNames
        /// and in DisplayNodes, so Import indexes them without further checks.
        /// </summary>
        internal class ErrorHintsPackageConfigData
        {
            /// <summary>
            /// Taken from the Name attribute of the root's ImportDirectory element and used by
            /// Import as a DirectoryInfo path, so a relative value resolves against the process
            /// working directory.
            /// </summary>
            internal string ImportDirectory;

            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            internal string TargetLpkFile { get; set; }
            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            internal Dictionary<CultureInfo, string> PackageNames { get; set; }
            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            internal Dictionary<CultureInfo, string[]> DisplayNodes { get; set; }

            public ErrorHintsPackageConfigData()
            {
            }
        }
        
        /// <summary>
        /// Holds the one value Import needs from each module XML: the DocumentVersion attribute of
        /// its DocumentInformation element.
        /// </summary>
        internal class ErrorHintsXmlData
        {
            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            internal Version DocumentVersion { get; set; }

            public ErrorHintsXmlData()
            {
            }
        }

        #region statics

        /// <summary>
        /// Returns true on the first difference between the config and the current manifest,
        /// checking the configured culture names first and then the display-node lists. Import
        /// calls it before changing anything, so it always compares against the manifest as it was
        /// before the import.
        /// </summary>
        private static bool ManifestDataUpdateNeeded(IPackage package, ErrorHintsPackageConfigData errorHintsPackageConfigData)
        {
            foreach (KeyValuePair<CultureInfo, string> kvp in errorHintsPackageConfigData.PackageNames)
            {
                string name = package.Manifest.GetCulturedName(kvp.Key);

                // A culture that has no name in the manifest yet counts as a change.
                if (string.IsNullOrEmpty(name))
                {
                    return true;
                }

                // string.Equals is ordinal and case-sensitive, so "Error Hints" and "error hints"
                // count as different names.
                if (!name.Equals(kvp.Value))
                {
                    return true;
                }
            }

            foreach (KeyValuePair<CultureInfo, string[]> kvp in errorHintsPackageConfigData.DisplayNodes)
            {
                // Wraps the config array so both sides can be compared by index and Count.
                ReadOnlyCollection<string> newNodes = new ReadOnlyCollection<string>(kvp.Value);

                Lanrovel.Engineering.IReadOnlyCollection<string> existingNodes = package.Manifest.GetDisplayNodes(kvp.Key);

                // A culture with no display nodes in the manifest counts as a change.
                if (existingNodes == null)
                {
                    return true;
                }

                // Walks the configured nodes by position. For example, config [Help, Errors]
                // against manifest [Help] reaches i = 1 with existingNodes.Count = 1 and returns
                // true.
                for (int i = 0; i < newNodes.Count; i++)
                {
                    if (i >= existingNodes.Count)
                    {
                        return true;
                    }

                    string newNode = newNodes[i];
                    string existingNode = existingNodes[i];

                    if (!newNode.Equals(existingNode))
                    {
                        return true;
                    }
                }
            }

            // Every configured name and node list matched the manifest.
            return false;
        }

        /// <summary>
        /// A null argument throws, but a missing file and every load or parse failure come back as
        /// an error Result. This lets Import turn them into an Invalid import result instead of an
        /// exception.
        /// </summary>
        private static IResult<ErrorHintsXmlData> ReadErrorHintsXmlData(FileInfo xmlFile)
        {
            if (xmlFile == null)
            {
                throw new ArgumentNullException(nameof(xmlFile));
            }

            if (!xmlFile.Exists)
            {
                return new Result<ErrorHintsXmlData>(null, string.Format(CultureSettings.InvariantSettings, "Error hints file {0} does not exist", xmlFile.FullName));
            }

            ErrorHintsXmlData errorHintsXmlData = new ErrorHintsXmlData();

            // ReSharper disable once CatchAllClause
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(xmlFile.FullName);

                if (xmlDocument.DocumentElement == null)
                {
                    return new Result<ErrorHintsXmlData>(null, "Missing DocumentElement in error hints package config file");
                }

                // The relative XPath matches only a direct child of the root element.
                XmlNode documentInformationNode = xmlDocument.DocumentElement.SelectSingleNode("DocumentInformation");

                if (documentInformationNode == null)
                {
                    return new Result<ErrorHintsXmlData>(null, "Missing DocumentInformation element in error hints package config file");
                }

                if (!(documentInformationNode is XmlElement documentInformationElement))
                {
                    return new Result<ErrorHintsXmlData>(null, "Missing DocumentInformation element in error hints package config file");
                }

                string documentVersion = documentInformationElement.GetAttribute("DocumentVersion");

                if (string.IsNullOrEmpty(documentVersion))
                {
                    return new Result<ErrorHintsXmlData>(null, "Missing DocumentVersion element in error hints package config file");
                }

                // The Version string constructor throws on malformed text and on a single
                // component such as "3". The catch below turns this into an error message.
                errorHintsXmlData.DocumentVersion = new Version(documentVersion);
            }
            catch (Exception x)
            {
                // Covers XmlDocument.Load failures (unreadable or malformed XML) as well as the
                // version parse.
                return new Result<ErrorHintsXmlData>(null, x.Message);
            }

            return new Result<ErrorHintsXmlData>(errorHintsXmlData);
        }
        
        /// <summary>
        /// Expects a root with a Package child and an ImportDirectory child. Package must hold
        /// TargetLpkFile@FullName, one or more Name@Culture and one or more DisplayNodes@Culture
        /// elements. Parsing stops at the first missing or empty piece and returns an error Result
        /// naming it.
        /// </summary>
        private static IResult<ErrorHintsPackageConfigData> ReadPackageConfig(FileInfo packageConfigFile)
        {
            if (packageConfigFile == null)
            {
                throw new ArgumentNullException(nameof(packageConfigFile));
            }

            if (!packageConfigFile.Exists)
            {
                return new Result<ErrorHintsPackageConfigData>(null, string.Format(CultureSettings.InvariantSettings, "Error hints package config file {0} does not exist", packageConfigFile.FullName));
            }

            ErrorHintsPackageConfigData errorHintsPackageConfigData = new ErrorHintsPackageConfigData();
            
            // ReSharper disable once CatchAllClause
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(packageConfigFile.FullName);

                if (xmlDocument.DocumentElement == null)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing DocumentElement in error hints package config file");
                }

                XmlNode packageNode = xmlDocument.DocumentElement.SelectSingleNode("Package");

                if (packageNode == null)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing Package element in error hints package config file");
                }

                XmlNode targetLpkFileNode = packageNode.SelectSingleNode("TargetLpkFile");

                if (targetLpkFileNode == null)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing TargetLpkFile element in error hints package config file");
                }

                if (!(targetLpkFileNode is XmlElement targetLpkFileElement))
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing TargetLpkFile element in error hints package config file");
                }

                errorHintsPackageConfigData.TargetLpkFile = targetLpkFileElement.GetAttribute("FullName");

                if (string.IsNullOrEmpty(errorHintsPackageConfigData.TargetLpkFile))
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Invalid TargetLpkFile in error hints package config file");
                }

                // The Culture values are passed to CultureInfo. A repeated culture makes
                // Dictionary.Add throw, and the outer catch returns that as the error.
                XmlNodeList nameNodes = packageNode.SelectNodes("Name");

                if (nameNodes == null || nameNodes.Count == 0)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing Name element(s) in error hints package config file");
                }

                errorHintsPackageConfigData.PackageNames = new Dictionary<CultureInfo, string>();

                foreach (var node in nameNodes)
                {
                    // Nodes that are not elements are skipped. The count check below then rejects
                    // a list that held none.
                    if (node is XmlElement nameElement)
                    {
                        string culture = nameElement.GetAttribute("Culture");

                        if (string.IsNullOrEmpty(culture))
                        {
                            return new Result<ErrorHintsPackageConfigData>(null, "Missing Culture attribute in Name element in error hints package config file");
                        }

                        // InnerText joins all descendant text and is not trimmed, so whitespace
                        // around the name is kept.
                        string name = nameElement.InnerText;

                        errorHintsPackageConfigData.PackageNames.Add(new CultureInfo(culture), name);
                    }
                }

                if (errorHintsPackageConfigData.PackageNames.Count == 0)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "No valid package name definitions in error hints package config file");
                }

                // Separator for the display-node path held in each DisplayNodes element's text.
                string[] names = { "@" };

                XmlNodeList displayNodesNodes = packageNode.SelectNodes("DisplayNodes");

                if (displayNodesNodes == null || displayNodesNodes.Count == 0)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing DisplayNode element(s) in error hints package config file");
                }

                errorHintsPackageConfigData.DisplayNodes = new Dictionary<CultureInfo, string[]>();

                foreach (var node in displayNodesNodes)
                {
                    if (node is XmlElement displayNodeElement)
                    {
                        string culture = displayNodeElement.GetAttribute("Culture");

                        if (string.IsNullOrEmpty(culture))
                        {
                            return new Result<ErrorHintsPackageConfigData>(null, "Missing Culture attribute in Name element in error hints package config file");
                        }

                        // StringSplitOptions.None keeps empty segments: "Help@Errors" becomes
                        // [Help, Errors], while "Help@@Errors" becomes [Help, "", Errors].
                        string[] displayNodes = displayNodeElement.InnerText.Split(names, StringSplitOptions.None);

                        errorHintsPackageConfigData.DisplayNodes.Add(new CultureInfo(culture), displayNodes);
                    }
                }

                if (errorHintsPackageConfigData.DisplayNodes.Count == 0)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "No valid display node definitions in error hints package config file");
                }

                // ImportDirectory is looked up under the document root, not under Package.
                XmlNode importDirectoryNode = xmlDocument.DocumentElement.SelectSingleNode("ImportDirectory");

                if (importDirectoryNode == null)
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing ImportDirectory element in error hints package config file");
                }

                if (!(importDirectoryNode is XmlElement importDirectoryElement))
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Missing ImportDirectory element in error hints package config file");
                }

                errorHintsPackageConfigData.ImportDirectory = importDirectoryElement.GetAttribute("Name");

                if (string.IsNullOrEmpty(errorHintsPackageConfigData.ImportDirectory))
                {
                    return new Result<ErrorHintsPackageConfigData>(null, "Invalid ImportDirectory in error hints package config file");
                }
            }
            catch (Exception x)
            {
                return new Result<ErrorHintsPackageConfigData>(null, x.Message);
            }

            return new Result<ErrorHintsPackageConfigData>(errorHintsPackageConfigData);
        }


        #endregion

        #region overrides

        /// <summary>
        /// Throws on null, returns false for a missing file, and otherwise accepts any loadable XML
        /// whose root element is ErrorHintsPackageConfig.
        /// </summary>
        public override bool IsSupported(FileInfo import)
        {
            if (import == null)
            {
                throw new ArgumentNullException(nameof(import));
            }

            if (!import.Exists)
            {
                return false;
            }

            return IsErrorHintsPackageConfig(import);
        }

        public override string DisplayName => Resources.ErrorHintsImportText;

        /// <summary>
        /// Only XML files are offered when the user picks the config file.
        /// </summary>
        public override string ImportFilePattern => "*.xml";

        public override string ImportFileSelectText => Resources.ErrorHintsSelectText;

        /// <summary>
        /// Validates the arguments, reads the config, then reads every module XML before changing
        /// the package. A config or module read failure therefore returns Invalid with the package
        /// unchanged.
        /// </summary>
        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            if (importInfo == null)
            {
                throw new ArgumentNullException(nameof(importInfo));
            }

            if (!importInfo.Exists)
            {
                throw new ArgumentException("importInfo does not exists.");
            }

            //Read data config xml
            IResult<ErrorHintsPackageConfigData> packageConfigResult = ReadPackageConfig(importInfo);
            // The error object's text becomes the Invalid message.
            if (packageConfigResult.HasError || packageConfigResult.ResultObject == null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, packageConfigResult.ErrorObject.ToString());
            }


            DirectoryInfo importDirectoryInfo = new DirectoryInfo(packageConfigResult.ResultObject.ImportDirectory);
            // Checked here so that GetFiles below does not run on a missing directory.
            if (!importDirectoryInfo.Exists)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, string.Format(CultureSettings.InvariantSettings, "Import directory {0} not found", importDirectoryInfo.FullName));
            }

            // Computed before any manifest write, so it reflects the package as it was.
            bool manifestUpdateNeeded = ManifestDataUpdateNeeded(package, packageConfigResult.ResultObject);
            Dictionary<FileInfo, ErrorHintsXmlData> errorHintsXmlData = new Dictionary<FileInfo, ErrorHintsXmlData>();
            List<string> modulesToUpdate = new List<string>();

            // Resolved once and used only to add modules.
            IPackageManager pm = SystemManager.GetService<IPackageManager>();

            // Every *.xml in the import directory is treated as a module. One unreadable file
            // aborts the whole import.
            foreach (FileInfo errorHintsXmlFile in importDirectoryInfo.GetFiles("*.xml"))
            {
                //Read all module xmls
                IResult<ErrorHintsXmlData> errorHintsXmlResult = ReadErrorHintsXmlData(errorHintsXmlFile);

                if (errorHintsXmlResult.HasError || errorHintsXmlResult.ResultObject == null)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Invalid, errorHintsXmlResult.ErrorObject.ToString());
                }

                errorHintsXmlData.Add(errorHintsXmlFile, errorHintsXmlResult.ResultObject);

                //Determine if new module or update needed
                IPackageModule module = package.GetModule(errorHintsXmlFile.Name);

                // A module is queued when it is new or when its stored version is lower. For
                // example, stored 1.2 against DocumentVersion 1.3 is queued, while 1.3 against 1.3
                // is not.
                if (module == null || module.Version < errorHintsXmlResult.ResultObject.DocumentVersion)
                {
                    modulesToUpdate.Add(errorHintsXmlFile.Name);
                }
            }

            List<IPackageModule> obsoleteModules = new List<IPackageModule>();

            // Any existing module whose name equals no file name in the import directory is
            // obsolete. The match is ordinal and case-sensitive.
            foreach (IPackageModule module in package.Modules)
            {
                var found = false;

                foreach (FileInfo errorHintsXmlFile in errorHintsXmlData.Keys)
                {
                    if (errorHintsXmlFile.Name.Equals(module.Name))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    obsoleteModules.Add(module);
                }
            }

            // Returns before any modification when names, display nodes and modules all match.
            if (!manifestUpdateNeeded && modulesToUpdate.Count == 0 && obsoleteModules.Count == 0)
            {
                return new ImportResultObject(importInfo, package, ImportResult.UpToDate);
            }

            // Removal happens before adding, and only modules absent from the directory are
            // removed.
            foreach (IPackageModule module in obsoleteModules)
            {
                package.Manifest.RemoveModule(module);
            }

            // Adds only the queued files, passing each file's DocumentVersion as the module
            // version.
            foreach (KeyValuePair<FileInfo, ErrorHintsXmlData> kvp in errorHintsXmlData)
            {
                if (!modulesToUpdate.Contains(kvp.Key.Name))
                {
                    continue;
                }

                pm.AddModule(package, kvp.Key, kvp.Value.DocumentVersion);
            }

            if (package.Modules.Count == 0)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, "Resulting package does not contain any module files");
            }

            
            package.Manifest.Content = @"Help";
            package.Manifest.InstallStrategyName = @"ErrorHintsStrategy";
            package.Manifest.Properties["InstallGuid"] = "true";
            package.Manifest.Version = new Version(package.Manifest.Version.Major, package.Manifest.Version.Minor + 1);

            // The single manifest Name is set only when the config has a name under the LXD.CiEnUs
            // key. Every configured name is still stored per culture below.
            if (packageConfigResult.ResultObject.PackageNames.ContainsKey(LXD.CiEnUs))
            {
                package.Manifest.Name = packageConfigResult.ResultObject.PackageNames[LXD.CiEnUs];
            }

            foreach (KeyValuePair<CultureInfo, string> kvp in packageConfigResult.ResultObject.PackageNames)
            {
                package.Manifest.SetCulturedName(kvp.Key, kvp.Value);
            }

            // The display nodes under the LXD.CiEnUs key also become the invariant-culture display
            // nodes.
            if (packageConfigResult.ResultObject.DisplayNodes.ContainsKey(LXD.CiEnUs))
            {
                package.Manifest.SetDisplayNodes(packageConfigResult.ResultObject.DisplayNodes[LXD.CiEnUs], CultureInfo.InvariantCulture);
            }

            // Records the first entry enumerated as the invariant fallback. ReadPackageConfig
            // guarantees at least one entry, so this is non-null after the loop.
            string[] invariantDisplayNodes = null;
            foreach (KeyValuePair<CultureInfo, string[]> kvp in packageConfigResult.ResultObject.DisplayNodes)
            {
                if (invariantDisplayNodes == null)
                {
                    invariantDisplayNodes = kvp.Value;
                }

                package.Manifest.SetDisplayNodes(kvp.Value, kvp.Key);
            }

            // Without an LXD.CiEnUs entry, the first enumerated culture's nodes become the
            // invariant ones.
            if (!packageConfigResult.ResultObject.DisplayNodes.ContainsKey(LXD.CiEnUs))
            {
                package.Manifest.SetDisplayNodes(invariantDisplayNodes, CultureInfo.InvariantCulture);
            }

            // The config's TargetLpkFile value is passed as the message of the Ok result.
            return new ImportResultObject(importInfo, package, ImportResult.Ok, packageConfigResult.ResultObject.TargetLpkFile);
        }

        public override bool ContainsImportFile => false;

        #endregion

        #region helpers



        /// <summary>
        /// Any load failure, including malformed XML or an unreadable file, yields false. Only the
        /// root element name is compared, ordinally and case-sensitively.
        /// </summary>
        private static bool IsErrorHintsPackageConfig(FileInfo file)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(file.FullName);

                if (xmlDocument.DocumentElement == null)
                {
                    return false;
                }

                return xmlDocument.DocumentElement.Name.Equals("ErrorHintsPackageConfig");
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
