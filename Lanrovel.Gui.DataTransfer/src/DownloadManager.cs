/*
 * Drives the download of parameter sets or device applications to selected devices from the GUI.
 * Download asks the user what to download and from where, and keeps that choice in Selection.
 * ImprovedDownload then picks a preparation form and gets a source file or an offline source
 * device. It lets the form build a transfer process and runs that process in a progress dialog.
 * Owner and Selection are set by Download and read by the other instance methods, so those methods
 * rely on Download having run first. Static helpers check device compatibility, compare
 * parameter-file ids, copy a hardware parameter set to another device and rebuild a device after
 * its application changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Interop;
using IWin32Window = System.Windows.Forms.IWin32Window;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Gui.DeviceToolbox.DeviceSelection;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Communication;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.ProjectManager;
using Unity;


namespace Lanrovel.Gui.DataTransfer
{
    public class DownloadManager
    {
        #region constructor

        /// <summary>
        /// The [Dependency] properties below are expected to be filled by this call; the instance
        /// methods use them without null checks.
        /// </summary>
        public DownloadManager()
        {
            SystemManager.InjectServices(this);
        }

        #endregion


        #region private properties and methods

        [Dependency]
        public IDataTransferManager DataTransferManager { get; set; }

        [Dependency]
        public IParameterSetDownload ParameterSetDownload { get; set; }

        [Dependency]
        public IParameterFileManager ParameterFileManager { get; set; }

        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        [Dependency]
        public IDeviceManager DeviceManager { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public IDeviceLinks DeviceLinks { get; set; }

        [Dependency]
        public IOfflineFrameFacade OfflineFrameFacade { get; set; }

        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        [Dependency]
        public ILforceProjectFilesDownload LforceProjectFilesDownload { get; set; }

        [Dependency]
        public IApplicationDataProvider ApplicationDataProvider { get; set; }

        [Dependency]
        public IDeviceApplicationManager DeviceApplicationManager { get; set; }

        [Dependency]
        public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

        [Dependency]
        public IApplicationLogic ApplicationLogic { get; set; }

        private IWin32Window Owner { get; set; }

        private DownloadSelection Selection { get; set; }

        /// <summary>
        /// The device sequence is copied to a list once and reused by the dialog and the download.
        /// Cancel returns before Selection is touched and starts nothing. Any other result stores
        /// the dialog's selection before the form is disposed.
        /// </summary>
        public void Download(IWin32Window owner, IEnumerable<IDevice> devices)
        {
            Owner = owner;
            List<IDevice> deviceList = devices.ToList();
            using (DownloadSelectionForm downloadSelectionForm = new DownloadSelectionForm())
            {
                downloadSelectionForm.Initialize(deviceList, true);
                if (downloadSelectionForm.ShowDialog(owner) == DialogResult.Cancel)
                {
                    return;
                }
                Selection = downloadSelectionForm.Selection;
            }
            ImprovedDownload(owner, deviceList);
        }

        /// <summary>
        /// The warning appears only when the device has a device application transfer strategy and
        /// that strategy reports safety data. Without a strategy nothing is shown, and the message
        /// box has no owner window.
        /// </summary>
        private void ShowSafetyDataHint(IDevice device)
        {
            IDeviceApplicationTransfer strategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationTransfer>(device);
            if (strategy != null &&
                strategy.ContainsSafetyData(device))
            {
                MessageBox.Show(Resources.DataContainsSafetyData, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens a WPF selection window over the offline device folder, with unsuitable offline
        /// devices disabled by GetDisabledOfflineDevices. Setting the interop owner to the WinForms
        /// Owner handle keeps the window tied to that form, so Owner must be set first. Any result
        /// other than true, including null when the window is just closed, gives null.
        /// </summary>
        private IDevice SelectSourceDevice(IEnumerable<IDevice> devices)
        {
            DeviceSelectionWindow deviceSelection = new DeviceSelectionWindow(null, OfflineFrameFacade.OfflineFolderRoot, GetDisabledOfflineDevices(devices), false, false);
            new WindowInteropHelper(deviceSelection).Owner = Owner.Handle;
            if (deviceSelection.ShowDialog() != true)
            {
                return null;
            }
            return deviceSelection.SelectedDevice;
        }

        /// <summary>
        /// Copies one chosen offline device's parameter set to every given device as one transfer
        /// process. No dialog appears if the user cancels the source choice or no transfer was
        /// added.
        /// </summary>
        private void DownloadFromOfflineDevice(IWin32Window owner, IEnumerable<IDevice> devices)
        {
            List<IDevice> deviceList = devices.ToList();
            IDevice sourceDevice = SelectSourceDevice(deviceList);
            if (sourceDevice == null) return;

            ITransferProcess transferProcess = DataTransferManager.CreateTransferProcess();
            foreach (IDevice targetDevice in deviceList)
            {
                ITransfer transfer = GetParameterSetDownloadTransfer(targetDevice, sourceDevice);
                DataTransferManager.Add(transferProcess, transfer);
            }

            if(transferProcess.Transfers.Count == 0) return;

            using (DownloadParameterFromOfflineDeviceForm downloadParameterFromOfflineDeviceForm = new DownloadParameterFromOfflineDeviceForm
            {
                Text = Resources.WriteParametersetToDevice
            })
            {
                downloadParameterFromOfflineDeviceForm.Initialize(transferProcess, Selection.IsSaveParametersInDeviceSelected);
                downloadParameterFromOfflineDeviceForm.ShowDialog(owner);
            }
        }

        /// <summary>
        /// An offline device is disabled as soon as it is incompatible with at least one of the
        /// online devices. The inner break stops after the first mismatch, so each offline device
        /// is added at most once. Example: offline device A fits online X but not Y, so it is
        /// disabled; B fits both and stays selectable.
        /// </summary>
        private IDictionary<IProjectElement, string> GetDisabledOfflineDevices(IEnumerable<IDevice> onlineDevices)
        {
            Dictionary<IProjectElement, string> disabledOfflineDevices= new Dictionary<IProjectElement, string>();

            ReadOnlyCollection<IDevice> allOfflineDevices = ProjectManager.GetElementsByType<IDevice>(OfflineFrameFacade.OfflineFolderRoot, true);
            List<IDevice> onlineDeviceList = onlineDevices.ToList();
            foreach (IDevice offlineDevice in allOfflineDevices)
            {
                foreach (IDevice onlineDevice in onlineDeviceList
                    .Where(onlineDevice => !IsDownloadCompatible(offlineDevice, onlineDevice)))
                {
                    disabledOfflineDevices.Add(offlineDevice, Resources.TypeDoesNotMatchTheSelectedOnlineDevice);
                    break;
                }
            }
            
            return disabledOfflineDevices;
        }


        /// <summary>
        /// Unlike the offline path, the source is chosen per target: each device takes its own
        /// linked device, and targets without a link are skipped. If no target has a link, no
        /// dialog opens.
        /// </summary>
        private void DownloadFromLinkedDevices(IWin32Window owner, IEnumerable<IDevice> devices)
        {
            ITransferProcess transferProcess = DataTransferManager.CreateTransferProcess();
            foreach (IDevice targetDevice in devices)
            {
                IDevice sourceDevice = DeviceLinks.GetLinkedDevice(targetDevice);
                if (sourceDevice == null) continue;

                ITransfer transfer = GetParameterSetDownloadTransfer(targetDevice, sourceDevice);
                DataTransferManager.Add(transferProcess, transfer);
            }

            if (transferProcess.Transfers.Count == 0) return;

            using (DownloadParameterFromOfflineDeviceForm downloadParameterFromOfflineDeviceForm = new DownloadParameterFromOfflineDeviceForm
            {
                Text = Resources.WriteParametersetToDevice
            })
            {
                downloadParameterFromOfflineDeviceForm.Initialize(transferProcess, Selection.IsSaveParametersInDeviceSelected);
                downloadParameterFromOfflineDeviceForm.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Never throws: null on either side, or any exception from the compatibility check, counts
        /// as incompatible.
        /// </summary>
        internal static bool IsDownloadCompatible(IDevice device1, IDevice device2)
        {
            if(device1 == null || device2 == null) return false;

            try
            {
                return SystemManager.GetService<IApplicationLogic>().AreDevicesCompatible(device1, device2);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The first non-null id becomes the reference, and the method returns false at the first
        /// id that differs from it. An empty sequence or a single device gives true. Example: ids
        /// null, a, b give false at b, because a leading null is replaced by the next id. Ids a,
        /// null, a give false at the null.
        /// </summary>
        internal static bool HaveSamePdbId(IEnumerable<IDevice> devices)
        {
            IParameterFileManager parameterFileManager = SystemManager.GetService<IParameterFileManager>();
            string pdbId = null;
            foreach (IDevice device in devices)
            {
                string currentPdbId = parameterFileManager.GetPdbId(device);
                if (pdbId == null)
                {
                    pdbId = currentPdbId;
                }
                else if (pdbId != currentPdbId)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Creates a transfer for the target and loads it with the source's values under key 0, the
        /// only key GetParameterSet produces.
        /// </summary>
        private ITransfer GetParameterSetDownloadTransfer(IDevice targetDevice, IDevice sourceDevice)
        {
            IParameterSetDownloadTransfer transfer = ParameterSetDownload.GetParameterSetDownloadTransfer(targetDevice);
            ParameterSetDownload.SetValuesToDownload(transfer, 0, GetParameterSet(sourceDevice, targetDevice));
            return transfer;
        }

        /// <summary>
        /// Reads every parameter of the source device from hardware. A value is kept only if the
        /// read succeeded, the parameter is downloadable, the value is verified and non-null, and
        /// the target has a parameter with the same id. The kept value is re-created against the
        /// target's parameter. Example: for ids 1, 2 and 3, where 2 failed to read and 3 is unknown
        /// on the target, only 1 is kept.
        /// </summary>
        internal static Dictionary<int, IEnumerable<IParameterValue>> GetParameterSet(IDevice sourceDevice, IDevice targetDevice)
        {
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            ReadOnlyCollection<IParameter> parameters = parameterManager.GetParameters(sourceDevice);
            ReadOnlyCollection<IParameterResult> parameterResults = parameterManager.Read(parameters, ParameterValueDataSource.Hardware);

            List<IParameterValue> parameterValues = new List<IParameterValue>();
            foreach (IParameterResult parameterResult in parameterResults)
            {
                if (parameterResult.HasError || !parameterResult.Parameter.Attributes.IsDownloadable() ||
                    !parameterResult.ParameterValue.IsVerified) continue;

                object valueObject = parameterResult.ParameterValue.Value;
                if (valueObject == null) continue;

                IParameter targetParameter = parameterManager.GetParameter(targetDevice, parameterResult.Parameter.Id);
                if (targetParameter == null) continue;

                parameterValues.Add(parameterManager.CreateParameterValue(targetParameter, valueObject, null));
            }

            return new Dictionary<int, IEnumerable<IParameterValue>> { { 0, parameterValues } };
        }

        /// <summary>
        /// Any dialog result other than OK gives null; the dialog is parented to Owner.
        /// </summary>
        private FileInfo SelectDeviceApplicationFile()
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Title = Resources.SelectFile;
                fileDialog.Filter = Resources.DeviceApplicationFileFilter;

                if (fileDialog.ShowDialog(Owner) != DialogResult.OK)
                {
                    return null;
                }

                return new FileInfo(fileDialog.FileName);
            }
        }

        /// <summary>
        /// Stores the device's current application and saves it to a temporary file together with
        /// the tool data built here. Returns null when storing yields nothing.
        /// </summary>
        private FileInfo GetDeviceApplicationFile(IDevice device)
        {
            IDeviceApplication deviceApplication = DeviceApplicationManager.StoreDeviceApplication(device);
            if (deviceApplication == null)
            {
                return null;
            }

            return DeviceApplicationBuilder.SaveTemporary(deviceApplication, new ModificationToolData("EASY Starter Download", new Version()));
        }

        /// <summary>
        /// Whatever the provider returns for the full path is passed on;
        /// ShowDeviceApplicationDownloadDialog stops silently on null.
        /// </summary>
        private IApplicationDataFile GetApplicationDataFile(FileInfo file)
        {
            return ApplicationDataProvider.DetermineApplicationDataType(file.FullName);
        }

        /// <summary>
        /// Returns null in three cases: the file opens no preview, its encoded type doesn't fit the
        /// device, or the device has no project-files transfer. Otherwise the inner transfer gets
        /// the file, the device's download parameters and the save-in-device choice from Selection.
        /// It is then wrapped, so running it also waits for the reboot.
        /// </summary>
        private ITransfer GetDeviceApplicationDownloadTransfer(IDevice device, IApplicationDataFile applicationDataFile)
        {
            IDeviceApplicationPreview deviceApplicationPreview = DeviceApplicationManager.OpenPreview(new FileInfo(applicationDataFile.FullFileName));
            if (deviceApplicationPreview == null)
            {
                return null;
            }

            if (!ApplicationLogic.AreDevicesCompatible(device, deviceApplicationPreview.EncodedType))
            {
                return null;
            }

            ILforceProjectsFilesDownloadTransfer deviceApplicationDownloadTransfer = LforceProjectFilesDownload.GetLforceProjectFilesDownloadTransfer(device);
            if (deviceApplicationDownloadTransfer == null)
            {
                return null;
            }

            LforceProjectFilesDownload.SetValuesToDownload(deviceApplicationDownloadTransfer, applicationDataFile, new DeviceApplicationDownloadParameter(device));
            LforceProjectFilesDownload.SetSaveOption(deviceApplicationDownloadTransfer, Selection.IsSaveParametersInDeviceSelected);

            return new DownloadDeviceApplicationTransfer(deviceApplicationDownloadTransfer);
        }

        /// <summary>
        /// The steps run in a fixed order: file type, transfer, credit check, download dialog,
        /// refresh. A missing data type stops without a message, while a null transfer shows the
        /// mismatch error.
        /// </summary>
        private void ShowDeviceApplicationDownloadDialog(FileInfo deviceApplicationFile, IDevice device)
        {
            IApplicationDataFile applicationDataFile = GetApplicationDataFile(deviceApplicationFile);
            if (applicationDataFile == null)
            {
                return;
            }

            ITransfer transfer = GetDeviceApplicationDownloadTransfer(device, applicationDataFile);
            if (transfer == null)
            {
                MessageBox.Show(
                    Owner,
                    Resources.ApplicationFileAndDeviceMismatch,
                    Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            int requiredApplicationCredits = GetRequiredApplicationCredits(applicationDataFile);
            int availableApplicationCredits = GetAvailableApplicationCredits(transfer.Device);
            // Credits block only when the device reports them (-1 means it doesn't) and the file
            // needs more than are available. OK continues anyway, and any other answer stops.
            // Example: 3 available and 5 required asks the user; -1 available never asks.
            if (availableApplicationCredits >= 0 &&
                requiredApplicationCredits > availableApplicationCredits)
            {
                if (MessageBox.Show(
                        Owner,
                        string.Format(CultureSettings.RegionalSettings, Resources.ApplicationCreditsNotSufficientText, availableApplicationCredits, requiredApplicationCredits),
                        OEMSettings.Title,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
            }

            using (DownloadDeviceApplicationForm downloadDeviceApplicationForm = new DownloadDeviceApplicationForm())
            {
                downloadDeviceApplicationForm.Initialize(new[] { transfer }, applicationDataFile);
                downloadDeviceApplicationForm.ShowDialog(Owner);
            }

            // Nothing after the dialog runs unless the transfer ended as successful.
            if (transfer.State != TransferState.Successful)
            {
                return;
            }

            // The device must be refreshed if a device application for E94 or 1900 has been written.
            string description = DescriptionManager.GetDescription(transfer.Device).Identity.EncodedType;
            if (!description.StartsWith("E94", StringComparison.InvariantCultureIgnoreCase) &&
                !description.StartsWith("1900", StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            RefreshDevice(transfer.Device);
        }

        /// <summary>
        /// Takes the first display entry with DataIndex 634 whose text parses as an integer, using
        /// the current culture. Entries with that index but unparsable text are skipped. If no
        /// entry qualifies, the file is taken to need 0 credits.
        /// </summary>
        private static int GetRequiredApplicationCredits(IApplicationDataFile applicationDataFile)
        {
            foreach (IApplicationFileDisplayData data in applicationDataFile.FileInfo)
            {
                int value;
                if (data.DataIndex == 634 &&
                    int.TryParse(data.DataText, out value))
                {
                    return value;
                }
            }

            return 0;
        }

        /// <summary>
        /// -1 marks a device without credit information; ShowDeviceApplicationDownloadDialog skips
        /// the credit check for it.
        /// </summary>
        private static int GetAvailableApplicationCredits(IDevice device)
        {
            IApplicationFilesTransferExtension functionStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IApplicationFilesTransferExtension>(device);
            if (functionStrategy == null ||
                !functionStrategy.HasApplicationCredit)
            {
                return -1;
            }

            return Convert.ToInt32(functionStrategy.AvailableApplicationCredit);
        }

        /// <summary>
        /// Rebuilds the device entry after its software changed. The connection and any linked
        /// device are captured first, because after disconnecting and deleting the device they
        /// could no longer be looked up from it. A new device is then added over the same
        /// connection, relinked and selected. Example: device D linked to offline O becomes D2 with
        /// the link O–D2 restored. If adding gives null, no link is made.
        /// </summary>
        internal static void RefreshDevice(IDevice device)
        {
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
            IConnection connection = connectionManager.GetConnection(device);
            IDevice linkedDevice = null;

            IDeviceLinks deviceLinks = SystemManager.GetService<IDeviceLinks>();
            if (deviceLinks.HasLink(device))
            {
                linkedDevice = deviceLinks.GetLinkedDevice(device);
            }

            connectionManager.Disconnect(device);
            SystemManager.GetService<IDeviceManager>().DeleteDevice(device);

            // The finally block resets the cursor, so an exception while re-adding the device
            // doesn't leave the wait cursor showing.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The device is refreshed only after connection has been terminated
                // and all freed connection resources have been freed.
                Thread.Sleep(3000);
                IDevice newDevice = SystemManager.GetService<IApplicationLogic>().AddDevice(connection);
                if (linkedDevice != null &&
                    newDevice != null)
                {
                    deviceLinks.AddDeviceLink(linkedDevice, newDevice);
                }
                SystemManager.GetService<INavigator>().SelectElement(newDevice);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Parameter download is checked first, so if both flags were set the parameter set form is
        /// used. Null means neither flag is set, and ImprovedDownload then does nothing.
        /// </summary>
        private DownloadPreparationForm GetPreparationForm()
        {
            if (Selection.IsParameterDownload)
            {
                return new DownloadParameterSetPreparationForm();
            }

            if (Selection.IsDeviceApplicationDownload)
            {
                return new DownloadDeviceApplicationPreparationForm();
            }

            return null;
        }

        /// <summary>
        /// For a file source, the form's own browser picks the file. For an offline source,
        /// cancelling the device choice disposes the form and returns. A linked source needs no
        /// prior choice. The progress dialog appears only if the preparation form produced at least
        /// one transfer.
        /// </summary>
        private void ImprovedDownload(IWin32Window owner, IList<IDevice> deviceList)
        {
            DownloadPreparationForm preparationForm = GetPreparationForm();
            if (preparationForm == null) return;

            FileInfo file = null;
            IDevice sourceDevice = null;
            if (Selection.IsSourceFileSelected)
            {
                file = preparationForm.ShowFileBrowserDialog(owner);
            }

            if (Selection.IsSourceOfflineDeviceSelected)
            {
                sourceDevice = SelectSourceDevice(deviceList);
                if (sourceDevice == null)
                {
                    preparationForm.Dispose();
                    return;
                }
            }

            // && binds tighter than ||, so this means a file source with a chosen file, or an
            // offline source, or a linked source. A cancelled file choice therefore skips the
            // preparation dialog.
            if (Selection.IsSourceFileSelected && file != null || 
                Selection.IsSourceOfflineDeviceSelected ||
                Selection.IsSourceLinkedDeviceSelected)
            {
                preparationForm.Initialize(deviceList, Selection, file, sourceDevice);
                preparationForm.ShowDialog(owner);

                ITransferProcess transferProcess = preparationForm.TransferProcess;
                if (transferProcess?.Transfers != null && 0 < transferProcess.Transfers.Count)
                {
                    DownloadProgressForm downloadProgressForm = new DownloadProgressForm();
                    downloadProgressForm.Initialize(Selection, transferProcess, preparationForm.Title, true);
                    downloadProgressForm.ShowDialog(owner);

                    if (Selection.IsDeviceApplicationDownload &&
                        downloadProgressForm.TransferSuccessful)
                    {
                        // The device must be refreshed if a device application for E94 or 1900 has been written.
                        IDevice device = deviceList.First();
                        string description = DescriptionManager.GetDescription(device).Identity.EncodedType;
                        if (description.StartsWith("E94", StringComparison.InvariantCultureIgnoreCase) ||
                            description.StartsWith("1900", StringComparison.InvariantCultureIgnoreCase))
                        {
                            RefreshDevice(device);
                        }
                    }

                    downloadProgressForm.Dispose();
                }
            }

            // Reached on every path past the offline-source cancel, so the preparation form is
            // disposed whether or not anything ran.
            preparationForm.Dispose();
        }

        #endregion
    }
}
