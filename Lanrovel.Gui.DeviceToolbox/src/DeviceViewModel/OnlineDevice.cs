/*
 * Device element for a device whose connection is not Disconnected; it adds a description-warnings
 * flag and two bindable state flags.
 */
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Model.Device;
using Lanrovel.Gui.Information;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public class OnlineDevice : Device
    { 
        public OnlineDevice(IDevice device, DeviceDisplayInfo deviceDisplayInfo)
            : base(device, deviceDisplayInfo)
        {

        }

        /// <summary>
        /// Computed on each read from DescriptionInformation for the wrapped device.
        /// </summary>
        public bool HasInformation => ProjectElement is IDevice device && DescriptionInformation.HasDescriptionWarnings(device);

        private bool hasError;
        /// <summary>
        /// Like the other flags, notifies only when the value actually changes.
        /// </summary>
        public bool HasError
        {
            get => hasError;
            set
            {
                if (hasError == value)
                {
                    return;
                }

                this.hasError = value;
                OnPropertyChanged("HasError");
            }
        }

        private bool isParametersetChanged;
        public bool IsParametersetChanged
        {
            get => isParametersetChanged;
            set
            {
                if (isParametersetChanged == value)
                    return;

                this.isParametersetChanged = value;
                OnPropertyChanged("IsParametersetChanged");
            }
        }
    }
}
