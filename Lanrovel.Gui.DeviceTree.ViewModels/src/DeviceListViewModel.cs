/*
 * Keeps a device list split into an online and an offline folder tree, with one shared selection,
 * a details panel and a toolbar in step. The constructor injects services, builds the display
 * modes and creates both trees. It then subscribes to tree, device-link, connection and
 * display-name events. A selection change in one tree clears the other. OnSelectionChanged then
 * refreshes link highlights, the toolbar and the details, and raises SelectionChanged. Elements
 * are resolved through GetElement, which asks the online tree first, and SelectElements runs on
 * the dispatcher captured at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.DeviceToolbox;
using Lanrovel.Gui.DeviceToolbox.DeviceDetails;
using Lanrovel.Gui.DeviceToolbox.DeviceViewModel;
using Lanrovel.Model.ApplicationLogic;
using Lanrovel.Model.Device;
using Lanrovel.Model.Navigator;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Navigator;
using Unity;

namespace Lanrovel.Gui.DeviceTree.ViewModels
{
    internal class DeviceListViewModel : BindableObject, INavigationControl
    {
        /// <summary>
        /// Captured from the constructing thread; SelectElements compares against it to decide
        /// whether to marshal.
        /// </summary>
        private readonly Dispatcher dispatcher;
        /// <summary>
        /// One entry per available mode; the CurrentDisplayMode getter indexes it, so a provider
        /// mode not listed here throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<DeviceDisplayMode, DisplayModeViewModel> displayModes = new Dictionary<DeviceDisplayMode, DisplayModeViewModel>();

        public DeviceListViewModel()
        {
            // When SystemManager is not initialized nothing is injected or subscribed, and every
            // get-only view model property stays null.
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);

                // Must run before the trees are created, because their initializers read
                // CurrentDisplayMode, which looks up this dictionary.
                InitializeDisplayModes();
                Navigator.Register(this);

                dispatcher = Dispatcher.CurrentDispatcher;

                DetailsViewModel = new DetailsViewModel();

                ToolbarViewModel = new ToolbarViewModel(this);

                // The true/false argument separates the online tree from the offline one; both
                // start in the current display mode.
                OnlineFolders = new FoldersViewModel(true)
                {
                    DisplayMode = CurrentDisplayMode.DeviceDisplayMode
                };
                OnlineFolders.SelectionChanged += OnlineFoldersOnSelectionChanged;
                OnlineFolders.ElementsChanged += OnlineElementsChanged;

                OfflineFolders = new FoldersViewModel(false)
                {
                    DisplayMode = CurrentDisplayMode.DeviceDisplayMode
                };
                OfflineFolders.SelectionChanged += OfflineFoldersOnSelectionChanged;
                OfflineFolders.ElementsChanged += OfflineElementsChanged;

                // Adding and removing a link share one handler, since both just refresh link
                // state.
                DeviceLinks.DeviceLinkAdded += DeviceLinksChanged;
                DeviceLinks.DeviceLinkRemoved += DeviceLinksChanged;

                OfflineFrameFacade.ConnectionInformationChanged += OnConnectionInformationChanged;
                DeviceManager.DeviceDisplayNameChanged += DeviceManagerOnDeviceDisplayNameChanged;
            }
        }

        private void InitializeDisplayModes()
        {
            foreach (var displayMode in DeviceDisplayInfoProvider.AvailableDeviceDisplayModes)
            {
                // Dictionary.Add throws if the provider lists the same mode twice.
                displayModes.Add(displayMode, new DisplayModeViewModel(displayMode));
            }
        }

        #region Service injection

        [Dependency]
        public INavigator Navigator { get; set; }

        [Dependency]
        public IDeviceDisplayInfoProvider DeviceDisplayInfoProvider { get; set; }

        [Dependency]
        public IDeviceLinks DeviceLinks { get; set; }

        [Dependency]
        public IOfflineFrameFacade OfflineFrameFacade { get; set; }

        [Dependency]
        public Services.Device.IDeviceManager DeviceManager { get; set; }

        #endregion

        public FoldersViewModel OnlineFolders { get; }

        public FoldersViewModel OfflineFolders { get; }

        public bool HasOnlineFolders => OnlineFolders.Elements.Any();

        public bool HasOfflineFolders => OfflineFolders.Elements.Any();

        public IEnumerable<DisplayModeViewModel> DisplayModes => displayModes.Values;

        public DisplayModeViewModel CurrentDisplayMode
        {
            get
            {
                // The provider, not this class, holds the current mode; this only maps it to its
                // cached view model.
                return displayModes[DeviceDisplayInfoProvider.CurrentDeviceDisplayMode];
            }
            set
            {
                // The provider is written first, so the change notification and the trees below
                // all see the new mode when they read the getter.
                DeviceDisplayInfoProvider.CurrentDeviceDisplayMode = value.DeviceDisplayMode;
                OnPropertyChanged();

                // The trees are null only on an instance built while SystemManager was not
                // initialized.
                if (OnlineFolders != null)
                {
                    OnlineFolders.DisplayMode = CurrentDisplayMode.DeviceDisplayMode;
                }

                if (OfflineFolders != null)
                {
                    OfflineFolders.DisplayMode = CurrentDisplayMode.DeviceDisplayMode;
                }
            }
        }

        public DetailsViewModel DetailsViewModel { get; }

        public ToolbarViewModel ToolbarViewModel { get; }


        /// <summary>
        /// Clearing the other tree keeps the selection inside one tree at a time.
        /// </summary>
        private void OfflineFoldersOnSelectionChanged(object sender, EventArgs e)
        {
            OnlineFolders.ClearSelection();
            OnSelectionChanged();
        }

        private void OnlineFoldersOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            OfflineFolders.ClearSelection();
            OnSelectionChanged();
        }

        private void OnlineElementsChanged(object sender, EventArgs eventArgs)
        {
            OnPropertyChanged(nameof(HasOnlineFolders));
        }

        private void OfflineElementsChanged(object sender, EventArgs eventArgs)
        {
            OnPropertyChanged(nameof(HasOfflineFolders));

            // After the offline tree changes, the details are rebuilt for the first selected
            // element. If that element is a device whose view model is an offline Device, its
            // display mode is refreshed from the provider.
            if (SelectedElements.Count > 0)
            {
                DetailsViewModel.Update(GetElement(SelectedElements[0]));

                if (SelectedElements[0] is IDevice device)
                {
                    ((GetElement(device) as OfflineDevice) as Device)?.UpdateDisplayMode(DeviceDisplayInfoProvider.GetDeviceDisplayInfo(device));
                }
            }
        }

        /// <summary>
        /// Rebuilt on every read, online items first: online {A} and offline {B, C} give [A, B, C].
        /// Repeated reads within one method each build a new list.
        /// </summary>
        public ReadOnlyCollection<IProjectElement> SelectedElements
        {
            get
            {
                var elements = new List<IProjectElement>(OnlineFolders.SelectedElements);
                elements.AddRange(OfflineFolders.SelectedElements);
                return new ReadOnlyCollection<IProjectElement>(elements);
            }
        }

        /// <summary>
        /// Returns an empty list when parent is null or does not resolve to a Folder view model in
        /// either tree.
        /// </summary>
        public IList<IProjectElement> GetSortedElements(IProjectElement parent)
        {
            if (parent != null)
            {
                var parentDevice = GetElement(parent) as Folder;
                if (parentDevice != null)
                {
                    return parentDevice.SortedElements;
                }
               
            }
            return new List<IProjectElement>();
        }

        public void SelectElements(IEnumerable<IProjectElement> elements)
        {
            if (elements == null)
            {
                return;
            }

            // From another thread, the call is re-run synchronously on the captured dispatcher and
            // this invocation returns.
            if (!dispatcher.CheckAccess())
            {
                dispatcher.Invoke(new System.Action(() =>
                {
                    SelectElements(elements);
                }));

                return;
            }

            // Materialized once because both trees enumerate it; a lazy sequence would otherwise
            // be evaluated twice.
            IList<IProjectElement> elementList = elements as IList<IProjectElement> ?? elements.ToList();

            // Both trees are cleared first, so nothing from the previous selection remains in
            // either tree.
            OnlineFolders.ClearSelection();
            OfflineFolders.ClearSelection();

            OnlineFolders.SelectElements(elementList);
            OfflineFolders.SelectElements(elementList);

            // Link command availability depends on the new selection, so WPF is told to re-query
            // it.
            ToolbarViewModel.SelectLinksCommand.RaiseCanExecuteChanged();
            ToolbarViewModel.RemoveLinkCommand.RaiseCanExecuteChanged();

            UpdateSelectedDeviceLinks();
            OnSelectionChanged();
        }

        public event EventHandler<EventArgs> SelectionChanged;

        protected virtual void OnSelectionChanged()
        {
            UpdateSelectedDeviceLinks();

            ToolbarViewModel.OnSelectionChanged();

            // Details are shown only for exactly one selected element; zero or several selected
            // clears them.
            if (SelectedElements.Count != 1)
            {
                DetailsViewModel.Clear();
            }
            else
            {
                DetailsViewModel.Update(GetElement(SelectedElements[0]));
            }

            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public string GetDisplayText(IProjectElement element)
        {
            // Uses the view model's text when a tree knows the element, otherwise the element's
            // own DisplayName.
            var deviceViewModel = GetElement(element);
            if (deviceViewModel != null)
            {
                return deviceViewModel.Text;
            }

            return element.DisplayName;
        }

        public event EventHandler DisplayTextsChanged;

        protected virtual void OnDisplayTextsChanged()
        {
            DisplayTextsChanged?.Invoke(this, EventArgs.Empty);
        }

        private Element GetElement(IProjectElement projectElement)
        {
            // If both trees hold a view model for the element, the online one wins.
            return OnlineFolders.GetElement(projectElement) ?? OfflineFolders.GetElement(projectElement);
        }

        private void DeviceLinksChanged(object o, DeviceLinksEventArgs deviceLinksEventArgs)
        {
            // Each tree refreshes its own link markers before the selected-link highlight is
            // rebuilt.
            OnlineFolders.UpdateDeviceLinks();
            OfflineFolders.UpdateDeviceLinks();

            UpdateSelectedDeviceLinks();
        }

        /// <summary>
        /// Clears link highlights in both trees. Then, for each selected element, it marks the
        /// element and the device linked to it. A non-device element is passed as null by the cast.
        /// </summary>
        private void UpdateSelectedDeviceLinks()
        {
            OnlineFolders.ClearLinkSelection();
            OfflineFolders.ClearLinkSelection();

            foreach (var selectedElement in SelectedElements)
            {
                var selectedDevice = selectedElement as IDevice;

                OnlineFolders.SetLinkSelected(selectedDevice);
                OfflineFolders.SetLinkSelected(selectedDevice);

                var linkedDevice = DeviceLinks.GetLinkedDevice(selectedDevice);

                OnlineFolders.SetLinkSelected(linkedDevice);
                OfflineFolders.SetLinkSelected(linkedDevice);
            }
        }

        private void OnConnectionInformationChanged(object sender, ConnectionInformationEventArgs connectionInformationEventArgs)
        {
            // Reacts only when the single selected element is the device whose connection
            // information changed.
            if (SelectedElements.Count == 1 && SelectedElements[0] == connectionInformationEventArgs.Device)
            {
                Device deviceViewModel = (GetElement(connectionInformationEventArgs.Device)) as Device;

                if (deviceViewModel != null)
                {
                    DetailsViewModel.Update(deviceViewModel);
                }

                // The display mode is refreshed from the provider after the details, and only if
                // the element resolved to a Device view model.
                deviceViewModel?.UpdateDisplayMode(DeviceDisplayInfoProvider.GetDeviceDisplayInfo(connectionInformationEventArgs.Device));
            }
        }

        private void DeviceManagerOnDeviceDisplayNameChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Only the single selected device's details depend on its display name, so other
            // devices are ignored.
            if (SelectedElements.Count == 1 && SelectedElements[0] == deviceEventArgs.Device)
            {
                Element deviceViewModel = GetElement(deviceEventArgs.Device);
                if (deviceViewModel != null)
                {
                    // Update is passed the view model as its one argument and run on the main
                    // thread when the event arrives on another thread.
                    if (SystemManager.Main.InvokeRequired)
                    {
                        SystemManager.Main.Invoke(new Action<Element>(DetailsViewModel.Update), new object[] { deviceViewModel });
                    }
                    else
                    {
                        DetailsViewModel.Update(deviceViewModel);
                    }
                }
            }
        }
    }
}
