/*
 * Reads a GDC parameter file and turns it into an offline device. Read gets the file's info from
 * the parameter file manager, looks up device descriptions whose name and PDB ID match, copies
 * identity data into the base properties and runs RefreshState to set CanInsert and
 * ValidationMessage. CreateDevice builds a device from the selected description, writes the file's
 * valid parameter values into it with dependency evaluation off, and links the device's offline
 * data element to this file. Write saves a device's current parameter values back into the same
 * file. Choosing a description through SelectDeviceDescription reruns validation.
 */
namespace Lanrovel.Implementations.ApplicationLogic.DeviceFiles {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Lanrovel.Engineering;
    using Lanrovel.Implementations.ApplicationLogic.DataElements;
    using Lanrovel.Implementations.ApplicationLogic.Properties;
    using Lanrovel.Model.ApplicationLogic;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.ParameterFileManager;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ParameterFileManager;
    using DorsaVo;

    public class DeviceFileGdc : DeviceFile {
        #region Constructors

        public DeviceFileGdc(FileInfo file)
            : base(file) {
        }

        #endregion

        #region Methods

        public override void Read() {
            var parameterFileManager = SystemManager.GetService<IParameterFileManager>();
            this.parameterFileInfo = parameterFileManager.ReadParameterFile(this.File);
            // A null result leaves the identity properties as they were; RefreshState still runs
            // and, with no file info, skips the PDB ID and .ldp checks.
            if (this.parameterFileInfo != null) {
                this.LoadDeviceDescriptions(this.parameterFileInfo.PdbId, this.parameterFileInfo.PdbName);
                this.PdbId = this.parameterFileInfo.PdbId ?? string.Empty;
                this.DeviceTypeName = this.parameterFileInfo.Name ?? string.Empty;
                this.ParameterValueCount = this.parameterFileInfo.ParameterValueCount;
                if (this.SelectedDeviceDescription != null) {
                    // The encoded type comes only from a selected description; with no match or
                    // several unselected matches it is empty.
                    this.EncodedType = this.SelectedDeviceDescription.Identity.EncodedType;
                } else {
                    this.EncodedType = string.Empty;
                }
            }
            this.RefreshState();
        }

        /// <summary>
        /// updateProjectData is ignored here. The current device values are always written to the
        /// parameter file: read from the device where it is connected, else its offline values.
        /// </summary>
        public override void Write(IDevice device, bool updateProjectData) {
            var parameterManager = SystemManager.GetService<IParameterManager>();
            var parameters = parameterManager.GetParameters(device);
            var result = parameterManager.Read(parameters);
            // Sized to the read result and filled with one value per result, in the same order.
            var valuesToWrite = new List<Model.Parameter.IParameterValue>(result.Count);
            foreach (var parameterResult in result) {
                valuesToWrite.Add(parameterResult.ParameterValue);
            }
            var parameterFileManager = SystemManager.GetService<IParameterFileManager>();
            parameterFileManager.WriteParameterFile(this.File, device, valuesToWrite);
        }

        private void LoadDeviceDescriptions(string pdbId, string pdbName) {
            var matchingDeviceDescs = new List<IDeviceDescription>();
            // Cleared first so a failed or empty lookup leaves no earlier selection behind.
            this.SelectedDeviceDescription = null;
            try {
                if (pdbId == null) {
                    // This return comes before the list is replaced, so MatchingDeviceDescriptions
                    // keeps its earlier contents.
                    return;
                }

                // there could be more than one matching device description, if they are from different gdd paths and have the same device type
                var deviceDescriptionManager = SystemManager.GetService<IDescriptionManager>();
                var lxdDescService = SystemManager.GetService<ILxdDescriptionManager>();

                // Only the first 17 characters are compared; a shorter ID makes Substring throw,
                // which the catch below traces, leaving the matches unchanged.
                pdbId = pdbId.Substring(0, 17);

                foreach (var desc in deviceDescriptionManager.DeviceDescriptions) {
                    // A description matches when its name equals the file's PDB name exactly and
                    // its LXD PDBID text contains the 17-character prefix.
                    if (desc.Name.Equals(pdbName)) {
                        LXD lxd = lxdDescService.GetLxd(desc);
                        if (lxd != null) {
                            LXDDescriptionInfo lxdDescInfo = lxd.DescriptionInformation;
                            if (lxdDescInfo != null && lxdDescInfo.PDBID.Contains(pdbId)) {
                                matchingDeviceDescs.Add(desc);
                            }
                        }
                    }
                }

                this.MatchingDeviceDescriptions = new ReadOnlyCollection<IDeviceDescription>(matchingDeviceDescs);
                // Only a single match is selected here; with two or more, none is selected until
                // SelectDeviceDescription is called.
                if (matchingDeviceDescs.Count == 1) {
                    this.SelectedDeviceDescription = this.MatchingDeviceDescriptions[0];
                }
            } catch (Exception ex) {
                // this throws exceptions sometimes, in such a case there are no acceptable device descriptions anyway
                SystemManager.GetTracing(this).Exception(ex);
            }
        }

        public override void SelectDeviceDescription(IDeviceDescription deviceDescription) {
            base.SelectDeviceDescription(deviceDescription);
            // Revalidates, since product support is judged on the chosen description.
            this.RefreshState();
        }

        public override IDevice CreateDevice(IProjectNotificationHandler notificationHandler) {
            var deviceManager = SystemManager.GetService<IDeviceManager>();

            // Dependency evaluation is switched off while the file's values are written, so the
            // values are taken as stored. It is switched back on also when an exception is thrown.
            var dependencyManager = SystemManager.GetService<IDependencyManager>();
            dependencyManager.IsActive = false;
            IDevice device;
            try {
                // Built from SelectedDeviceDescription, which is set either by a single match in
                // LoadDeviceDescriptions or through SelectDeviceDescription.
                device = deviceManager.CreateDevice(this.SelectedDeviceDescription);

                var parameterFileManager = SystemManager.GetService<IParameterFileManager>();
                var result = parameterFileManager.EvaluateParameterFile(this.parameterFileInfo, device, false);
                // Only each parameter set's ValidParameterValues are written to the new device.
                foreach (var parameterSetValues in result.ParameterSets) {
                    var parameterManager = SystemManager.GetService<IParameterManager>();
                    parameterManager.Write(parameterSetValues.ValidParameterValues);
                }
            } finally {
                dependencyManager.IsActive = true;
            }

            var offlineDeviceDataElement = ProjectManager.GetDataElement<OfflineDeviceDataElement>(device);
            // Links the new device to this file; the setter marks the data element modified.
            offlineDeviceDataElement.DeviceFile = this;

            return device;
        }

        #endregion

        #region Private

        private void RefreshState() {
            // Reset first so every early return and every failed check below leaves insertion
            // disabled.
            this.CanInsert = false;
            if (this.IsFileOpened()) {
                this.ValidationMessage = Resources.FileAlreadyOpened;
                return;
            }

            var deviceDescription = this.SelectedDeviceDescription;
            if (deviceDescription == null && this.MatchingDeviceDescriptions.Count > 0) {
                // With several matches and none selected, validation uses the first match.
                deviceDescription = this.MatchingDeviceDescriptions[0];
            }
            // Checks run in order: a file without a PDB ID is invalid, then a PDB name not ending
            // in .ldp lacks information, then a missing description or product name is reported;
            // without file info the first two are skipped.
            if (this.parameterFileInfo != null && this.parameterFileInfo.PdbId == null) {
                this.ValidationMessage = Resources.InvalidFile;
            } else if (this.parameterFileInfo != null && !DeviceFileGdc.IsLdpFile(this.parameterFileInfo.PdbName)) {
                this.ValidationMessage = Resources.InsufficientInformation;
            } else if (deviceDescription == null || deviceDescription.ProductName == null) {
                this.ValidationMessage = Resources.DeviceDescriptionMissing;
            } else {
                bool isSupported = false;
                foreach (var supportedProductName in DeviceFile.SupportedProductNames) {
                    // Substring test, so a product name such as "i550 cabinet" matches "i550"; the
                    // loop goes on after a match, but the result is the same.
                    if (deviceDescription.ProductName.Contains(supportedProductName)) {
                        isSupported = true;
                    }
                }
                // OEM offline packages are accepted even when no built-in name matches.
                if (this.IsSupportedByOEM(deviceDescription.ProductName)) {
                    isSupported = true;
                }

                if (!isSupported) {
                    // Passes "GDC" and the UseLdaFiles text into the DeviceTypeNotSupported
                    // format.
                    this.ValidationMessage = string.Format(CultureSettings.InvariantSettings, Resources.DeviceTypeNotSupported, "GDC", Resources.UseLdaFiles);
                } else {
                    this.CanInsert = true;
                    this.ValidationMessage = string.Empty;
                }
            }
        }

        /// <summary>
        /// A null pdbName is not taken as an .ldp file. The caller reaches this only after the PDB ID check, and
        /// a non-null PDB ID does not ensure a non-null name.
        /// </summary>
        private static bool IsLdpFile(string pdbName) {
            return pdbName != null && pdbName.EndsWith(".ldp", StringComparison.InvariantCultureIgnoreCase);
        }

        private IParameterFileInfo parameterFileInfo;
        #endregion
    }
}
