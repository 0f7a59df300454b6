/*
 * Builds the dialog that readies a parameter-set download for several target devices. When the
 * file source is chosen, Initialize reads the parameter file once and evaluates it per device;
 * otherwise it takes each device's values from a source device. It adds a grid row with the value
 * count and state for each device, and keeps only preparations with at least one value. OK builds
 * one transfer per kept preparation in a new process. The two exclusion check boxes apply as they
 * stand at that moment, so the user may change them after the list is shown.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterSetTransfer;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Prepares a parameter-set download: takes each target device's values from the parameter file (as it is
    /// evaluated for the device), from the chosen offline device or from the device linked to it, shows the
    /// devices with the number of values each gets, and on OK builds one parameter-set download for each device
    /// that gets values, the communication and motor parameters left out where the user asks.
    /// </summary>
    internal class DownloadParameterSetPreparationForm : DownloadPreparationForm
    {
        /// <summary>
        /// One row per target device, including devices that get no values.
        /// </summary>
        private readonly DataGridView devices = new DataGridView { Name = "devices", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label source = new Label { Name = "source", Dock = DockStyle.Top, Height = 30 };
        private readonly CheckBox excludeCommunicationParameters = new CheckBox { Name = "excludeCommunicationParameters", Text = Resources.ExcludeCommunicationParameters, AutoSize = true };
        private readonly CheckBox excludeMotorParameters = new CheckBox { Name = "excludeMotorParameters", Text = Resources.ExcludeMotorParameters, AutoSize = true };
        /// <summary>
        /// Only devices that get at least one value, in device order. Grid rows of devices without
        /// values have no entry here, so the indices differ.
        /// </summary>
        private readonly List<DownloadParameterSetPreparationData> preparations = new List<DownloadParameterSetPreparationData>();
        private readonly Button okButton;
        private DownloadSelection selection;
        private ITransferProcess transferProcess;

        public DownloadParameterSetPreparationForm()
        {
            Text = Title;
            ClientSize = new Size(560, 320);
            devices.Columns.Add("device", Resources.Devices);
            devices.Columns.Add("values", Resources.ParameterSet);
            devices.Columns.Add("state", Resources.State);
            // The state, the longest text (how many values do not fit the device), takes half of the list's width.
            devices.Columns["state"].FillWeight = 200;
            var options = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 60, FlowDirection = FlowDirection.TopDown };
            options.Controls.Add(excludeCommunicationParameters);
            options.Controls.Add(excludeMotorParameters);
            var content = new Panel { Dock = DockStyle.Top, Height = 270 };
            content.Controls.Add(devices);
            content.Controls.Add(options);
            // Added after the filling grid, the docked options and source label are laid out
            // first, and the grid gets the space left between them.
            content.Controls.Add(source);
            Controls.Add(content);
            okButton = FormLayout.InitializeOkCancelDialog(this, true);
            okButton.Click += (sender, e) => transferProcess = CreateTransferProcess();
        }

        public override string Title => Resources.WriteParametersetToDevice;

        public override ITransferProcess TransferProcess => transferProcess;

        public override FileInfo ShowFileBrowserDialog(IWin32Window owner)
        {
            using (var dialog = new OpenFileDialog { Title = Resources.SelectFile, Filter = string.Join("|", Resources.ParametersetFilterGdc, Resources.ParametersetFilterLdaxml, Resources.ParametersetFilterBeckhoff, Resources.ParameterSetFilterCsv, Resources.ParametersetFilterTxt, Resources.ParametersetAllFiles) })
            {
                return dialog.ShowDialog(owner) == DialogResult.OK ? new FileInfo(dialog.FileName) : null;
            }
        }

        /// <summary>
        /// Reads the values each device gets; a device the file does not fit, or without a source, gets none.
        /// </summary>
        public override void Initialize(IEnumerable<IDevice> devices, DownloadSelection selection, FileInfo file, IDevice sourceDevice)
        {
            this.selection = selection;
            var fileManager = SystemManager.GetService<IParameterFileManager>();
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            var deviceLinks = SystemManager.GetService<IDeviceLinks>();
            // The file is read once for all devices. Without the file source no file is read and
            // fileInfo stays null.
            var fileInfo = selection.IsSourceFileSelected ? fileManager.ReadParameterFile(file) : null;
            // The label shows the file path; otherwise the name of the one source device;
            // otherwise a general text for taking each device's linked device.
            source.Text = selection.IsSourceFileSelected ? file.FullName : sourceDevice != null ? deviceManager.GetDeviceName(sourceDevice) : Resources.SourceLinkedDevice;
            foreach (var device in devices)
            {
                var data = new DownloadParameterSetPreparationData();
                string state;
                // Whenever fileInfo is null, even with the file source chosen, the values come
                // from a device instead, and a null source there gives no values.
                if (fileInfo != null)
                {
                    // Evaluation is per device, so the same file may give different values and
                    // error counts for different devices.
                    var dataSet = fileManager.EvaluateParameterFile(fileInfo, device, true);
                    data.Initialize(device, dataSet);
                    // Invalid and unknown values of all sets are added up. For example, one set
                    // with 3 invalid and 2 unknown values gives 5, shown in the InvalidValues
                    // text; 0 means ready.
                    int invalid = dataSet.ParameterSets.Sum(set => set.InvalidParameterValues.Count() + set.UnknownParameterValues.Count);
                    state = invalid > 0 ? string.Format(CultureSettings.RegionalSettings, Resources.InvalidValues, invalid) : Resources.Ready;
                }
                else
                {
                    var from = selection.IsSourceLinkedDeviceSelected ? deviceLinks.GetLinkedDevice(device) : sourceDevice;
                    // Only the first parameter set the source yields is used. A device without a
                    // source, such as one with no linked device, gets no values.
                    data.Initialize(device, from == null ? Enumerable.Empty<IParameterValue>() : DownloadManager.GetParameterSet(from, device)[0]);
                    state = Resources.Ready;
                }

                int count = data.ParameterValues.Count();
                // A count of 0 replaces any state with the mismatch text, and that device is left
                // out of the download.
                this.devices.Rows.Add(deviceManager.GetDeviceName(device), count, count == 0 ? Resources.ParameterFileMismatch : state);
                if (count > 0)
                {
                    preparations.Add(data);
                }
            }

            // OK stays disabled when no device gets any value.
            okButton.Enabled = preparations.Count > 0;
        }

        private ITransferProcess CreateTransferProcess()
        {
            var dataTransferManager = SystemManager.GetService<IDataTransferManager>();
            var parameterSetDownload = SystemManager.GetService<IParameterSetDownload>();
            var process = dataTransferManager.CreateTransferProcess();
            foreach (var data in preparations)
            {
                var transfer = parameterSetDownload.GetParameterSetDownloadTransfer(data.Device);
                // All options but the last are false; the last follows the user's choice to save
                // the parameters in the device.
                parameterSetDownload.SetStartStopOptions(transfer, false, false, false, false, false, selection.IsSaveParametersInDeviceSelected);
                // All values go as a single set under index 0. The exclusions are applied here, at
                // OK time, and ToList hands the transfer a fixed list.
                parameterSetDownload.SetValuesToDownload(transfer, 0, new Dictionary<int, IEnumerable<IParameterValue>> { { 0, data.GetParameterValuesForDownload(excludeCommunicationParameters.Checked, excludeMotorParameters.Checked).ToList() } });
                dataTransferManager.Add(process, transfer);
            }

            return process;
        }
    }
}
