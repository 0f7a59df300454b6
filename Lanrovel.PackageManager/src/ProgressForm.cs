/*
 * Shows a modal dialog, starts the command once the dialog is shown, and routes the command's
 * progress reports into the bar, the label and the message list. The running flag is set when the
 * command starts and cleared when it returns. It decides whether the bottom button cancels through
 * the shared token source or closes the dialog.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Model.Packages;
using Lanrovel.PackageManager.Commands;
using Lanrovel.PackageManager.Properties;

namespace Lanrovel.PackageManager
{
    /// <summary>
    /// Runs a package command in a dialog that shows its progress and its messages; a command that
    /// can be cancelled is cancelled with the button. The dialog closes itself when the command ends
    /// without error; otherwise it stays until the user has read the messages and closes it.
    /// </summary>
    internal class ProgressForm : Form
    {
        private readonly IPackagesCommand command;
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Top };
        private readonly Label labelText = new Label { Dock = DockStyle.Top };
        private readonly ListBox listBoxMessages = new ListBox { Dock = DockStyle.Fill };
        private readonly Button buttonCancel = new Button { Dock = DockStyle.Bottom };
        /// <summary>
        /// True only while OnShown awaits the command's Execute.
        /// </summary>
        private bool running;

        /// <summary>
        /// Without a title the dialog is named after the command.
        /// </summary>
        public ProgressForm(IPackagesCommand command, string title)
        {
            this.command = command;
            this.Text = title ?? command.Name;
            // Hides the title bar's close box, which leaves the bottom button as the way out.
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.buttonCancel.Text = Resources.Cancel;
            this.buttonCancel.Enabled = command.CanBeCanceled;
            this.buttonCancel.Click += this.buttonCancel_Click;
            // Docking works from the last added control to the first. The button takes the bottom
            // edge, the bar the top, the label goes below the bar, and the list fills the rest.
            this.Controls.Add(this.listBoxMessages);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancel);
        }

        /// <summary>
        /// Runs the command and returns when the dialog is closed.
        /// </summary>
        public void Start(IWin32Window owner)
        {
            this.ShowDialog(owner);
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.running = true;
            ExecuteResult result;
            try
            {
                // Progress<T> captures the UI thread's context here, so Report runs on the UI
                // thread.
                result = await this.command.Execute(this.cancellation.Token, new Progress<ProgressBase>(this.Report));
            }
            catch (OperationCanceledException)
            {
                // A cancellation thrown as an exception is handled like a result flagged as
                // cancelled.
                result = new ExecuteResult { IsCancelled = true };
            }

            this.running = false;
            // Only a clean finish closes the dialog; after an error or a cancel, the messages stay
            // visible.
            if (!result.HasError && !result.IsCancelled)
            {
                this.Close();
                return;
            }

            // With running now false, a click on this button closes the dialog.
            this.buttonCancel.Text = Resources.Close;
            this.buttonCancel.Enabled = true;
        }

        private void Report(ProgressBase progress)
        {
            // Drops reports that arrive after the dialog has been disposed.
            if (this.IsDisposed)
            {
                return;
            }

            if (progress is ProgressMessage message)
            {
                this.listBoxMessages.Items.Add(message.Message);
            }
            else if (progress is ProgressValue value)
            {
                if (value.Value.HasValue)
                {
                    // Clamps into the bar's range, because ProgressBar throws for values outside
                    // it. With 0..100, a value of 130 shows as 100 and -5 shows as 0.
                    this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, value.Value.Value));
                }

                // A null text keeps the label's previous text.
                if (value.Text != null)
                {
                    this.labelText.Text = value.Text;
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (this.running)
            {
                // Only requests the cancel; the dialog stays open until the command returns.
                // Disabling the button keeps the request from being made twice.
                this.cancellation.Cancel();
                this.buttonCancel.Enabled = false;
            }
            else
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.cancellation.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
