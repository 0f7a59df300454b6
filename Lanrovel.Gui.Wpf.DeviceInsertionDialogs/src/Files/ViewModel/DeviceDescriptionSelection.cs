/*
 * Warning for a file that matches several device descriptions, letting the user pick one. Reads
 * come from the device file; a pick is passed to the offline frame facade and marks the owning
 * file's warning as solved.
 */
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    public class DeviceDescriptionSelection : WarningBase {
        private readonly FileViewModel file;
        private readonly IDeviceFile deviceFile;

        public DeviceDescriptionSelection(FileViewModel file) {
            this.file = file;
            this.deviceFile = file?.DeviceFile;
        }

        public IEnumerable<IDeviceDescription> DeviceDescriptions {
            get {
                return deviceFile.MatchingDeviceDescriptions;
            }
        }
        public IDeviceDescription SelectedDeviceDescription {
            get {
                return deviceFile.SelectedDeviceDescription;
            }

            set {
                // The getter reads deviceFile.SelectedDeviceDescription, so what it then returns
                // depends on how the facade handles this call.
                SystemManager.GetService<IOfflineFrameFacade>().SelectDeviceDescription(deviceFile, value);
                // Setting the state raises FileViewModel's WarningState change notification, so
                // bound views update.
                file.WarningState = WarningState.WarningSolved;
            }
        }       
    }
}
