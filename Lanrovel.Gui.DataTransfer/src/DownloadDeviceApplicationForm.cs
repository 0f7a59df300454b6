/*
 * Shows a list of device transfers in a grid with information about an application data file, then
 * runs all of them as one transfer process and reports how it goes. Initialize adds one grid row
 * per transfer, storing the transfer in the row's Tag, fills the info box and moves the dialog to
 * Initialized. The Start button builds a process, gives each row's transfer the four checkbox
 * options and starts the process with this form as message handler. The Notify callbacks may
 * arrive on other threads, so each one re-posts itself with BeginInvoke before touching controls;
 * doAutoClose decides whether the form closes itself when the process ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Common.DataGrid;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Communication;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.LforceFilesTransfer;

namespace Lanrovel.Gui.DataTransfer
{
    public partial class DownloadDeviceApplicationForm : Form, ITransferMessageHandler
    {
        /// <summary>
        /// Closed is set once the form has closed, and from then on every Notify callback except
        /// NotifyAborting returns without doing anything.
        /// </summary>
        private enum DialogState {Uninitialized, Initialized, InTransfer, Aborting, Closed}
        private DialogState currentState = DialogState.Uninitialized;
        /// <summary>
        /// Set to true at the start of each run and cleared by any reported error or by a transfer
        /// that ends in a state other than Finished; NotifyProcessFinished closes the form only if
        /// it is still true.
        /// </summary>
        private bool doAutoClose;

        #region Ctor, Service

        /// <summary>
        /// InitializeComponent has to run first so the controls exist before the common dialog
        /// layout and the info icon are applied; services are injected here, before Initialize adds
        /// any row that needs ConnectionManager or DescriptionManager.
        /// </summary>
        public DownloadDeviceApplicationForm()
        {
            InitializeComponent();
            SystemManager.InjectServices(this);
            FormLayout.InitializeCommonDialog(this, true);
            pictureBoxInfoImage.Image = Icons.InfoIcon;
        }

        [Dependency] public IDescriptionManager DescriptionManager { get; set; }
        [Dependency] public IDeviceManager DeviceManager { get; set; }
        [Dependency] public IConnectionManager ConnectionManager { get; set; }
        [Dependency] public IDataTransferManager DataTransferManager { get; set; }
        [Dependency] public ILforceProjectFilesDownload LforceProjectFilesDownload { get; set; }
        #endregion Ctor, Service

        /// <summary>
        /// Rows are added in the order the transfers are enumerated, and null entries are skipped.
        /// The Start button is enabled only once the state is set to Initialized at the end. A
        /// second call would append the rows again.
        /// </summary>
        public void Initialize(IEnumerable<ITransfer> transfers, IApplicationDataFile applicationDataFile)
        {
            foreach (ITransfer transfer in transfers)
            {
                AddToGrid(transfer);
            }
            FillInfo(applicationDataFile);
            CurrentState = DialogState.Initialized;
        }

        #region Display State

        /// <summary>
        /// Every assignment redraws the buttons and the progress bar, even if the value is
        /// unchanged.
        /// </summary>
        private DialogState CurrentState
        {
            get { return currentState; }
            set
            {
                currentState = value;
                DisplayState();
            }
        }

        /// <summary>
        /// Start is enabled only in Initialized. The abort button reads as abort only while a
        /// transfer is running and as close otherwise. It is disabled while Aborting, so a second
        /// abort cannot be requested while the first one is pending.
        /// </summary>
        private void DisplayState()
        {
            buttonStart.Enabled = CurrentState == DialogState.Initialized;
            toolStripProgressBar.Visible = CurrentState == DialogState.InTransfer;

            if (CurrentState == DialogState.InTransfer)
            {
                buttonAbort.Text = Resources.AbortButtonText;
            }
            else //close
            {
                buttonAbort.Text = Resources.CloseButtonText;
            }

            buttonAbort.Enabled = CurrentState != DialogState.Aborting;
        }
        #endregion Display State

        #region Grid

        /// <summary>
        /// Type and address show "?" when the device has no description or no connection. The cell
        /// values follow the column order icon, type, address, name, progress, message, with
        /// progress and message starting empty. The transfer goes into the row's Tag so GetRow can
        /// find the row again.
        /// </summary>
        private void AddToGrid(ITransfer transfer)
        {
            if (transfer == null) return;

            IDevice device = transfer.Device;

            Image iconImage = Icons.GetIcon(device);
            string type = "?";
            string address = "?";
            string name = device.DisplayName;

            IConnection connection = ConnectionManager.GetConnection(device);
            if (connection != null)
            {
                address = ConnectionManager.GetDisplayAddressPath(connection);
            }

            IDeviceDescription description = DescriptionManager.GetDescription(device);
            if (description != null)
            {
                type = description.ProductName;
            }

            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(grid, iconImage, type, address, name, "", "");
            row.Tag = transfer;
            grid.Rows.Add(row);
        }

        /// <summary>
        /// Gives null for a row whose Tag is another kind of ITransfer; StartTransfer uses the
        /// result directly, so each row is expected to hold a DownloadDeviceApplicationTransfer.
        /// </summary>
        private DownloadDeviceApplicationTransfer GetTransfer(DataGridViewRow row)
        {
            return row.Tag as DownloadDeviceApplicationTransfer;
        }

        /// <summary>
        /// Linear search comparing Tag with the transfer by reference; gives null when no row holds
        /// it.
        /// </summary>
        private DataGridViewRow GetRow(ITransfer transfer)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag == transfer)
                {
                    return row;
                }
            }

            return null;
        }
        #endregion Grid

        #region Transfer

        /// <summary>
        /// Null until Start is first clicked; FormClosing checks it to decide whether closing needs
        /// a confirmation.
        /// </summary>
        private ITransferProcess TransferProcess { get; set; }

        /// <summary>
        /// The state is set first, which disables Start and shows the marquee bar. A new process is
        /// created for every run. Options are set on each transfer before it is added, and Start is
        /// called last, so callbacks only begin once every row is queued.
        /// </summary>
        private void StartTransfer()
        {
            CurrentState = DialogState.InTransfer;
            doAutoClose = true;

            // Each method that writes the log locks the same text box.
            lock (this.textBoxLog)
            {
                this.textBoxLog.Text = "";
                var now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings,
                                                               "{0} {1}: {2}",
                                                               now.ToShortDateString(),
                                                               now.ToLongTimeString(),
                                                               Resources.Started));
                textBoxLog.AppendText(Environment.NewLine);
            }

            TransferProcess = DataTransferManager.CreateTransferProcess();

            foreach (DataGridViewRow row in grid.Rows)
            {
                DownloadDeviceApplicationTransfer transfer = GetTransfer(row);
                // The same four checkbox values are applied to every row's transfer.
                LforceProjectFilesDownload.SetStartStopOptions(transfer.LforceProjectsFilesDownloadTransfer, checkBoxInhibt.Checked, checkBoxStop.Checked, checkBoxStart.Checked, checkBoxEnable.Checked);
                DataTransferManager.Add(TransferProcess, transfer);
            }

            DataTransferManager.Start(TransferProcess, this);
        }
        #endregion Transfer

        #region ITransferMessageHandler Members

        #region NotifyProgressDelegate
        /// <summary>
        /// Matches NotifyProgress so BeginInvoke can re-post the call with the same arguments on
        /// the UI thread.
        /// </summary>
        delegate void NotifyProgressDelegate(ITransfer transfer, int current, int max, string message);
        #endregion NotifyProgressDelegate
        /// <summary>
        /// When called from another thread, the call is queued with BeginInvoke and the method
        /// returns at once; the queued call runs the same checks again on the UI thread. The
        /// ProgressInfo put in the progress cell is what the progress column draws.
        /// </summary>
        public void NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new NotifyProgressDelegate(NotifyProgress), transfer, current, max, message);
                return;
            }

            DataGridViewRow row = GetRow(transfer);

            Debug.Assert(row != null);

            // Leaves the row unchanged if it has no progress cell.
            if (row.Cells[cProgress.Index] == null)
            {
                return;
            }

            row.Cells[cProgress.Index].Value = new ProgressInfo(current, max, message);
            row.Cells[cMessage.Index].Value = message;
        }

        #region NotifyErrorDelegate
        delegate void NotifyErrorDelegate(ITransfer transfer, string message);
        #endregion NotifyErrorDelegate
        /// <summary>
        /// Clears doAutoClose so the dialog stays open after an error. Writes a log line built from
        /// the row's type, address and name cells, for example "date time: type address name -
        /// message".
        /// </summary>
        public void NotifyError(ITransfer transfer, string message)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new NotifyErrorDelegate(NotifyError), transfer, message);
                return;
            }
            doAutoClose = false;

            DataGridViewRow row = GetRow(transfer);
            var now = DateTime.Now;
            lock (this.textBoxLog)
            {
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings,
                                                    "{0} {1}: {2} {3} {4} - {5}",
                                                    now.ToShortDateString(),
                                                    now.ToLongTimeString(),
                                                    row.Cells[cType.Index].Value,
                                                    row.Cells[cAddress.Index].Value,
                                                    row.Cells[cName.Index].Value,
                                                    message));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }

        #region NotifyFinishedDelegate
        delegate void NotifyFinishedDelegate(ITransfer transfer);
        #endregion NotifyFinishedDelegate
        /// <summary>
        /// A transfer whose state is Finished shows the finished text. Any other state shows the
        /// failed text and stops the form from closing itself.
        /// </summary>
        public void NotifyFinished(ITransfer transfer)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new NotifyFinishedDelegate(NotifyFinished), transfer);
                return;
            }

            DataGridViewRow row = GetRow(transfer);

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

        #region NotifyProcessFinishedDelegate
        delegate void NotifyProcessFinishedDelegate(ITransferProcess transferProcess);
        #endregion NotifyProcessFinishedDelegate
        /// <summary>
        /// Logs the finish and returns to Initialized, which enables Start again and turns the
        /// abort button into close. The form then closes only if no error or failure was seen
        /// during the run.
        /// </summary>
        public void NotifyProcessFinished(ITransferProcess transferProcess)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new NotifyProcessFinishedDelegate(NotifyProcessFinished), transferProcess);
                return;
            }

            lock (this.textBoxLog)
            {
                var now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings,
                                                               "{0} {1}: {2}",
                                                               now.ToShortDateString(),
                                                               now.ToLongTimeString(),
                                                               Resources.Finished));
                textBoxLog.AppendText(Environment.NewLine);
            }

            CurrentState = DialogState.Initialized;
            if (doAutoClose)
            {
                Close();
            }
        }

        /// <summary>
        /// Reuses NotifyErrorDelegate because the signature is the same. It logs like NotifyError
        /// and also shows the message in the grid, but leaves doAutoClose unchanged.
        /// </summary>
        public void NotifyMessage(ITransfer transfer, string message)
        {
            if (CurrentState == DialogState.Closed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new NotifyErrorDelegate(NotifyMessage), transfer, message);
                return;
            }

            lock (this.textBoxLog)
            {
                var now = DateTime.Now;

                DataGridViewRow row = GetRow(transfer);
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings,
                                                    "{0} {1}: {2} {3} {4} - {5}",
                                                    now.ToShortDateString(),
                                                    now.ToLongTimeString(),
                                                     row.Cells[cType.Index].Value,
                                                     row.Cells[cAddress.Index].Value,
                                                     row.Cells[cName.Index].Value,
                                                     message));
                textBoxLog.AppendText(Environment.NewLine);

                row.Cells[cMessage.Index].Value = message;
            }
        }

        /// <summary>
        /// Unlike the other callbacks there is no Closed check here; the call is re-posted through
        /// an anonymous MethodInvoker.
        /// </summary>
        public void NotifyAborting(ITransferProcess transferProcess)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate() { NotifyAborting(transferProcess); }));
                return;
            }

            lock (this.textBoxLog)
            {
                var now = DateTime.Now;
                textBoxLog.AppendText(string.Format(CultureSettings.RegionalSettings,
                                                               "{0} {1}: {2}",
                                                               now.ToShortDateString(),
                                                               now.ToLongTimeString(),
                                                               Resources.Aborting));
                textBoxLog.AppendText(Environment.NewLine);
            }
        }
        #endregion ITransferMessageHandler Members

        #region FileInfo

        /// <summary>
        /// Each entry's DataIndex is turned into a five-digit resource key, for example 42 gives
        /// "TextFor_DisplayData00042". Entries without a resource text are skipped. A trimmed title
        /// ending in ":" gets a space, so "Version:" and "1.2" become "Version: 1.2". A null file
        /// leaves the box empty.
        /// </summary>
        private void FillInfo(IApplicationDataFile applicationDataFile)
        {
            rtfFileInformation.Clear();

            if (applicationDataFile == null)
            {
                return;
            }
            foreach (IApplicationFileDisplayData displayData in applicationDataFile.FileInfo)
            {
                string dataText = string.Format(CultureInfo.InvariantCulture, "TextFor_DisplayData{0:D5}", displayData.DataIndex);
                string textsTitle = Resources.ResourceManager.GetString(dataText);

                if (!string.IsNullOrEmpty(textsTitle))
                {
                    textsTitle = textsTitle.Trim();
                    if (textsTitle.EndsWith(":"))
                    {
                        textsTitle += " ";
                    }
                    rtfFileInformation.Text += textsTitle;
                    rtfFileInformation.Text += displayData.DataText;
                    rtfFileInformation.Text += Environment.NewLine;
                }
            }
        }

        #endregion FileInfo

        #region Button Events

        void buttonStart_Click(object sender, EventArgs e)
        {
            StartTransfer();
        }

        #endregion Button Events

        #region Form Events

        #region Transfer Events

        /// <summary>
        /// With no process, or one that is not running, the form closes normally. Otherwise the
        /// close is always cancelled and the user is asked, with No as the default. On Yes the
        /// state moves to Aborting, which disables the abort button, and the abort is requested;
        /// the form stays open.
        /// </summary>
        private void DownloadDeviceApplicationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((TransferProcess == null) || (!TransferProcess.IsRunning))
            {
                return;
            }

            e.Cancel = true;

            if (MessageBox.Show(this, Resources.AbortTransfer, Resources.Abort, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            CurrentState = DialogState.Aborting;
            DataTransferManager.Abort(TransferProcess);
        }
        #endregion Transfer Events

        /// <summary>
        /// Marks the dialog Closed so that callbacks still queued or arriving later are ignored.
        /// </summary>
        private void DownloadDeviceApplicationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CurrentState = DialogState.Closed;
        }
        #endregion Form Events
    }
}
