/*
 * Shows a progress window for package downloads with three areas: a per-package bar with its name
 * and percentage, an overall bar driven by byte or file counts, and a message area with an error
 * list that enlarges the window when first used. The setter methods can be called from worker
 * threads, and each one marshals itself to the UI thread with Invoke before touching controls. The
 * progressEnabled flag links the Cancel button and the close handler. While it is true, clicking
 * Cancel or closing the form raises Cancel instead of closing. Only CloseProgress or ShowMessage
 * clear it.
 */
namespace Lanrovel.PackageManager.Utilities.Gui
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Lanrovel.Engineering;

    using Properties;

    public class DownloadProgressForm : Form
    {
        /// <summary>
        /// Created per instance and used only by the closing handler to trace entry, exit and
        /// vetoed closes.
        /// </summary>
        private readonly ITracing tracing;
        private bool allowCancel;
        private System.ComponentModel.IContainer components;
        private Button buttonCancel;
        private Label labelTotalProgress;
        private ProgressBar progressBarTotal;
        private Label labelTotalPercentage;
        private Label labelPackagePercentage;
        private ProgressBar progressBarPackage;
        private Label labelPackageName;
        private PictureBox pictureBoxMessage;
        private ListBox listBoxErrors;
        private Button buttonCopyErrors;
        private TextBox textBoxMessage;

        public DownloadProgressForm()
        {
            this.tracing = SystemManager.GetTracing(this);
            this.InitializeComponent();
            // The designer lays the form out with room for the error list, so subtracting the list
            // height plus a 10-pixel gap hides that space until AddErrorMessage adds it back.
            this.Height = this.Height - this.listBoxErrors.Height - 10;
        }

        /// <summary>
        /// Denominator for SetTotalBytesDownloaded; while it is 0, those calls are ignored.
        /// </summary>
        public long TotalBytesToDownload { get; set; }

        /// <summary>
        /// Denominator for SetTotalFilesDownloaded; while it is 0, those calls are ignored.
        /// </summary>
        public long TotalFilesToDownload { get; set; }

        /// <summary>
        /// Raised while progress is running, either from the Cancel button or from any attempt to
        /// close the form; the form itself stays open.
        /// </summary>
        public event EventHandler Cancel;

        /// <summary>
        /// The setter only enables or disables the button; ShowMessage later enables it regardless
        /// of this value.
        /// </summary>
        public bool AllowCancel
        {
            get
            {
                return this.allowCancel;
            }

            set
            {
                this.allowCancel = value;

                this.buttonCancel.Enabled = value;
            }
        }

        /// <summary>
        /// Builds a new string snapshot of the error list on every read, so a returned collection
        /// does not change with later AddErrorMessage calls.
        /// </summary>
        public ReadOnlyCollection<string> ErrorMessages => new ReadOnlyCollection<string>(
            this.listBoxErrors.Items.Cast<object>().Select(item => item.ToString()).ToList());

        /// <summary>
        /// Has no InvokeRequired check, unlike the setters below, so callers must already be on the
        /// UI thread.
        /// </summary>
        public void SetTotalProgressEnabled(bool value)
        {
            this.labelTotalProgress.Visible = value;
            this.progressBarTotal.Visible = value;
            this.labelTotalPercentage.Visible = value;
        }

        public void SetPackageProgess(int value)
        {
            // Invoke blocks the caller until the recursive call has run on the UI thread, where
            // InvokeRequired is false and the controls are updated.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetPackageProgess(value); }));

                return;
            }

            // The value must lie between the bar's Minimum and Maximum, otherwise
            // ProgressBar.Value throws ArgumentOutOfRangeException.
            this.progressBarPackage.Value = value;
            this.labelPackagePercentage.Text = string.Format(CultureInfo.CurrentCulture, "{0} %", value);
        }

        public void SetTotalBytesDownloaded(long value)
        {
            // Checked before marshaling, so with no total set the call returns at once on any
            // thread and never divides by zero.
            if (this.TotalBytesToDownload == 0)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetTotalBytesDownloaded(value); }));

                return;
            }

            // Example: 250 of 1000 bytes gives floor(25.0) = 25, and 999 of 1000 gives 99, so 100
            // appears only once every byte is counted.
            var progress = Convert.ToInt32(Math.Floor((double)value / this.TotalBytesToDownload * 100));

            // A count above the announced total, e.g. 1200 of 1000 giving 120, is clamped to the
            // bar's Maximum instead of throwing.
            if (progress > this.progressBarTotal.Maximum)
            {
                progress = this.progressBarTotal.Maximum;
            }

            // The bar only moves forward, because a smaller figure leaves it unchanged; the label
            // always shows the bar's current value.
            if (progress > this.progressBarTotal.Value)
            {
                this.progressBarTotal.Value = progress;
            }

            this.labelTotalPercentage.Text =
                string.Format(CultureInfo.CurrentCulture, "{0} %", this.progressBarTotal.Value);
        }

        public void SetTotalFilesDownloaded(long value)
        {
            if (this.TotalFilesToDownload == 0)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetTotalFilesDownloaded(value); }));

                return;
            }

            // Same computation against the file total, driving the same overall bar; e.g. 3 of 8
            // files gives floor(37.5) = 37.
            var progress = Convert.ToInt32(Math.Floor((double)value / this.TotalFilesToDownload * 100));

            if (progress > this.progressBarTotal.Maximum)
            {
                progress = this.progressBarTotal.Maximum;
            }

            if (progress > this.progressBarTotal.Value)
            {
                this.progressBarTotal.Value = progress;
            }

            this.labelTotalPercentage.Text =
                string.Format(CultureInfo.CurrentCulture, "{0} %", this.progressBarTotal.Value);
        }

        public void SetPackageName(string value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.SetPackageName(value); }));

                return;
            }

            this.labelPackageName.Text = value;
        }

        /// <summary>
        /// Puts the form into its finished state. The message and icon replace the overall
        /// progress, Cancel becomes an enabled Accept button, and progressEnabled is cleared so the
        /// next click or close really closes the form.
        /// </summary>
        public void ShowMessage(string text, MessageType type)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.ShowMessage(text, type); }));

                return;
            }

            this.textBoxMessage.Text = text;

            // Any other MessageType leaves the picture box's current image in place.
            switch (type)
            {
                case MessageType.Error:
                    this.pictureBoxMessage.Image = Resources.Error;
                    break;
                case MessageType.Warning:
                    this.pictureBoxMessage.Image = Resources.Warning;
                    break;
                case MessageType.Information:
                    this.pictureBoxMessage.Image = Resources.Information;
                    break;
            }

            this.textBoxMessage.Visible = true;
            this.pictureBoxMessage.Visible = true;

            this.labelTotalProgress.Visible = false;
            this.progressBarTotal.Visible = false;
            this.labelTotalPercentage.Visible = false;

            this.buttonCancel.Enabled = true;

            this.buttonCancel.Text = Resources.Accept;

            this.progressEnabled = false;
        }

        public void AddErrorMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { this.AddErrorMessage(message); }));

                return;
            }

            // The first error shows the list at a fixed 160 pixels and grows the form by that plus
            // the 10-pixel gap the constructor removed; later errors only append.
            if (!this.listBoxErrors.Visible)
            {
                this.listBoxErrors.Visible = true;
                this.listBoxErrors.Height = 160;
                this.buttonCopyErrors.Visible = true;

                this.Height = this.Height + this.listBoxErrors.Height + 10;
            }

            this.listBoxErrors.Items.Add(message);
        }

        /// <summary>
        /// True until CloseProgress or ShowMessage runs.
        /// </summary>
        private bool progressEnabled = true;

        public void CloseProgress()
        {
            // Cleared before Close so the FormClosing handler lets the close through instead of
            // vetoing it.
            this.progressEnabled = false;

            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (!this.progressEnabled)
            {
                this.Close();

                return;
            }

            this.Cancel?.Invoke(this, new EventArgs());
        }

        private void buttonCopyErrors_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText requires a single-threaded apartment, so the copy runs on a
            // dedicated thread that is set to STA before it starts.
            var copyThread = new System.Threading.Thread(this.CopyErrorMessages);
            copyThread.SetApartmentState(System.Threading.ApartmentState.STA);

            copyThread.Start();
        }

        private void CopyErrorMessages()
        {
            var messageBuilder = new System.Text.StringBuilder();

            // Each entry is followed by a line break, so two entries give two lines of text.
            foreach (var message in this.listBoxErrors.Items)
            {
                messageBuilder.AppendLine(message.ToString());
            }

            Clipboard.SetText(messageBuilder.ToString());
        }

        private void DownloadProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.tracing.EnterMethod();

            // Any close request during progress becomes a Cancel event and is vetoed; the form
            // closes only once progressEnabled is false.
            if (this.progressEnabled)
            {
                this.tracing.Debug("progress enabled");
                this.Cancel?.Invoke(this, new EventArgs());
                e.Cancel = true;
            }

            this.tracing.LeaveMethod();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(DownloadProgressForm));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTotalProgress = new System.Windows.Forms.Label();
            this.progressBarTotal = new System.Windows.Forms.ProgressBar();
            this.labelTotalPercentage = new System.Windows.Forms.Label();
            this.labelPackagePercentage = new System.Windows.Forms.Label();
            this.progressBarPackage = new System.Windows.Forms.ProgressBar();
            this.labelPackageName = new System.Windows.Forms.Label();
            this.pictureBoxMessage = new System.Windows.Forms.PictureBox();
            this.listBoxErrors = new System.Windows.Forms.ListBox();
            this.buttonCopyErrors = new System.Windows.Forms.Button();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessage)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.buttonCancel,"buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            resources.ApplyResources(this.labelTotalProgress,"labelTotalProgress");
            this.labelTotalProgress.Name = "labelTotalProgress";
            resources.ApplyResources(this.progressBarTotal,"progressBarTotal");
            this.progressBarTotal.Name = "progressBarTotal";
            resources.ApplyResources(this.labelTotalPercentage,"labelTotalPercentage");
            this.labelTotalPercentage.Name = "labelTotalPercentage";
            resources.ApplyResources(this.labelPackagePercentage,"labelPackagePercentage");
            this.labelPackagePercentage.Name = "labelPackagePercentage";
            resources.ApplyResources(this.progressBarPackage,"progressBarPackage");
            this.progressBarPackage.Name = "progressBarPackage";
            resources.ApplyResources(this.labelPackageName,"labelPackageName");
            this.labelPackageName.Name = "labelPackageName";
            resources.ApplyResources(this.pictureBoxMessage,"pictureBoxMessage");
            this.pictureBoxMessage.Name = "pictureBoxMessage";
            this.pictureBoxMessage.TabStop = false;
            resources.ApplyResources(this.listBoxErrors,"listBoxErrors");
            this.listBoxErrors.FormattingEnabled = true;
            this.listBoxErrors.Name = "listBoxErrors";
            resources.ApplyResources(this.buttonCopyErrors,"buttonCopyErrors");
            this.buttonCopyErrors.Name = "buttonCopyErrors";
            this.buttonCopyErrors.UseVisualStyleBackColor = true;
            this.buttonCopyErrors.Click += new System.EventHandler(this.buttonCopyErrors_Click);
            this.textBoxMessage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxMessage,"textBoxMessage");
            this.textBoxMessage.Name = "textBoxMessage";
            resources.ApplyResources(this,"$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCopyErrors);
            this.Controls.Add(this.listBoxErrors);
            this.Controls.Add(this.pictureBoxMessage);
            this.Controls.Add(this.progressBarPackage);
            this.Controls.Add(this.labelPackageName);
            this.Controls.Add(this.progressBarTotal);
            this.Controls.Add(this.labelTotalProgress);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.labelPackagePercentage);
            this.Controls.Add(this.labelTotalPercentage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DownloadProgressForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadProgressForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
