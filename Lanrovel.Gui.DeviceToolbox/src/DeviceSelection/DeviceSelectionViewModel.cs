/*
 * Builds two sorted trees of view-model elements, one from an online folder and one from an
 * offline folder of the project, and lets the user pick a single device from either tree. The
 * constructor turns each given folder into a root element and fills it recursively from
 * ProjectManager. CreateElement chooses each element's class by project element type and
 * connection state. The selection commands scan one tree for the selected element, clear the other
 * tree, and publish SelectedDevice, which enables ApplyCommand. SetDisabledElements can be called
 * after construction to hide or disable listed elements and collect their names into
 * CurrentDeviceName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.DeviceToolbox.DeviceDetails;
using Lanrovel.Gui.DeviceToolbox.DeviceViewModel;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.ProjectManager;
using Unity;
using Element = Lanrovel.Gui.DeviceToolbox.DeviceViewModel.Element;

namespace Lanrovel.Gui.DeviceToolbox.DeviceSelection
{
    internal class DeviceSelectionViewModel : BindableObject
    {
        /// <summary>
        /// Called by Apply, and only once a device is selected; the view model calls it nowhere
        /// else.
        /// </summary>
        private readonly System.Action closeAction;
        /// <summary>
        /// Backing list for the online tree, bound through the sorted OnlineElements view; the
        /// constructor adds only the single root element to it.
        /// </summary>
        private readonly ObservableCollection<Element> onlineElements = new ObservableCollection<Element>();
        private readonly ObservableCollection<Element> offlineElements = new ObservableCollection<Element>();

        public DeviceSelectionViewModel(IOnlineFolder onlineFolder, IOfflineFolder offlineFolder,
            System.Action closeAction, bool showCurrentDeviceName)
        {
            ShowCurrentDeviceName = showCurrentDeviceName;
            this.closeAction = closeAction;
            // The [Dependency] properties below are filled only by this injection. If
            // SystemManager is not initialized they stay null, yet CreateElement and
            // BuildupProjectTree call them whenever a folder is passed.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }
            DetailsViewModel = new DetailsViewModel();
            // Each command tells SelectionChanged which tree it came from, so it knows which list
            // to scan and which to clear.
            OnlineSelectionChangedCommand = new DelegateCommand(() => SelectionChanged(true));
            OfflineSelectionChangedCommand = new DelegateCommand(() => SelectionChanged(false));
            // ApplyCommand is enabled only while SelectedDevice is non-null; SelectionChanged
            // raises CanExecuteChanged after each update.
            ApplyCommand = new DelegateCommand(Apply, CanApply);

            // A null folder leaves the matching ListCollectionView null and its backing list
            // empty, so HasOnlineElements or HasOfflineElements reports false.
            if (onlineFolder != null)
            {
                // The comparer puts folders before devices and unidentified devices last; the tree
                // itself is built in project order below.
                OnlineElements = new ListCollectionView(onlineElements) { CustomSort = new ElementComparer() };

                var onlineDevicesElement = CreateElement(onlineFolder);
                onlineElements.Add(onlineDevicesElement);
                // Builds every level under the root now and expands each folder, so the full tree
                // exists before anything binds to it.
                BuildupProjectTree(onlineDevicesElement, onlineFolder);
            }

            if (offlineFolder != null)
            {
                OfflineElements = new ListCollectionView(offlineElements) { CustomSort = new ElementComparer() };

                var offlineDevicesElement = CreateElement(offlineFolder);
                offlineElements.Add(offlineDevicesElement);
                BuildupProjectTree(offlineDevicesElement, offlineFolder);
            }
        }

        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        [Dependency]
        public IDeviceDisplayInfoProvider DeviceDisplayInfoProvider { get; set; }

        [Dependency]
        public ILicensedFeatures LicensedFeatures { get; set; }

        public DetailsViewModel DetailsViewModel { get; }


        public ListCollectionView OnlineElements { get; }

        /// <summary>
        /// Counts root elements only, so this is true whenever a folder was given, even if that
        /// folder has no children.
        /// </summary>
        public bool HasOnlineElements => onlineElements != null && onlineElements.Count > 0;
        public bool HasOfflineElements => offlineElements != null && offlineElements.Count > 0;

        public ListCollectionView OfflineElements { get; }
        public IDevice SelectedDevice { get; private set; }
        public DelegateCommand ApplyCommand { get; }
        public ICommand OnlineSelectionChangedCommand { get; }
        public ICommand OfflineSelectionChangedCommand { get; }

        /// <summary>
        /// Marks every element in both trees whose ProjectElement is a key of disabledElements.
        /// With hideDevices set, such elements are only hidden. Otherwise they are hidden when
        /// ShowCurrentDeviceName is set, or else disabled with the dictionary's non-empty reason as
        /// ReasonForDisabling. In both of those cases the device's display text and product name
        /// are collected. For disabled devices A of type T1 and B of type T2 this gives
        /// CurrentDeviceName "A (T1), B (T2)"; when nothing is collected it is an empty string.
        /// disabledElements must not be null.
        /// </summary>
        public void SetDisabledElements(IDictionary<IProjectElement, string> disabledElements, bool hideDevices)
        {
            var allElements = GetAllElements(onlineElements).ToList();
            allElements.AddRange(GetAllElements(offlineElements));
            var deviceDisplayInfoProvider = SystemManager.GetService<IDeviceDisplayInfoProvider>();
            List<String> currentDeviceNames = new List<string>();
            foreach (var element in allElements)
            {
                if (disabledElements.ContainsKey(element.ProjectElement))
                {
                    if (hideDevices)
                    {
                        element.IsVisible = false;
                    }
                    else
                    {
                        if (ShowCurrentDeviceName)
                        {
                            element.IsVisible = false;
                        }
                        else
                        {
                            element.IsEnabled = false;
                            if (!string.IsNullOrEmpty(disabledElements[element.ProjectElement]))
                            {
                                element.ReasonForDisabling = disabledElements[element.ProjectElement];
                            }
                        }
                        // In this branch each matching element is cast directly to IDevice, so the
                        // dictionary may hold only devices unless hideDevices is true.
                        var currentDevice = (IDevice)element.ProjectElement;
                        currentDeviceNames
                            .Add(($"{deviceDisplayInfoProvider.GetDeviceDisplayInfo(currentDevice).DeviceDisplayText}" +
                                $" ({deviceDisplayInfoProvider.GetDeviceDisplayInfo(currentDevice).DeviceProductName})"));
                    }
                }
            }
            // Both names are notified because CurrentDeviceName and ShowCurrentDeviceName are
            // plain auto-properties with no notification of their own.
            CurrentDeviceName = String.Join(", ", currentDeviceNames.ToArray());
            OnPropertyChanged(nameof(CurrentDeviceName));
            OnPropertyChanged(nameof(ShowCurrentDeviceName));
        }

        public String CurrentDeviceName { get; set; }
        public bool ShowCurrentDeviceName { get; set; }

        /// <summary>
        /// Takes the first selected element in pre-order across the chosen tree. If one is found,
        /// every element in the other tree is unselected, the element is passed to
        /// DetailsViewModel.Update, and SelectedDevice becomes its ProjectElement when that is an
        /// IDevice, or null for a folder. If none is found, SelectedDevice becomes null and
        /// DetailsViewModel is left as it was.
        /// </summary>
        private void SelectionChanged(bool online)
        {
            var elements = GetAllElements(online ? onlineElements : offlineElements);

            IDevice selectedDevice = null;
            foreach (var element in elements)
            {
                if (element.IsSelected)
                {
                    UnselectElements(online ? offlineElements : onlineElements);
                    DetailsViewModel.Update(element);
                    selectedDevice = element.ProjectElement as IDevice;
                    break;
                }
            }
            SelectedDevice = selectedDevice;
            OnPropertyChanged(nameof(SelectedDevice));
            ApplyCommand.RaiseCanExecuteChanged();
        }

        private void UnselectElements(IEnumerable<Element> elements)
        {
            var elementsToUnselect = GetAllElements(elements);
            foreach (var element in elementsToUnselect)
            {
                element.IsSelected = false;
            }
        }

        /// <summary>
        /// Closes only when a device is chosen; SelectedDevice keeps its value afterwards.
        /// </summary>
        private void Apply()
        {
            if (SelectedDevice != null)
            {
                closeAction();
            }
        }

        private bool CanApply()
        {
            return SelectedDevice != null;
        }

        /// <summary>
        /// Flattens a tree in pre-order, each parent before its children, by recursing into each
        /// Folder's unsorted Elements. For a root folder holding device A and a subfolder with
        /// device B, the result is root, A, subfolder, B. A new list is built on each call.
        /// </summary>
        private IEnumerable<Element> GetAllElements(IEnumerable<Element> elementList)
        {
            var result = new List<Element>();

            foreach (var element in elementList)
            {
                result.Add(element);
                var folder = element as Folder;
                if (folder != null)
                {
                    result.AddRange(GetAllElements(folder.Elements));
                }
            }
            return result;
        }

        /// <summary>
        /// Stops at null and at non-folders. For a folder it expands the view folder and adds a
        /// child for each project child that CreateElement recognizes, then recurses into that
        /// child. Unrecognized project elements are skipped together with everything under them.
        /// </summary>
        private void BuildupProjectTree(Element element, IProjectElement projectElement)
        {
            if (element == null || projectElement == null) return;

            var folderElement = element as Folder;
            var folder = projectElement as IFolder;

            if (folderElement != null && folder != null)
            {
                folderElement.IsExpanded = true;
                foreach (var childProjectElement in ProjectManager.GetElements(folder))
                {
                    var childElement = CreateElement(childProjectElement);

                    if (childElement != null)
                    {
                        folderElement.AddChild(childElement);
                        BuildupProjectTree(childElement, childProjectElement);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the type checks in sequence, so a later match replaces an earlier one; a project
        /// element that is both an IDevice and an IUnidentifiedDevice becomes an
        /// UnidentifiedDevice. A device whose connection state is Disconnected becomes an
        /// OfflineDevice, and any other state gives an OnlineDevice. Any other type returns null,
        /// and ProjectManager is not asked about it.
        /// </summary>
        private Element CreateElement(IProjectElement projectElement)
        {
            Element element = null;

            var offlineFolder = projectElement as IOfflineFolder;
            if (offlineFolder != null)
            {
                element = new OfflineFolder(offlineFolder, CanSave) { IsExpanded = true };
            }

            var onlineFolder = projectElement as IOnlineFolder;
            if (onlineFolder != null)
            {
                element = new OnlineFolder(onlineFolder) { IsExpanded = true };
            }

            var device = projectElement as IDevice;
            if (device != null)
            {
                var displayInfo = DeviceDisplayInfoProvider.GetDeviceDisplayInfo(device);
                if (ConnectionManager.GetConnectionState(device) == Model.ConnectionManager.ConnectionState.Disconnected)
                {
                    element = new OfflineDevice(device, displayInfo, CanSave);
                }
                else
                {
                    element = new OnlineDevice(device, displayInfo);
                }
            }

            var unidentifiedDevice = projectElement as IUnidentifiedDevice;
            if (unidentifiedDevice != null)
            {
                element = new UnidentifiedDevice(unidentifiedDevice);
            }

            if (element != null)
            {
                // IsModified is read from ProjectManager once, when the element is created.
                element.IsModified = ProjectManager.IsModified(projectElement, true);
            }

            return element;
        }

        /// <summary>
        /// True when no OEM settings exist; with OEM settings the license decides. It is evaluated
        /// on each read and copied into each offline element when that element is created.
        /// </summary>
        private bool CanSave => !Engineering.OEMManagement.OEMSettings.HasOEMSettings || LicensedFeatures.CanSaveOfflineDevices;
    }
}
