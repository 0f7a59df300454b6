/*
 * Imports a device or device-module description file (.ldp) into a package, together with any
 * extra module files and properties listed in an XML file of the same base name beside it. Import
 * opens the file through LDP, checks that its first main document is a device or device-module
 * document, and reads the extra content through GetAdditionalContent. It then decides whether
 * anything is new: the main file or any extra module missing from the package, or older there.
 * Only then does it rewrite the manifest through SetPackageManifest, clear the package's modules
 * and add them again. The package manager and the strategy manager are taken from the injected
 * properties, which fill themselves on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;
using LanrovelDocumentPackage;
using DorsaVo;
using Unity;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    /// Package strategy rereading Device Descriptions packages.
    /// </summary>
    public class DeviceDescriptionImportStrategy : DefaultImportStrategy
    {
        /// <summary>
        /// Backing fields for the injectable properties below; null until a setter runs or
        /// injection fills them.
        /// </summary>
        private IPackageManager packageManager;
        private IPackageStrategyManager packageStrategyManager;
        private Services.Configuration.IConfiguration configuration;

        /// <summary>
        /// One extra module read from the XML file beside the import: the file to add, the version
        /// to register it with, and the properties to put on the added module.
        /// </summary>
        private class ModuleInfo
        {
            readonly Dictionary<string, string> properties = new Dictionary<string, string>();

            public ModuleInfo(FileInfo moduleFile, Version version)
            {
                ModuleFile = moduleFile;
                Version = version;
            }

            public FileInfo ModuleFile
            {
                get;
            }

            public Version Version
            {
                get;
            }

            public IEnumerable<KeyValuePair<string, string>> Properties => properties;

            public void AddProperty(string name, string value)
            {
                // Uses the indexer, so a repeated name overwrites the earlier value: the last
                // value read wins.
                properties[name] = value;
            }
        }

        /// <summary>
        /// Everything read from the XML file beside the import: the extra modules, in file order,
        /// and the properties to copy into the package manifest.
        /// </summary>
        private class AdditionalPackageContent
        {
            private readonly List<ModuleInfo> moduleInfos = new List<ModuleInfo>();

            private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

            public IEnumerable<ModuleInfo> ModuleInfos => moduleInfos;

            public IEnumerable<KeyValuePair<string, string>> Properties => properties;

            public void AddModuleInfo(ModuleInfo moduleInfo)
            {
                moduleInfos.Add(moduleInfo);
            }

            public void AddProperty(string name, string value)
            {
                properties[name] = value;
            }
        }

        /// <summary>
        /// Gets or sets the package manager used to add the package modules.
        /// </summary>
        [Dependency]
        public IPackageManager PackageManager
        {
            get
            {
                // First access with nothing set asks SystemManager to inject services into this
                // instance, then returns whatever the field holds afterwards, which may still be
                // null.
                if (packageManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return packageManager;
            }
            set
            {
                packageManager = value;
            }
        }

        /// <summary>
        /// Used to recognise device description files, both in IsSupported and at the start of
        /// Import; it resolves lazily the same way.
        /// </summary>
        [Dependency]
        public IPackageStrategyManager PackageStrategyManager
        {
            get
            {
                if (packageStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return packageStrategyManager;
            }
            set
            {
                packageStrategyManager = value;
            }
        }

        [Dependency]
        public Services.Configuration.IConfiguration Configuration
        {
            get
            {
                if (configuration == null)
                {
                    SystemManager.InjectServices(this);
                }

                return configuration;
            }
            set
            {
                configuration = value;
            }
        }

        /// <inheritdoc/>
        public override bool IsSupported(FileInfo import)
        {
            // Support is decided entirely by the strategy manager, so this strategy accepts
            // exactly the files it calls device descriptions.
            return PackageStrategyManager.IsDeviceDescription(import);
        }

        /// <inheritdoc />
        public override string DisplayName => Resources.DeviceDescriptionImportText;

        /// <inheritdoc />
        public override string ImportFileSelectText => Resources.DeviceDescriptionSelectText;

        /// <inheritdoc/>
        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            // Stays Nothing unless the import branch below runs, so an up-to-date package yields
            // Nothing rather than Error.
            ImportResult importResult = ImportResult.Nothing;

            if (!PackageStrategyManager.IsDeviceDescription(importInfo) || importInfo == null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Error, Resources.DeviceDescriptionNotValid);
            }

            LDP ldp = new LDP();
            // Everything after Open sits in this try, so the early error returns still reach the
            // finally and close the LDP.
            try
            {
                ldp.Open(importInfo.FullName, FileAccess.Read);

                IList<string> mainDocumentNames = ldp.GetMainDocumentNames();
                if (mainDocumentNames.Count == 0)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Error, Resources.DeviceDescriptionNotValid);
                }

                // Only the first main document is used, and its string-table cultures are loaded
                // with it so the localized product names in SetPackageManifest can be read.
                IList<CultureInfo> cultures = ldp.GetCulturesOfStringTables(mainDocumentNames[0]);
                LXD lxd = ldp.GetLXD(mainDocumentNames[0], cultures);

                // Any other document kind, such as an encoder document, is rejected with the same
                // not-valid message.
                if (!lxd.IsDeviceDocument && !lxd.IsDeviceModuleDocument)
                {
                    return new ImportResultObject(importInfo, package, ImportResult.Error, Resources.DeviceDescriptionNotValid);
                }

                bool doImport = forceImport;
                // Read before the version check because the extra modules also take part in
                // deciding whether to import; a malformed XML file or a bad Version attribute
                // throws from here.
                AdditionalPackageContent additionalContent = GetAdditionalContent(importInfo);
                if (!doImport)
                {
                    IPackageModule module = package.GetModule(importInfo.Name);
                    // Example: if the package already holds "Drive.ldp" at 1.2 and the file
                    // reports 1.3, the import goes ahead; at 1.3 or higher it falls through to the
                    // check of the extra modules.
                    doImport = module == null || module.Version < ldp.Version;
                }

                var moduleInfos = additionalContent.ModuleInfos;
                // Materialised once because the list is walked twice, first in the update check
                // and then when the modules are added.
                var moduleArray = moduleInfos as ModuleInfo[] ?? moduleInfos.ToArray();
                if (!doImport)
                {
                    // let's check if some of the additional files need to be updated
                    foreach (var moduleInfo in moduleArray)
                    {
                        // Modules are matched by file name only, so a listed file is looked up the
                        // same way the main file is.
                        IPackageModule module = package.GetModule(moduleInfo.ModuleFile.Name);
                        if (module == null || module.Version < moduleInfo.Version)
                        {
                            doImport = true;
                            break;
                        }
                    }
                }

                if (doImport)
                {
                    // The manifest is rewritten before the modules are replaced; clearing then
                    // removes every old module so that only the current set remains.
                    SetPackageManifest(package, lxd);
                    package.ClearModules();
                    // The main description is registered with the LDP's own version, which the
                    // next run compares against.
                    PackageManager.AddModule(package, importInfo, ldp.Version);

                    foreach (ModuleInfo moduleInfo in moduleArray)
                    {
                        // AddModule returns the created module, so the per-file properties from
                        // the XML land on that module rather than on the manifest.
                        var module = PackageManager.AddModule(package, moduleInfo.ModuleFile, moduleInfo.Version);
                        foreach (var property in moduleInfo.Properties)
                        {
                            module.Properties[property.Key] = property.Value;
                        }
                    }

                    // Package-level properties overwrite manifest entries of the same key; other
                    // existing keys are left as they are.
                    foreach (var property in additionalContent.Properties)
                    {
                        package.Manifest.Properties[property.Key] = property.Value;
                    }

                    importResult = ImportResult.Success;
                }
            }
            finally
            {
                ldp.Close();
            }

            // The id is the import file's base name with ".lpk" appended: "Drive.ldp" gives
            // "Drive.lpk". It is reported even when nothing was imported.
            string deviceId = Path.GetFileNameWithoutExtension(importInfo.Name) + ".lpk";

            return new ImportResultObject(importInfo, package, importResult, deviceId, null);
        }

        /// <summary>
        /// Updates the display name and product family of the given package.
        /// </summary>
        /// <param name="package">Package to init.</param>
        /// <param name="lxd">Lxd instance holding the package information.</param>
        private static void SetPackageManifest(IPackage package, LXD lxd)
        {
            // Content and strategy name are set before the identity is checked, so a document
            // without an identity still gets them, but its name and display nodes stay unchanged.
            LXDIdentity id = null;

            if (lxd.IsDeviceDocument)
            {
                package.Manifest.Content = "DeviceDescription";
                package.Manifest.InstallStrategyName = "DeviceDescriptionStrategy";
                id = lxd.Device.Identity;
            }
            else if (lxd.IsDeviceModuleDocument)
            {
                package.Manifest.Content = "DeviceModuleDescription";
                package.Manifest.InstallStrategyName = "DeviceDescriptionStrategy";
                id = lxd.DeviceModule.Identity;
            }

            if (id == null)
            {
                return;
            }

            package.Manifest.Name = string.Format(CultureInfo.InvariantCulture, "{0} V{1}", id.ProductName, id.ProductRevision);

            // set package culture names
            foreach (CultureInfo culture in lxd.AvailableLocalizations)
            {
                // Each available localization gets the same pattern, with the product name taken
                // from that culture's text and the revision unchanged.
                string name = string.Format(
                    CultureInfo.InvariantCulture,
                    "{0} V{1}",
                    id.ProductNameElement.GetLocalizedCDATA(culture),
                    id.ProductRevision);

                package.Manifest.SetCulturedName(culture, name);
            }

            // An info text of "---" is treated as absent, leaving the family as the only display
            // node.
            if (id.ProductInfoText != "---")
            {
                package.Manifest.SetDisplayNodes(new[] { id.ProductFamily, id.ProductInfoText }, CultureInfo.InvariantCulture);
            }
            else
            {
                package.Manifest.SetDisplayNodes(new[] { id.ProductFamily }, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Tries to load additional packages content files and properties.
        /// </summary>
        /// <param name="importFile">File used for the import.</param>
        private static AdditionalPackageContent GetAdditionalContent(FileInfo importFile)
        {
            // Returns an empty content object when there is no XML file beside the import, so
            // callers never receive null.
            AdditionalPackageContent content = new AdditionalPackageContent();

            // The XML file shares the import file's base name: "Drive.ldp" is paired with
            // "Drive.xml" in the same folder.
            FileInfo packageInfoFile = importFile.Directory.AddFileName(
                string.Format(CultureInfo.InvariantCulture, "{0}.xml", Path.GetFileNameWithoutExtension(importFile.Name)));
            if (!packageInfoFile.Exists || importFile.DirectoryName == null)
            {
                return content;
            }

            XmlDocument xml = new XmlDocument();
            xml.Load(packageInfoFile.FullName);
            // Expected layout: a PackageCreation root, with Files/File elements carrying
            // RelativePath and Version attributes and optional Properties/Property children
            // carrying Name and Value.
            XmlNodeList files = xml.SelectNodes("PackageCreation/Files/File");
            if (files != null)
            {
                foreach (XmlElement file in files)
                {
                    var relativePath = file.GetAttribute("RelativePath");
                    var version = file.GetAttribute("Version");
                    // RelativePath is resolved against the import file's folder; an absolute path
                    // in it is returned unchanged by Path.Combine.
                    var fullPath = Path.Combine(importFile.DirectoryName, relativePath);
                    // An empty or malformed Version attribute makes the Version constructor throw,
                    // which aborts the whole import.
                    var moduleVersion = new Version(version);

                    var moduleInfo = new ModuleInfo(new FileInfo(fullPath), moduleVersion);
                    content.AddModuleInfo(moduleInfo);

                    XmlNodeList properties = file.SelectNodes("Properties/Property");
                    if (properties != null)
                    {
                        foreach (XmlElement property in properties)
                        {
                            var name = property.GetAttribute("Name");
                            var value = property.GetAttribute("Value");
                            moduleInfo.AddProperty(name, value);
                        }
                    }
                }
            }

            // These root-level properties go to the package manifest, not to any module.
            XmlNodeList packageProperties = xml.SelectNodes("PackageCreation/Properties/Property");
            if (packageProperties != null)
            {
                foreach (XmlElement property in packageProperties)
                {
                    var name = property.GetAttribute("Name");
                    var value = property.GetAttribute("Value");
                    content.AddProperty(name, value);
                }
            }

            return content;
        }
    }
}
