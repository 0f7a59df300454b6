/*
 * Holds one offline device's settings: the device file behind it, a device password, whether all
 * parameters are saved, excluded parameter groups and the last connection information. Setters
 * that change stored state call SetIsModified so the element is marked for persisting.
 * CreateDeviceFile picks the device file class from the file extension.
 */
namespace Lanrovel.Implementations.ApplicationLogic.DataElements {
    using System;
    using System.IO;
    using Lanrovel.Implementations.ApplicationLogic.DeviceFiles;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Services;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.ProjectManager.DataElements;

    internal class OfflineDeviceDataElement : PersistableDataElement {
        #region Properties

        public DeviceFile DeviceFile {
            get { return this.deviceFile; }
            set {
                this.deviceFile = value;
                // Marks the element modified on every assignment, with no equality check; both
                // device file classes assign here when they create a device.
                this.SetIsModified();
            }
        }

        public string DevicePassword {
            get { return this.devicePassword; }
            set {
                // The write is skipped only when a non-null current password equals the new value;
                // a null current password always leads to an update and a modified mark.
                if ((this.devicePassword != null) && this.devicePassword.Equals(value)) {
                    return;
                }

                this.devicePassword = value;
                this.SetIsModified();
            }
        }

        public bool SaveAllParameter {
            get {
                return this.saveAllParameter;
            }
            set {
                if (this.saveAllParameter != value) {
                    this.saveAllParameter = value;
                    this.SetIsModified();
                }
            }
        }

        public ParameterGroups ExcludedParameterGroups {
            get {
                return this.excludedParameterGroups;
            }
            set {
                if (this.excludedParameterGroups.Equals(value)) {
                    return;
                }

                this.excludedParameterGroups = value;
                this.SetIsModified();
            }
        }

        #endregion

        public void UpdateFile(FileInfo targetFile) {
            // When IsSameLocation reports the same place, neither the file nor the modified state
            // changes.
            if (OfflineFrameFacade.IsSameLocation(this.DeviceFile.File, targetFile)) {
                return;
            }

            this.DeviceFile.File = targetFile;
            this.SetIsModified();
        }

        public void SetDeviceFile(FileInfo targetFile) {
            this.DeviceFile = OfflineDeviceDataElement.CreateDeviceFile(targetFile);
        }

        public static DeviceFile CreateDeviceFile(FileInfo targetFile) {
            // Case-insensitive suffix test: "Drive.GDC" gives a DeviceFileGdc, while "drive.lda"
            // or any other name falls through to DeviceFileLda.
            if (targetFile.Name.EndsWith(".gdc", StringComparison.InvariantCultureIgnoreCase)) {
                return new DeviceFileGdc(targetFile);
            } else {
                return new DeviceFileLda(targetFile);
            }
        }

        #region Private

        public ConnectionInformation ConnectionInformation { get; set; }
        /// <summary>
        /// Defaults to true, so a new element saves all parameters until set otherwise.
        /// </summary>
        private bool saveAllParameter = true;
        private string devicePassword;
        private ParameterGroups excludedParameterGroups;
        private DeviceFile deviceFile;
        #endregion
    }
}
