/*
 * Backs the device tree toolbar with commands for adding, removing and renaming project elements,
 * for identifying unidentified online devices, and for linking offline project devices to online
 * devices or unlinking them. The constructor injects services through SystemManager and subscribes
 * to restore-connection, connection-information and device-link events so that command enablement
 * and tooltips are re-raised when that state changes. The owner must call OnSelectionChanged after
 * each selection change, because that is how the selection-dependent commands learn to re-query
 * CanExecute. Identification dialogs return items that go through Insert, which puts found devices
 * into the project's online root folder. A link consists of connection information stored on the
 * offline device plus an entry in DeviceLinks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.EASYStarter.Commands;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Gui.DeviceInsertionControls.Online;
using Lanrovel.Gui.DeviceToolbox.DeviceSelection;
using Lanrovel.Gui.DeviceToolbox.DeviceViewModel;
using Lanrovel.Gui.DeviceTree.Properties;
using Lanrovel.Gui.DeviceTree.Rename;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.Gui.DeviceTree.ViewModels
{
    [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument", Justification = "Used only as dictionary keys")]
    internal class ToolbarViewModel : BindableObject
    {
        /// <summary>
        /// Supplies the online folder tree's selection, which UnidentifiedDevices reads; every
        /// other selection comes from Navigator.
        /// </summary>
        private readonly DeviceListViewModel deviceListViewModel;

        public ToolbarViewModel(DeviceListViewModel deviceListViewModel)
        {
            this.deviceListViewModel = deviceListViewModel;

            // Without an initialized SystemManager nothing is injected or subscribed, so every
            // command and dependency stays null and any member that dereferences them throws
            // NullReferenceException.
            if (!SystemManager.IsInitialized)
            {
                return;
            }

            // Fills the [Dependency] properties; it must run before the subscriptions below, which
            // dereference ApplicationController, OfflineFrameFacade and DeviceLinks.
            SystemManager.InjectServices(this);

            AddDeviceCommand = new AddDeviceCommand();
            // Tooltip changes are relayed as AddDeviceToolTip property changes so bound views
            // re-read the text.
            AddDeviceCommand.TooltipChanged += AddDeviceCommandOnTooltipChanged;

            RemoveCommand = new RemoveProjectElementsCommand();
            RemoveCommand.TooltipChanged += RemoveDeviceCommandOnTooltipChanged;

            RenameCommand = new RenameCommand();

            // Enablement is only re-evaluated when RaiseCanExecuteChanged is called, either from
            // OnSelectionChanged or from the event handlers wired below.
            RefreshCommand = new DelegateCommand(RefreshUnidentifiedDevices, CanRefreshUnidentifiedDevices);

            SelectLinksCommand = new DelegateCommand(SelectLinks, CanSelectLinks);
            RemoveLinkCommand = new DelegateCommand(RemoveLinks, CanRemoveLinks);

            // Restore state, stored connection information and link changes all feed command
            // conditions, so each source triggers a CanExecute refresh.
            ApplicationController.IsRestoreConnectionsActiveChanged += ApplicationControllerOnIsRestoreConnectionsActiveChanged;
            OfflineFrameFacade.ConnectionInformationChanged += OfflineFrameFacadeOnConnectionInformationChanged;

            DeviceLinks.DeviceLinkAdded += OnDeviceLinksChanged;
            DeviceLinks.DeviceLinkRemoved += OnDeviceLinksChanged;
        }

        [Dependency]
        public IConfiguration Configuration { get; set; }

        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        [Dependency]
        public IDeviceManager DeviceManager { get; set; }

        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        [Dependency]
        public ICommunication Communication { get; set; }

        [Dependency]
        public IApplicationController ApplicationController { get; set; }

        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        [Dependency]
        public ILicenseManager LicenseManager { get; set; }

        [Dependency]
        public ILicensedFeatures LicensedFeatures { get; set; }

        [Dependency]
        public INavigator Navigator { get; set; }

        [Dependency]
        public IDeviceLinks DeviceLinks { get; set; }

        [Dependency]
        public IDeviceApplicationManager DeviceApplicationManager { get; set; }

        [Dependency]
        public IOfflineFrameFacade OfflineFrameFacade { get; set; }

        public CommandBase AddDeviceCommand { get; private set; }

        public CommandBase RemoveCommand { get; }

        /// <summary>
        /// Drops null entries from the navigator's selection and is evaluated anew on every
        /// enumeration.
        /// </summary>
        public IEnumerable<IProjectElement> SelectedElements => Navigator.SelectedElements.Where(o => o != null);

        public DelegateCommand RefreshCommand { get; private set; }

        public DelegateCommand SelectLinksCommand { get; }

        public DelegateCommand RemoveLinkCommand { get; }

        public RenameCommand RenameCommand { get; }

        public bool IsOnlineListFixed => ApplicationController.IsFixOnlineDevicesActive;

        public string AddDeviceToolTip => AddDeviceCommand.Tooltip;
        /// <summary>
        /// OEM settings alone also yield the normal tooltip, whereas CanSelectLinks additionally
        /// requires the high license level itself.
        /// </summary>
        public string SelectLinksToolTip
        {
            get
            {
                if (LicenseManager.HasLicense(LicenseLevel.High) || OEMSettings.HasOEMSettings)
                {
                    return Resources.SelectLinksTooltip;
                }
                return Resources.LicenseEasyAdvancedRequired;
            }
        }
        public string RemoveLinkHeader
        {
            get { return Resources.Removelink; }
        }

        public string RemoveDeviceToolTip => RemoveCommand.Tooltip;

        public void OnSelectedElementsChanged()
        {
        }

        private void AddDeviceCommandOnTooltipChanged(object sender, EventArgs eventArgs)
        {
            OnPropertyChanged("AddDeviceToolTip");
        }

        private void RemoveDeviceCommandOnTooltipChanged(object sender, EventArgs eventArgs)
        {
            OnPropertyChanged("RemoveDeviceToolTip");
        }

        /// <summary>
        /// Collects unidentified devices from the online folder selection, including those inside
        /// selected folders, and offers their connections to the identification dialog. Each
        /// successful result is inserted and its old placeholder removed. The navigator selection
        /// is then rebuilt so that inserted elements take the place of their placeholders.
        /// </summary>
        private void RefreshUnidentifiedDevices()
        {
            var unidentifiedDevicesToConnection = new Dictionary<IConnection, UnidentifiedDevice>();
            // A working copy of the selection that is edited as devices get replaced and reapplied
            // at the end.
            var selectedElements = new List<IProjectElement>(SelectedElements);
            // Only a lone folder selection triggers this; a folder selected together with other
            // elements keeps the list.
            if (selectedElements.Count == 1 && selectedElements[0] is IFolder)
            {
                // remove entire folder to stabilize selection if there was a folder selected.
                selectedElements = null;
            }
            // The dictionary is keyed by connection, so each connection reaches the dialog once
            // and each dialog result maps back to its placeholder.
            foreach (var unidentifiedDevice in UnidentifiedDevices)
            {
                // A connection that is already collected is skipped. That can happen when a device
                // is selected directly and also through a selected folder.
                if (!unidentifiedDevicesToConnection.ContainsKey(unidentifiedDevice.Connection))
                {
                    unidentifiedDevicesToConnection.Add(unidentifiedDevice.Connection, unidentifiedDevice);
                }
            }
            // The using block disposes the dialog even if identification or insertion throws.
            using (var form = new IdentificationForm())
            {
                form.Initialize(unidentifiedDevicesToConnection.Keys);
                // Results are processed only on OK; on cancel every placeholder stays, but the
                // selection is still reapplied below.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (var item in form.IdentificationItems)
                    {
                        // Only items that finished with an identification result are inserted and
                        // have their placeholder removed.
                        if (!item.Aborted && item.IdentificationResult != null)
                        {
                            // Yields the inserted device, a new unidentified placeholder when the
                            // result carried no device, or null.
                            var projectElementToSelect = Insert(item);
                            // The indexer throws KeyNotFoundException if an item's connection was
                            // not among the keys passed to Initialize.
                            var unidentifiedDeviceViewModel = unidentifiedDevicesToConnection[item.Connection];
                            if (selectedElements != null)
                            {
                                // Swaps the old placeholder for the inserted element so that the
                                // selection follows the device.
                                selectedElements.Remove(unidentifiedDeviceViewModel.UnidentifiedDeviceObject);
                                if (projectElementToSelect != null)
                                {
                                    selectedElements.Add(projectElementToSelect);
                                }
                            }
                            // The placeholder is removed even when Insert returned null.
                            ApplicationLogic.RemoveUnidentifiedDevice(unidentifiedDeviceViewModel.UnidentifiedDeviceObject);
                        }
                    }
                }
            }

            if (selectedElements != null)
            {
                Navigator.SelectElements(selectedElements);
            }
            // Identified devices have left the unidentified set, so the refresh command may now be
            // disabled.
            RefreshCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Rebuilds the full list, including the folder walks, on every query.
        /// </summary>
        private bool CanRefreshUnidentifiedDevices()
        {
            return UnidentifiedDevices.Count > 0;
        }

        /// <summary>
        /// A device selected directly and also inside a selected folder appears twice here;
        /// RefreshUnidentifiedDevices removes such duplicates by connection.
        /// </summary>
        private IList<UnidentifiedDevice> UnidentifiedDevices
        {
            get
            {
                var list = new List<UnidentifiedDevice>();
                foreach (var obj in deviceListViewModel.OnlineFolders.SelectedItems)
                {
                    if (obj is UnidentifiedDevice unidentifiedDevice)
                    {
                        list.Add(unidentifiedDevice);
                    }
                    if (obj is Folder folder)
                    {
                        list.AddRange(GetUnidentifiedDevices(folder));
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Depth-first recursion; the contents of a subfolder are appended at the position the
        /// subfolder holds in folder.Elements.
        /// </summary>
        private IEnumerable<UnidentifiedDevice> GetUnidentifiedDevices(Folder folder)
        {
            var unidentifiedDevices = new List<UnidentifiedDevice>();
            foreach (var element in folder.Elements)
            {
                if (element is UnidentifiedDevice unidentifiedDevice)
                {
                    unidentifiedDevices.Add(unidentifiedDevice);
                }
                if (element is Folder sub)
                {
                    unidentifiedDevices.AddRange(GetUnidentifiedDevices(sub));
                }
            }
            return unidentifiedDevices;
        }

        /// <summary>
        /// Inserts resulting device into the current project as online device.
        /// </summary>
        /// <param name="item"></param>
        /// <returns>resulting project element to select (e.g. device), or <c>null</c> if none</returns>
        private IProjectElement Insert(IdentificationItem item)
        {
            // The checks run in the order aborted, device, result, and the first one that applies
            // decides what is inserted and returned.
            if (item.Aborted)
            {
                // add unidentifiable device, since most information is fetched from IDE registry
                return ApplicationLogic.AddUnidentifiedDevice(item.Connection);
            }
            // The device goes into the project's first online folder, which is created if none
            // exists yet.
            if (item.Device != null)
            {
                var folder = GetOnlineRootFolder();
                ProjectManager.Insert(folder, item.Device);
                return item.Device;
            }

            if (item.IdentificationResult != null)
            {
                // add UnidentifiedDevice, e.g. if Password was wrong, we don't get a device
                return ApplicationLogic.AddUnidentifiedDevice(item.IdentificationResult);
            }
            // Null means nothing was inserted, so callers add nothing to the selection or the
            // links for this item.
            return null;
        }

        /// <summary>
        /// Returns the first online folder that GetElementsByType finds in the current project,
        /// otherwise creates one named from resources and inserts it into the project; later calls
        /// then find and reuse it.
        /// </summary>
        private IOnlineFolder GetOnlineRootFolder()
        {
            IOnlineFolder onlineRootFolder;
            var onlineFolders = ProjectManager.GetElementsByType<IOnlineFolder>(ProjectManager.CurrentProject, false);
            if (onlineFolders.Count > 0)
            {
                onlineRootFolder = onlineFolders[0];
            }
            else
            {
                onlineRootFolder = SystemManager.GetService<IObjectFactory>().CreateOnlineFolder(Resources.OnlineDevicesFolder);
                ProjectManager.Insert(ProjectManager.CurrentProject, onlineRootFolder);
            }
            return onlineRootFolder;
        }

        /// <summary>
        /// This is the only place RenameCommand is refreshed, and the only selection-driven refresh
        /// of the remove, link and refresh commands.
        /// </summary>
        public void OnSelectionChanged()
        {
            OnPropertyChanged("SelectedElements");
            RemoveCommand.OnCanExecuteChanged();
            SelectLinksCommand.RaiseCanExecuteChanged();
            RemoveLinkCommand.RaiseCanExecuteChanged();
            RefreshCommand.RaiseCanExecuteChanged();
            RenameCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Tries three ways in turn. If every selected device is already linked, only the partners
        /// are selected. A single offline device without a stored connection can be linked to an
        /// online device the user picks. Otherwise each selected offline device is resolved
        /// separately, and any stored connections that nothing answers on go to the identification
        /// dialog. Every device found linked or newly linked ends up selected.
        /// </summary>
        private void SelectLinks()
        {
            // When every selected device already has a link, nothing new is linked and the method
            // stops.
            if (SelectAllLinkedDevices())
            {
                SelectLinksCommand.RaiseCanExecuteChanged();
                return;
            }

            // Non-null only when exactly one offline device was selected, it had no stored
            // connection, and the user picked an online device in the dialog.
            var device = AssignConnectionFromOnlineDevice();
            if (device != null)
            {
                Navigator.SelectElements(new List<IProjectElement> { device });
                SelectLinksCommand.RaiseCanExecuteChanged();
                return;
            }

            var offlineDevices = Navigator.SelectedOfflineDevices;
            var offlineDeviceToConnection = new Dictionary<IConnection, IDevice>();
            var linkedDevices = new List<IDevice>();
            foreach (var offlineDevice in offlineDevices)
            {
                // An existing partner is simply selected; an unlinked device is considered only if
                // it carries valid stored connection information.
                var linkedDevice = DeviceLinks.GetLinkedDevice(offlineDevice);
                if (linkedDevice != null)
                {
                    linkedDevices.Add(linkedDevice);
                }
                else if (OfflineDeviceHasConnection(offlineDevice))
                {
                    // Null when its stored connection reaches no devices or several, or when the
                    // single device it reaches is already linked.
                    var onlineDevice = GetMatchingOnlineDevice(offlineDevice);
                    if (onlineDevice == null)
                    {
                        // Nothing answers on the stored connection, so the connection is queued
                        // for identification, unless another element already uses it or it is
                        // already queued.
                        var connectionInformation = OfflineFrameFacade.GetConnectionInformation(offlineDevice);
                        if (connectionInformation != null && connectionInformation.IsValid)
                        {
                            var connection = ConnectionManager.CreateConnection(connectionInformation);
                            // Two offline devices that produce the same connection key keep only
                            // the first, so only one of them can be linked through identification.
                            if (connection != null && !ApplicationLogic.IsConnectionInUse(connection) && !offlineDeviceToConnection.ContainsKey(connection))
                            {
                                offlineDeviceToConnection.Add(connection, offlineDevice);
                            }
                        }
                    }
                    else
                    {
                        // An incompatible match is neither linked nor selected.
                        if (ApplicationLogic.AreDevicesCompatible(offlineDevice, onlineDevice))
                        {
                            DeviceLinks.AddDeviceLink(onlineDevice, offlineDevice);
                            linkedDevices.Add(onlineDevice);
                        }
                    }
                }
            }

            if (offlineDeviceToConnection.Count > 0)
            {
                // The user confirms before identification starts; the count in the message is the
                // number of queued connections, for example 3 when three offline devices had
                // unused stored connections.
                var result = MessageBox.Show(
                    null,
                    string.Format(CultureSettings.Language, Resources.OfflineDevicesWithCommunicationPath, offlineDeviceToConnection.Count),
                    Resources.OfflineDevices,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    using (var form = new IdentificationForm())
                    {
                        form.Initialize(offlineDeviceToConnection.Keys);
                        if (form.ShowDialog() == DialogResult.OK)
                        {
                            foreach (var item in form.IdentificationItems)
                            {
                                if (!item.Aborted && item.IdentificationResult != null)
                                {
                                    // The as-cast turns null, and any inserted element that is not
                                    // an IDevice, into null, so no link is attempted for it.
                                    var identifiedDevice = Insert(item) as IDevice;
                                    IDevice offlineDevice = null;
                                    // Guarded lookup: a result whose connection was not queued
                                    // here is still inserted but not linked.
                                    if (offlineDeviceToConnection.ContainsKey(item.Connection))
                                    {
                                        offlineDevice = offlineDeviceToConnection[item.Connection];
                                    }

                                    if (identifiedDevice != null && offlineDevice != null)
                                    {
                                        if (ApplicationLogic.AreDevicesCompatible(offlineDevice, identifiedDevice))
                                        {
                                            DeviceLinks.AddDeviceLink(offlineDevice, identifiedDevice);
                                            linkedDevices.Add(identifiedDevice);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The selection changes only if at least one link was found or made; otherwise the
            // user's selection stays.
            if (linkedDevices.Count > 0)
            {
                Navigator.SelectElements(linkedDevices);
            }
            SelectLinksCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// For each selected device that has a link, clears the stored connection information of
        /// one side and selects that side. When the selected device is itself online, that side is
        /// its linked partner; otherwise it is the selected device. With no linked device in the
        /// selection the selection is left alone.
        /// </summary>
        [SuppressMessage("ReSharper", "JoinNullCheckWithUsage")]
        private void RemoveLinks()
        {
            IDevice deviceToSelect = null;
            var devicesToSelect = new List<IDevice>();
            foreach (var offlineDevice in Navigator.SelectedDevices)
            {
                if (DeviceLinks.HasLink(offlineDevice))
                {
                    var onlineDevice = DeviceLinks.GetLinkedDevice(offlineDevice);
                    // Despite the variable name, the selection may hold online devices; in that
                    // case the partner's stored connection is the one cleared.
                    if (OnlineDevices.Contains(offlineDevice))
                    {
                        deviceToSelect = onlineDevice;
                    }
                    else
                    {
                        deviceToSelect = offlineDevice;
                    }
                    devicesToSelect.Add(deviceToSelect);

                    OfflineFrameFacade.RemoveConnectionInformation(deviceToSelect);
                }
            }
            if (devicesToSelect.Count != 0)
            {
                Navigator.SelectElements(devicesToSelect);
            }
        }

        /// <summary>
        /// Selects the partners and returns true only if every selected device has a link; the
        /// first unlinked device returns false without changing the selection. An empty selection
        /// counts as all linked, so an empty list is selected and true is returned.
        /// </summary>
        private bool SelectAllLinkedDevices()
        {
            var offlineDevices = Navigator.SelectedDevices;
            var onlineDevices = new List<IDevice>();
            var selectAllLinkedDevices = true;
            foreach (var offlineDevice in offlineDevices)
            {
                var onlineDevice = DeviceLinks.GetLinkedDevice(offlineDevice);
                if (onlineDevice == null)
                {
                    selectAllLinkedDevices = false;
                    break;
                }
                onlineDevices.Add(onlineDevice);
            }

            if (selectAllLinkedDevices)
            {
                Navigator.SelectElements(onlineDevices);
            }

            return selectAllLinkedDevices;
        }

        /// <summary>
        /// Applies only when the selection holds one offline device without a stored connection and
        /// some online device is still unlinked. The user picks an online device, which LinkDevices
        /// links if the two are compatible. The picked device is returned even when compatibility
        /// fails and no link is made.
        /// </summary>
        private IDevice AssignConnectionFromOnlineDevice()
        {
            var offlineDevices = Navigator.SelectedOfflineDevices;
            if (offlineDevices.Count != 1)
            {
                return null;
            }
            var offlineDevice = offlineDevices[0];

            if (OnlineDeviceWithoutLinkExists && !OfflineDeviceHasConnection(offlineDevice))
            {
                var onlineDevice = SelectOnlineDevice(offlineDevice);
                if (onlineDevice != null)
                {
                    LinkDevices(offlineDevice, onlineDevice);
                }
                return onlineDevice;
            }
            return null;
        }

        /// <summary>
        /// Recreates the connection from the offline device's stored information and returns the
        /// element reachable through it, but only when exactly one element is reachable, that
        /// element is a device, and it is not yet linked. For example, two devices behind one
        /// connection give null.
        /// </summary>
        [SuppressMessage("ReSharper", "InvertIf")]
        private IDevice GetMatchingOnlineDevice(IDevice offlineDevice)
        {
            if (OfflineDeviceHasConnection(offlineDevice))
            {
                var connectionInformation = OfflineFrameFacade.GetConnectionInformation(offlineDevice);
                var connection = ConnectionManager.CreateConnection(connectionInformation);
                if (connection != null)
                {
                    var connectableElements = ConnectionManager.GetConnectableElements(connection);
                    if (connectableElements.Count == 1)
                    {
                        var matchingOnlineDevice = connectableElements[0] as IDevice;
                        if (matchingOnlineDevice != null && !DeviceLinks.HasLink(matchingOnlineDevice))
                        {
                            return matchingOnlineDevice;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Every incompatible online device, and every compatible one that is already linked, is
        /// added to the dictionary mapped to null; compatible unlinked devices are left out of it.
        /// The dictionary is handed to the selection dialog.
        /// </summary>
        private IDevice SelectOnlineDevice(IDevice offlineDevice)
        {
            var selection = new Dictionary<IProjectElement, string>();
            foreach (var onlineDevice in OnlineDevices)
            {
                if (IsCompatible(offlineDevice, onlineDevice))
                {
                    if (DeviceLinks.HasLink(onlineDevice))
                    {
                        // Dictionary.Add would throw if OnlineDevices listed a device twice.
                        selection.Add(onlineDevice, null);
                    }
                }
                else
                {
                    selection.Add(onlineDevice, null);
                }
            }
            var onlineFolders = ProjectManager.GetElementsByType<IOnlineFolder>(ProjectManager.CurrentProject, false);
            // Without an online folder no dialog is shown and null is returned.
            if (onlineFolders.Count > 0)
            {
                var deviceSelectionWindow = new DeviceSelectionWindow(onlineFolders[0], null, selection, false, false);
                // Parents the WPF dialog to the main form before showing it modally.
                WindowInteropProvider.SetOwnerFromMainForm(deviceSelectionWindow);
                var result = deviceSelectionWindow.ShowDialog();
                // ShowDialog returns bool?, so both cancel (false) and null lead to a null result.
                if (result == true)
                {
                    return deviceSelectionWindow.SelectedDevice;
                }
            }
            return null;
        }

        private bool IsCompatible(IDevice offlineDevice, IDevice onlineDevice)
        {
            return ApplicationLogic.AreDevicesCompatible(offlineDevice, onlineDevice);
        }

        /// <summary>
        /// When the devices are compatible, stores the online device's connection and channel ids
        /// on the offline device, plus user name and password for authenticated connections. It
        /// then records the link and marks the offline device as modified. Incompatible pairs are
        /// left untouched.
        /// </summary>
        private void LinkDevices(IDevice offlineDevice, IDevice onlineDevice)
        {
            if (ApplicationLogic.AreDevicesCompatible(offlineDevice, onlineDevice))
            {
                var connection = ConnectionManager.GetConnection(onlineDevice);
                if (connection is IConnectionWithAuthentication secured)
                {
                    OfflineFrameFacade.StoreConnectionInformation(offlineDevice, new ConnectionInformation(connection.Id, connection.Channel.Id, secured.UserName, secured.Password));
                }
                else
                {
                    OfflineFrameFacade.StoreConnectionInformation(offlineDevice, new ConnectionInformation(connection.Id, connection.Channel.Id));
                }
            
                DeviceLinks.AddDeviceLink(offlineDevice, onlineDevice);
                DeviceApplicationManager.SetIsModified(offlineDevice);
            }
        }

        /// <summary>
        /// Devices in the current project whose connection state is anything but Undefined count as
        /// online; Undefined is the state GetConnectionFromOfflineDevice treats as offline. The
        /// list is rebuilt on every access.
        /// </summary>
        private List<IDevice> OnlineDevices
        {
            get
            {
                var list = new List<IDevice>();
                var deviceList = ProjectManager.GetElementsByType<IDevice>(ProjectManager.CurrentProject, true);
                foreach (var device in deviceList)
                {
                    if (ConnectionManager.GetConnectionState(device) != ConnectionState.Undefined)
                    {
                        list.Add(device);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Requires the high license level. Devices are scanned in selection order and the first
        /// decisive one wins: a linked device enables the command, and so does a device with a
        /// stored connection whose match is missing or compatible. Failing that, a single selected
        /// offline device without a stored connection qualifies while some online device is
        /// unlinked, which is the case AssignConnectionFromOnlineDevice handles.
        /// </summary>
        [SuppressMessage("ReSharper", "ReturnValueOfPureMethodIsNotUsed")]
        private bool CanSelectLinks()
        {
            if (!LicenseManager.HasLicense(LicenseLevel.High))
            {
                return false;
            }

            foreach (var offlineDevice in Navigator.SelectedDevices)
            {
                if (DeviceLinks.HasLink(offlineDevice))
                {
                    return true;
                }
                if (OfflineDeviceHasConnection(offlineDevice))
                {
                    var connection = GetConnectionFromOfflineDevice(offlineDevice);
                    var onlineDevice = GetMatchingOnlineDevice(offlineDevice);

                    if (ApplicationLogic.IsConnectionInUse(connection) && DeviceLinks.HasLink(onlineDevice))
                    {
                        return false;
                    }

                    // Nothing answers on the stored connection, so SelectLinks can still offer
                    // identification for it.
                    if (onlineDevice == null)
                    {
                        return true;
                    }
                    if (ApplicationLogic.AreDevicesCompatible(onlineDevice, offlineDevice))
                    {
                        return true;
                    }
                }
            }

            var devices = Navigator.SelectedOfflineDevices;
            if (devices.Count == 1 && OnlineDeviceWithoutLinkExists)
            {
                return !OfflineDeviceHasConnection(devices[0]);
            }
            return false;
        }

        /// <summary>
        /// Mirrors the condition RemoveLinks acts on: the high license level and at least one
        /// linked device in the selection.
        /// </summary>
        private bool CanRemoveLinks()
        {
            if (!LicenseManager.HasLicense(LicenseLevel.High))
            {
                return false;
            }
            foreach (var device in Navigator.SelectedDevices)
            {
                if (DeviceLinks.HasLink(device))
                {
                    return true;
                }
            }
            return false;
        }

        public bool OnlineDeviceWithoutLinkExists
        {
            // True while any online device lacks a link; each read rescans the project.
            get { return OnlineDevices.Any(onlineDevice => !DeviceLinks.HasLink(onlineDevice)); }
        }

        /// <summary>
        /// Hidden only when OEM settings exist and at most one device is allowed; for example
        /// NumberOfAllowedDevices 1 hides the button and 2 shows it.
        /// </summary>
        public bool ShowLinkButton => !OEMSettings.HasOEMSettings || LicensedFeatures.NumberOfAllowedDevices > 1;

        /// <summary>
        /// True only for a device in the Undefined state whose stored connection information is
        /// valid and yields a connection.
        /// </summary>
        [SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier")]
        private bool OfflineDeviceHasConnection(IDevice device)
        {
            return GetConnectionFromOfflineDevice(device) != null;
        }

        /// <summary>
        /// Any device in a state other than Undefined returns null without its stored information
        /// being read, and invalid or missing information also returns null.
        /// </summary>
        [SuppressMessage("ReSharper", "RedundantNameQualifier")]
        private IConnection GetConnectionFromOfflineDevice(IDevice device)
        {
            if (ConnectionManager.GetConnectionState(device) == ConnectionState.Undefined)
            {
                var connectionInformation = OfflineFrameFacade.GetConnectionInformation(device);
                if (connectionInformation != null && connectionInformation.IsValid)
                {
                    return ConnectionManager.CreateConnection(connectionInformation);
                }
            }
            return null;
        }

        /// <summary>
        /// When the restore-connections state changes, only the add and remove commands are
        /// re-evaluated.
        /// </summary>
        private void ApplicationControllerOnIsRestoreConnectionsActiveChanged(object sender, EventArgs eventArgs)
        {
            AddDeviceCommand.OnCanExecuteChanged();
            RemoveCommand.OnCanExecuteChanged();
        }

        /// <summary>
        /// A link added or removed can change whether selecting or removing links applies to the
        /// current selection.
        /// </summary>
        private void OnDeviceLinksChanged(object sender, DeviceLinksEventArgs deviceLinksEventArgs)
        {
            SelectLinksCommand.RaiseCanExecuteChanged();
            RemoveLinkCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Stored connection information feeds both OfflineDeviceHasConnection and the link
        /// lookups, so both link commands re-query.
        /// </summary>
        private void OfflineFrameFacadeOnConnectionInformationChanged(object sender, ConnectionInformationEventArgs connectionInformationEventArgs)
        {
            SelectLinksCommand.RaiseCanExecuteChanged();
            RemoveLinkCommand.RaiseCanExecuteChanged();
        }
    }
}
