/*
 * Shows the progress of a transfer process and lets the user start it, hand it on or cancel it.
 * Initialize must be called with the process before the form is shown. It adds the grid rows in
 * the order of the process's transfers, and every notification finds its row by the transfer's
 * index in that list. The transfer manager reports through the ITransferMessageHandler methods,
 * possibly from other threads, and each update is passed to the form's thread. The apply button
 * acts twice: first it starts the process, and after a successful run it raises
 * ApplyButtonClicked.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Common.DataGrid;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Runs a transfer process and shows each transfer's device, progress and state. The apply button, enabled
    /// once the process has finished successfully, hands the process to <see cref="ApplyButtonClicked"/>; the
    /// close button aborts a running process, else closes the form.
    /// </summary>
    public class GenericTransferForm : Form, ITransferMessageHandler
    {
        private readonly DataGridView transfers = new DataGridView { Name = "transfers", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label message = new Label { Name = "message", Dock = DockStyle.Bottom, Height = 40 };
        private readonly Button applyButton = new Button { Name = "applyButton", Text = "OK", Enabled = false };
        private readonly Button closeButton = new Button { Name = "closeButton", Text = Resources.Close };
        /// <summary>
        /// Set once the process has been started. From then on the apply button raises
        /// ApplyButtonClicked instead of starting again.
        /// </summary>
        private bool started;

        public GenericTransferForm()
        {
            Size = new Size(600, 350);
            transfers.Columns.Add("device", Resources.Devices);
            transfers.Columns.Add(new DataGridViewProgressCellColumn { Name = "progress", HeaderText = Resources.Progress });
            transfers.Columns.Add("state", Resources.State);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(closeButton);
            // With right-to-left flow, the close button, added first, sits at the right edge and
            // the apply button to its left.
            buttons.Controls.Add(applyButton);
            // The filling grid is added first so the docked controls are laid out before it. The
            // buttons, added last, take the bottom edge, and the message label sits just above
            // them.
            Controls.Add(transfers);
            Controls.Add(message);
            Controls.Add(buttons);
            applyButton.Click += ApplyButton_Click;
            closeButton.Click += (sender, e) => Close();
            FormLayout.InitializeCommonDialog(this, true);
        }

        public event EventHandler<ApplyButtonClickedEventArgs> ApplyButtonClicked;

        /// <summary>
        /// Whether the process starts as soon as the form is shown; otherwise the apply button starts it.
        /// </summary>
        public bool AutoStart { get; set; }

        /// <summary>
        /// Whether the form closes by itself once the process has finished successfully.
        /// </summary>
        public bool AutoClose { get; set; }

        public string ApplyButtonText
        {
            get { return applyButton.Text; }
            set { applyButton.Text = value; }
        }

        public string CloseButtonText
        {
            get { return closeButton.Text; }
            set { closeButton.Text = value; }
        }

        public ITransferProcess TransferProcess { get; private set; }

        private IDataTransferManager DataTransferManager => SystemManager.GetService<IDataTransferManager>();

        public void Initialize(ITransferProcess transferProcess)
        {
            TransferProcess = transferProcess;
            transfers.Rows.Clear();
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            foreach (var transfer in transferProcess.Transfers)
            {
                // Each row starts with an empty progress of 0 of 0 and the transfer's current
                // state.
                transfers.Rows.Add(deviceManager.GetDeviceName(transfer.Device), new ProgressInfo(0, 0, string.Empty), StateText(transfer.State));
            }

            // With AutoStart the button stays disabled, since OnShown starts the process;
            // otherwise the button is the only way to start it.
            applyButton.Enabled = !AutoStart;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (AutoStart)
            {
                Start();
            }
        }

        private void Start()
        {
            started = true;
            applyButton.Enabled = false;
            // The form passes itself as the message handler, so all progress comes back through
            // the Notify methods.
            DataTransferManager.Start(TransferProcess, this);
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (!started)
            {
                Start();
                return;
            }

            // Reached only after a successful run, because Start disables the button and only
            // success re-enables it. A handler may set CloseDialog to end the dialog with OK.
            var args = new ApplyButtonClickedEventArgs(TransferProcess);
            ApplyButtonClicked?.Invoke(this, args);
            if (args.CloseDialog)
            {
                // Setting DialogResult closes the form when it is shown modally.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// A running process is aborted and the form stays open until it has finished.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (TransferProcess != null && TransferProcess.IsRunning)
            {
                e.Cancel = true;
                // A first click on close during a run therefore only requests the abort; a second
                // click after the process has ended closes the form.
                DataTransferManager.Abort(TransferProcess);
            }

            base.OnFormClosing(e);
        }

        private void OnUi(System.Action action)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update on the form's thread and returns at once, so a
                // reporting worker is not blocked by the interface, and updates run in the order
                // they were posted.
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// The text a transfer's state is shown with.
        /// </summary>
        private static string StateText(TransferState state)
        {
            switch (state)
            {
                case TransferState.Running:
                    return Resources.StateRunning;
                case TransferState.Successful:
                    return Resources.StateSuccessful;
                case TransferState.Error:
                    return Resources.Error;
                case TransferState.Aborted:
                    return Resources.StateAborted;
                default:
                    return Resources.StateNotStarted;
            }
        }

        /// <summary>
        /// Relies on the grid rows still matching the process's transfers one to one and in order,
        /// as Initialize set them up. A transfer not in the process gives index -1, which the rows
        /// indexer rejects.
        /// </summary>
        private DataGridViewRow RowOf(ITransfer transfer) => transfers.Rows[TransferProcess.Transfers.IndexOf(transfer)];

        public void NotifyProgress(ITransfer transfer, int current, int max, string text) =>
            OnUi(() => RowOf(transfer).Cells["progress"].Value = new ProgressInfo(current, max, text));

        /// <summary>
        /// Errors appear like any other message, in the single label, which shows only the latest
        /// message from all transfers.
        /// </summary>
        public void NotifyError(ITransfer transfer, string text) => NotifyMessage(transfer, text);

        public void NotifyMessage(ITransfer transfer, string text) =>
            OnUi(() => message.Text = SystemManager.GetService<IDeviceManager>().GetDeviceName(transfer.Device) + ": " + text);

        public void NotifyFinished(ITransfer transfer) => OnUi(() => RowOf(transfer).Cells["state"].Value = StateText(transfer.State));

        public void NotifyAborting(ITransferProcess transferProcess)
        {
        }

        /// <summary>
        /// Every transfer's state is refreshed, not only the ones NotifyFinished already reported,
        /// before the finish handling runs on the form's thread.
        /// </summary>
        public void NotifyProcessFinished(ITransferProcess transferProcess) => OnUi(() =>
        {
            foreach (var transfer in transferProcess.Transfers)
            {
                RowOf(transfer).Cells["state"].Value = StateText(transfer.State);
            }

            OnProcessFinished();
        });

        /// <summary>
        /// Called on the form's thread once the process has finished.
        /// </summary>
        protected virtual void OnProcessFinished()
        {
            // The apply button comes back only after success and only when ApplyButtonClicked has
            // a subscriber, so a click always has a receiver.
            applyButton.Enabled = TransferProcess.Successful && ApplyButtonClicked != null;
            if (AutoClose && TransferProcess.Successful)
            {
                // The form closes by itself only on success; after an error or an abort it stays
                // open to show the states.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
