/*
 * Builds the dialog that readies a device-application download for several target devices.
 * Initialize must run before the dialog is shown. For each device it picks the application file,
 * analyses it into a result record, adds one grid row and keeps the records without errors.
 * Clicking OK turns only the kept records into transfers of one new transfer process, which
 * TransferProcess exposes and which stays null until then. Warnings are only shown and never keep
 * a device out of the download.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.FunctionStrategies.DeviceApplication;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.LforceFilesTransfer;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Prepares a device application's download: analyses the application each target device gets (the file
    /// chosen, or the application of the offline or linked device it is taken from) against the device, as the
    /// application-data provider checks a download set, shows each device with its errors or warnings, and on OK
    /// builds the download for each device without errors (its controller inhibited and its application stopped
    /// while the files are written, where it has them).
    /// </summary>
    internal class DownloadDeviceApplicationPreparationForm : DownloadPreparationForm
    {
        /// <summary>
        /// One read-only row per target device, including devices left out of the download.
        /// </summary>
        private readonly DataGridView devices = new DataGridView { Name = "devices", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// Only the error-free analyses, in device order. Their indices need not match the grid
        /// rows, because devices with errors have a row but no entry here.
        /// </summary>
        private readonly List<DeviceApplicationAnalyzeResults> analyses = new List<DeviceApplicationAnalyzeResults>();
        private readonly Button okButton;
        private DownloadSelection selection;
        private ITransferProcess transferProcess;

        public DownloadDeviceApplicationPreparationForm()
        {
            Text = Title;
            ClientSize = new Size(560, 300);
            devices.Columns.Add("device", Resources.Devices);
            devices.Columns.Add("state", Resources.State);
            var content = new Panel { Dock = DockStyle.Top, Height = 255 };
            content.Controls.Add(devices);
            Controls.Add(content);
            okButton = FormLayout.InitializeOkCancelDialog(this, true);
            // The process is built when OK is clicked, so TransferProcess is null for a dialog
            // that was cancelled or not yet confirmed.
            okButton.Click += (sender, e) => transferProcess = CreateTransferProcess();
        }

        public override string Title => Resources.WriteDeviceApplicationToDevice;

        public override ITransferProcess TransferProcess => transferProcess;

        public override FileInfo ShowFileBrowserDialog(IWin32Window owner)
        {
            using (var dialog = new OpenFileDialog { Title = Resources.SelectFile, Filter = Resources.DeviceApplicationFileFilter })
            {
                return dialog.ShowDialog(owner) == DialogResult.OK ? new FileInfo(dialog.FileName) : null;
            }
        }

        public override void Initialize(IEnumerable<IDevice> devices, DownloadSelection selection, FileInfo file, IDevice sourceDevice)
        {
            this.selection = selection;
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            var deviceLinks = SystemManager.GetService<IDeviceLinks>();
            foreach (var device in devices)
            {
                // With the linked source chosen, each device takes the application of its own
                // linked device, which may be null; otherwise all devices take the one source
                // device.
                var from = selection.IsSourceLinkedDeviceSelected ? deviceLinks.GetLinkedDevice(device) : sourceDevice;
                // A chosen file wins and is used for every device, and then no application is read
                // from a device. Without a file, each device gets a temporary copy of its source's
                // application, or null, which the analysis reports as an invalid file.
                var results = Analyze(new DownloadDeviceApplicationPreparationData(device, file ?? StoreDeviceApplication(from)));
                // Errors take precedence over warnings in the state column. For example, a device
                // with one error and two warnings shows only the error; several texts are joined
                // with "; ".
                string state = results.HasErrors ? string.Join("; ", results.Errors) : results.HasWarnings ? string.Join("; ", results.Warnings) : Resources.Ready;
                this.devices.Rows.Add(deviceManager.GetDeviceName(device), state);
                if (!results.HasErrors)
                {
                    analyses.Add(results);
                }
            }

            // OK stays disabled when every device had errors, so an empty process is never built.
            okButton.Enabled = analyses.Count > 0;
        }

        /// <summary>
        /// The application of the device it is taken from, saved in a temporary file; null where it has none.
        /// </summary>
        private static FileInfo StoreDeviceApplication(IDevice device)
        {
            // No source device, or no application from it, gives null, and then no temporary file
            // is written.
            var deviceApplication = device == null ? null : SystemManager.GetService<IDeviceApplicationManager>().StoreDeviceApplication(device);
            return deviceApplication == null ? null : SystemManager.GetService<IDeviceApplicationBuilder>().SaveTemporary(deviceApplication, new ModificationToolData("EASY Starter Download", new Version()));
        }

        private static DeviceApplicationAnalyzeResults Analyze(DownloadDeviceApplicationPreparationData data)
        {
            var results = new DeviceApplicationAnalyzeResults { DownloadDeviceApplicationPreparationData = data, LdaFile = data.LdaFile };
            var provider = SystemManager.GetService<IApplicationDataProvider>();
            // A file whose application-data type cannot be determined ends the analysis at once
            // with a single error, because every later step needs that data.
            results.ApplicationDataFile = data.LdaFile == null ? null : provider.DetermineApplicationDataType(data.LdaFile.FullName);
            if (results.ApplicationDataFile == null)
            {
                results.AddError(Resources.InvalidFile);
                return results;
            }

            results.DeviceApplicationPreview = SystemManager.GetService<IDeviceApplicationManager>().OpenPreview(data.LdaFile);
            // A preview that cannot be opened, or whose encoded type the device does not accept,
            // is an error. The analysis still goes on, so further problems are listed too.
            if (results.DeviceApplicationPreview == null || !SystemManager.GetService<IApplicationLogic>().AreDevicesCompatible(data.Device, results.DeviceApplicationPreview.EncodedType))
            {
                results.AddError(Resources.ApplicationFileAndDeviceMismatch);
            }

            var dataSet = provider.CreateDataSet();
            dataSet.AddDataFile(results.ApplicationDataFile);
            // A null list of check results counts as no checks.
            foreach (var check in provider.CheckDataDeviceCombination(data.Device, dataSet) ?? Enumerable.Empty<IResult<int>>())
            {
                if (check.HasError)
                {
                    // The error object is either a list of texts, whose empty entries are dropped
                    // before joining with commas, or any other object, shown through ToString. The
                    // check's result object goes into the message as well.
                    var texts = check.ErrorObject as IEnumerable<string> ?? new[] { check.ErrorObject.ToString() };
                    results.AddError(string.Format(CultureSettings.RegionalSettings, Resources.DataDoesNotFitDevice, check.ResultObject, string.Join(", ", texts.Where(text => !string.IsNullOrEmpty(text)))));
                }
            }

            var transfer = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IDeviceApplicationTransfer>(data.Device);
            // A device without an application-transfer strategy never gets the safety-data
            // warning.
            results.SafetyDataHintHasToBeShownToUser = transfer != null && transfer.ContainsSafetyData(data.Device);
            if (results.SafetyDataHintHasToBeShownToUser)
            {
                results.AddWarning(Resources.DataContainsSafetyData);
            }

            var credit = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IApplicationFilesTransferExtension>(data.Device);
            // -1 marks a device without application credits, and it turns off the credit check
            // below.
            results.AvailableApplicationCredits = credit != null && credit.HasApplicationCredit ? Convert.ToInt32(credit.AvailableApplicationCredit) : -1;
            // An absent or non-numeric credit entry in the application data counts as requiring
            // none.
            results.RequiredApplicationCredits = int.TryParse(results.ApplicationDataFile.GetDataText(ApplicationDataIndex.LforceLoaderApplicationCredit), NumberStyles.Integer, CultureInfo.InvariantCulture, out int required) ? required : 0;
            // For example, 3 available and 5 required raises the warning; 5 and 5 does not, and
            // neither does any requirement when the available count is -1.
            results.ApplicationCreditsHintHasToBeShownToUser = results.AvailableApplicationCredits >= 0 && results.RequiredApplicationCredits > results.AvailableApplicationCredits;
            if (results.ApplicationCreditsHintHasToBeShownToUser)
            {
                results.AddWarning(string.Format(CultureSettings.RegionalSettings, Resources.ApplicationCreditsNotSufficientText, results.AvailableApplicationCredits, results.RequiredApplicationCredits));
            }

            // Controller inhibit is offered only where the device has a controller state. Stopping
            // the application is offered only where its state can be both read and written.
            results.CInhAvailable = SystemManager.GetService<IControllerState>().HasControllerState(data.Device);
            results.PlcStopAvailable = SystemManager.GetService<IApplicationState>().HasApplicationState(data.Device) == ApplicationStateAccess.ReadWrite;
            return results;
        }

        private ITransferProcess CreateTransferProcess()
        {
            var dataTransferManager = SystemManager.GetService<IDataTransferManager>();
            var lforceDownload = SystemManager.GetService<ILforceProjectFilesDownload>();
            var process = dataTransferManager.CreateTransferProcess();
            // One transfer per error-free device, in the order the analyses were kept.
            foreach (var results in analyses)
            {
                var device = results.DownloadDeviceApplicationPreparationData.Device;
                var transfer = lforceDownload.GetLforceProjectFilesDownloadTransfer(device);
                lforceDownload.SetValuesToDownload(transfer, results.ApplicationDataFile, new DeviceApplicationDownloadParameter(device));
                // Saving in the device follows the user's choice in the download selection and is
                // the same for all devices.
                lforceDownload.SetSaveOption(transfer, selection.IsSaveParametersInDeviceSelected);
                // Each availability flag is passed twice, in the order inhibit, stop, stop,
                // inhibit, so a state the device lacks is off in every option that concerns it.
                lforceDownload.SetStartStopOptions(transfer, results.CInhAvailable, results.PlcStopAvailable, results.PlcStopAvailable, results.CInhAvailable);
                dataTransferManager.Add(process, new DownloadDeviceApplicationTransfer(transfer));
            }

            return process;
        }
    }
}
