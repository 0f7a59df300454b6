/*
 * Reads an LDA device application file through a preview and turns it into an offline device. Read
 * opens the preview, copies identity, safety checksum, password need and connection data from it,
 * then validates through the device application manager. Authenticate and CreateDevice both need
 * that preview, and CreateDevice clears it, so calls go Read, then Authenticate when a password is
 * needed, then CreateDevice. Write stores a device as a device application, carries over the
 * device's last connection and saves to this file either as project data or temporarily.
 */
namespace Lanrovel.Implementations.ApplicationLogic.DeviceFiles {
    using System;
    using System.IO;
    using Lanrovel.Engineering;
    using Lanrovel.Implementations.ApplicationLogic.DataElements;
    using Lanrovel.Implementations.ApplicationLogic.Properties;
    using Lanrovel.Model.ApplicationLogic;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.DeviceApplication;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.DeviceApplication;

    public class DeviceFileLda : DeviceFile {
        #region Methods

        public override void Read() {
            this.preview = this.deviceApplicationManager.OpenPreview(this.File);
            this.PdbId = this.preview.PdbId ?? string.Empty;
            this.DeviceTypeName = this.preview.Name ?? string.Empty;
            this.ParameterValueCount = this.preview.ParameterCount;
            this.EncodedType = this.preview.EncodedType;

            if (this.preview.HasSafetyFiles) {
                // A zero checksum shows the unknown text and any other value eight upper-case hex
                // digits, so 48879 becomes "0000BEEF"; without safety files the base default "-"
                // remains.
                if (this.preview.SafetyParameterChecksum == 0) {
                    this.SafetyParametersChecksum = Resources.unknown;
                } else {
                    this.SafetyParametersChecksum = this.preview.SafetyParameterChecksum.ToString("X8", CultureSettings.InvariantSettings);
                }
            }

            // Cached, so AuthenticationRequired still answers after CreateDevice clears the
            // preview.
            this.authenticationRequired = this.deviceApplicationManager.HasDevicePassword(this.preview);
            this.connectionInformation = this.preview.ConnectionInformation;
            this.RefreshState();
        }

        public override void Write(IDevice device, bool updateProjectData) {
            var applicationController = SystemManager.GetService<IApplicationController>();
            var toolData = new ModificationToolData(applicationController.ApplicationName, applicationController.ApplicationVersion) { ToolInformation = applicationController.ApplicationDisplayName };

            var deviceApplication = this.deviceApplicationManager.StoreDeviceApplication(device);
            var offlineDeviceDataElement = DeviceFile.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);

            // store the last known connection information
            if (offlineDeviceDataElement.ConnectionInformation != null) {
                this.deviceApplicationBuilder.SetConnection(deviceApplication, offlineDeviceDataElement.ConnectionInformation);
            } else {
                this.deviceApplicationBuilder.RemoveConnection(deviceApplication);
            }

            // True saves through Save and false through SaveTemporary; both use the archive format
            // version the manager gives for this device.
            if (updateProjectData) {
                this.deviceApplicationBuilder.Save(deviceApplication, this.File, toolData, this.deviceApplicationManager.GetArchiveFormatVersion(device));
            } else {
                this.deviceApplicationBuilder.SaveTemporary(deviceApplication, this.File, toolData, this.deviceApplicationManager.GetArchiveFormatVersion(device));
            }
        }

        public override bool AuthenticationRequired {
            get { return this.authenticationRequired; }
        }

        public override bool Authenticate(string password) {
            if (this.AuthenticationRequired) {
                // Checked only when a password is needed; without one this returns true even after
                // the preview is gone.
                if (this.preview == null) {
                    throw new ApplicationException("Device application preview unknown. Please use this method only during insertion of devices.");
                }
                return this.deviceApplicationManager.VerifyDevicePassword(this.preview, password);
            }
            return true;
        }

        public override IDevice CreateDevice(IProjectNotificationHandler notificationHandler) {
            if (this.preview == null) {
                // A call before Read, or a second call, ends here, because the preview is cleared
                // after each device is created.
                throw new ApplicationException("Device application preview unknown. Please use this method only during insertion of devices.");
            }
            var device = this.deviceApplicationManager.CreateDevice(this.preview);

            var offlineDeviceDataElement = DeviceFile.ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
            offlineDeviceDataElement.DeviceFile = this;
            // Copies the connection taken from the preview at Read into the new device's data
            // element, where Write later reads it.
            offlineDeviceDataElement.ConnectionInformation = offlineDeviceDataElement.DeviceFile.ConnectionInformation;

            // Cleared so one preview creates one device only.
            this.preview = null;
            return device;
        }

        public override ConnectionInformation ConnectionInformation { get { return this.connectionInformation; } }

        public override bool SupportsDeviceApplication { get { return true; } }

        #endregion

        #region Constructors

        public DeviceFileLda(FileInfo file)
            : base(file) {
            // Services are fetched once per instance and used by Read, Write and validation.
            this.deviceApplicationManager = SystemManager.GetService<IDeviceApplicationManager>();
            this.deviceApplicationBuilder = SystemManager.GetService<IDeviceApplicationBuilder>();
        }

        #endregion

        #region Private

        private void RefreshState() {
            // An already opened file blocks insertion before the manager is asked.
            if (this.IsFileOpened()) {
                this.ValidationMessage = Resources.FileAlreadyOpened;
                this.CanInsert = false;
                return;
            }

            var canCreateDevice = this.deviceApplicationManager.CanCreateDevice(this.preview);
            if (canCreateDevice.ResultObject) {
                this.ValidationMessage = string.Empty;
                this.CanInsert = true;
            } else {
                // The manager's error text comes first; without one, the DeviceTypeNotSupported
                // format is filled with "LDA" and an empty second argument.
                this.ValidationMessage = canCreateDevice.ErrorObject != null
                   ? canCreateDevice.ErrorObject.ToString()
                   : string.Format(CultureSettings.InvariantSettings, Resources.DeviceTypeNotSupported, "LDA", string.Empty);
                this.CanInsert = false;
            }
        }

        private IDeviceApplicationPreview preview;
        private readonly IDeviceApplicationManager deviceApplicationManager;
        private readonly IDeviceApplicationBuilder deviceApplicationBuilder;
        private bool authenticationRequired;
        private ConnectionInformation connectionInformation;
        #endregion
    }
}
