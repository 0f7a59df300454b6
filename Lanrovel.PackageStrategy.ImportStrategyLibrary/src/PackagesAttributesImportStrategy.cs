/*
 * Imports files recognized by any of three services: package restrictions, offline packages and
 * safety devices, each resolved lazily from SystemManager. IsSupported and Import ask the services
 * in that order, so the first one that claims a file supplies its version. Import skips the file
 * when a module with the same name already has that version or newer, unless forced. Otherwise it
 * gives the manifest fixed content, install strategy and name values and adds the file as a module
 * through the package manager.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

// ReSharper disable once CheckNamespace

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    class PackagesAttributesImportStrategy : DefaultImportStrategy
    {
        /// <summary>
        /// Service caches filled by the properties below once SystemManager is initialized; until
        /// then each stays null and is looked up again on the next access.
        /// </summary>
        private IPackagesRestrictions packagesRestrictions;
        private IOfflinePackages offlinePackages;
        private ISafetyDevices safetyDevices;

        public override bool IsSupported(FileInfo import)
        {
            // A null file throws, while a missing file or an unavailable restrictions service
            // returns false.
            if (import == null)
                throw new ArgumentNullException("import");

            FileInfo fileInfo;
            if (import != null && import.Exists)
            {
                fileInfo = import;
            }
            else
            {
                return false;
            }

            if (PackagesRestrictions == null)
                return false;
            
            return PackagesRestrictions.IsPackagesRestrictionsFile(fileInfo) ||
                   OfflinePackages.IsOfflinePackagesFile(fileInfo) ||
                   SafetyDevices.IsValidFile(fileInfo);
        }

        public override string DisplayName
        {
            get { return PackageStrategy.ImportStrategyLibrary.Properties.Resources.PackageAttributesImportText; }
        }

        public override string ImportFileSelectText
        {
            get { return PackageStrategy.ImportStrategyLibrary.Properties.Resources.PackageAttributesSelectText; }
        }

        public override IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            if (package == null)
                throw new ArgumentNullException("package");
            if (importInfo == null)
                throw new ArgumentNullException("importInfo");

            if (PackagesRestrictions == null)
                return new ImportResultObject(importInfo, package, ImportResult.Failed,
                                              PackageStrategy.ImportStrategyLibrary.Properties.Resources.
                                                  PackageRestrictionNotInitialized);

            Version version = null;
            // If no service recognizes the file, version stays null and the import fails as not
            // valid.
            if (PackagesRestrictions.IsPackagesRestrictionsFile(importInfo))
            {
                version = PackagesRestrictions.GetPackagesRestrictionsFileVersion(importInfo);                
            }
            else if (OfflinePackages.IsOfflinePackagesFile(importInfo))
            {
                version = OfflinePackages.GetOfflinePackagesFileVersion(importInfo);
            }
            else if (SafetyDevices.IsValidFile(importInfo))
            {
                version = SafetyDevices.GetFileVersion(importInfo);
            }

            if (version == null)
                return new ImportResultObject(importInfo, package, ImportResult.Failed,
                                              PackageStrategy.ImportStrategyLibrary.Properties.Resources.
                                                  PackageRestrictionsFileNotValid);

            IPackageModule module = package.GetModule(importInfo.Name);
            // For example, an existing module at 1.0 and a file at 1.0 give UpToDate, while a file
            // at 1.1 is imported.
            if (module != null && module.Version >= version && !forceImport)
            {
                return new ImportResultObject(importInfo, package, ImportResult.UpToDate);                
            }

            // A new id is generated only for a package whose id is empty, so later imports into
            // the same package keep its id.
            if (package.Manifest.Id == Guid.Empty)
                package.Manifest.Id = Guid.NewGuid();
            package.Manifest.Content = "PackagesAttributes";
            package.Manifest.InstallStrategyName = "PackagesAttributesStrategy";
            package.Manifest.Name = "Restrictions";

            SystemManager.GetService<IPackageManager>().AddModule(package, importInfo, version);

            return new ImportResultObject(importInfo, package, ImportResult.FileCreated);
        }

        /// <summary>
        /// Returns null before SystemManager is initialized, which IsSupported turns into false and
        /// Import into Failed.
        /// </summary>
        private IPackagesRestrictions PackagesRestrictions
        {
            get
            {
                if (packagesRestrictions == null && SystemManager.IsInitialized)
                {
                    packagesRestrictions = SystemManager.GetService<IPackagesRestrictions>();
                }

                return packagesRestrictions;
            }
        }

        private IOfflinePackages OfflinePackages
        {
            get
            {
                if (offlinePackages == null && SystemManager.IsInitialized)
                {
                    offlinePackages = SystemManager.GetService<IOfflinePackages>();
                }

                return offlinePackages;
            }
        }

        private ISafetyDevices SafetyDevices
        {
            get
            {
                if (safetyDevices == null && SystemManager.IsInitialized)
                {
                    safetyDevices = SystemManager.GetService<ISafetyDevices>();
                }

                return safetyDevices;
            }
        }
    }
}
