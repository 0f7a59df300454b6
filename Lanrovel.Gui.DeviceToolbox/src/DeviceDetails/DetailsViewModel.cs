using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.DeviceToolbox.DeviceViewModel;
using Lanrovel.Gui.DeviceToolbox.Properties;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Packages;
using Unity;

namespace Lanrovel.Gui.DeviceToolbox.DeviceDetails
{
    /// <summary>
    /// This class realizes the view model of the details view.
    /// </summary>
    public class DetailsViewModel : BindableObject
    {
        /// <summary>
        /// Creates a new instance of the class <see cref="DetailsViewModel"/>.
        /// </summary>
        public DetailsViewModel()
        {
            Items = new ObservableCollection<DetailsItem>();

            // The dependency properties stay null unless SystemManager is initialized. Update on a
            // folder, device or unidentified device and AddFileInfos need them to be set.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }

            CopyCommand = new DelegateCommand(DoCopy);
        }

        /// <summary>
        /// The <see cref="IDeviceModuleManager"/> service.
        /// <value>The <see cref="IDeviceModuleManager"/> service.</value>
        /// </summary>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        /// <summary>
        /// The <see cref="IConnectionManager"/> service.
        /// <value>The <see cref="IConnectionManager"/> service.</value>
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// The <see cref="IDescriptionManager"/> service.
        /// <value>The <see cref="IDescriptionManager"/> service.</value>
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// The <see cref="ILxdDescriptionManager"/> service.
        /// <value>The <see cref="ILxdDescriptionManager"/> service.</value>
        /// </summary>
        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        /// <summary>
        /// The <see cref="IModuleRepositoryAccess"/> service.
        /// <value>The <see cref="IModuleRepositoryAccess"/> service.</value>
        /// </summary>
        [Dependency]
        public IModuleRepositoryAccess ModuleRepositoryAccess { get; set; }

        /// <summary>
        /// The <see cref="IApplicationManager"/> service.
        /// <value>The <see cref="IApplicationManager"/> service.</value>
        /// </summary>
        [Dependency]
        public IApplicationManager ApplicationManager { get; set; }

        /// <summary>
        /// The <see cref="IDeviceApplicationManager"/> service.
        /// <value>The <see cref="IDeviceApplicationManager"/> service.</value>
        /// </summary>
        [Dependency]
        public IDeviceApplicationManager DeviceApplicationManager { get; set; }

        /// <summary>
        /// The <see cref="IOfflineFrameFacade"/> service.
        /// <value>The <see cref="IOfflineFrameFacade"/> service.</value>
        /// </summary>
        [Dependency]
        public IOfflineFrameFacade OfflineFrameFacade { get; set; }

        /// <summary>
        /// The <see cref="ICommunication"/> service.
        /// <value>The <see cref="ICommunication"/> service.</value>
        /// </summary>
        [Dependency]
        public ICommunication Communication { get; set; }

        /// <summary>
        /// A collection that contains all shown detail items.
        /// </summary>
        public ObservableCollection<DetailsItem> Items { get; }

        /// <summary>
        /// Command to copy the details list to the clipboard.
        /// </summary>
        public ICommand CopyCommand { get; }

        /// <summary>
        /// Removes all elements from the device details.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
        }

        /// <summary>
        /// Updates the device details for the passed <paramref name="element"/>.
        /// </summary>
        /// <param name="element">The element for which the device details should be updated.</param>
        public void Update(Element element)
        {
            // Cleared before the null check, so a null element leaves an empty list rather than
            // the previous element's rows.
            Items.Clear();
            if (element == null)
            {
                return;
            }

            // A folder shows only its source path and returns early, so none of the device checks
            // below run for it.
            OfflineFolder offlineFolder = element as OfflineFolder;
            if (offlineFolder != null)
            {
                // "-" is shown when the frame facade reports no source directory, so the row is
                // never blank.
                string sourceDirectoryPath = "-";
                System.IO.DirectoryInfo sourceDirectory = OfflineFrameFacade.GetSourceDirectory(offlineFolder.ProjectElement);
                if (sourceDirectory != null)
                {
                    sourceDirectoryPath = sourceDirectory.FullName;
                }

                Items.Add(new DetailsItem(Resources.FilePathCaption, sourceDirectoryPath));
                return;
            }

            Device device = element as Device;
            if (device != null)
            {
                IDevice dev = device.ProjectElement as IDevice;
                if (dev != null)
                {
                    // Rows are added in a fixed order: device, then modules, then applications,
                    // then file data for offline devices. The copied text keeps the same order.
                    foreach (var deviceInfo in DetailsInfoProvider.GetDeviceInfos(dev))
                    {
                        Items.Add(new DetailsItem(deviceInfo.Key, deviceInfo.Value));
                    }

                    foreach (var deviceModuleInfo in DetailsInfoProvider.GetDeviceModulesInfos(dev))
                    {
                        Items.Add(new DetailsItem(deviceModuleInfo.Key, deviceModuleInfo.Value));
                    }

                    foreach (var applicationInfo in DetailsInfoProvider.GetApplicationInfos(dev))
                    {
                        Items.Add(new DetailsItem(applicationInfo.Key, applicationInfo.Value));
                    }
                }

                if (device is OfflineDevice)
                {
                    AddFileInfos(dev);
                }
            }

            UnidentifiedDevice unidentifiedDevice = element as UnidentifiedDevice;
            if (unidentifiedDevice != null)
            {
                Items.Add(new DetailsItem(Resources.AddressPathCaption, ConnectionManager.GetDisplayAddressPath(unidentifiedDevice.Connection)));
                Items.Add(new DetailsItem(Resources.BusServerCaption, ConnectionManager.GetDisplayChannelName(unidentifiedDevice.Connection)));
            }
        }

        private void AddFileInfos(IDevice device)
        {
            // The device application's file is preferred. The frame facade's file is only the
            // fallback, and no file rows are added when both are null.
            var deviceApplication = DeviceApplicationManager.GetDeviceApplication(device);
            System.IO.FileInfo deviceFile;
            if (deviceApplication != null)
            {
                deviceFile = deviceApplication.File;
            }
            else
            {
                deviceFile = OfflineFrameFacade.GetFile(device);
            }

            if (deviceFile != null)
            {
                Items.Add(new DetailsItem(Resources.FileCaption, deviceFile.Name));
                Items.Add(new DetailsItem(Resources.FilePathCaption, deviceFile.DirectoryName));
            }
        }

        /// <summary>
        /// Each row becomes "label&lt;TAB&gt;value" followed by Environment.NewLine. For example,
        /// label "File" and value "a.x" give "File\ta.x\r\n", so a paste into a spreadsheet fills
        /// two columns. An empty list copies an empty string.
        /// </summary>
        private void DoCopy()
        {
            try
            {
                var stringBuilder = new StringBuilder();
                foreach (var detailsItem in Items)
                {
                    stringBuilder.AppendFormat(CultureSettings.RegionalSettings, "{0}\t{1}", detailsItem.Label, detailsItem.Value);
                    stringBuilder.AppendLine();
                }

                Clipboard.SetText(stringBuilder.ToString());
            }
            catch
            {
                MessageBox.Show(Resources.ErrorCopyToClipboard, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
