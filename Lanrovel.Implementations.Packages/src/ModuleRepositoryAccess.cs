/*
 * Gives callers the installed package manifests and the module files that belong to them, merging
 * a shared module repository with a private one. Each dependency property asks SystemManager to
 * inject services when its field is still null. Module lookups run under one lock: they read the
 * installed dictionary, filtered by restrictions when those are present, and resolve each matching
 * module to a file through a strategy chosen per manifest and the global installation folder. They
 * then append matching files from the private repository. Initialize subscribes to the
 * repository's change event, whose handler invalidates the cached per-content hashes and re-raises
 * the event; Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Services.Packages;
using Unity;

namespace Lanrovel.Implementations.Packages
{
    [Component]
    [CLSCompliant(false)]
    public class ModuleRepositoryAccess : MarshalByRefObject, IModuleRepositoryAccess, IDisposable
    {
        /// <summary>
        /// Guards dictionary reads and module enumeration. Monitor locks are reentrant, so
        /// GetModules can read InstalledPackagesDictionary, which takes the same lock, without
        /// deadlocking.
        /// </summary>
        private readonly object dictionaryLock = new object();

        /// <summary>
        /// Holds one combined hash per Content value, rebuilt lazily by ComputeContentHashs and
        /// locked on itself rather than on dictionaryLock.
        /// </summary>
        private readonly HashValueList contentHashList = new HashValueList();

        /// <summary>
        /// Starts false and is reset by every repository change notification, so the first
        /// ContentHashList read after either point recomputes.
        /// </summary>
        private bool contentHashValid = false;

        private IModuleRepository moduleRepository;
        /// <summary>
        /// When the field is null, the getter asks SystemManager.InjectServices to fill this
        /// instance's dependency properties through their setters, then returns the field. The
        /// other three dependency properties follow the same pattern.
        /// </summary>
        [Dependency]
        public IModuleRepository ModuleRepository
        {
            get
            {
                if (moduleRepository == null)
                {
                    SystemManager.InjectServices(this);
                }
                return moduleRepository;
            }
            set
            {
                moduleRepository = value;
            }
        }

        private IPackagesRestrictions packagesRestrictions;
        [Dependency]
        public IPackagesRestrictions PackagesRestrictions
        {
            get
            {
                if (packagesRestrictions == null)
                {
                    SystemManager.InjectServices(this);
                }
                return packagesRestrictions;
            }
            set
            {
                packagesRestrictions = value;
            }
        }

        private IRepositoryView repositoryView;
        [Dependency]
        public IRepositoryView RepositoryView
        {
            get
            {
                if (repositoryView == null)
                {
                    SystemManager.InjectServices(this);
                }
                return repositoryView;
            }
            set
            {
                repositoryView = value;
            }
        }

        private IPrivateModuleRepository privateModuleRepository;
        [Dependency]
        public IPrivateModuleRepository PrivateModuleRepository
        {
            get
            {
                if (privateModuleRepository == null)
                {
                    SystemManager.InjectServices(this);
                }
                return privateModuleRepository;
            }
            set
            {
                privateModuleRepository = value;
            }
        }

        public IPackageDictionary InstalledPackagesDictionary
        {
            get
            {
                // The restriction service is optional: when it resolves to null, the raw
                // repository dictionary is returned unfiltered.
                lock (dictionaryLock)
                {
                    var dictionary = ReadInstalledPackages();
                    if (PackagesRestrictions != null)
                    {
                        return PackagesRestrictions.GetFilteredDictionary(dictionary);
                    }

                    return dictionary;
                }
            }
        }
        /// <summary>
        /// Content is compared with string ==, which is exact and case-sensitive, so a null
        /// argument selects only manifests whose Content is null.
        /// </summary>
        public Engineering.IReadOnlyCollection<IPackageManifest> GetInstalledPackages(string content)
        {
            List<IPackageManifest> packagesList = new List<IPackageManifest>();
            foreach (var packageManifest in InstalledPackagesDictionary.PackageManifests)
            {
                if (packageManifest.Content == content)
                {
                    packagesList.Add(packageManifest);
                }
            }

            return new Engineering.ReadOnlyCollection<IPackageManifest>(packagesList);
        }

        public event EventHandler InstalledPackagesChanged;

        /// <summary>
        /// These three overloads pass null for what they omit; a null content or filter applies no
        /// such restriction to installed packages.
        /// </summary>
        public ReadOnlyCollection<FileInfo> GetModules(string pattern)
        {
            return GetModules(pattern, null, null);
        }

        public ReadOnlyCollection<FileInfo> GetModules(string pattern, Predicate<IPackageManifest> packageFilter)
        {
            return GetModules(pattern, null, packageFilter);
        }

        public ReadOnlyCollection<FileInfo> GetModules(string pattern, string content)
        {
            return GetModules(pattern, content, null);
        }

        /// <summary>
        /// Installed manifests are narrowed by content, then by the filter, then each module name
        /// is checked against the wildcard pattern. Private manifests are compared with != and no
        /// null check, so a null content includes only private manifests whose Content is null. For
        /// example, the pattern "*.dll" keeps modules whose names contain any character followed by
        /// "dll", because Match does not anchor the expression.
        /// </summary>
        public ReadOnlyCollection<FileInfo> GetModules(string pattern, string content, Predicate<IPackageManifest> packageFilter)
        {
            lock (dictionaryLock)
            {
                var moduleFiles = new List<FileInfo>();
            
                foreach (var packageManifest in InstalledPackagesDictionary.PackageManifests)
                {
                    if (content != null && packageManifest.Content != content)
                    {
                        continue;
                    }

                    if (packageFilter != null && !packageFilter(packageManifest))
                    {
                        continue;
                    }

                    foreach (var module in packageManifest.Modules)
                    {
                        if (!Match(module.Name, pattern))
                        {
                            continue;
                        }

                        // The strategy is looked up for every matching module, not once per
                        // manifest; a manifest without a strategy contributes no files.
                        var strategy = PackageStrategyManager.GetStrategy(packageManifest);
                        if (strategy == null)
                        {
                            continue;
                        }

                        // The strategy may return null for a module, and such modules are dropped
                        // rather than added.
                        var moduleFile = strategy.GetModuleFile(packageManifest, module, this.ModuleRepository.GlobalInstallationFolder);
                        if (moduleFile != null)
                        {
                            moduleFiles.Add(moduleFile);
                        }
                    }
                }

                foreach (var privatePackageManifest in PrivateModuleRepository.PackageManifests)
                {
                    if (privatePackageManifest.Content != content)
                    {
                        continue;
                    }

                    // The private repository applies the name pattern itself, through a predicate
                    // that wraps the same Match used above.
                    foreach (var moduleFile in PrivateModuleRepository.GetPackageModuleFiles(privatePackageManifest,
                        packageModule => Match(packageModule.Name, pattern)))
                    {
                        moduleFiles.Add(moduleFile);
                    }
                }

                return new Engineering.ReadOnlyCollection<FileInfo>(moduleFiles);
            }
        }

        /// <summary>
        /// A null moduleFilter excludes every installed module. The filter is passed unchanged to
        /// the private repository, which decides what a null filter means there.
        /// </summary>
        public ReadOnlyCollection<FileInfo> GetModules(Predicate<IPackageModule> moduleFilter)
        {
            lock (dictionaryLock)
            {
                var moduleFiles = new List<FileInfo>();

                foreach (var packageManifest in InstalledPackagesDictionary.PackageManifests)
                {
                    foreach (var module in packageManifest.Modules)
                    {
                        if (moduleFilter == null || !moduleFilter(module))
                        {
                            continue;
                        }

                        var strategy = PackageStrategyManager.GetStrategy(packageManifest);
                        if (strategy == null)
                        {
                            continue;
                        }

                        var moduleFile = strategy.GetModuleFile(packageManifest, module, this.ModuleRepository.GlobalInstallationFolder);
                        if (moduleFile != null)
                        {
                            moduleFiles.Add(moduleFile);
                        }
                    }
                }

                foreach (var privatePackageManifest in PrivateModuleRepository.PackageManifests)
                {
                    foreach (var moduleFile in PrivateModuleRepository.GetPackageModuleFiles(privatePackageManifest, moduleFilter))
                    {
                        moduleFiles.Add(moduleFile);
                    }
                }
            
                return new Engineering.ReadOnlyCollection<FileInfo>(moduleFiles);
            }
        }

        public ReadOnlyCollection<FileInfo> GetModules(IPackageManifest packageManifest, Predicate<IPackageModule> moduleFilter)
        {
            lock (dictionaryLock)
            {
                var moduleFiles = new List<FileInfo>();
                
                // Public manifests resolve files through a strategy and the global installation
                // folder; private ones are resolved by the private repository.
                if (!packageManifest.IsPrivate)
                {
                    foreach (var module in packageManifest.Modules)
                    {
                        if (moduleFilter == null || !moduleFilter(module))
                        {
                            continue;
                        }

                        var strategy = PackageStrategyManager.GetStrategy(packageManifest);
                        if (strategy == null)
                        {
                            continue;
                        }

                        var moduleFile = strategy.GetModuleFile(packageManifest, module, this.ModuleRepository.GlobalInstallationFolder);
                        if (moduleFile != null)
                        {
                            moduleFiles.Add(moduleFile);
                        }
                    }
                }
                else
                {
                    foreach (var moduleFile in PrivateModuleRepository.GetPackageModuleFiles(packageManifest, moduleFilter))
                    {
                        moduleFiles.Add(moduleFile);
                    }
                }

                return new Engineering.ReadOnlyCollection<FileInfo>(moduleFiles);
            }
        }

        /// <summary>
        /// Must be called before change notifications flow; until then ContentHashList is never
        /// invalidated after its first computation and InstalledPackagesChanged is never raised.
        /// </summary>
        internal void Initialize()
        {
            this.ModuleRepository.InstalledPackagesChanged += ModuleRepositoryOnInstalledPackagesChanged;
        }

        private void ModuleRepositoryOnInstalledPackagesChanged(object sender, EventArgs eventArgs)
        {
            // Invalidated before the event is raised, so handlers that read ContentHashList get
            // freshly computed hashes.
            contentHashValid = false;

            // Copying the delegate to a local keeps the null check and the call consistent if a
            // subscriber detaches in between.
            var eventHandler = InstalledPackagesChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns the repository dictionary without restriction filtering, so the content hashes
        /// cover every installed package.
        /// </summary>
        private IPackageDictionary ReadInstalledPackages()
        {
            return this.ModuleRepository.InstalledPackagesDictionary;
        }

        public IHashValueList ContentHashList
        {
            get
            {
                // The same list instance is returned each time; it is cleared and refilled in
                // place when recomputed.
                if (!contentHashValid)
                {
                    ComputeContentHashs();
                }
                return contentHashList;
            }
        }

        /// <summary>
        /// Each manifest's string form is hashed, and the hashes are folded into one value per
        /// Content. For example, manifests m1 and m2 with Content "A" and m3 with Content "B" give
        /// A = new().Add(h(m1)).Add(h(m2)) and B = new().Add(h(m3)).
        /// </summary>
        private void ComputeContentHashs()
        {
            lock (contentHashList)
            {
                contentHashList.Clear();

                foreach (IPackageManifest packageManifest in ReadInstalledPackages().PackageManifests)
                {
                    string packageManifestXml = packageManifest.ToString();
                    HashValue manifestHash = new HashValue();

                    manifestHash.Compute(packageManifestXml);

                    IHashValue contentHash;
                    // The first manifest seen for a content value starts from a fresh HashValue,
                    // and later ones extend the stored value.
                    if (!contentHashList.Contains(packageManifest.Content))
                    {
                        contentHash = new HashValue();
                    }
                    else
                    {
                        contentHash = contentHashList[packageManifest.Content];
                    }

                    // Add returns a value rather than changing contentHash, so the result must be
                    // written back into the list below.
                    contentHash = contentHash.Add(manifestHash);

                    contentHashList[packageManifest.Content] = contentHash;
                }

                contentHashValid = true;
            }
        }

        public IPackageDictionaryView GetPackageDictionaryView(Engineering.IReadOnlyCollection<IPackageManifest> packages)
        {
            // When no view file exists, callers get null instead of a view.
            if (!this.ModuleRepository.PackageDictionaryViewFile.Exists)
            {
                return null;
            }

            // The view loaded from the file is given the supplied packages and returned; the
            // RepositoryView service does both steps.
            var repositoryView = this.RepositoryView.LoadView(this.ModuleRepository.PackageDictionaryViewFile);
            this.RepositoryView.SetPackageDictionary(repositoryView, packages);

            return repositoryView;
        }

        /// <summary>
        /// Finds the manifest that owns a file: first a module with the same file name, then the
        /// full path resolved by GetModules for that manifest and module. Installed manifests,
        /// after restriction filtering, are searched before private ones, and the first match wins.
        /// FullName is compared with ordinal, case-sensitive Equals.
        /// </summary>
        public IPackageManifest GetPackageManifest(FileSystemInfo moduleInfo)
        {
            if (moduleInfo == null)
            {
                return null;
            }

            foreach (var packageManifest in InstalledPackagesDictionary.PackageManifests)
            {
                foreach (var packageModule in packageManifest.Modules)
                {
                    if (packageModule.Name != moduleInfo.Name)
                    {
                        continue;
                    }

                    // The filter limits resolution to the one module whose name already matched,
                    // so each candidate is resolved at most once.
                    foreach (var moduleFile in GetModules(packageManifest, module => module.Name == packageModule.Name))
                    {
                        if (moduleFile.FullName.Equals(moduleInfo.FullName))
                        {
                            return packageManifest;
                        }
                    }
                }
            }

            // Private manifests are checked only after no installed manifest claimed the file; the
            // GetModules overload used here sends them to the private repository because they
            // report IsPrivate.
            foreach (var packageManifest in PrivateModuleRepository.PackageManifests)
            {
                foreach (var packageModule in packageManifest.Modules)
                {
                    if (packageModule.Name != moduleInfo.Name)
                    {
                        continue;
                    }

                    foreach (var moduleFile in GetModules(packageManifest, module => module.Name == packageModule.Name))
                    {
                        if (moduleFile.FullName.Equals(moduleInfo.FullName))
                        {
                            return packageManifest;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Converts a wildcard pattern into a case-insensitive regex by turning * into .* and ?
        /// into a single dot; other characters keep their regex meaning. The match is not anchored,
        /// so "Lan*.dll" becomes "Lan.*.dll" and matches any name containing "Lan", then any
        /// characters, then any character before "dll". A new Regex is built for each call.
        /// </summary>
        private static bool Match(string value, string pattern)
        {
            pattern = pattern.Replace("*", ".*");
            pattern = pattern.Replace("?", ".");

            Regex regEx = new Regex(pattern, RegexOptions.IgnoreCase);
            return regEx.IsMatch(value);
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only a disposing call releases the hash list and detaches from the repository event. The
        /// unsubscription goes through the ModuleRepository getter, which may inject services if
        /// the field is null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                contentHashList.Dispose();
                this.ModuleRepository.InstalledPackagesChanged -= ModuleRepositoryOnInstalledPackagesChanged;
            }
        }

        #endregion
    }
}
