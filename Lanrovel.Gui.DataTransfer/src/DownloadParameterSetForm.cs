/*
 * Analyses a parameter set file against a list of devices and then downloads it to them.
 * Initialize fills the grid with one row per device that supports parameter-set download and
 * starts a background worker. The worker reads and evaluates the file for each device, may ask
 * which axis to use, and puts the per-device result into that row's Tag. When it completes, the
 * file details and the before/after check boxes are shown. Start builds one transfer per row
 * holding data, and the transfer manager reports back through the ITransferMessageHandler methods,
 * which move each call onto the UI thread. Every assignment to CurrentState refreshes which
 * controls are visible and enabled.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Common.DataGrid;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Password;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterSetTransfer;
using Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DataGridView = System.Windows.Forms.DataGridView;

namespace Lanrovel.Gui.DataTransfer
{
    public partial class DownloadParameterSetForm : Form, ITransferMessageHandler
    {
        #region Fields

        /// <summary>
        /// Used only to record exceptions thrown during analysis.
        /// </summary>
        private readonly ITracing tracing;
        /// <summary>
        /// Set only when the axis dialog is shown and confirmed; otherwise it keeps the enum's
        /// default value, which selects the axis argument in workerAnalyze_DoWork.
        /// </summary>
        private ParameterAxis parameterAxis;
        /// <summary>
        /// Written on the worker thread and read later on the UI thread by ShowInfo and
        /// ProcessDataSetForInvalidValues. It is null when the file could not be read; ShowInfo
        /// accepts null.
        /// </summary>
        private Model.ParameterFileManager.IParameterFileInfo ParameterFileInfo { get; set; }
        /// <summary>
        /// Backing field for CurrentState. Assign through the property so that DisplayState runs.
        /// </summary>
        private DialogState currentState;
        /// <summary>
        /// Set when the user confirms aborting a running transfer while closing. From then on every
        /// Notify handler except NotifyAborting returns at once.
        /// </summary>
        private bool closing;

        /// <summary>
        /// Both are kept from Initialize. The device list is enumerated again by the worker and by
        /// ProcessDataSetForInvalidValues.
        /// </summary>
        private FileInfo parameterSetFile;
        private IEnumerable<IDevice> deviceList;

        /// <summary>
        /// Backing fields for the [Dependency] properties below. Each getter injects again while
        /// its field is still null.
        /// </summary>
        private IParameterSetDownload parameterSetDownload;
        private IDataTransferManager dataTransferManager;
        private IParameterFileManager parameterFileManager;
        private IConnectionManager connectionManager;
        private IDescriptionManager descriptionManager;
        private IControllerState controllerState;
        private IApplicationState applicationState;
        private ILxdDescriptionManager lxdDescriptionManager;
        /// <summary>
        /// Set in FormClosed and checked by the worker before each device, so analysis stops once
        /// the form is gone.
        /// </summary>
        private bool isFormClosed;

        /// <summary>
        /// The Available flags come from Initialize and decide visibility. The Required flags come
        /// from analysis; they force the matching option on and lock its check box.
        /// </summary>
        private bool cinhAvailable;
        private bool cinhRequired;
        private bool plcStopAvailable;
        private bool plcStopRequired;

        /// <summary>
        /// Set true at the start of each transfer and cleared by any error or failed transfer.
        /// NotifyProcessFinished closes the dialog only if it is still true.
        /// </summary>
        private bool doAutoClose;
        #endregion

        #region Methods

        /// <summary>
        /// InitializeComponent must run first because everything below touches the designer
        /// controls.
        /// </summary>
        public DownloadParameterSetForm()
        {
            InitializeComponent();

            // Fills the [Dependency] properties before any getter is used.
            SystemManager.InjectServices(this);

            FormLayout.InitializeCommonDialog(this, true);
            tracing = SystemManager.GetTracing(this);
            pictureBox1.Image = Icons.WarningIcon;
            pictureBoxInfoImage.Image = Icons.InfoIcon;
            // The setter calls DisplayState. Both Available flags are still false here, so all
            // four option check boxes start hidden.
            CurrentState = DialogState.Uninitialized;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Each service getter follows the same lazy pattern: if the backing field is still null,
        /// it asks SystemManager to inject this instance again before returning the field.
        /// </summary>
        [Dependency]
        public IParameterSetDownload ParameterSetDownload
        {
            get
            {
                if (parameterSetDownload == null)
                {
                    SystemManager.InjectServices(this);
                }
                return parameterSetDownload;
            }
            set
            {
                parameterSetDownload = value;
            }
        }

        [Dependency]
        public IDataTransferManager DataTransferManager
        {
            get
            {
                if (dataTransferManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return dataTransferManager;
            }
            set
            {
                dataTransferManager = value;
            }
        }

        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            get
            {
                if (parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return parameterFileManager;
            }
            set
            {
                parameterFileManager = value;
            }
        }

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return connectionManager;
            }
            set
            {
                connectionManager = value;
            }
        }

        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                if (descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return descriptionManager;
            }
            set
            {
                descriptionManager = value;
            }
        }

        [Dependency]
        public IControllerState ControllerState
        {
            get
            {
                if (controllerState == null)
                {
                    SystemManager.InjectServices(this);
                }

                return controllerState;
            }
            set
            {
                controllerState = value;
            }
        }

        [Dependency]
        public IApplicationState ApplicationState
        {
            get
            {
                if (applicationState == null)
                {
                    SystemManager.InjectServices(this);
                }

                return applicationState;
            }
            set
            {
                applicationState = value;
            }
        }

        [Dependency, CLSCompliant(false)]
        public ILxdDescriptionManager LxdDescriptionManager
        {
            get
            {
                if (lxdDescriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return lxdDescriptionManager;
            }
            set
            {
                lxdDescriptionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the device manager.
        /// </summary>
        /// <value>
        /// The device manager.
        /// </value>
        [Dependency]
        public IDeviceManager DeviceManager { get; set; }
        #endregion

        /// <summary>
        /// Returns null for any result other than OK, so callers must check before passing the file
        /// to Initialize.
        /// </summary>
        public FileInfo ShowFileBrowserDialog(IWin32Window owner)
        {
            DialogResult result = openFileDialog.ShowDialog(owner);
            if (result != DialogResult.OK)
            {
                return null;
            }
            return new FileInfo(openFileDialog.FileName);
        }

        /// <summary>
        /// Gets a value indicating whether to
        /// saving the data set in the device nonvolatile memory.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the data set is to be saved in the device; otherwise, <c>false</c>.
        /// </value>
        public bool SaveInDevice
        {
            get;
            private set;
        }

        /// <summary>
        /// sourceFile must not be null, because its Name is read at once. The flags and labels are
        /// reset here, so the values shown come only from this call and the analysis it starts.
        /// </summary>
        public void Initialize(IEnumerable<IDevice> devices, FileInfo sourceFile, bool saveInDevice)
        {
            SaveInDevice = saveInDevice;
            // Removed again in FormClosed.
            ConnectionManager.ConnectionStateChanged += new EventHandler<DeviceEventArgs>(ConnectionManager_ConnectionStateChanged);
            cinhAvailable = false;
            plcStopAvailable = false;
            deviceList = devices;

            parameterSetFile = sourceFile;
            labelFile.Text = parameterSetFile.Name;
            labelPdbId.Text = string.Empty;
            labelName.Text = string.Empty;
            labelParameters.Text = string.Empty;
            labelLanrovelDefaultSetting.Visible = false;
            labelSaveUserSetting.Visible = false;
            // True as soon as any device is a double-axis type. The worker compares it with the
            // file's axis type.
            bool isDoubleAxis = false;
            grid.Rows.Clear();
            foreach (IDevice device in deviceList)
            {
                // The two Available flags are tested before AddToGrid. A device without
                // parameter-set download still makes the options visible, even though it gets no
                // row.
                if (ControllerState.HasControllerState(device))
                {
                    cinhAvailable = true;
                }
                if (ApplicationState.HasApplicationState(device) == ApplicationStateAccess.ReadWrite)
                {
                    plcStopAvailable = true;
                }
                AddToGrid(device);
                if (ParameterFileManager.GetAxesDeviceType(device) == AxesDeviceType.DoubleAxis)
                {
                    isDoubleAxis = true;
                }
            }
            // Each assignment runs DisplayState. InAnalysis shows the marquee progress bar and
            // keeps Start disabled.
            CurrentState = DialogState.Initialized;
            CurrentState = DialogState.InAnalysis;
            // The values panel uses the full width until a warning or error panel is shown.
            ResizeValuesPanel(true);
            // The flag travels as the worker argument, and DoWork unboxes it as bool.
            workerAnalyze.RunWorkerAsync(isDoubleAxis);
        }

        /// <summary>
        /// Computes the width of panelValues with a 5 px margin. Example: a box 600 wide with
        /// panelValues at X=100 gives 495 when extending. With a 200-wide warning panel it gives
        /// 295.
        /// </summary>
        private void ResizeValuesPanel(bool extend)
        {
            if (extend)
            {
                panelValues.Width = panelBoxDetails.Width - panelValues.Location.X - 5;
            }
            else
            {
                panelValues.Width = panelBoxDetails.Width - panelValues.Location.X - panelInvalidValues.Width - 5;
            }
        }

        /// <summary>
        /// Prompts only while a transfer is running; otherwise the form closes without asking.
        /// </summary>
        private void DowloadParameterSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (TransferProcess != null)
            {
                if (TransferProcess.IsRunning)
                {
                    DialogResult result = MessageBox.Show(this, Resources.AbortTransfer, Resources.Abort, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {
                        // Set before Abort so that callbacks arriving during the abort no longer
                        // touch the closing form.
                        closing = true;
                        DataTransferManager.Abort(TransferProcess);
                    }
                    else
                    {
                        // Answering No keeps the dialog open and lets the transfer continue.
                        e.Cancel = true;
                    }
                }
            }
        }

        private void DowloadParameterSetForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            isFormClosed = true;
            ConnectionManager.ConnectionStateChanged -= new EventHandler<DeviceEventArgs>(ConnectionManager_ConnectionStateChanged);
        }

        /// <summary>
        /// Handles connection changes for devices without a row by returning early. For a device
        /// with a row, it refreshes that row's icon.
        /// </summary>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            DataGridViewRow row = GetRow(e.Device);
            if (row == null)
            {
                return;
            }
            Image icon = Icons.GetIcon(e.Device);
            row.Cells[cIcon.Index].Value = icon;
        }

        /// <summary>
        /// Lets the worker thread run StoreDataSet on the UI thread through Invoke.
        /// </summary>
        private delegate void StoreDataSetDelegate(DownloadParameterSetData dataSet);

        /// <summary>
        /// Replaces the row's Tag, which held the device, with the evaluated data. This swap is
        /// what makes the row take part in ExistsDeviceToDownloadParameterSet and StartTransfer.
        /// </summary>
        private void StoreDataSet(DownloadParameterSetData dataSet)
        {
            DataGridViewRow row = GetRow(dataSet.Device);
            if (row == null)
            {
                return;
            }
            row.Tag = dataSet;

            // Shows a warning when the data holds more than one parameter set. Analysis continues.
            if (dataSet.DataSet.ParameterSets.Count > 1)
            {
                ShowMultipleParamSets();
            }
        }

        /// <summary>
        /// Returns true at the first row whose Tag holds DownloadParameterSetData; it returns false
        /// on an empty grid or when no device was evaluated.
        /// </summary>
        private bool ExistsDeviceToDownloadParameterSet()
        {
            bool result = false;
            foreach (DataGridViewRow row in grid.Rows)
            {
                if ((row.Tag != null) && (row.Tag is DownloadParameterSetData))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs on the worker thread, so every UI change goes through Invoke. The required flags
        /// are rebuilt from scratch on each run.
        /// </summary>
        private void workerAnalyze_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(500);
            try
            {
                cinhRequired = false;
                plcStopRequired = false;
                ParameterFileInfo = ParameterFileManager.ReadParameterFile(parameterSetFile);
                // For an unreadable file, an error is shown and the worker returns.
                // RunWorkerCompleted then shows Unknown details and leaves Start disabled, because
                // no row holds data.
                if (ParameterFileInfo == null)
                {
                    Invoke(new ShowDelegate(ShowError), Resources.ErrorInvalidFile);
                    return;
                }

                // The axis dialog appears only when the file's axis type differs from the
                // devices'. Example: a SingleAxis file with any double-axis device shows the
                // default text. A DoubleAxis file with no double-axis device sets
                // SelectFileAxisText.
                bool isDoubleAxis = (bool)e.Argument;
                //if description is Double Axis and parameterfile is single axis or
                //if description is single axis and parameterfile is double axis                
                if (((ParameterFileInfo.AxesDeviceType == AxesDeviceType.SingleAxis) && (isDoubleAxis)) || ((ParameterFileInfo.AxesDeviceType == AxesDeviceType.DoubleAxis && !isDoubleAxis)))
                {
                    // Invoke blocks the worker until the dialog closes, so parameterAxis or
                    // Cancelled is set before the check below.
                    Invoke((MethodInvoker)delegate
                        {
                            using (DownloadParameterSetOptionsForm optionsForm = new DownloadParameterSetOptionsForm())
                            {
                                if (ParameterFileInfo.AxesDeviceType == AxesDeviceType.DoubleAxis && !isDoubleAxis)
                                {
                                    optionsForm.InfoText = Resources.SelectFileAxisText;
                                }
                                if (optionsForm.ShowDialog(this) == DialogResult.OK)
                                {
                                    parameterAxis = optionsForm.SelectedAxis;
                                }
                                else
                                {
                                    // Assigned on the UI thread inside the Invoke.
                                    // RunWorkerCompleted then closes the form with
                                    // DialogResult.Cancel.
                                    CurrentState = DialogState.Cancelled;
                                }
                            }
                        });
                }
                if (CurrentState == DialogState.Cancelled)
                {
                    return;
                }
                foreach (IDevice device in deviceList)
                {
                    if (isFormClosed)
                    {
                        return;
                    }

                    // A password-protected device gets only a message. Its row keeps the device
                    // Tag and is left out of the transfer.
                    IPasswordManager pwdManager = SystemManager.GetService<IPasswordManager>();
                    if (pwdManager != null && pwdManager.HasPasswordFunctionality(device) && pwdManager.IsProtected(device))
                    {
                        SetMessage(device, Resources.ActivePassword);
                    }
                    else
                    {
                        // A file that asks to load the default setting makes the inhibit option
                        // required, whatever the parameters say.
                        if (ParameterFileInfo.LoadLanrovelDefaultSetting.HasValue)
                        {
                            if (ParameterFileInfo.LoadLanrovelDefaultSetting.Value)
                            {
                                cinhRequired = true;
                            }
                        }
                        IParameterFileDataSet dataSet;
                        // The last argument selects the axis to evaluate: 1 for Axis1, 2 for
                        // Axis2, and 0 otherwise.
                        switch (parameterAxis)
                        {
                            case ParameterAxis.Axis1:
                                dataSet = ParameterFileManager.EvaluateParameterFile(ParameterFileInfo, device, true, 1);
                                break;
                            case ParameterAxis.Axis2:
                                dataSet = ParameterFileManager.EvaluateParameterFile(ParameterFileInfo, device, true, 2);
                                break;
                            default: // ParameterAxis.All
                                dataSet = ParameterFileManager.EvaluateParameterFile(ParameterFileInfo, device, true, 0);
                                break;
                        }

                        // When evaluation returns null, the row keeps its device Tag and is
                        // excluded from download.
                        if (dataSet != null)
                        {
                            DownloadParameterSetData data = new DownloadParameterSetData(dataSet);
                            // The call is synchronous, so the row's Tag is set before the next
                            // device is evaluated.
                            Invoke(new StoreDataSetDelegate(StoreDataSet), data);
                            foreach (IParameterValue parameterValue in data.ParameterValues)
                            {
                                // Once both flags are true, scanning further values cannot change
                                // anything.
                                if (cinhRequired && plcStopRequired)
                                {
                                    break;
                                }
                                IParameter parameter = parameterValue.Parameter;
                                if (parameter != null)
                                {
                                    if (parameter.Attributes.IsCinhDependent())
                                    {
                                        cinhRequired = true;
                                    }
                                    if (parameter.Attributes.IsPlcStopDependent())
                                    {
                                        plcStopRequired = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Runs the file validity and device match checks on the UI thread. They may set
                // the Disabled state.
                Action<Model.ParameterFileManager.IParameterFileInfo> processDataSet = ProcessDataSetForInvalidValues;
                Invoke(processDataSet, ParameterFileInfo);
            }
            catch (Exception exc)
            {
                tracing.Exception(exc);
                Invoke(new ShowDelegate(ShowError), Resources.ErrorAnalyzingParameterSetFile);
            }
        }

        /// <summary>
        /// If raised off the UI thread, it re-dispatches itself with Invoke before touching
        /// controls.
        /// </summary>
        private void workerAnalyze_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new RunWorkerCompletedEventHandler(workerAnalyze_RunWorkerCompleted), sender, e);
                return;
            }
            if (CurrentState == DialogState.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            // Runs even when ParameterFileInfo is null; ShowInfo shows Unknown for the missing
            // values.
            ShowInfo(ParameterFileInfo);
            // Disabled comes from ProcessDataSetForInvalidValues; an invalid file keeps Start off.
            if (CurrentState == DialogState.Disabled)
            {
                buttonStart.Enabled = false;
            }
            else
            {
                // The state is set before SetCheckBoxValues, so DisplayState has already locked
                // the required options. Start is then narrowed to whether any row actually holds
                // data.
                CurrentState = DialogState.ReadyToStart;
                SetCheckBoxValues();
                if (ExistsDeviceToDownloadParameterSet())
                {
                    buttonStart.Enabled = true;
                }
                else
                {
                    buttonStart.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows Unknown for an empty or null PdbId or Name. The parameter count is left empty when
        /// no file info exists.
        /// </summary>
        private void ShowInfo(Model.ParameterFileManager.IParameterFileInfo fileInfo)
        {
            labelPdbId.Text = string.IsNullOrEmpty(fileInfo?.PdbId) ? Resources.Unknown : fileInfo.PdbId;
            labelName.Text = string.IsNullOrEmpty(fileInfo?.Name) ? Resources.Unknown : fileInfo.Name;
            labelParameters.Text = fileInfo == null ? string.Empty : fileInfo.ParameterValueCount.ToString(CultureSettings.RegionalSettings);
        }

        private delegate void ShowDelegate(string text);

        /// <summary>
        /// Shows the error icon, reveals the message panel and narrows the values panel. It does
        /// not change the dialog state.
        /// </summary>
        private void ShowError(string text)
        {
            pictureBox1.Image = Icons.ErrorIcon;
            pictureBox1.Visible = true;
            panelInvalidValues.Visible = true;
            labelInvalidValues.Visible = true;
            labelInvalidValues.Text = text;
            ResizeValuesPanel(false);
        }

        /// <summary>
        /// Leaves the second label empty and reuses the warning panel; a later call that sets
        /// labelInvalidValues.Text replaces this text.
        /// </summary>
        private void ShowMultipleParamSets()
        {
            pictureBox1.Image = Icons.WarningIcon;
            pictureBox1.Visible = true;
            panelInvalidValues.Visible = true;
            labelInvalidValues.Text = Resources.WarningMultipleParametersets;
            labelInvalidValues2.Text = string.Empty;
            ResizeValuesPanel(false);
        }

        /// <summary>
        /// Called on the UI thread through Invoke from the worker.
        /// </summary>
        private void ProcessDataSetForInvalidValues(Model.ParameterFileManager.IParameterFileInfo parameterFileInfo)
        {
            // The file is treated as invalid when it has neither PdbId nor EncodedType, or when it
            // holds no parameter values. The early return leaves the two option Tags as they were,
            // but Disabled keeps Start off, so StartTransfer never reads them.
            if ((string.IsNullOrEmpty(parameterFileInfo.PdbId) && string.IsNullOrEmpty(parameterFileInfo.EncodedType)) || (parameterFileInfo.ParameterValueCount == 0))
            {
                pictureBox1.Image = Icons.WarningIcon;
                pictureBox1.Visible = true;
                panelInvalidValues.Visible = true;
                labelInvalidValues.Visible = true;
                labelInvalidValues.Text = Resources.InvalidFile;
                ResizeValuesPanel(false);
                CurrentState = DialogState.Disabled;
                return;
            }
            string text = null;

            string parameterFileRepresentativeEncodedType = parameterFileInfo.EncodedType;
            // Stops at the first device whose description does not match by PdbId. When the file
            // has a description, a device with the same EncodedType is accepted and skipped.
            // Example: with three devices, the second mismatching and the file having no
            // description, the text becomes ParameterFileAndDeviceMismatch.
            foreach (IDevice device in deviceList)
            {
                IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
                if (!ParameterSetFileMatchDevice(parameterFileInfo, deviceDescription))
                {
                    if (parameterFileInfo.DeviceDescription != null)
                    {
                        if (deviceDescription != null && deviceDescription.Identity.EncodedType.Equals(parameterFileInfo.DeviceDescription.Identity.EncodedType, StringComparison.Ordinal))
                        {
                            continue;
                        }
                        text = deviceList.Count() > 1 ? Resources.ParameterFileAndDeviceMismatch : Resources.ParameterFileMismatch;
                    }
                    else
                    {
                        text = deviceList.Count() > 1 ? Resources.ParameterFileAndDeviceMismatch : Resources.UnknownParameterFile;
                    }
                    break;
                }
            }

            labelEncodedTypeText.Text = string.IsNullOrEmpty(parameterFileRepresentativeEncodedType) ? Resources.Unknown : parameterFileRepresentativeEncodedType;
            // The mismatch warning is only informational; the state is left alone, so download
            // stays possible.
            if (text != null)
            {
                pictureBox1.Image = Icons.WarningIcon;
                pictureBox1.Visible = true;
                panelInvalidValues.Visible = true;
                labelInvalidValues.Visible = true;
                labelInvalidValues.Text = text;
                labelInvalidValues2.Visible = true;
                ResizeValuesPanel(false);
            }

            // The bool stored in the Tag is unboxed by StartTransfer. When the file has no such
            // value, the row is hidden and the Tag is false.
            if (parameterFileInfo.LoadLanrovelDefaultSetting.HasValue)
            {
                labelLanrovelDefaultSetting.Visible = true;
                labelLanrovelDefaultSettingText.Visible = true;
                if (parameterFileInfo.LoadLanrovelDefaultSetting.Value)
                {
                    labelLanrovelDefaultSettingText.Text = Resources.Yes;
                    labelLanrovelDefaultSettingText.Tag = true;
                }
                else
                {
                    labelLanrovelDefaultSettingText.Text = Resources.No;
                    labelLanrovelDefaultSettingText.Tag = false;
                }
            }
            else
            {
                labelLanrovelDefaultSetting.Visible = false;
                labelLanrovelDefaultSettingText.Visible = false;
                labelLanrovelDefaultSettingText.Tag = false;
            }

            // When the file has no such value, the Tag falls back to the saveInDevice value passed
            // to Initialize.
            if (parameterFileInfo.SaveUserSetting.HasValue)
            {
                labelSaveUserSetting.Visible = true;
                labelSaveUserSettingText.Visible = true;
                if (parameterFileInfo.SaveUserSetting.Value)
                {
                    labelSaveUserSettingText.Text = Resources.Yes;
                    labelSaveUserSettingText.Tag = true;
                }
                else
                {
                    labelSaveUserSettingText.Text = Resources.No;
                    labelSaveUserSettingText.Tag = false;
                }
            }
            else
            {
                labelSaveUserSetting.Visible = false;
                labelSaveUserSettingText.Visible = false;
                labelSaveUserSettingText.Tag = SaveInDevice;
            }
        }

        /// <summary>
        /// Returns false when the device has no description, the description has no LXD document,
        /// or the file has no PdbId.
        /// </summary>
        private bool ParameterSetFileMatchDevice(Model.ParameterFileManager.IParameterFileInfo parameterFileInfo, IDeviceDescription deviceDescription)
        {
            if (deviceDescription == null)
            {
                return false;
            }
            DorsaVo.LXD lxdDocument = LxdDescriptionManager.GetLxd(deviceDescription);
            if (lxdDocument == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(parameterFileInfo.PdbId))
            {
                return false;
            }
            // Compares only the first 17 characters of the file's PdbId with the description's
            // PDBID. A non-empty PdbId shorter than 17 characters is compared whole.
            return parameterFileInfo.PdbId.Substring(0, Math.Min(17, parameterFileInfo.PdbId.Length)).Equals(lxdDocument.DescriptionInformation.PDBID, StringComparison.Ordinal);
        }

        /// <summary>
        /// Order matters because of the CheckedChanged coupling. Example: required inhibit only
        /// gives Inhibit true and Stop false. Then Start false clears Enable, and Enable true sets
        /// Start back to true, so both end up checked.
        /// </summary>
        private void SetCheckBoxValues()
        {
            checkBoxInhibt.Checked = cinhRequired;
            checkBoxStop.Checked = plcStopRequired;
            checkBoxStart.Checked = checkBoxStop.Checked;
            checkBoxEnable.Checked = checkBoxInhibt.Checked;
        }

        /// <summary>
        /// Keeps the rule that Enable is never checked while Start is not.
        /// </summary>
        private void checkBoxStart_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkBoxStart.Checked)
            {
                checkBoxEnable.Checked = false;
            }
        }

        /// <summary>
        /// Checking Enable forces Start on. This is the other half of the rule in
        /// checkBoxStart_CheckedChanged.
        /// </summary>
        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEnable.Checked)
            {
                checkBoxStart.Checked = true;
            }
        }

        /// <summary>
        /// Skips null devices and devices without parameter-set download. Type and address show "?"
        /// when no description or connection is found.
        /// </summary>
        private void AddToGrid(IDevice device)
        {
            if (device == null)
            {
                return;
            }
            if (!ParameterSetDownload.HasParameterSetDownload(device))
            {
                return;
            }
            Image icon = Icons.GetIcon(device);
            string type = "?";
            string address = "?";
            string name = device.DisplayName;
            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection != null)
            {
                address = ConnectionManager.GetDisplayAddressPath(connection);
            }

            IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
            if (deviceDescription != null)
            {
                type = deviceDescription.ProductName;
            }

            DataGridViewRow row = new DataGridViewRow();
            // The values must follow the column order: icon, type, address, name, progress and
            // message. Progress and message start empty.
            row.CreateCells(grid, icon, type, address, name, string.Empty, string.Empty);
            // The device is the first Tag. StoreDataSet later replaces it with evaluated data.
            row.Tag = device;
            grid.Rows.Add(row);
        }

        /// <summary>
        /// Compares the Tag by reference, so it finds only rows whose Tag still holds the device
        /// itself.
        /// </summary>
        private DataGridViewRow GetRow(IDevice device)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag == (object)device)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches either form of Tag, the device itself or DownloadParameterSetData for it. It
        /// returns null when no row belongs to the transfer's device.
        /// </summary>
        private DataGridViewRow GetRow(IParameterSetDownloadTransfer transfer)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag == (object)transfer.Device)
                {
                    return row;
                }
                DownloadParameterSetData data = row.Tag as DownloadParameterSetData;
                if (data != null && data.Device == transfer.Device)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Null until the first start. FormClosing uses it to decide whether to prompt.
        /// </summary>
        private ITransferProcess TransferProcess
        {
            get;
            set;
        }

        /// <summary>
        /// InTransfer disables Start and the option boxes, shows progress and turns the second
        /// button into Abort.
        /// </summary>
        private void StartTransfer()
        {
            CurrentState = DialogState.InTransfer;
            doAutoClose = true;
            // The Notify handlers use the same lock around log writes.
            lock (textBoxLog)
            {
                textBoxLog.Text = "";
                DateTime now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2}", now.ToShortDateString(), now.ToLongTimeString(), Resources.Started));
                textBoxLog.AppendText(Environment.NewLine);
            }
            TransferProcess = DataTransferManager.CreateTransferProcess();
            foreach (DataGridViewRow row in grid.Rows)
            {
                DownloadParameterSetData data = row.Tag as DownloadParameterSetData;
                if (data != null)
                {
                    IParameterSetDownloadTransfer transfer = ParameterSetDownload.GetParameterSetDownloadTransfer(data.Device);
                    // Unboxes the Tags set in ProcessDataSetForInvalidValues.
                    ParameterSetDownload.SetStartStopOptions(transfer, checkBoxInhibt.Checked, checkBoxStop.Checked, checkBoxStart.Checked, checkBoxEnable.Checked, (bool)labelLanrovelDefaultSettingText.Tag, (bool)labelSaveUserSettingText.Tag);
                    // All values go as one set under key 0, matching the index 0 passed next.
                    Dictionary<int, IEnumerable<IParameterValue>> valuesSets = new Dictionary<int, IEnumerable<IParameterValue>>() { { 0, data.ParameterValues } };
                    ParameterSetDownload.SetValuesToDownload(transfer, 0, valuesSets);
                    DataTransferManager.Add(TransferProcess, transfer);
                }
            }
            // Passes this form as the message handler, so the Notify methods below receive the
            // progress.
            DataTransferManager.Start(TransferProcess, this);
        }

        private delegate void NotifyProgressDelegate(ITransfer transfer, int current, int max, string message);
        /// <summary>
        /// BeginInvoke returns at once, so the transfer thread does not wait for the UI.
        /// </summary>
        public void NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
            if (closing)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new NotifyProgressDelegate(NotifyProgress), transfer, current, max, message);
                return;
            }
            DataGridViewRow row = GetRow((IParameterSetDownloadTransfer)transfer);
            if (row.Cells[cProgress.Index] == null)
            {
                return;
            }
            // The progress cell takes a ProgressInfo object rather than a number.
            row.Cells[cProgress.Index].Value = new ProgressInfo(current, max, message);
            row.Cells[cMessage.Index].Value = message;
        }

        private delegate void NotifyErrorDelegate(ITransfer transfer, string message);
        public void NotifyError(ITransfer transfer, string message)
        {
            if (closing)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new NotifyErrorDelegate(NotifyError), transfer, message);
                return;
            }
            // Any error keeps the dialog open after the process finishes.
            doAutoClose = false;
            DataGridViewRow row = GetRow((IParameterSetDownloadTransfer)transfer);
            DateTime now = DateTime.Now;
            lock (textBoxLog)
            {
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2} {3} {4} - {5}", now.ToShortDateString(), now.ToLongTimeString(), row.Cells[cType.Index].Value, row.Cells[cAddress.Index].Value, row.Cells[cName.Index].Value, message));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }

        private delegate void NotifyFinishedDelegate(ITransfer transfer);
        /// <summary>
        /// Writes Finished only for the Finished state; every other end state is shown as Failed
        /// and blocks auto-close.
        /// </summary>
        public void NotifyFinished(ITransfer transfer)
        {
            if (closing)
            {
                return;
            }

            DeviceManager.RefreshDeviceName(transfer.Device);
            if (InvokeRequired)
            {
                BeginInvoke(new NotifyFinishedDelegate(NotifyFinished), transfer);
                return;
            }
            DataGridViewRow row = GetRow((IParameterSetDownloadTransfer)transfer);
            if (transfer.State == TransferState.Finished)
            {
                row.Cells[cMessage.Index].Value = Resources.Finished;
            }
            else
            {
                row.Cells[cMessage.Index].Value = Resources.Failed;
                doAutoClose = false;
            }
        }

        private delegate void NotifyProcessFinishedDelegate(ITransferProcess transferProcess);
        public void NotifyProcessFinished(ITransferProcess transferProcess)
        {
            if (closing)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new NotifyProcessFinishedDelegate(NotifyProcessFinished), transferProcess);
                return;
            }
            lock (textBoxLog)
            {
                DateTime now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2}", now.ToShortDateString(), now.ToLongTimeString(), Resources.Finished));
                textBoxLog.AppendText(Environment.NewLine);
            }
            // Returns to ReadyToStart, so Start becomes usable for another run.
            CurrentState = DialogState.ReadyToStart;
            // Closes only when no error or failed transfer was reported during this run.
            if (doAutoClose)
            {
                Close();
            }
        }

        /// <summary>
        /// Reuses NotifyErrorDelegate because the signatures match. It logs only and leaves
        /// doAutoClose unchanged.
        /// </summary>
        public void NotifyMessage(ITransfer transfer, string message)
        {
            if (closing)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new NotifyErrorDelegate(NotifyMessage), transfer, message);
                return;
            }
            lock (textBoxLog)
            {
                DateTime now = DateTime.Now;
                DataGridViewRow row = GetRow((IParameterSetDownloadTransfer)transfer);
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2} {3} {4} - {5}", now.ToShortDateString(), now.ToLongTimeString(), row.Cells[cType.Index].Value, row.Cells[cAddress.Index].Value, row.Cells[cName.Index].Value, message));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }
        /// <summary>
        /// Unlike the other handlers, it does not check closing, so the abort is still logged after
        /// the user confirms closing.
        /// </summary>
        public void NotifyAborting(ITransferProcess transferProcess)
        {
            if (InvokeRequired)
            {
               BeginInvoke((MethodInvoker)delegate
                    {
                        NotifyAborting(transferProcess);
                    });
                return;
            }
            lock (textBoxLog)
            {
                DateTime now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2}", now.ToShortDateString(), now.ToLongTimeString(), Resources.Aborting));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }
        private void buttonStart_Click(object sender, EventArgs e)
        {
            StartTransfer();
        }

        /// <summary>
        /// The worker moves the dialog through InAnalysis and ReadyToStart, or to Cancelled or
        /// Disabled. StartTransfer moves it to InTransfer.
        /// </summary>
        private enum DialogState
        {
            Uninitialized,
            Initialized,
            InAnalysis,
            ReadyToStart,
            InTransfer,
            Cancelled,
            Disabled
        }

        private DialogState CurrentState
        {
            get
            {
                return currentState;
            }
            // Runs DisplayState on every assignment, even when the value does not change.
            set
            {
                currentState = value;
                DisplayState();
            }
        }

        private void DisplayState()
        {
            lock (workerAnalyze)
            {
                // Start is enabled only in ReadyToStart. RunWorkerCompleted may still switch it
                // off afterwards.
                buttonStart.Enabled = CurrentState == DialogState.ReadyToStart;
                toolStripProgressBar.Visible = CurrentState == DialogState.InAnalysis || CurrentState == DialogState.InTransfer;
                checkBoxInhibt.Visible = cinhAvailable;
                // A required option cannot be unchecked, because its box is disabled while it
                // stays checked.
                checkBoxInhibt.Enabled = CurrentState == DialogState.ReadyToStart && !cinhRequired;
                checkBoxStop.Visible = plcStopAvailable;
                checkBoxStop.Enabled = CurrentState == DialogState.ReadyToStart && !plcStopRequired;
                checkBoxStart.Visible = plcStopAvailable;
                checkBoxStart.Enabled = CurrentState == DialogState.ReadyToStart;
                checkBoxEnable.Visible = cinhAvailable;
                checkBoxEnable.Enabled = CurrentState == DialogState.ReadyToStart;
                // A group caption is hidden when none of its boxes are visible.
                labelBeforeTransfer.Visible = checkBoxInhibt.Visible || checkBoxStop.Visible;
                labelAfterTransfer.Visible = checkBoxStart.Visible || checkBoxEnable.Visible;
                if (CurrentState == DialogState.InTransfer)
                {
                    buttonAbort.Text = Resources.AbortButtonText;
                }
                else
                {
                    buttonAbort.Text = Resources.CloseButtonText;
                }
                // The close button is disabled only in Cancelled, while the form is closing
                // itself.
                buttonAbort.Enabled = !(CurrentState == DialogState.Cancelled);
            }
        }

        private delegate void SetMessageCallback(IDevice device, string text);

        /// <summary>
        /// Called from the worker thread and marshalled with the synchronous Invoke. The cell is
        /// addressed by column name.
        /// </summary>
        private void SetMessage(IDevice device, string text)
        {
            if (InvokeRequired)
            {
                SetMessageCallback callback = new SetMessageCallback(SetMessage);
                Invoke(callback, device, text);
            }
            else
            {
                DataGridViewRow row = GetRow(device);
                if (row == null)
                {
                    return;
                }
                row.Cells["cMessage"].Value = text;
            }
        }
    }
}
