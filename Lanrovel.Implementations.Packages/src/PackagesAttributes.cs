/*
 * Serves three package services from one component: installation restrictions, offline-package
 * lists and safety-device files. Restriction and offline queries go to a PackagesRestriction and
 * an OfflinePackages helper built in the constructor, while the safety-device helper is created
 * later, when program initialization completes or on first use. StartUp needs a resolvable module
 * repository. It resets the restrictions, then ties every installed-package change to a rebuild of
 * all three helpers followed by PackagesRestrictionsChanged. It also routes each install attempt
 * through the restriction check, so the attempt can be canceled.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Implementations.Packages.Attributes;
using Lanrovel.Services.Packages;
using Unity;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// One component serving restrictions, offline-package and safety-device queries; each service
    /// call is traced on entry and exit.
    /// </summary>
    [Component]
    internal class PackagesAttributes : IPackagesRestrictions, IOfflinePackages, ISafetyDevices, IComponent
    {
        /// <summary>
        /// Readonly: the same helper lives for the whole component and is reset in place rather
        /// than replaced.
        /// </summary>
        private readonly PackagesRestriction packagesRestrictions;
        private readonly OfflinePackages offlinePackages;
        /// <summary>
        /// Not readonly, because each rebuild, the ProgramInitialized handler and the lazy checks
        /// in the ISafetyDevices members assign a fresh instance.
        /// </summary>
        private SafetyDevices safetyDevices;

        private IModuleRepository moduleRepository;

        /// <summary>
        /// Tracer bound to this type, used for the entry and exit records of the public service
        /// calls.
        /// </summary>
        private readonly ITracing tracing = SystemManager.GetTracing(typeof(PackagesAttributes));

        /// <summary>
        /// After construction only the restriction and offline helpers exist; safetyDevices stays
        /// null until initialization or first use.
        /// </summary>
        public PackagesAttributes()
        {
            // The restriction helper receives this instance, so it can reach the injected
            // repository through it.
            packagesRestrictions = new PackagesRestriction(this);
            offlinePackages = new OfflinePackages();
        }

        #region IPackagesRestrictions Member

        /// <summary>
        /// Set by the container; a read before injection triggers it, and StartUp reads it to
        /// subscribe to the repository events.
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

        /// <summary>
        /// Delegates to the restriction helper, so the result reflects the state left by its most
        /// recent Reset.
        /// </summary>
        public IPackageDictionary GetFilteredDictionary(IPackageDictionary dictionary)
        {
            tracing.EnterService(dictionary);

            var filteredDictionary = packagesRestrictions.GetFilteredDictionary(dictionary);

            tracing.LeaveService(filteredDictionary);
            return filteredDictionary;
        }

        public PackageRestriction GetPackageRestriction(IPackageManifest packageManifest)
        {
            tracing.EnterService(packageManifest);

            var result = packagesRestrictions.GetPackageRestriction(packageManifest);

            tracing.LeaveService(result);
            return result;
        }

        public bool IsPackagesRestrictionsFile(FileSystemInfo file)
        {
            tracing.EnterService(file);

            // Called on the helper type rather than the instance, so the answer does not depend on
            // which restrictions are currently loaded.
            var result = PackagesRestriction.IsPackagesRestrictionsFile(file);
            
            tracing.LeaveService(result);
            return result;
        }

        public Version GetPackagesRestrictionsFileVersion(FileSystemInfo file)
        {
            tracing.EnterService(file);
            
            var result = packagesRestrictions.GetPackagesRestrictionsFileVersion(file);

            tracing.LeaveService(result);
            return result;
        }

        /// <summary>
        /// Raised only from ResetPackagesRestrictions, that is after an installed-packages change;
        /// neither StartUp nor ProgramInitialized raises it.
        /// </summary>
        public event EventHandler PackagesRestrictionsChanged;

        #endregion

        #region IOfflinePackages Member

        public bool IsOfflinePackage(IPackageManifest packageManifest)
        {
            tracing.EnterService(packageManifest);

            var result = offlinePackages.IsOfflinePackage(packageManifest);

            tracing.LeaveService(result);
            return result;
        }

        public bool IsOfflinePackagesFile(FileSystemInfo file)
        {
            tracing.EnterService(file);

            // Called on the type like the restrictions-file check; the version and signature
            // queries go through the instance.
            var result = OfflinePackages.IsOfflinePackagesFile(file);

            tracing.LeaveService(result);
            return result;
        }

        public Version GetOfflinePackagesFileVersion(FileSystemInfo file)
        {
            tracing.EnterService(file);

            var result = offlinePackages.GetOfflinePackagesFileVersion(file);

            tracing.LeaveService(result);
            return result;
        }

        public string GetSignatureData(FileInfo offlinePackagesFile)
        {
            tracing.EnterService(offlinePackagesFile);

            var result = offlinePackages.GetSignatureData(offlinePackagesFile);

            tracing.LeaveService(result);
            return result;
        }

        #endregion
        
        #region IComponent Member

        public void StartUp()
        {
            // Resets the restrictions before subscribing, so the helper is in a fresh state before
            // the first install change arrives.
            packagesRestrictions.Reset();

            // After each install change restrictions, offline packages and safety devices are
            // rebuilt and PackagesRestrictionsChanged is raised.
            this.ModuleRepository.InstalledPackagesChanged += (sender, args) =>
            {
                ResetPackagesRestrictions();
            };

            // Offline packages and safety devices are first loaded once program initialization
            // completes, not during StartUp.
            SystemManager.ProgramInitialized += (sender, args) =>
            {
                offlinePackages.Reset();
                // Replaces any instance that the lazy checks in the ISafetyDevices members created
                // before initialization completed.
                safetyDevices = new SafetyDevices();
            };

            // Each InstallingPackage raised by the repository is checked against the restrictions
            // and may be canceled.
            this.ModuleRepository.InstallingPackage += ModuleRepositoryOnInstallingPackage;
        }

        #endregion

        #region Private

        private void OnPackagesRestrictionsChanged()
        {
            var eventHandler = PackagesRestrictionsChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// All three helpers are refreshed before the event is raised, so handlers of
        /// PackagesRestrictionsChanged query the new state.
        /// </summary>
        private void ResetPackagesRestrictions()
        {
            packagesRestrictions.Reset();
            offlinePackages.Reset();
            safetyDevices = new SafetyDevices();
            OnPackagesRestrictionsChanged();
        }

        /// <summary>
        /// A non-null message from the restriction check cancels the install and passes the message
        /// back to the caller; a null message lets it proceed.
        /// </summary>
        private void ModuleRepositoryOnInstallingPackage(object sender, PackageInstallEventArgs packageInstallEventArgs)
        {
            var packageManifest = packageInstallEventArgs.PackageManifest;
            string message = packagesRestrictions.OnInstallingPackage(packageManifest);
            if (message != null)
            {
                packageInstallEventArgs.Cancel = true;
                packageInstallEventArgs.Message = message;
            }
        }

        #endregion

        /// <summary>
        /// Unlike the other service members, this one writes no trace records.
        /// </summary>
        bool ISafetyDevices.IsSafetyDeviceSupported(string encodedType, HostApplication application)
        {
            // Safety devices may be queried before ProgramInitialized has fired, so the instance
            // is created on first use.
            if (this.safetyDevices == null)
            {
                this.safetyDevices = new SafetyDevices();
            }

            return this.safetyDevices != null && this.safetyDevices.IsSupported(encodedType, application);
        }

        /// <summary>
        /// Uses the same lazy creation as IsSafetyDeviceSupported. These members are explicit
        /// interface implementations, so they are reachable only through an ISafetyDevices
        /// reference.
        /// </summary>
        bool ISafetyDevices.IsValidFile(FileSystemInfo file)
        {
            tracing.EnterService(file);

            if (this.safetyDevices == null)
            {
                this.safetyDevices = new SafetyDevices();
            }

            bool result = this.safetyDevices.IsValidFile(file);

            tracing.LeaveService(result);
            return result;
        }

        Version ISafetyDevices.GetFileVersion(FileSystemInfo file)
        {
            tracing.EnterService(file);

            if (this.safetyDevices == null)
            {
                this.safetyDevices = new SafetyDevices();
            }

            Version result = this.safetyDevices.GetFileVersion(file);

            tracing.LeaveService(result);
            return result;
        }

        string ISafetyDevices.GetSignatureData(FileInfo file)
        {
            tracing.EnterService(file);

            if (this.safetyDevices == null)
            {
                this.safetyDevices = new SafetyDevices();
            }

            string result = this.safetyDevices.GetSignatureData(file);

            tracing.LeaveService(result);
            return result;
        }
    }
}
