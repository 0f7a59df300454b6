/*
 * Base class for device files that can be inserted into a project's offline folder. Subclasses
 * fill the protected-set properties in Read, judge the file into CanInsert and ValidationMessage,
 * build a device in CreateDevice and save a device back in Write. The base gives defaults of no
 * authentication, no connection information and no device application support. It also offers
 * helpers: an OEM product check, a project manager cached in a static field, and a test whether
 * the same file already backs a device in the offline folder.
 */
namespace Lanrovel.Implementations.ApplicationLogic.DeviceFiles {
    using System;
    using System.IO;
    using Lanrovel.Engineering;
    using OEMManagement = Lanrovel.Engineering.OEMManagement;
    using Lanrovel.Implementations.ApplicationLogic.Properties;
    using Lanrovel.Model.ApplicationLogic;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.ProjectManager;

    public abstract class DeviceFile : IDeviceFile {
        #region Methods

        public abstract void Read();

        public abstract void Write(IDevice device, bool updateProjectData);

        public abstract IDevice CreateDevice(IProjectNotificationHandler notificationHandler);

        #endregion

        #region Constructors

        protected DeviceFile(FileInfo file) {
            this.File = file;
            // "-" stays the checksum unless a subclass sets one; DeviceFileLda does so only when
            // the file has safety files.
            this.SafetyParametersChecksum = "-";
            // Starts as an empty list so callers can read Count before any lookup.
            this.MatchingDeviceDescriptions = new ReadOnlyCollection<IDeviceDescription>(Array.Empty<IDeviceDescription>());
        }

        #endregion

        #region IDeviceFile

        public FileInfo File { get; set; }

        public string FileName {
            get {
                if (this.File == null) {
                    return string.Empty;
                }
                return this.File.Name;
            }
        }

        public bool CanInsert { get; protected set; }

        public string PdbId { get; protected set; }

        public string DeviceTypeName { get; protected set; }

        public int ParameterValueCount { get; protected set; }

        public string EncodedType { get; protected set; }

        public string SafetyParametersChecksum { get; protected set; }

        public string ValidationMessage { get; protected set; }

        public IDeviceDescription SelectedDeviceDescription { get; protected set; }

        public ReadOnlyCollection<IDeviceDescription> MatchingDeviceDescriptions { get; protected set; }

        public virtual bool AuthenticationRequired {
            get { return false; }
        }

        public virtual void SelectDeviceDescription(IDeviceDescription deviceDescription) {
            this.SelectedDeviceDescription = deviceDescription;
        }

        public virtual bool Authenticate(string password) {
            // With the default AuthenticationRequired of false, this returns true for any
            // password.
            return !this.AuthenticationRequired;
        }

        public virtual ConnectionInformation ConnectionInformation { get { return null; } }

        #endregion

        #region Members

        protected bool IsSupportedByOEM(string productName) {
            // True only when OEM settings exist, the name is non-null and the settings list it as
            // an offline package.
            if (OEMManagement.OEMSettings.HasOEMSettings) {
                if (productName != null && OEMManagement.OEMSettings.IsOfflinePackage(productName)) {
                    return true;
                }
            }
            return false;
        }

        public override string ToString() {
            return this.FileName;
        }

        #endregion

        #region Private

        protected static IProjectManager ProjectManager {
            // Fetched on first use and kept in a static field shared by all device files.
            get { return DeviceFile.projectManager ?? (DeviceFile.projectManager = SystemManager.GetService<IProjectManager>()); }
        }

        public virtual bool SupportsDeviceApplication { get { return false; } }

        protected bool IsFileOpened() {
            var applicationLogicService = SystemManager.GetService<IOfflineFrameFacade>();
            // Without an offline folder root, the file counts as not opened.
            if (applicationLogicService.OfflineFolderRoot == null) {
                return false;
            }
            var offlineDevices = DeviceFile.ProjectManager.GetElementsByType<IDevice>(applicationLogicService.OfflineFolderRoot, true);
            foreach (var device in offlineDevices) {
                var deviceFile = applicationLogicService.GetFile(device);
                if (deviceFile != null) {
                    // Paths that differ only in letter case count as the same file.
                    if (this.File.FullName.Equals(deviceFile.FullName, StringComparison.OrdinalIgnoreCase)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// DeviceFileGdc matches these as substrings of a device description's product name.
        /// </summary>
        internal static readonly string[] SupportedProductNames = { "i510", "i550", "i700", "c250", "Safety I/O" };
        static IProjectManager projectManager;

        #endregion
    }
}
