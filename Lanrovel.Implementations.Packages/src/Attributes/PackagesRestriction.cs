/*
 * Loads per-package rules from XML files shipped inside installed packages and applies them to
 * package loading and installation. ReadPackagesRestrictions gathers the module files of installed
 * packages whose Content is "PackagesAttributes", keeps those whose root element is
 * PackagesRestrictions, and fills one dictionary that maps an Id/Version manifest to a
 * PackageRestriction. GetFilteredDictionary, GetPackageRestriction and OnInstallingPackage read
 * that dictionary lazily on first use, and Reset rebuilds it. Every read also asks the module
 * repository to remove all packages marked Delete, so a reload has side effects beyond refreshing
 * the cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages.Attributes
{
    internal class PackagesRestriction
    {
        #region Fields

        private readonly PackagesAttributes packagesAttributes;
        private readonly ITracing tracing;

        /// <summary>
        /// Null until the first read. After a read it holds the rules of all restriction files,
        /// keyed by manifests built from Id and Version only.
        /// </summary>
        private Dictionary<IPackageManifest, PackageRestriction> packageRestrictions;

        /// <summary>
        /// Root element name that a file must carry to count as a restrictions file. The comparison
        /// is exact and case-sensitive, so any other root makes OpenPackagesRestrictionsFile reject
        /// the file.
        /// </summary>
        private const string PackagesRestrictionsNode = "PackagesRestrictions";

        /// <summary>
        /// Attribute on the root element read by GetPackagesRestrictionsFileVersion. It has the
        /// same text as VersionNode but a different role.
        /// </summary>
        private const string VersionAttribute = "Version";

        /// <summary>
        /// Rule entries are the Package elements directly under the root, and each is read for its
        /// Id, Version and Restriction values.
        /// </summary>
        private const string PackageNode = "Package";
        private const string IdNode = "Id";
        private const string VersionNode = "Version";
        private const string RestrictionNode = "Restriction";

        #endregion

        #region Constructor

#pragma warning disable 1591

        public PackagesRestriction(PackagesAttributes packagesAttributes)
        {
            this.packagesAttributes = packagesAttributes;
            this.tracing = SystemManager.GetTracing(this);
        }

#pragma warning restore 1591

        #endregion

        #region Public Functions

        /// <summary>
        /// Resets the internal restrictions for accessing.
        /// </summary>
        public void Reset()
        {
            // Assigns a new dictionary rather than clearing the old one, and runs the repository
            // removal of Delete-marked packages again.
            this.ReadPackagesRestrictions();
        }

        /// <summary>
        /// Gets the filtered dictionary. All package manifests that should not be load are removed from the dictionary.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <returns>Filtered package dictionary</returns>
        public IPackageDictionary GetFilteredDictionary(IPackageDictionary dictionary)
        {
            if (this.packageRestrictions == null)
            {
                // Lazy load: the first caller pays for finding, parsing and applying every
                // restriction file.
                this.ReadPackagesRestrictions();
            }

            if (this.packageRestrictions == null)
            {
                return dictionary;
            }

            // Removals act on result. Packages with no entry, or with any restriction other than
            // DoNotLoad or Delete, stay in it.
            PackageDictionary result = new PackageDictionary(dictionary as PackageDictionary);

            // Remove all packages that should not be loaded
            foreach (IPackageManifest pm in this.packageRestrictions.Keys)
            {
                // Entries for manifests that are not in result are ignored.
                if (result.ContainsPackage(pm))
                {
                    var restriction = this.packageRestrictions[pm];
                    if (restriction == PackageRestriction.DoNotLoad ||
                        restriction == PackageRestriction.Delete)
                    {
                        result.RemovePackage(pm);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the package restriction of the specified package.
        /// </summary>
        /// <param name="packageManifest">The package manifest.</param>
        /// <returns>Restriction</returns>
        public PackageRestriction GetPackageRestriction(IPackageManifest packageManifest)
        {
            if (this.packageRestrictions == null)
            {
                this.ReadPackagesRestrictions();
            }

            if (this.packageRestrictions != null && this.packageRestrictions.ContainsKey(packageManifest))
            {
                return this.packageRestrictions[packageManifest];
            }
            else
            {
                // Packages without an entry default to Load, so an empty rule set allows
                // everything.
                return PackageRestriction.Load;
            }
        }

        /// <summary>
        /// Determines whether the specified file is a restrictions file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>True if restriction file</returns>
        public static bool IsPackagesRestrictionsFile(FileSystemInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            // Restriction file exists
            if (!file.Exists)
            {
                // Non-existing paths are not restriction files. Existing ones are fully parsed by
                // OpenPackagesRestrictionsFile just to check their root name.
                return false;
            }

            return PackagesRestriction.OpenPackagesRestrictionsFile(file) != null;
        }

        /// <summary>
        /// Gets the version of the packages restrictions file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>Version</returns>
        public Version GetPackagesRestrictionsFileVersion(FileSystemInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            // Restriction file exists
            if (!file.Exists)
            {
                return null;
            }

            XmlDocument xmlDocument = PackagesRestriction.OpenPackagesRestrictionsFile(file);
            if (xmlDocument == null || xmlDocument.DocumentElement == null)
            {
                return null;
            }

            // Read version attribute
            string attributeVersion = xmlDocument.DocumentElement.GetAttribute(PackagesRestriction.VersionAttribute);

            if (string.IsNullOrEmpty(attributeVersion))
            {
                return null;
            }

            try
            {
                return new Version(attributeVersion);
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Read version attribute failed", ex);
            }

            return null;
        }

        #endregion

        #region Internal Functions

        #region IExportHandlers Members

        /// <summary>
        /// Returns a user message only for a Delete entry, formatted with the package name. Any
        /// other restriction, an unknown manifest or a null manifest returns null.
        /// </summary>
        public string OnInstallingPackage(IPackageManifest manifest)
        {
            if (manifest == null)
            {
                return null;
            }

            if (this.packageRestrictions == null)
            {
                this.ReadPackagesRestrictions();
            }

            string result = null;

            if (this.packageRestrictions != null && this.packageRestrictions.ContainsKey(manifest))
            {
                PackageRestriction restriction = this.packageRestrictions[manifest];
                switch (restriction)
                {
                    case PackageRestriction.Delete:
                        // Create result message
                        result = string.Format(
                            CultureSettings.RegionalSettings,
                            Resources.ImportOfDeletedPackage,
                            manifest.Name);
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        #endregion

        #endregion

        #region Properties

        #region Private Properties

        /// <summary>
        /// Gets the module repository.
        /// </summary>
        /// <value>The module repository.</value>
        private IModuleRepository ModuleRepository
        {
            get
            {
                return this.packagesAttributes.ModuleRepository;
            }
        }

        #endregion

        #endregion

        #region Private Functions

        /// <summary>
        /// Opens the packages restrictions file.
        /// </summary>
        /// <param name="restrictionsFile">The restrictions file.</param>
        /// <returns>Open document</returns>
        private static XmlDocument OpenPackagesRestrictionsFile(FileSystemInfo restrictionsFile)
        {
            // Only a FileInfo is accepted, so a DirectoryInfo yields null.
            FileInfo fileInfo = restrictionsFile as FileInfo;
            if (fileInfo == null)
            {
                return null;
            }

            XmlDocument document = new XmlDocument();

            try
            {
                // Any load failure, such as malformed XML or an unreadable file, is swallowed and
                // turned into null, so callers skip a broken file without notice.
                document.Load(fileInfo.FullName);

                // Is PackagesRestrictions document
                if (document.DocumentElement != null &&
                        document.DocumentElement.Name == PackagesRestriction.PackagesRestrictionsNode)
                {
                    return document;
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the packages restrictions.
        /// </summary>
        private void ReadPackagesRestrictions()
        {
            // A fresh dictionary is assigned before scanning, so rules from a previous read never
            // mix with the new ones.
            this.packageRestrictions = new Dictionary<IPackageManifest, PackageRestriction>();

            // Search all module files
            foreach (FileSystemInfo moduleFile in this.GetModuleFiles())
            {
                // Is restriction file
                if (!PackagesRestriction.IsPackagesRestrictionsFile(moduleFile))
                {
                    // IsPackagesRestrictionsFile and ReadRestrictionsFile each parse the file, so
                    // every restriction file is loaded twice. After all files are read, Delete
                    // entries are sent to the repository for removal.
                    continue;
                }

                // Read restrictions
                this.ReadRestrictionsFile(moduleFile);
            }

            // Remove deleted packages
            this.RemoveDeletedPackages();
        }

        /// <summary>
        /// Gets the module files.
        /// </summary>
        /// <returns>Module files</returns>
        private IEnumerable<FileSystemInfo> GetModuleFiles()
        {
            List<FileSystemInfo> result = new List<FileSystemInfo>();

            // Search all installed packages
            foreach (IPackageManifest pm in this.ModuleRepository.GetInstalledPackagesDictionary(true).PackageManifests)
            {
                // Content must equal "PackagesAttributes" exactly. Other packages contribute no
                // files.
                if (pm.Content == null || pm.Content != "PackagesAttributes")
                {
                    // Only packages with packages attributes
                    continue;
                }

                // Get strategy
                IPackageStrategy packageStrategy = PackageStrategyManager.GetStrategy(pm);
                // Packages without a strategy cannot locate their module files, so they are
                // skipped.
                if (packageStrategy == null)
                {
                    continue;
                }

                foreach (IPackageModule module in pm.Modules)
                {
                    // Get module file
                    FileSystemInfo moduleFile = packageStrategy.GetModuleFile(
                        pm, module, this.ModuleRepository.GlobalInstallationFolder);

                    // Each module of a qualifying package yields at most one candidate file.
                    // Whether that file holds restrictions is decided later.
                    if (moduleFile != null)
                    {
                        result.Add(moduleFile);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the restrictions file.
        /// </summary>
        /// <param name="restrictionsFile">The restrictions file.</param>
        private void ReadRestrictionsFile(FileSystemInfo restrictionsFile)
        {
            XmlDocument restrictionsDocument = PackagesRestriction.OpenPackagesRestrictionsFile(restrictionsFile);
            // A plain name in SelectNodes matches only Package children of the root. A rejected
            // file gives a null document, which leaves nodes null, so the file contributes
            // nothing.
            XmlNodeList nodes = restrictionsDocument?.DocumentElement?.SelectNodes(PackagesRestriction.PackageNode);
            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    // An entry with a missing or malformed Id or Version is traced and skipped, and
                    // an unknown restriction value falls back to a default.
                    Guid pmId;
                    Version pmVersion;
                    try
                    {
                        // A missing Id passes null to the Guid constructor, whose
                        // ArgumentNullException is caught as an ArgumentException.
                        pmId = new Guid(PackageHelper.Read(node, PackagesRestriction.IdNode));
                        pmVersion = new Version(
                            PackageHelper.Read(node, PackagesRestriction.VersionNode));
                    }
                    catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is OverflowException)
                    {
                        this.tracing.Exception("Can not read package identity", ex);
                        continue;
                    }
                    string restrictionString = PackageHelper.Read(node, PackagesRestriction.RestrictionNode);

                    PackageRestriction restriction;
                    try
                    {
                        // Parsing ignores case, so "donotload" matches DoNotLoad. A missing value
                        // passes null and ends in the Load fallback. A numeric string such as "7"
                        // parses even if no member has that value.
                        restriction =
                            (PackageRestriction)
                            Enum.Parse(typeof(PackageRestriction), restrictionString, true);
                    }
                    catch (ArgumentException ex)
                    {
                        restriction = PackageRestriction.Load;
                        this.tracing.Exception("Can not read restriction type", ex);
                    }

                    // The same Id and Version appearing twice, in one file or across files, keeps
                    // the rule read last.
                    this.packageRestrictions[new PackageManifest(pmId, pmVersion)] = restriction;
                }
            }
        }

        /// <summary>
        /// Removes the deleted packages.
        /// </summary>
        private void RemoveDeletedPackages()
        {
            // Delete entries are collected first, so the repository is called once with all of
            // them. The call is made even when the list is empty.
            List<IPackageManifest> packageManifests = new List<IPackageManifest>();

            foreach (KeyValuePair<IPackageManifest, PackageRestriction> item in this.packageRestrictions)
            {
                if (item.Value == PackageRestriction.Delete)
                {
                    packageManifests.Add(item.Key);
                }
            }

            this.ModuleRepository.RemovePackages(packageManifests);
        }

        #endregion
    }
}
