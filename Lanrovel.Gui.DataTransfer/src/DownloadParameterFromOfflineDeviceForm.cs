/*
 * Shows a dialog that runs a parameter download for a set of transfers and reports on each one.
 * Initialize puts one grid row per transfer, tagged with that transfer, and picks which option
 * checkboxes to show. The Start button passes the checked options to each parameter-set transfer
 * and hands the process and this form to DataTransferManager.Start. The manager then calls the
 * notify methods, which find rows by Tag, update the progress and message cells, and append to the
 * log box. A single CurrentState decides which controls are enabled, which notifications are
 * dropped, and how a close request is handled, including the confirm-and-abort path while a
 * transfer is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Common.DataGrid;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.ParameterSetTransfer;
using Unity;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Dialog that runs one transfer process and receives its progress through
    /// ITransferMessageHandler. The notify methods may be called from worker threads and marshal to
    /// the UI thread themselves.
    /// </summary>
    public class DownloadParameterFromOfflineDeviceForm : Form, ITransferMessageHandler
    {
        public DownloadParameterFromOfflineDeviceForm()
        {
            InitializeComponent();
            FormLayout.InitializeCommonDialog(this, true);
            pictureBoxInfoImage.Image = Icons.InfoIcon;
            // Injection runs after InitializeComponent, so the [Dependency] properties are null
            // during control setup and only usable from here on.
            SystemManager.InjectServices(this);
        }

        /// <summary>
        /// Unity fills these [Dependency] properties when the constructor calls
        /// SystemManager.InjectServices.
        /// </summary>
        [Dependency]
        public IControllerState ControllerState { get; set; }

        [Dependency]
        public IApplicationState ApplicationState { get; set; }

        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public IDataTransferManager DataTransferManager { get; set; }

        [Dependency]
        public IParameterSetDownload ParameterSetDownload { get; set; }

        /// <summary>
        /// Set only by Initialize. buttonStart_Click and the closing handler both use it, so
        /// Initialize must run before the dialog is shown.
        /// </summary>
        public ITransferProcess TransferProcess { get; private set; }

        /// <summary>
        /// NotifyError sets this and each Start resets it. NotifyProcessFinished reads it to decide
        /// whether the dialog closes itself, and callers can read it after the dialog has closed.
        /// </summary>
        public bool ErrorsOccurred { get; private set; }

        /// <summary>
        /// Passed unchanged as the last argument to SetStartStopOptions for each parameter-set
        /// transfer.
        /// </summary>
        public bool SaveInDevice { get; private set; }

        /// <summary>
        /// Must be called before the dialog is shown. It fills one grid row per transfer and shows
        /// the stop/inhibit/start/enable options only if at least one device supports them.
        /// </summary>
        public void Initialize(ITransferProcess transferProcess, bool saveInDevice)
        {
            TransferProcess = transferProcess;
            SaveInDevice = saveInDevice;
            grid.Rows.Clear();
            // Each flag turns true if any single device in the process supports the feature, and
            // then stays true.
            var controllerStateAvailable = false;
            var applicationStateAvailable = false;
            foreach (var transfer in transferProcess.Transfers)
            {
                AddToGrid(transfer);
                var device = transfer.Device;
                if (ControllerState.HasControllerState(device))
                {
                    controllerStateAvailable = true;
                }
                // Any access level other than ApplicationStateAccess.None counts as support.
                if (ApplicationState.HasApplicationState(device) != ApplicationStateAccess.None)
                {
                    applicationStateAvailable = true;
                }
            }
            // Hidden checkboxes keep their designer value of Checked, and Start still passes that
            // value. For example, with no controller-state device, Enable and Inhibit are both
            // passed as true.
            checkBoxEnable.Visible = controllerStateAvailable;
            checkBoxInhibt.Visible = controllerStateAvailable;
            // The "before transfer" options stay visible but cannot be changed while their checked
            // value is passed to every transfer on Start.
            checkBoxInhibt.Enabled = false;
            checkBoxStart.Visible = applicationStateAvailable;
            checkBoxStop.Visible = applicationStateAvailable;
            checkBoxStop.Enabled = false;
            // Assigning the state runs DisplayState, which enables Start and the editable options
            // for the first time.
            CurrentState = DialogState.ReadyToStart;
        }

        private void AddToGrid(ITransfer transfer)
        {
            var device = transfer.Device;
            var deviceIcon = Icons.GetIcon(device);
            // The "?" placeholders stay when no connection or no description is found for the
            // device.
            string deviceName = "?";
            string connections = "?";
            string path = device.DisplayName;
            var connection = ConnectionManager.GetConnection(device);
            if (connection != null)
            {
                connections = ConnectionManager.GetDisplayAddressPath(connection);
            }
            var description = DescriptionManager.GetDescription(device);
            if (description != null)
            {
                deviceName = description.ProductName;
            }
            var row = new DataGridViewRow();
            // The values follow the column order set in InitializeComponent. The product name goes
            // into cType, the address path into cAddress, and the display name into cName, with
            // empty progress and message cells. The log lines read these three cells back.
            row.CreateCells(grid, deviceIcon, deviceName, connections, path, "", "");
            // GetRow finds the row again by comparing this Tag with the transfer reference.
            row.Tag = transfer;
            grid.Rows.Add(row);
        }

        /// <summary>
        /// Linear search by reference on Tag. Returns null for a transfer that was not added in
        /// Initialize.
        /// </summary>
        private DataGridViewRow GetRow(ITransfer transfer)
        {
            foreach (var item in grid.Rows)
            {
                // The == operator on these interface and object types compares references, so only
                // the same transfer instance matches.
                if (item is DataGridViewRow row && row.Tag == transfer)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Every assignment refreshes the buttons and checkboxes, so set the state instead of
        /// changing controls directly.
        /// </summary>
        private DialogState CurrentState
        {
            get => currentState;
            set
            {
                currentState = value;
                DisplayState();
            }
        }

        private void DisplayState()
        {
            // In Uninitialized, InTransfer, Aborting and Closed, Start and the two "after
            // transfer" options are disabled.
            buttonStart.Enabled = (CurrentState == DialogState.ReadyToStart);
            toolStripProgressBar.Visible = (CurrentState == DialogState.InTransfer);
            checkBoxEnable.Enabled = (CurrentState == DialogState.ReadyToStart);
            checkBoxStart.Enabled = (CurrentState == DialogState.ReadyToStart);
            // buttonAbort has DialogResult.Abort, so when the dialog is shown modally, clicking it
            // starts a close. That close goes through the closing handler, which asks for
            // confirmation during a transfer.
            if (CurrentState == DialogState.InTransfer)
            {
                buttonAbort.Text = Resources.AbortButtonText;
            }
            else
            {
                buttonAbort.Text = Resources.CloseButtonText;
            }
        }

        private delegate void NotifyProgressDelegate(ITransfer transfer, int current, int max, string message);
        /// <summary>
        /// The Closed and Aborting checks run before Invoke, so no calls are marshalled to a form
        /// that is closing or waiting for the abort. Invoke is synchronous and blocks the worker
        /// until the UI has applied the update.
        /// </summary>
        public void NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }
            if (CurrentState == DialogState.Aborting)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new NotifyProgressDelegate(NotifyProgress), new object[] { transfer, current, max, message });
                return;
            }
            // A transfer with no row in the grid is ignored.
            var row = GetRow(transfer);
            if (row == null)
            {
                return;
            }
            // Also guards against the progress column not having a cell for this row.
            if (row.Cells[cProgress.Index] == null)
            {
                return;
            }
            // ProgressInfo carries the raw counts and text for the progress column, for example
            // current 3 and max 10. The message column also gets the text, and NotifyFinished
            // later overwrites it with Finished or Failed.
            row.Cells[cProgress.Index].Value = new ProgressInfo(current, max, message);
            row.Cells[cMessage.Index].Value = message;
        }

        private delegate void NotifyErrorDelegate(ITransfer transfer, string message);
        /// <summary>
        /// The log line has the form "date time: product address displayName - message", built from
        /// the cells that AddToGrid filled. If the transfer has no row, ErrorsOccurred is still set
        /// but nothing is logged.
        /// </summary>
        public void NotifyError(ITransfer transfer, string message)
        {
            // Set before the state checks, so errors that arrive during abort or after closing
            // still mark the run as failed.
            ErrorsOccurred = true;
            if (CurrentState == DialogState.Closed)
            {
                return;
            }
            if (CurrentState == DialogState.Aborting)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new NotifyErrorDelegate(NotifyError), new object[] { transfer, message });
                return;
            }
            var row = GetRow(transfer);
            if (row == null)
            {
                return;
            }
            // Every call runs on the UI thread after marshalling, so the lock only orders appends
            // made under the same lock.
            lock (textBoxLog)
            {
                var now = DateTime.Now;
                // CultureSettings.RegionalSettings is the format provider. The date and time
                // strings themselves come from the current culture's short date and long time
                // patterns.
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2} {3} {4} - {5}", now.ToShortDateString(), now.ToLongTimeString(), row.Cells[cType.Index].Value, row.Cells[cAddress.Index].Value, row.Cells[cName.Index].Value, message));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }

        private delegate void NotifyFinishedDelegate(ITransfer transfer);
        /// <summary>
        /// This changes only the message cell and leaves the progress cell at its last value.
        /// </summary>
        public void NotifyFinished(ITransfer transfer)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }
            if (CurrentState == DialogState.Aborting)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new NotifyFinishedDelegate(NotifyFinished), new object[] { transfer });
                return;
            }
            var row = GetRow(transfer);
            if (row == null)
            {
                return;
            }
            // Only TransferState.Finished counts as success. Every other state is shown as Failed.
            if (transfer.State == TransferState.Finished)
            {
                row.Cells[cMessage.Index].Value = Resources.Finished;
            }
            else
            {
                row.Cells[cMessage.Index].Value = Resources.Failed;
            }
        }

        private delegate void NotifyProcessFinishedDelegate(ITransferProcess transferProcess);
        /// <summary>
        /// The dialog closes itself only when the whole run reported no error. Otherwise it stays
        /// open in ReadyToStart so the log can be read and the run started again.
        /// </summary>
        public void NotifyProcessFinished(ITransferProcess transferProcess)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }
            if (CurrentState == DialogState.Aborting)
            {
                return;
            }
            if (InvokeRequired)
            {
                Invoke(new NotifyProcessFinishedDelegate(NotifyProcessFinished), new object[] { transferProcess });
                return;
            }
            lock (textBoxLog)
            {
                var now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2}", now.ToShortDateString(), now.ToLongTimeString(), Resources.Finished));
                textBoxLog.AppendText(Environment.NewLine);
            }
            // Returning to ReadyToStart turns Start back on. A second click pushes the options
            // again and restarts the same TransferProcess.
            CurrentState = DialogState.ReadyToStart;
            if (!ErrorsOccurred)
            {
                // Close runs the closing handler while the state is ReadyToStart, so the state
                // becomes Closed and the form closes without a prompt.
                Close();
            }
        }

        /// <summary>
        /// Writes the same log format as NotifyError but leaves ErrorsOccurred unchanged, so a
        /// message never keeps the dialog open.
        /// </summary>
        public void NotifyMessage(ITransfer transfer, string message)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }
            if (CurrentState == DialogState.Aborting)
            {
                return;
            }
            if (InvokeRequired)
            {
                // Reuses the NotifyErrorDelegate signature, which matches (transfer, message).
                Invoke(new NotifyErrorDelegate(NotifyMessage), new object[] { transfer, message });
                return;
            }
            lock (textBoxLog)
            {
                var now = DateTime.Now;
                // No null check here, unlike NotifyError. A transfer that is not in the grid would
                // throw on row.Cells.
                var row = GetRow(transfer);
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2} {3} {4} - {5}", now.ToShortDateString(), now.ToLongTimeString(), row.Cells[cType.Index].Value, row.Cells[cAddress.Index].Value, row.Cells[cName.Index].Value, message));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }

        /// <summary>
        /// Not skipped in the Aborting state, so the abort notice is always logged. BeginInvoke is
        /// used so the caller is not blocked while the UI thread handles closing.
        /// </summary>
        public void NotifyAborting(ITransferProcess transferProcess)
        {
            // Unlike the other notify methods, this one runs in every state, including Closed.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    NotifyAborting(transferProcess);
                }));
                return;
            }
            lock (textBoxLog)
            {
                var now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings, "{0} {1}: {2}", now.ToShortDateString(), now.ToLongTimeString(), Resources.Aborting));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }

        /// <summary>
        /// The state check repeats the guard that DisplayState already gives by disabling the
        /// button outside ReadyToStart.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (CurrentState == DialogState.ReadyToStart)
            {
                foreach (var transfer in TransferProcess.Transfers)
                {
                    // Only transfers that implement IParameterSetDownloadTransfer receive the
                    // checkbox options. Other transfers start without any call here.
                    if (transfer is IParameterSetDownloadTransfer psetTransfer)
                    {
                        // The fifth argument is always false. SaveInDevice is the value given to
                        // Initialize.
                        ParameterSetDownload.SetStartStopOptions(psetTransfer, 
                            checkBoxInhibt.Checked, 
                            checkBoxStop.Checked, 
                            checkBoxStart.Checked, 
                            checkBoxEnable.Checked,
                            false,
                            SaveInDevice);
                    }
                }
                // Reset before starting so only errors from this run decide whether the dialog
                // closes itself.
                ErrorsOccurred = false;
                // The state must change before Start, because Start may already send
                // notifications, and those are dropped unless the state is InTransfer.
                CurrentState = DialogState.InTransfer;
                // Passing this form as the handler is how the notify methods get called during the
                // run.
                DataTransferManager.Start(TransferProcess, this);
            }
        }

        private void DownloadParameterFromOfflineDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing during a transfer asks for confirmation. A Yes starts the abort and the form
            // closes. The state becomes Aborting, which mutes every later notification except
            // NotifyAborting.
            if (CurrentState == DialogState.InTransfer)
            {
                // Button2 (No) is the default, so pressing Enter keeps the transfer running.
                var result = MessageBox.Show(this, Resources.AbortTransfer, Resources.Abort, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                CurrentState = DialogState.Aborting;
                // The handler returns without setting e.Cancel, so the form goes on closing while
                // the state stays Aborting.
                DataTransferManager.Abort(TransferProcess);
                return;
            }
            // While aborting, every close attempt is cancelled.
            if (CurrentState == DialogState.Aborting)
            {
                e.Cancel = true;
                return;
            }
            // Closed makes later notify calls return before they touch the disposed controls.
            CurrentState = DialogState.Closed;
        }

        /// <summary>
        /// components is disposed only when disposing is true and it is not null. base.Dispose then
        /// releases the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads each control's localized text, position and size from the form's
        /// resource file. The four option checkboxes all start checked. The Start click handler and
        /// the FormClosing handler are attached here, and the order in grid.Columns.AddRange sets
        /// the cell order that AddToGrid relies on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadParameterFromOfflineDeviceForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            checkBoxStop = new CheckBox();
            checkBoxInhibt = new CheckBox();
            labelBeforeTransfer = new Label();
            checkBoxEnable = new CheckBox();
            checkBoxStart = new CheckBox();
            labelInfo = new Label();
            pictureBoxInfoImage = new PictureBox();
            statusStrip = new StatusStrip();
            toolStripProgressBar = new ToolStripProgressBar();
            textBoxLog = new TextBox();
            label10 = new Label();
            buttonAbort = new Button();
            buttonStart = new Button();
            grid = new DataGridView();
            cIcon = new DataGridViewImageColumn();
            cType = new DataGridViewTextBoxColumn();
            cAddress = new DataGridViewTextBoxColumn();
            cName = new DataGridViewTextBoxColumn();
            cProgress = new DataGridViewProgressCellColumn();
            cMessage = new DataGridViewTextBoxColumn();
            label8 = new Label();
            panel1 = new Panel();
            labelAfterTransfer = new Label();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxInfoImage)).BeginInit();
            statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // checkBoxStop
            // 
            checkBoxStop.Checked = true;
            checkBoxStop.CheckState = CheckState.Checked;
            resources.ApplyResources(checkBoxStop, "checkBoxStop");
            checkBoxStop.Name = "checkBoxStop";
            checkBoxStop.UseVisualStyleBackColor = true;
            // 
            // checkBoxInhibt
            // 
            checkBoxInhibt.Checked = true;
            checkBoxInhibt.CheckState = CheckState.Checked;
            resources.ApplyResources(checkBoxInhibt, "checkBoxInhibt");
            checkBoxInhibt.Name = "checkBoxInhibt";
            checkBoxInhibt.UseVisualStyleBackColor = true;
            // 
            // labelBeforeTransfer
            // 
            resources.ApplyResources(labelBeforeTransfer, "labelBeforeTransfer");
            labelBeforeTransfer.Name = "labelBeforeTransfer";
            // 
            // checkBoxEnable
            // 
            checkBoxEnable.Checked = true;
            checkBoxEnable.CheckState = CheckState.Checked;
            resources.ApplyResources(checkBoxEnable, "checkBoxEnable");
            checkBoxEnable.Name = "checkBoxEnable";
            checkBoxEnable.UseVisualStyleBackColor = true;
            // 
            // checkBoxStart
            // 
            checkBoxStart.Checked = true;
            checkBoxStart.CheckState = CheckState.Checked;
            resources.ApplyResources(checkBoxStart, "checkBoxStart");
            checkBoxStart.Name = "checkBoxStart";
            checkBoxStart.UseVisualStyleBackColor = true;
            // 
            // labelInfo
            // 
            resources.ApplyResources(labelInfo, "labelInfo");
            labelInfo.Name = "labelInfo";
            // 
            // pictureBoxInfoImage
            // 
            resources.ApplyResources(pictureBoxInfoImage, "pictureBoxInfoImage");
            pictureBoxInfoImage.Name = "pictureBoxInfoImage";
            pictureBoxInfoImage.TabStop = false;
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripProgressBar });
            resources.ApplyResources(statusStrip, "statusStrip");
            statusStrip.Name = "statusStrip";
            statusStrip.SizingGrip = false;
            // 
            // toolStripProgressBar
            // 
            toolStripProgressBar.Name = "toolStripProgressBar";
            resources.ApplyResources(toolStripProgressBar, "toolStripProgressBar");
            toolStripProgressBar.Style = ProgressBarStyle.Marquee;
            // 
            // textBoxLog
            // 
            resources.ApplyResources(textBoxLog, "textBoxLog");
            textBoxLog.Name = "textBoxLog";
            textBoxLog.ReadOnly = true;
            textBoxLog.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // buttonAbort
            // 
            resources.ApplyResources(buttonAbort, "buttonAbort");
            buttonAbort.DialogResult = DialogResult.Abort;
            buttonAbort.Name = "buttonAbort";
            buttonAbort.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            resources.ApplyResources(buttonStart, "buttonStart");
            buttonStart.Name = "buttonStart";
            buttonStart.UseVisualStyleBackColor = true;
            buttonStart.Click += buttonStart_Click;
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            resources.ApplyResources(grid, "grid");
            grid.BackgroundColor = SystemColors.Window;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(new DataGridViewColumn[] { cIcon, cType, cAddress, cName, cProgress, cMessage });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            grid.DefaultCellStyle = dataGridViewCellStyle2;
            grid.Name = "grid";
            grid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            grid.RowHeadersVisible = false;
            // 
            // cIcon
            // 
            resources.ApplyResources(cIcon, "cIcon");
            cIcon.Name = "cIcon";
            cIcon.ReadOnly = true;
            // 
            // cType
            // 
            resources.ApplyResources(cType, "cType");
            cType.Name = "cType";
            cType.ReadOnly = true;
            // 
            // cAddress
            // 
            resources.ApplyResources(cAddress, "cAddress");
            cAddress.Name = "cAddress";
            cAddress.ReadOnly = true;
            // 
            // cName
            // 
            resources.ApplyResources(cName, "cName");
            cName.Name = "cName";
            cName.ReadOnly = true;
            // 
            // cProgress
            // 
            resources.ApplyResources(cProgress, "cProgress");
            cProgress.Name = "cProgress";
            cProgress.ReadOnly = true;
            // 
            // cMessage
            // 
            cMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(cMessage, "cMessage");
            cMessage.Name = "cMessage";
            cMessage.ReadOnly = true;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // panel1
            // 
            panel1.Controls.Add(labelAfterTransfer);
            panel1.Controls.Add(checkBoxEnable);
            panel1.Controls.Add(checkBoxStop);
            panel1.Controls.Add(checkBoxStart);
            panel1.Controls.Add(labelBeforeTransfer);
            panel1.Controls.Add(checkBoxInhibt);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // labelAfterTransfer
            // 
            resources.ApplyResources(labelAfterTransfer, "labelAfterTransfer");
            labelAfterTransfer.Name = "labelAfterTransfer";
            // 
            // DownloadParameterFromOfflineDeviceForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(panel1);
            Controls.Add(labelInfo);
            Controls.Add(pictureBoxInfoImage);
            Controls.Add(statusStrip);
            Controls.Add(textBoxLog);
            Controls.Add(label10);
            Controls.Add(buttonAbort);
            Controls.Add(buttonStart);
            Controls.Add(grid);
            Controls.Add(label8);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "DownloadParameterFromOfflineDeviceForm";
            FormClosing += DownloadParameterFromOfflineDeviceForm_FormClosing;
            ((System.ComponentModel.ISupportInitialize)(pictureBoxInfoImage)).EndInit();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        IContainer components;
        CheckBox checkBoxStop;
        CheckBox checkBoxInhibt;
        Label labelBeforeTransfer;
        CheckBox checkBoxEnable;
        CheckBox checkBoxStart;
        Label labelInfo;
        PictureBox pictureBoxInfoImage;
        StatusStrip statusStrip;
        ToolStripProgressBar toolStripProgressBar;
        TextBox textBoxLog;
        Label label10;
        Button buttonAbort;
        Button buttonStart;
        DataGridView grid;
        /// <summary>
        /// Holds the default Uninitialized until Initialize runs. Until the first assignment
        /// through CurrentState, the controls keep their designer settings.
        /// </summary>
        private DialogState currentState;
        Label label8;

        Panel panel1;
        Label labelAfterTransfer;
        DataGridViewImageColumn cIcon;
        DataGridViewTextBoxColumn cType;
        DataGridViewTextBoxColumn cAddress;
        DataGridViewTextBoxColumn cName;
        /// <summary>
        /// NotifyProgress stores a ProgressInfo value in cells of this column.
        /// </summary>
        private DataGridViewProgressCellColumn cProgress;
        DataGridViewTextBoxColumn cMessage;

        /// <summary>
        /// Uninitialized moves to ReadyToStart in Initialize, and Start moves ReadyToStart to
        /// InTransfer. InTransfer returns to ReadyToStart when the process finishes, or moves to
        /// Aborting on a confirmed close. A close outside InTransfer and Aborting sets Closed.
        /// </summary>
        enum DialogState
        {
            Uninitialized,
            ReadyToStart,
            InTransfer,
            Aborting,
            Closed
        }
    }
}
