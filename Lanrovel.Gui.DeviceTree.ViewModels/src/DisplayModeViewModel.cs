/*
 * Pairs a device display mode with the text the registered display info provider gives for it; the
 * text is fetched once at construction and never refreshed.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Services.ApplicationLogic;

namespace Lanrovel.Gui.DeviceTree.ViewModels
{
    internal class DisplayModeViewModel
    {
        public DisplayModeViewModel(DeviceDisplayMode deviceDisplayMode)
        {
            DeviceDisplayMode = deviceDisplayMode;
            // Resolved through the service locator, so the provider must be registered before any
            // instance is built.
            var deviceDisplayInfoProvider = SystemManager.GetService<IDeviceDisplayInfoProvider>();
            Text = deviceDisplayInfoProvider.GetDeviceDisplayModeText(deviceDisplayMode);
        }

        public DeviceDisplayMode DeviceDisplayMode { get; }

        public string Text { get; }
    }
}
