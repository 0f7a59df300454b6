/*
 * Builds, opens, updates, saves and compares LPK packages for the component system. A module file
 * becomes a package through a build-up strategy. GetStrategy picks it from the strategies
 * registered with the strategy manager in StartUp. Public methods trace entry and exit, throw on
 * null arguments or missing files, and report other failures as Result objects that carry an
 * error. Package arguments must be the internal Package type, because the methods cast them to
 * reach the underlying LPK. CompareAndUpdate chains OpenPackage, a PackageUpdateProvider and Save
 * into one operation.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

using Lanrovel.Engineering;
using Lanrovel.Implementations.PackageBuilder.Strategies;
using Lanrovel.Model.PackageBuilder;
using Lanrovel.Services.PackageBuilder;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;

using LanrovelPackage;
using LanrovelPackage.Manifest;

using IComponent = Lanrovel.Engineering.IComponent;

using Unity;

#endregion

namespace Lanrovel.Implementations.PackageBuilder
{
    [Component]
    public class PackageBuilder : IPackageBuilder, IComponent
    {
        #region constructor section

        public PackageBuilder()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region member variables

        /// <summary>
        /// contains the trace system
        /// </summary>
        readonly ITracing tracing;

        /// <summary>
        /// contains the package strategy manager
        /// </summary>
        IPackageStrategyManager packageStrategyManager;

        #endregion

        #region public properties

        /// <summary>
        /// Unity sets this through the Dependency attribute. If it has not been set yet, the getter
        /// calls SystemManager.InjectServices on this instance before returning the field. StartUp
        /// and GetStrategy therefore work on an instance that was created without a container.
        /// </summary>
        [Dependency]
        public IPackageStrategyManager PackageStrategyManager
        {
            get
            {
                if (this.packageStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return this.packageStrategyManager;
            }

            set
            {
                this.packageStrategyManager = value;
            }
        }

        #endregion

        #region public methods

        #region IPackageBuilder Members

        /// <summary>
        /// Builds a new package from a single module file. Any failure other than a null argument
        /// or a missing file comes back as an error in the result, not as an exception.
        /// </summary>
        public IResult<IPackage> CreatePackage(FileInfo moduleFile, IBuildupPackageStrategy strategy)
        {
            this.tracing.EnterService(moduleFile);

            if (moduleFile == null)
            {
                throw new ArgumentNullException("moduleFile");
            }

            // FileInfo caches file attributes, so Refresh is needed for Exists to reflect the disk
            // now and not the state when the FileInfo was first queried.
            moduleFile.Refresh();

            if (!moduleFile.Exists)
            {
                throw new FileNotFoundException("Module file not found", moduleFile.Name);
            }

            var result = this.CreatePackageInternal(moduleFile, strategy);

            this.tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Same as the other overload. After a successful build it also applies the name and
        /// display-node overrides from buildConfiguration, and a null configuration leaves the
        /// manifest as the strategy produced it.
        /// </summary>
        public IResult<IPackage> CreatePackage(FileInfo moduleFile, IBuildupPackageStrategy strategy, BuildConfiguration buildConfiguration)
        {
            this.tracing.EnterService(moduleFile, buildConfiguration);

            if (moduleFile == null)
            {
                throw new ArgumentNullException("moduleFile");
            }

            moduleFile.Refresh();

            if (!moduleFile.Exists)
            {
                throw new FileNotFoundException("Module file not found", moduleFile.Name);
            }

            var result = this.CreatePackageInternal(moduleFile, strategy);

            if (!result.HasError)
            {
                this.OverwritePackageProperties(result.ResultObject, buildConfiguration);
            }

            this.tracing.LeaveService(result);

            return result;
        }

        public IResult<IPackage> OpenPackage(FileInfo packageFile)
        {
            this.tracing.EnterService(packageFile);

            if (packageFile == null)
            {
                throw new ArgumentNullException("packageFile");
            }

            packageFile.Refresh();

            if (!packageFile.Exists)
            {
                throw new FileNotFoundException("Package file not found", packageFile.Name);
            }

            Result<IPackage> result;

            try
            {
                // The package is opened with read/write access, so the returned package can be
                // modified and saved back.
                result = new Result<IPackage>(new Package(LanrovelPackage.LPK.Open(packageFile, FileAccess.ReadWrite)), null);
            }
            catch (PackageReadException ex)
            {
                // Only PackageReadException is turned into an error result that carries the
                // formatted message. Any other exception from LPK.Open propagates to the caller.
                result = new Result<IPackage>(null, string.Format(CultureSettings.InvariantSettings, Properties.Resources.PackageOpenError, ex.Message));
            }

            this.tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Updates a package through a strategy. The two checks below run independently, so when
        /// the file is missing and the strategy is null, the no-importer error replaces the
        /// missing-file error.
        /// </summary>
        public IResult<IPackageModule> UpdatePackage(IPackage package, FileInfo moduleFile, IBuildupPackageStrategy strategy, bool forceUpdate)
        {
            this.tracing.EnterService(package, moduleFile, forceUpdate);

            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (moduleFile == null)
            {
                throw new ArgumentNullException("moduleFile");
            }

            moduleFile.Refresh();

            Result<IPackageModule> result = null;
            if (!moduleFile.Exists)
            {
                result =
                    new Result<IPackageModule>(
                        null,
                        string.Format(CultureSettings.InvariantSettings, Properties.Resources.ModuleFileDoesNotExist, moduleFile.Name));
            }

            if (strategy == null)
            {
                result =
                    new Result<IPackageModule>(
                        null,
                        Properties.Resources.PackageCreationFailedNoImporter);
            }

            if (result == null)
            {
                var packageModule = strategy.UpdatePackage(package, moduleFile);
                if (packageModule == null)
                {
                    // A null module from the strategy yields a result with neither a module nor an
                    // error object.
                    result = new Result<IPackageModule>(null, null);
                }
                else
                {
                    result = new Result<IPackageModule>(packageModule, null);
                }
            }

            this.tracing.LeaveService(result);

            return result;
        }

        public IResult<IPackageModule> UpdatePackage(IPackage package, FileInfo moduleFile, Version moduleVersion, string moduleName, bool forceUpdate)
        {
            this.tracing.EnterService(package, moduleFile, moduleVersion, forceUpdate);

            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (moduleFile == null)
            {
                throw new ArgumentNullException("moduleFile");
            }

            moduleFile.Refresh();

            Result<IPackageModule> result = null;
            if (!moduleFile.Exists)
            {
                result =
                    new Result<IPackageModule>(
                        null,
                        string.Format(CultureSettings.InvariantSettings, Properties.Resources.ModuleFileDoesNotExist, moduleFile.Name));
            }

            if (result == null)
            {
                // The direct cast throws InvalidCastException for any IPackage that is not this
                // assembly's Package.
                var manifestPackageModule = ((Package)package).Lpk.GetModule(moduleFile);
                IPackageModule packageModule = null;

                if (manifestPackageModule != null)
                {
                    if (moduleVersion > manifestPackageModule.Version || forceUpdate)
                    {
                        packageModule = new PackageModule(((Package)package).Lpk.AddModule(moduleFile, moduleName, moduleVersion));
                    }
                }
                else
                {
                    packageModule = new PackageModule(((Package)package).Lpk.AddModule(moduleFile, moduleName, moduleVersion));
                }

                if (packageModule == null)
                {
                    result = new Result<IPackageModule>(null, null);
                }
                else
                {
                    result = new Result<IPackageModule>(packageModule, null);
                }
            }

            this.tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Does nothing, silently and without tracing, when the package is not a Package or has no
        /// LPK.
        /// </summary>
        public void RemovePackageModule(IPackage package, string moduleName)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            var interfaceObject = package as Package;
            if (interfaceObject == null)
            {
                return;
            }

            if (interfaceObject.Lpk == null)
            {
                return;
            }

            interfaceObject.Lpk.RemoveModule(moduleName);
        }

        [Localizable(false)]
        public void Save(IPackage package, FileInfo packageFile)
        {
            this.tracing.EnterService(package, packageFile);

            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (packageFile == null)
            {
                throw new ArgumentNullException("packageFile");
            }

            var interfaceObject = package as Package;
            // Callers passing another IPackage implementation get an ArgumentException, not a cast
            // failure.
            if (!(package is Package))
            {
                throw new ArgumentException("Parameter has unexpected type", "package");
            }

            interfaceObject.Lpk.Save(packageFile);

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Returns the first strategy, in the order GetStrategies yields them, whose IsSupported
        /// accepts the file, or null when none does. StartUp registers the device-description
        /// strategy before the motor-description one.
        /// </summary>
        public IBuildupPackageStrategy GetStrategy(FileInfo moduleFile)
        {
            this.tracing.EnterMethod(moduleFile);

            moduleFile.Refresh();

            var packageStrategies = this.PackageStrategyManager.GetStrategies<IBuildupPackageStrategy>();
            IBuildupPackageStrategy strategy = null;
            foreach (var packageStrategy in packageStrategies)
            {
                if (packageStrategy.IsSupported(moduleFile))
                {
                    strategy = packageStrategy;
                    break;
                }
            }

            this.tracing.LeaveMethod(strategy);

            return strategy;
        }

        /// <summary>
        /// Merges the source package into the destination package file. Both files are opened
        /// read/write, but only the destination is ever saved. The manifest is updated before the
        /// modules, and the first error is returned unchanged, so a module update never runs after
        /// a failed manifest update. The change list holds the manifest changes first, then the
        /// module changes.
        /// </summary>
        public IPackageUpdateResult CompareAndUpdate(FileInfo sourcePackageFile, FileInfo destinationPackageFile)
        {
            var sourcePackageOperationResult = this.OpenPackage(sourcePackageFile);
            if (sourcePackageOperationResult.HasError)
            {
                return new PackageUpdateResult(false, sourcePackageOperationResult.ErrorObject.ToString());
            }

            Package sourcePackage = (Package)sourcePackageOperationResult.ResultObject;

            var destinationPackageOperationResult = this.OpenPackage(destinationPackageFile);
            if (destinationPackageOperationResult.HasError)
            {
                return new PackageUpdateResult(false, destinationPackageOperationResult.ErrorObject.ToString());
            }

            Package destinationPackage = (Package)destinationPackageOperationResult.ResultObject;

            PackageUpdateProvider packageUpdateProvider = new PackageUpdateProvider(this);
            PackageUpdateResult packageManifestUpdateResult = packageUpdateProvider.UpdatePackageManifest(sourcePackage, destinationPackage);
            if (packageManifestUpdateResult.HasError)
            {
                return packageManifestUpdateResult;
            }

            PackageUpdateResult packageModulesUpdateResult = packageUpdateProvider.UpdatePackageModules(sourcePackage, destinationPackage);
            if (packageModulesUpdateResult.HasError)
            {
                return packageModulesUpdateResult;
            }

            List<string> combinedUpdates = new List<string>(packageManifestUpdateResult.Changes);
            combinedUpdates.AddRange(packageModulesUpdateResult.Changes);

            PackageUpdateResult packageUpdateResult = new PackageUpdateResult(packageManifestUpdateResult.PackageUpdated || packageModulesUpdateResult.PackageUpdated, combinedUpdates);
            // The destination is stamped and saved only when either step reports an update. If
            // neither step changed anything, the file on disk is left untouched.
            if (packageUpdateResult.PackageUpdated)
            {
                // One timestamp is used so that UpdatedAt and the history entry carry the same
                // time.
                DateTime now = DateTime.Now;
                destinationPackage.Lpk.PackageManifest.PackageHistory.UpdatedAt = now;
                destinationPackage.Lpk.PackageManifest.PackageHistory.AddHistoryItem(now, string.Format(CultureSettings.InvariantSettings, "Package updated at {0}", Environment.MachineName));
                this.Save(destinationPackage, destinationPackageFile);
            }

            return packageUpdateResult;
        }

        /// <summary>
        /// Writes one module's file out of the package into targetDirectory and returns the
        /// FileInfo that the LPK produces for it.
        /// </summary>
        [Localizable(false)]
        public FileInfo ExportPackageModule(IPackage package, IPackageModule packageModule, DirectoryInfo targetDirectory)
        {
            this.tracing.EnterService(package, packageModule, targetDirectory);

            if (package == null)
            {
                throw new ArgumentNullException("package");
            }
            if (packageModule == null)
            {
                throw new ArgumentNullException("packageModule");
            }
            if (targetDirectory == null)
            {
                throw new ArgumentNullException("targetDirectory");
            }

            var interfaceObject = package as Package;
            if (!(package is Package))
            {
                throw new ArgumentException("Parameter has unexpected type", "package");
            }

            if (!(packageModule is PackageModule))
            {
                throw new ArgumentException("Parameter has unexpected type", "packageModule");
            }

            // The module's Name is used as the lookup key for the LPK's file-name search.
            var manifestPackageModule = interfaceObject.Lpk.GetModuleByFileName(packageModule.Name);
            var file = interfaceObject.Lpk.ExportModuleFile(manifestPackageModule, targetDirectory);

            this.tracing.LeaveService(file);

            return file;
        }

        #endregion

        #endregion

        #region private and internal methods

        /// <summary>
        /// Always starts from a new empty LPK, even when the strategy is null. Each later step runs
        /// only while result is still null, so the first failure short-circuits the rest.
        /// </summary>
        Result<Package> CreatePackageInternal(FileInfo moduleFile, IBuildupPackageStrategy strategy)
        {
            this.tracing.EnterMethod(moduleFile);

            var interfaceObject = new Package(LanrovelPackage.LPK.Create());

            Result<Package> result = null;
            if (strategy == null)
            {
                result =
                    new Result<Package>(
                        null,
                        Properties.Resources.PackageCreationFailedNoImporter);
            }

            if (result == null)
            {
                // The strategy fills the package in place. On error its ErrorObject is passed
                // through unchanged, and the partly built package is discarded.
                var strategyResult = strategy.BuildupPackage(interfaceObject, moduleFile);
                if (strategyResult.HasError)
                {
                    result = new Result<Package>(null, strategyResult.ErrorObject);
                }
            }

            if (result == null)
            {
                var manifest = interfaceObject.Lpk.PackageManifest;
                var time = DateTime.Now;

                // CreatedAt and UpdatedAt share one time, so a new package starts with equal
                // values.
                manifest.PackageHistory.CreatedAt = time;
                manifest.PackageHistory.UpdatedAt = time;
                manifest.PackageHistory.AddHistoryItem(time, string.Format(CultureSettings.InvariantSettings, "Package created at {0}", Environment.MachineName));
                // Every newly built package gets the InstallGuid property set to the string
                // "true".
                manifest.Properties["InstallGuid"] = "true";

                result = new Result<Package>(interfaceObject, null);
            }

            this.tracing.LeaveMethod(result);

            return result;
        }

        /// <summary>
        /// Overrides manifest text from the build configuration. A non-empty value replaces the
        /// default text. If any cultures are listed, all existing localizations are cleared before
        /// the listed ones are set, so unlisted cultures are dropped. For example, a name localized
        /// for de and fr with a configuration listing only en ends up with only an en localization.
        /// Display nodes follow the same rules.
        /// </summary>
        void OverwritePackageProperties(Package package, BuildConfiguration buildConfiguration)
        {
            tracing.EnterMethod(package, buildConfiguration);

            if (buildConfiguration != null)
            {
                var packageManifest = package.Lpk.PackageManifest;

                if (!string.IsNullOrEmpty(buildConfiguration.PackageName))
                {
                    packageManifest.PackageName.Text = buildConfiguration.PackageName;
                }

                if (buildConfiguration.PackageCultures.Any())
                {
                    packageManifest.PackageName.ClearLocalizations();
                    foreach (var culture in buildConfiguration.PackageCultures)
                    {
                        packageManifest.PackageName.SetLocalizedText(culture, buildConfiguration.GetLocalizedPackageName(culture));
                    }
                }

                if (!string.IsNullOrEmpty(buildConfiguration.DisplayNodes))
                {
                    packageManifest.DisplayNodesText.Text = buildConfiguration.DisplayNodes;
                }

                if (buildConfiguration.DisplayNodesCultures.Any())
                {
                    packageManifest.DisplayNodesText.ClearLocalizations();
                    foreach (var culture in buildConfiguration.DisplayNodesCultures)
                    {
                        packageManifest.DisplayNodesText.SetLocalizedText(culture, buildConfiguration.GetLocalizedDisplayNodes(culture));
                    }
                }
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Registers the two build-up strategies. Reading PackageStrategyManager here may trigger
        /// service injection when nothing has set it yet.
        /// </summary>
        public void StartUp()
        {
            this.PackageStrategyManager.RegisterStrategy<IBuildupPackageStrategy>(new DeviceDescriptionBuildupStrategy());
            this.PackageStrategyManager.RegisterStrategy<IBuildupPackageStrategy>(new MotorDescriptionBuildupStrategy());
        }

        #endregion
    }
}
