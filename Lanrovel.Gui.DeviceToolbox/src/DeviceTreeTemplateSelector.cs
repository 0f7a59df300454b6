/*
 * Picks the tree item template by the runtime class of the view-model element, checking Folder,
 * OnlineDevice, OfflineDevice and UnidentifiedDevice in that order; any other item gets no
 * template from this selector.
 */
using System.Windows;
using System.Windows.Controls;
using Lanrovel.Gui.DeviceToolbox.DeviceViewModel;

namespace Lanrovel.Gui.DeviceToolbox
{
    public class DeviceTreeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FolderTemplate { get; set; }
        public DataTemplate OnlineDeviceTemplate { get; set; }
        public DataTemplate OfflineDeviceTemplate { get; set; }
        public DataTemplate OfflineDeviceWithToolTipTemplate { get; set; }
        public DataTemplate UnidentifiedDeviceTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is Folder)
            {
                return FolderTemplate;
            }
            if (item is OnlineDevice)
            {
                return OnlineDeviceTemplate;
            }
            var offlineDevice = item as OfflineDevice;
            if (offlineDevice != null)
            {
                // A disabled offline device, or one whose ReasonForDisabling is null, gets
                // OfflineDeviceWithToolTipTemplate. An enabled device with a non-null reason,
                // including the default empty string, gets OfflineDeviceTemplate.
                return !offlineDevice.IsEnabled || offlineDevice.ReasonForDisabling == null ? OfflineDeviceWithToolTipTemplate : OfflineDeviceTemplate;
            }
            if (item is UnidentifiedDevice)
            {
                return UnidentifiedDeviceTemplate;
            }

            return null;
        }
    }
}
