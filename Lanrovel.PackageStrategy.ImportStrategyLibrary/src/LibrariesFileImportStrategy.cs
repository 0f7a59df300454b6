/*
 * Imports a single .llp libraries file into a package, reading its name, version and display nodes
 * from a sibling XML file with the same base name and a .info extension. The package's single
 * module is replaced, and the manifest rewritten, when the module is missing, older than the info
 * version, or forceImport is set. Otherwise the result is UpToDate. The service properties resolve
 * themselves lazily through SystemManager.InjectServices on first read.
 */
using System;
using System.Globalization;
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

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    public class LibrariesFileImportStrategy : DefaultImportStrategy
    {
        private IPackageManager packageManager;
        private IConfiguration configuration;
        

        /// <summary>
        /// Reading the property while the field is null asks SystemManager to inject this
        /// instance's Dependency properties. The setter then fills the field, so later reads return
        /// it directly.
        /// </summary>
        [Dependency]
        public IPackageManager PackageManager
        {
            get
            {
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
        /// Uses the same lazy injection as PackageManager.
        /// </summary>
        [Dependency]
        public IConfiguration Configuration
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

        #region overrides

        /// <summary>
        /// Throws ArgumentNullException for null through IsLibrariesFile. Otherwise it accepts any
        /// existing file with the .llp extension.
        /// </summary>
        public override bool IsSupported(FileInfo import)
        {
            return IsLibrariesFile(import);
        }

        public override string DisplayName => Resources.LibrariesImportText;

        public override string ImportFileSelectText => Resources.LibrariesSelectText;

        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            ImportResult result = ImportResult.UpToDate;
            FileInfo file = importInfo;

            // A null importInfo already throws inside IsLibrariesFile, so the DirectoryName test
            // only rejects a file with no containing directory.
            if (!IsLibrariesFile(importInfo) || file?.DirectoryName == null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, Resources.LibrariesFileNotValid);
            }

            // For example, C:\libs\Std.llp gives C:\libs\Std.info.
            string infoFileName = string.Format(CultureInfo.InvariantCulture, "{0}.info", Path.GetFileNameWithoutExtension(file.FullName));
            FileInfo infoFile = new FileInfo(Path.Combine(file.DirectoryName, infoFileName));

            if (!infoFile.Exists)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, Resources.LibrariesInfoFileNotExists);
            }

            // Load failures are not caught here and propagate to the caller.
            FileStream stream = infoFile.OpenRead();

            XmlDocument doc = new XmlDocument();
            doc.Load(stream);

            stream.Close();

            XmlElement root = doc.DocumentElement;

            if (root == null)
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, Resources.LibrariesInfoFileNotValid);
            }

            // The element indexer returns the first direct child with that name, or null when
            // there is none.
            XmlElement version = root["Version"];
            XmlElement name = root["Name"];

            if (version == null || string.IsNullOrEmpty(version.InnerText) ||
                name == null || string.IsNullOrEmpty(name.InnerText))
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, Resources.LibrariesInfoFileNotValid);
            }

            // Version.TryParse needs at least major.minor, so "3" fails and makes the import
            // Invalid.
            if (!Version.TryParse(version.InnerText, out Version libsVersion))
            {
                return new ImportResultObject(importInfo, package, ImportResult.Invalid, Resources.LibrariesInfoFileNotValid);
            }

            // The module is keyed by the file name with its extension, for example "Std.llp".
            IPackageModule module = package.GetModule(file.Name);

            // For example, stored module 1.0 against info 1.1 is replaced, while 1.1 against 1.1
            // is replaced only when forceImport is set.
            if (module == null || module.Version < libsVersion || forceImport)
            {
                package.Manifest.Name = name.InnerText;
                package.Manifest.Content= @"Tools";
                package.Manifest.InstallStrategyName = @"LibrariesFileStrategy";
                
                // Each DisplayNodes child holds '@'-separated node text. A missing Lang attribute
                // sets the invariant-culture nodes, and empty segments are kept by Split.
                XmlNodeList displayNodes = root.SelectNodes("DisplayNodes");

                if (displayNodes != null)
                {
                    foreach (XmlElement node in displayNodes)
                    {
                        string lang = node.GetAttribute("Lang");

                        if (string.IsNullOrEmpty(lang))
                        {
                            package.Manifest.SetDisplayNodes(node.InnerText.Split('@'), CultureInfo.InvariantCulture);
                            continue;
                        }

                        try
                        {
                            // A Lang value that names no known culture is skipped silently.
                            CultureInfo ci = CultureInfo.CreateSpecificCulture(lang);
                            package.Manifest.SetDisplayNodes(node.InnerText.Split('@'), ci);
                        }
                        catch (CultureNotFoundException)
                        {
                        }
                    }
                }

                package.ClearModules();
                // ClearModules runs first, so the package ends up holding only this one file at
                // the info version.
                PackageManager.AddModule(package, file, libsVersion);
                result = ImportResult.Ok;
            }

            return new ImportResultObject(importInfo, package, result);
        }

        /// <summary>
        /// Throws on null and returns false for a missing file. The extension test is
        /// case-insensitive, so "STD.LLP" is accepted.
        /// </summary>
        private static bool IsLibrariesFile(FileInfo import)
        {
            if (import == null)
            {
                throw new ArgumentNullException(nameof(import));
            }

            if (!import.Exists)
            {
                return false;
            }

            if (string.Compare(import.Extension, ".llp", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
