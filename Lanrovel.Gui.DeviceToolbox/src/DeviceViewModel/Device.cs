/*
 * Base view-model for a project device in the tree. It reads its text, product-name suffix and
 * display mode from a replaceable DeviceDisplayInfo, and asks a shared IDeviceLinks service
 * whether the device is linked. Neither value is cached, so UpdateDisplayMode and
 * UpdateDeviceLinkState only raise change notifications that make bindings read them again.
 */
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Model.Device;
using Lanrovel.Services.ApplicationLogic;

namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    public class Device : Element
    {
        private DeviceDisplayInfo deviceDisplayInfo;

        /// <summary>
        /// Shared by all devices; resolved from SystemManager the first time DeviceLinks is read
        /// and kept afterwards.
        /// </summary>
        private static IDeviceLinks deviceLinks;

        public Device(IDevice device, DeviceDisplayInfo deviceDisplayInfo)
            : base(device)
        {
            this.deviceDisplayInfo = deviceDisplayInfo;
        }

        public override string Text => deviceDisplayInfo.DeviceDisplayText;
        /// <summary>
        /// Wraps the product name in parentheses, so "X" becomes "(X)"; ElementComparer uses it as
        /// the tie-breaker after Text.
        /// </summary>
        public string DeviceType => "(" + deviceDisplayInfo.DeviceProductName + ")";
        public DeviceDisplayMode DisplayMode => deviceDisplayInfo.DeviceDisplayMode;
        public virtual bool HasName => deviceDisplayInfo.HasName;
        /// <summary>
        /// Only the two modes that end in "AndType" show the type suffix.
        /// </summary>
        public bool ShowDeviceType => DisplayMode == DeviceDisplayMode.DeviceNameAndType ||
                                      DisplayMode == DeviceDisplayMode.CommunicationPathAndType;
        /// <summary>
        /// Queried on each read; the cast holds because ProjectElement is the IDevice passed to the
        /// constructor.
        /// </summary>
        public bool HasLinkedDevice => DeviceLinks.HasLink((IDevice)ProjectElement);

        private bool isLinkedDeviceSelected;
        public bool IsLinkedDeviceSelected
        {
            get => isLinkedDeviceSelected;
            set
            {
                isLinkedDeviceSelected = value;
                OnPropertyChanged(nameof(IsLinkedDeviceSelected));
            }
        }

        public void UpdateDeviceLinkState()
        {
            OnPropertyChanged(nameof(HasLinkedDevice));
        }

        protected static IDeviceLinks DeviceLinks => deviceLinks ?? (deviceLinks = SystemManager.GetService<IDeviceLinks>());

        /// <summary>
        /// This replaces the display info and notifies the properties that read it.
        /// </summary>
        public void UpdateDisplayMode(DeviceDisplayInfo displayInfo)
        {
            deviceDisplayInfo = displayInfo;
            OnPropertyChanged(nameof(DisplayMode));
            OnPropertyChanged(nameof(Text));
            OnPropertyChanged(nameof(DeviceType));
            OnPropertyChanged(nameof(ShowDeviceType));
            OnPropertyChanged(nameof(HasName));
        }

    }
}
