namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;

    /// <summary>
    /// Runs one use case of the advanced motor setup (<see cref="WorkerLibrary.DoWork"/>) in the background,
    /// shows its current step while it runs and its RTF report when it ends.
    /// </summary>
    internal class ReportWithProgressForm : Form
    {
        private Label labelStep;
        private ProgressBar progressBar;
        private RichTextBox richTextBoxReport;
        private Button buttonClose;
        private BackgroundWorker backgroundWorker;
        private WorkerInput workerInput;

        public ReportWithProgressForm()
        {
            this.InitializeComponent();
        }

        /// <summary>Gets the report of the use case once it has run.</summary>
        internal WorkerReport WorkerReport { get; private set; }

        /// <summary>Takes the use case to run when the form is shown.</summary>
        internal void Initialize(WorkerInput input)
        {
            this.workerInput = input;
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            this.backgroundWorker.RunWorkerAsync(this.workerInput);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The use case writes to the device: it is not left half done.
            e.Cancel = this.backgroundWorker.IsBusy;
            base.OnFormClosing(e);
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = this.DoWork((BackgroundWorker)sender, (WorkerInput)e.Argument);
        }

        /// <summary>Runs the use case: the advanced motor setup's; the i900 motor page's form runs its own.</summary>
        protected virtual WorkerReport DoWork(BackgroundWorker backgroundWorker, WorkerInput input)
        {
            return WorkerLibrary.DoWork(backgroundWorker, input);
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is WorkerReport report)
            {
                this.labelStep.Text = report.CurrentStepInformation;
            }
        }

        private void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBar.Style = ProgressBarStyle.Continuous;
            this.progressBar.Value = this.progressBar.Maximum;
            this.buttonClose.Enabled = true;
            if (e.Error != null)
            {
                this.labelStep.Text = e.Error.Message;
                return;
            }

            this.WorkerReport = e.Result as WorkerReport;
            if (this.WorkerReport != null)
            {
                this.labelStep.Text = this.WorkerReport.CurrentStepInformation;

                // The report leaves its RTF group open: it is closed here.
                this.richTextBoxReport.Rtf = this.WorkerReport.RtfStringBuilderText + "}";
            }
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ReportWithProgressForm));
            this.labelStep = new Label();
            this.progressBar = new ProgressBar();
            this.richTextBoxReport = new RichTextBox();
            this.buttonClose = new Button();
            this.backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };
            this.SuspendLayout();
            resources.ApplyResources(this.labelStep, "labelStep");
            this.labelStep.Name = "labelStep";
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = ProgressBarStyle.Marquee;
            resources.ApplyResources(this.richTextBoxReport, "richTextBoxReport");
            this.richTextBoxReport.Name = "richTextBoxReport";
            this.richTextBoxReport.ReadOnly = true;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.DialogResult = DialogResult.OK;
            this.buttonClose.Enabled = false;
            this.backgroundWorker.DoWork += this.OnDoWork;
            this.backgroundWorker.ProgressChanged += this.OnProgressChanged;
            this.backgroundWorker.RunWorkerCompleted += this.OnCompleted;
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.buttonClose;
            this.MinimizeBox = false;
            this.Name = "ReportWithProgressForm";
            this.Controls.Add(this.labelStep);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.richTextBoxReport);
            this.Controls.Add(this.buttonClose);
            this.ResumeLayout(false);
        }
    }
}
