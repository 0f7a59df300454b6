/*
 * Device element for a device whose connection state is Disconnected; it shows the modified marker
 * only when saving is allowed, a flag fixed at construction.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.DeviceApplication;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public class OfflineDevice : Device
    {
        private readonly bool canSave;

        public OfflineDevice(IDevice device, DeviceDisplayInfo deviceDisplayInfo, bool canSave) :
            base(device, deviceDisplayInfo)
        {
            this.canSave = canSave;
        }

        public override bool ShowIsModified => IsModified && canSave;
    }
}
