/*
 * Runs a three-step wizard dialog that reports the resolver as the selected motor feedback system
 * and, if the user agrees, calculates and writes the speed filter time and the controller settings
 * of a device. Initialize must be called before the form is shown: it stores the device, offset
 * and commissioning strategies, creates the shared WizardReport and builds the step list. Loading
 * the form starts backgroundWorker1, whose completion shows a Yes/No question. Yes starts
 * backgroundWorker3 for the parameter work, and No goes straight to the finish step. The workers
 * append to one WizardReport, whose RTF text the UI thread copies into the protocol box on
 * progress and completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Motor;
using Lanrovel.Strategies.Motor;
using Lanrovel.Strategies.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Encoder;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback
{
    /// <summary>
    /// Contains wizard steps for selecting the feedback system resolver
    /// </summary>
    public class SelectResolverWizardForm : Form
    {
        #region Fields

        IIndexParameterManager indexParameterManager;
        IDevice myDevice;
        int myOffset;
        readonly ITracing tracing;
        /// <summary>
        /// Captured on the UI thread in Initialize and reapplied at the start of each DoWork
        /// handler, so that resource texts and number formatting in the report follow the dialog's
        /// culture rather than the worker thread's default.
        /// </summary>
        private CultureInfo myCurrentCulture;
        private CultureInfo myCurrentUiCulture;
        WizardReport wizardReport;

        #endregion Fields

        #region Constants

        /// <summary>
        /// These indexes match the order of the AddToStepList calls in Initialize, so each one
        /// selects the panel of the same step.
        /// </summary>
        const int StepIndexSelectResolver = 0;
        const int StepIndexInitializeControlSettings = 1;
        const int StepIndexFinish = 2;

        #endregion Constants

        #region Constructors

        /// <summary>
        /// Constructor of wizard class
        /// </summary>
        public SelectResolverWizardForm()
        {
            // Must run before the image assignments below, because it creates the picture boxes.
            InitializeComponent();
            // set images for info and question
            this.pbxInteraction3.Image = CommonResources.ImageQuestion;
            this.pbxInteraction4.Image = CommonResources.ImageInfo;
            tracing = SystemManager.GetTracing(this);
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Must be called before the form is shown, because the Load handler starts a worker that
        /// uses wizardReport and the culture fields set here.
        /// </summary>
        public void Initialize(IDevice device, int offset, IMotorCommissioning motorCommissioningStrategy, IEncoderCommissioning encoderCommissioningStrategy)
        {
            myCurrentCulture = Thread.CurrentThread.CurrentCulture;
            myCurrentUiCulture = Thread.CurrentThread.CurrentUICulture;
            this.myDevice = device;
            this.myOffset = offset;
            this.myMotorCommissioningStrategy = motorCommissioningStrategy;
            this.myEncoderCommissioningStrategy = encoderCommissioningStrategy;

            // Cleared on every call, so a run in which the user answers No, where
            // backgroundWorker3 never sets it, ends with the no-parameters-changed message.
            atLeastOneParameterWasChanged = false;  // init flag

            // obtain volatile services
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

            // Looked up once on the UI thread. Its Id later keys both the value written by
            // ConvertSingleDoubleValue and the entry that backgroundWorker3 adds to the values
            // passed to GetParametersToRead.
            actualSpeedFilterTimeParameter = indexParameterManager.GetIndexParameter(
                myDevice, 10500, 0);    // displayName "Speed filter time constant"

            // create instances
            wizardReport = new WizardReport(Thread.CurrentThread.CurrentCulture, 300, 1400, 6700, 7700);

            // populate _stepListSteps
            AddToStepList(Resource.StepTextSelectResolver);
            AddToStepList(Resource.StepTextInitializeControlSettings);
            AddToStepList(Resource.StepTextFinish);
            wizardReport.ReportNewStep(Resource.StepTextSelectResolver);
            // Only valid after the panels are added above, because the setter indexes
            // stepListPanelList.
            ActiveStep = StepIndexSelectResolver;   // marker colored stepbox stepindex 0
        }

        #endregion Public Methods

        #region Events

        /// <summary>
        /// Starts the first worker as soon as the form loads, so the resolver line appears without
        /// any user action.
        /// </summary>
        private void SelectEncoderWizardForm_Load(object sender, EventArgs e)
        {
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Shows virtual protocol content on form
        /// </summary>
        private void RefreshRtfBox()
        {
            // convert stringbuilder content into string
            string rtfString;
            try
            {
                // Appends a paragraph break and a closing brace to the accumulated report text
                // before it is handed to the box as RTF. Each failing stage below returns early,
                // so the caret is not moved on text that was not assigned.
                rtfString = wizardReport.RtfStringBuilderText + @"\par }";
            }
            catch (Exception ex)
            {
                tracing.Exception("Converting StringBuilder to string failed.", ex);
                return;
            }
            // add string to rtbxProtocol.Rtf
            try
            {
                rtbxProtocol.Rtf = rtfString;
            }
            catch (Exception ex)
            {
                tracing.Exception("Assigning string to Rtf failed.", ex);
                return;
            }
            try
            {
                // set curcor and scroll down
                rtbxProtocol.Select(rtbxProtocol.Text.Length, 0);
                // Placing the caret at the end of the text and scrolling to it keeps the newest
                // report line in view.
                rtbxProtocol.ScrollToCaret();
            }
            catch (Exception ex)
            {
                tracing.Exception("Refreshing RtfBox failed.", ex);
            }
            rtbxProtocol.Refresh();
        }

        /// <summary>
        /// Makes the rtf box update while the action executed.
        /// </summary>
        /// <param name="sender">BackGroundWorker</param>
        /// <param name="e">Progress description</param>
        private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises ProgressChanged on the thread that started it, which is the
            // UI thread here, so rtbxProtocol can be touched directly. Only backgroundWorker3 has
            // this handler attached, because backgroundWorker1 reports no progress.
            RefreshRtfBox();    // causes sufficient rtf box refresh rate, prevents flickering
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.rtbxProtocol.Copy();
        }

        /// <summary>
        /// Add text to virtual stepList Panel stepList as panel and label
        /// </summary>
        /// <param name="text">Label text for stepList panel</param>
        void AddToStepList(string text)
        {
            // The list is created lazily on the first call, so it exists before ActiveStep is
            // first set.
            if (stepListPanelList == null)
            {
                stepListPanelList = new List<Panel>();
            }

            // Panels are stacked by their index. For the third step (index 2), y is 5 + 2 * 33 =
            // 71 and x is 3. The width is the step list width minus 3 on each side and 1 more, so
            // a list 200 pixels wide gives panels 193 pixels wide.
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel
            {
                Location = new System.Drawing.Point(StepListPanelHorizontalBorderWidth, StepListPanelVerticalBorderWidth + stepListPanelList.Count * SingleStepPanelHeight),
                Name = "panel" + stepListPanelList.Count.ToString(),
                Size = new System.Drawing.Size(panelStepList.Width - (2 * StepListPanelHorizontalBorderWidth) - 1, SingleStepPanelHeight),
            };
            stepListPanelList.Add(panel);
            this.panelStepList.Controls.Add(panel);

            Label label = new Label
            {
                AutoSize = false,
                Dock = DockStyle.Fill,
                Location = new System.Drawing.Point(0, 0),
                Name = "label" + Convert.ToString(stepListPanelList.Count - 1, CultureInfo.InvariantCulture),
                TabIndex = 0,
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = System.Drawing.Color.White,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
            };
            panel.Controls.Add(label);
        }

        /// <summary>
        /// Mark active step by changing marker color from panelStepList-colored to system blue, set backgroundColor
        /// </summary>
        int ActiveStep
        {
            // The property has only a setter, and activeStep starts at 0. The first assignment in
            // Initialize therefore resets panel 0 and then marks it. Any value outside 0 to 2
            // throws on the list index.
            set
            {
                stepListPanelList[activeStep].BackColor = this.panelStepList.BackColor; // reset color of previous step
                activeStep = value;
                stepListPanelList[activeStep].BackColor = System.Drawing.Color.DodgerBlue;
            }
        }

        /// <summary>
        /// Executes encoder feedback resolver change
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Thread pool threads do not take over the UI thread's culture, so the cultures
            // captured in Initialize are set here before any resource text is read.
            Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            wizardReport.ReportLine(String.Format(myCurrentCulture, "{0}: {1}", Resource.SelectedMotorFeedbackSystem, Resource.Resolver));

            // Closes the resolver step as finished, so the completed handler can open the next
            // step.
            wizardReport.FinishStep(WizardReportResult.Finished);
        }

        /// <summary>
        /// After select encoder, go to Step "Initialize control settings"
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            wizardReport.ReportNewStep(Resource.StepTextInitializeControlSettings);
            ActiveStep = StepIndexInitializeControlSettings;
            // Shows the Yes/No question whose icon was set in the constructor. The wizard then
            // waits for the user.
            panelInteraction3.Visible = true;
            RefreshRtfBox();        // refresh now a little
        }

        private void btnInteraction3Yes_Click(object sender, EventArgs e)
        {
            this.panelInteraction3.Visible = false;
            // The panel is hidden first, so Yes cannot be clicked again while the worker runs. A
            // second RunWorkerAsync on a busy worker would throw.
            this.backgroundWorker3.RunWorkerAsync();
        }

        private void btnInteraction3No_Click(object sender, EventArgs e)
        {
            this.panelInteraction3.Visible = false;

            wizardReport.ReportLine(Resource.UserRefusedInitializingControl);
            // Declining is recorded as a finished step, not an error. The outcome below therefore
            // stays successful unless earlier messages counted errors or an abort was requested.
            wizardReport.FinishStep(WizardReportResult.Finished);

            wizardReport.ReportNewStep(Resource.StepTextFinish);
            ActiveStep = StepIndexFinish;

            if ((wizardReport.OverallErrorsCount == 0) && !wizardReport.AbortedByUserRequest)
            {
                // success
                pbxInteraction4.Image = CommonResources.ImageInfo;
                lblInteraction4.Text = Resource.OperationCompletedSuccessfully;
                wizardReport.FinishReport(Resource.OperationCompletedSuccessfully);

                // In this path backgroundWorker3 never ran, so the flag is still false from
                // Initialize and the message is always added when the run succeeds.
                if (!atLeastOneParameterWasChanged)
                {
                    rtbxInteraction4.Text = Resource.NoParametersHaveBeenChanged;
                    wizardReport.ReportLine(Resource.NoParametersHaveBeenChanged);
                }
            }
            else
            {
                // finish with error
                pbxInteraction4.Image = CommonResources.ImageWarning;
                lblInteraction4.Text = Resource.OperationFinishedWithErrors;
                rtbxInteraction4.Text = Resource.SeeMessagesListedAbove;
                wizardReport.FinishReport(Resource.OperationFinishedWithErrors);
            }
            RefreshRtfBox();
            panelInteraction4.Visible = true;
        }

        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            // Refers to the same report object as wizardReport, so lines written through either
            // name end up in one protocol.
            WizardReport eventReport = wizardReport;

            eventReport.ReportLine(Resource.Calculating); // "Calculating parameter values...");

            // The state argument is not read by the progress handler. The call only makes the UI
            // thread redraw the protocol.
            backgroundWorker3.ReportProgress(0, eventReport); // very early

            IDictionary<ParameterId, IParameterValue> parameterValuesToChange = new Dictionary<ParameterId, IParameterValue>();

            // Parameter setting for "Speed filter time constant"
            IResult<double, IParameterValue> actualSpeedFilterTimeValue;
            actualSpeedFilterTimeValue = myEncoderCommissioningStrategy.GetActualSpeedFilterTime(myDevice, myOffset, null);
            if (actualSpeedFilterTimeValue.HasError)
            {
                // After any abort, the return still ends DoWork normally, so the completed handler
                // runs with e.Error null and reads the outcome from the report.
                wizardReport.ReportErrorAndAbort(Resource.ErrorWhileCalculatingParameterValues, actualSpeedFilterTimeValue.ErrorObject, Resource.OperationAborted);
                return;
            }

            // The computed filter time is written first, on its own, before the controller
            // settings are calculated.
            IDictionary<ParameterId, IResult<object, IParameterValue>> newValues = ConvertSingleDoubleValue(actualSpeedFilterTimeValue);

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> setParametersResult =
                WizardFunctionLibrary.WriteParameterValues(myDevice, backgroundWorker3, eventReport, indexParameterManager, newValues);
            if (setParametersResult.HasError)
            {
                wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, setParametersResult.ErrorObject, Resource.OperationAborted);
                return;
            }

            // Added only after the write succeeded. It is then passed with the input parameters to
            // GetParametersToRead, which fills knownValues for the calculation below.
            parameterValuesToChange.Add(actualSpeedFilterTimeParameter.Id, actualSpeedFilterTimeValue.ResultObject);
            atLeastOneParameterWasChanged = true;


            // Controller settings
            wizardReport.FinishStep(WizardReportResult.Finished);
            // From here the protocol lists the controller initialization under its own heading,
            // while the step list still marks the initialize step.
            wizardReport.ReportNewStep(Resource.InitializeSpeedControllerSettingsHeadline); // "initialize control settings"

            eventReport.ReportLine(Resource.IdentifyingInputParameters);    // "Identifying input parameters...");
            backgroundWorker3.ReportProgress(0, eventReport);               // very early

            IResult<IDictionary<ParameterId, IParameter>> inputParameters;
            inputParameters = myMotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(myDevice, myOffset, InitializationFlags.SetAfterChangeEncoderFeedback);
            if (inputParameters.HasError)
            {
                // Input-parameter errors are reported by the library helper before the abort
                // message is added.
                WizardFunctionLibrary.ReportErrorsAfterGettingInputParameters(inputParameters, wizardReport);
                wizardReport.Abort(Resource.OperationAborted);
                return;
            }

            IList<IParameterValue> knownValues;
            IDictionary<ParameterId, IParameter> parametersToRead = WizardFunctionLibrary.GetParametersToRead(parameterValuesToChange, inputParameters, out knownValues);

            // When nothing needs to be read (null or empty), the device read is skipped and
            // knownValues goes to the calculation as GetParametersToRead returned it.
            if (parametersToRead != null && 0 < parametersToRead.Count)
            {
                IResult<IList<IParameterValue>> readParameterResult = WizardFunctionLibrary.ReadParameterValues(backgroundWorker3, wizardReport, indexParameterManager, parametersToRead);
                if (readParameterResult.HasError)
                {
                    wizardReport.Abort(Resource.OperationAborted);
                    return;
                }
                // Read results are merged into knownValues, which becomes the input to
                // InitializeControllerSettings.
                WizardFunctionLibrary.MergeValues(knownValues, readParameterResult);    // helper service to add new values to the known values. knownValues is used later...
            }
            wizardReport.ReportLine(Resource.Calculating);
            backgroundWorker3.ReportProgress(0, eventReport);              // at this point

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> initializationValues;
            // Uses the same SetAfterChangeEncoderFeedback flag as the input-parameter query above,
            // so the calculation matches the inputs that were gathered.
            initializationValues = myMotorCommissioningStrategy.InitializeControllerSettings(myDevice, myOffset,
                InitializationFlags.SetAfterChangeEncoderFeedback, knownValues, null);
            if (initializationValues.HasError)
            {
                wizardReport.ReportError(Resource.ErrorWhileCalculatingParameterValues);
                WizardFunctionLibrary.ReportErrorTextFromStrategyMessage(wizardReport, initializationValues.ErrorObject);
                wizardReport.Abort(Resource.OperationAborted);
                return;
            }

            IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> newWrittenValues;
            newWrittenValues = WizardFunctionLibrary.WriteParameterValues(myDevice, backgroundWorker3, eventReport, indexParameterManager, initializationValues.ResultObject);
            if ((newWrittenValues.ResultObject != null) && (0 < newWrittenValues.ResultObject.Count))
            {
                atLeastOneParameterWasChanged = true; // prevents reporting, if there was no parameter value really written
            }

            // Closes the controller step. The finish step is opened by the completed handler on
            // the UI thread.
            wizardReport.FinishStep(WizardReportResult.Finished);
        }

        /// <summary>
        /// Wraps the filter time for WriteParameterValues, keyed by the speed filter parameter's
        /// Id. The context value is formatted with the invariant culture, so a value of 2.5 becomes
        /// "2.5" even where the current culture writes "2,5".
        /// </summary>
        private IDictionary<ParameterId, IResult<object, IParameterValue>> ConvertSingleDoubleValue(IResult<double, IParameterValue> doubleValue)
        {
            IResult<object, IParameterValue> valueWithoutLocalization = new Result<object, IParameterValue>(doubleValue.ContextObject.ToString(CultureInfo.InvariantCulture), doubleValue.ResultObject, null);

            IDictionary<ParameterId, IResult<object, IParameterValue>> newValues = new Dictionary<ParameterId, IResult<object, IParameterValue>>
                {
                    { actualSpeedFilterTimeParameter.Id, valueWithoutLocalization },
                };

            return newValues;
        }


        /// <summary>
        /// After "set control settings" show step finish and user closing interaction dialog
        /// </summary>
        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after every return from backgroundWorker3_DoWork, including the aborted ones;
            // the outcome is decided from the report state and from any exception of the worker.
            if (e.Error != null)
            {
                // An exception thrown inside DoWork arrives here through e.Error. Aborting the
                // report sends the run into the warning branch below.
                tracing.Exception("Initializing control settings failed.", e.Error);
                wizardReport.Abort(Resource.OperationAborted);
            }
            wizardReport.ReportNewStep(Resource.StepTextFinish);
            ActiveStep = StepIndexFinish;

            // Success needs all three conditions: no worker exception, no counted errors and no
            // abort request.
            if ((e.Error == null) && (wizardReport.OverallErrorsCount == 0) && !wizardReport.AbortedByUserRequest)
            {
                // success
                pbxInteraction4.Image = CommonResources.ImageInfo;
                lblInteraction4.Text = Resource.OperationCompletedSuccessfully;
                wizardReport.FinishReport(Resource.OperationCompletedSuccessfully);

                // Set true in DoWork once the filter time was written, so this message appears
                // only when the worker stopped without error before that write and the report
                // still counts as successful.
                if (!atLeastOneParameterWasChanged)
                {
                    rtbxInteraction4.Text = Resource.NoParametersHaveBeenChanged;
                    wizardReport.ReportLine(Resource.NoParametersHaveBeenChanged);
                }
            }
            else
            {
                // finish with errors
                pbxInteraction4.Image = CommonResources.ImageWarning;
                lblInteraction4.Text = Resource.OperationFinishedWithErrors;
                rtbxInteraction4.Text = Resource.SeeMessagesListedAbove;
                wizardReport.FinishReport(Resource.OperationFinishedWithErrors);
            }

            RefreshRtfBox();
            panelInteraction4.Visible = true;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu that InitializeComponent created
            // with it, so disposing it releases that menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. backgroundWorker1 gets only DoWork and
        /// RunWorkerCompleted, and backgroundWorker3 also gets ProgressChanged. Because
        /// btnInteraction4Close has DialogResult OK, clicking it closes a modally shown form with
        /// that result.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectResolverWizardForm));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.panelStepList = new System.Windows.Forms.Panel();
            this.panelWithProtocol = new System.Windows.Forms.Panel();
            this.panelInteraction3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbxInteraction3 = new System.Windows.Forms.PictureBox();
            this.rtbxInteraction3 = new System.Windows.Forms.RichTextBox();
            this.lblInteraction3 = new System.Windows.Forms.Label();
            this.btnInteraction3Yes = new System.Windows.Forms.Button();
            this.btnInteraction3No = new System.Windows.Forms.Button();
            this.panelInteraction4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pbxInteraction4 = new System.Windows.Forms.PictureBox();
            this.rtbxInteraction4 = new System.Windows.Forms.RichTextBox();
            this.lblInteraction4 = new System.Windows.Forms.Label();
            this.btnInteraction4Close = new System.Windows.Forms.Button();
            this.rtbxProtocol = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.panelWithProtocol.SuspendLayout();
            this.panelInteraction3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).BeginInit();
            this.panelInteraction4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // panelStepList
            // 
            this.panelStepList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.panelStepList, "panelStepList");
            this.panelStepList.Name = "panelStepList";
            // 
            // panelWithProtocol
            // 
            this.panelWithProtocol.Controls.Add(this.panelInteraction3);
            this.panelWithProtocol.Controls.Add(this.panelInteraction4);
            this.panelWithProtocol.Controls.Add(this.rtbxProtocol);
            this.panelWithProtocol.Controls.Add(this.lblProtocol);
            resources.ApplyResources(this.panelWithProtocol, "panelWithProtocol");
            this.panelWithProtocol.Name = "panelWithProtocol";
            // 
            // panelInteraction3
            // 
            this.panelInteraction3.BackColor = System.Drawing.SystemColors.Control;
            this.panelInteraction3.Controls.Add(this.panel1);
            this.panelInteraction3.Controls.Add(this.btnInteraction3Yes);
            this.panelInteraction3.Controls.Add(this.btnInteraction3No);
            resources.ApplyResources(this.panelInteraction3, "panelInteraction3");
            this.panelInteraction3.Name = "panelInteraction3";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pbxInteraction3);
            this.panel1.Controls.Add(this.rtbxInteraction3);
            this.panel1.Controls.Add(this.lblInteraction3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pbxInteraction3
            // 
            this.pbxInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.pbxInteraction3, "pbxInteraction3");
            this.pbxInteraction3.Name = "pbxInteraction3";
            this.pbxInteraction3.TabStop = false;
            // 
            // rtbxInteraction3
            // 
            this.rtbxInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbxInteraction3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbxInteraction3, "rtbxInteraction3");
            this.rtbxInteraction3.Name = "rtbxInteraction3";
            this.rtbxInteraction3.ReadOnly = true;
            // 
            // lblInteraction3
            // 
            this.lblInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblInteraction3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblInteraction3, "lblInteraction3");
            this.lblInteraction3.Name = "lblInteraction3";
            // 
            // btnInteraction3Yes
            // 
            resources.ApplyResources(this.btnInteraction3Yes, "btnInteraction3Yes");
            this.btnInteraction3Yes.Name = "btnInteraction3Yes";
            this.btnInteraction3Yes.UseVisualStyleBackColor = true;
            this.btnInteraction3Yes.Click += new System.EventHandler(this.btnInteraction3Yes_Click);
            // 
            // btnInteraction3No
            // 
            resources.ApplyResources(this.btnInteraction3No, "btnInteraction3No");
            this.btnInteraction3No.Name = "btnInteraction3No";
            this.btnInteraction3No.UseVisualStyleBackColor = true;
            this.btnInteraction3No.Click += new System.EventHandler(this.btnInteraction3No_Click);
            // 
            // panelInteraction4
            // 
            this.panelInteraction4.BackColor = System.Drawing.SystemColors.Control;
            this.panelInteraction4.Controls.Add(this.panel2);
            this.panelInteraction4.Controls.Add(this.btnInteraction4Close);
            resources.ApplyResources(this.panelInteraction4, "panelInteraction4");
            this.panelInteraction4.Name = "panelInteraction4";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.pbxInteraction4);
            this.panel2.Controls.Add(this.rtbxInteraction4);
            this.panel2.Controls.Add(this.lblInteraction4);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // pbxInteraction4
            // 
            this.pbxInteraction4.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.pbxInteraction4, "pbxInteraction4");
            this.pbxInteraction4.Name = "pbxInteraction4";
            this.pbxInteraction4.TabStop = false;
            // 
            // rtbxInteraction4
            // 
            this.rtbxInteraction4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbxInteraction4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbxInteraction4, "rtbxInteraction4");
            this.rtbxInteraction4.Name = "rtbxInteraction4";
            this.rtbxInteraction4.ReadOnly = true;
            // 
            // lblInteraction4
            // 
            this.lblInteraction4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblInteraction4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblInteraction4, "lblInteraction4");
            this.lblInteraction4.Name = "lblInteraction4";
            // 
            // btnInteraction4Close
            // 
            resources.ApplyResources(this.btnInteraction4Close, "btnInteraction4Close");
            this.btnInteraction4Close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnInteraction4Close.Name = "btnInteraction4Close";
            this.btnInteraction4Close.UseVisualStyleBackColor = true;
            // 
            // rtbxProtocol
            // 
            this.rtbxProtocol.BackColor = System.Drawing.SystemColors.Control;
            this.rtbxProtocol.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.rtbxProtocol, "rtbxProtocol");
            this.rtbxProtocol.Name = "rtbxProtocol";
            this.rtbxProtocol.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            resources.ApplyResources(this.copyToClipboardToolStripMenuItem, "copyToClipboardToolStripMenuItem");
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // lblProtocol
            // 
            resources.ApplyResources(this.lblProtocol, "lblProtocol");
            this.lblProtocol.Name = "lblProtocol";
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.WorkerReportsProgress = true;
            this.backgroundWorker3.WorkerSupportsCancellation = true;
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            // 
            // SelectResolverWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelWithProtocol);
            this.Controls.Add(this.panelStepList);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SelectResolverWizardForm";
            this.Load += new System.EventHandler(this.SelectEncoderWizardForm_Load);
            this.panelWithProtocol.ResumeLayout(false);
            this.panelInteraction3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).EndInit();
            this.panelInteraction4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Events

        #region Fields

        /// <summary>
        /// Supplied by Initialize and used only by backgroundWorker3: the encoder strategy gives
        /// the filter time, and the motor strategy gives the controller inputs and values.
        /// </summary>
        IEncoderCommissioning myEncoderCommissioningStrategy;
        IMotorCommissioning myMotorCommissioningStrategy;

        IIndexParameter actualSpeedFilterTimeParameter;

        /// <summary>
        /// Read only when the finish step is shown, to add the no-parameters-changed note to a
        /// successful run.
        /// </summary>
        bool atLeastOneParameterWasChanged;

        #region _stepListForm
            #region private constants for _stepListPanel
            /// <summary>
            /// Margins and per-step height that AddToStepList uses to stack the step panels inside
            /// panelStepList.
            /// </summary>
            const int StepListPanelVerticalBorderWidth = 5;
            const int StepListPanelHorizontalBorderWidth = 3;
            const int SingleStepPanelHeight = 33; // 25px + 3 pad + 3 pad + 1 border
            #endregion

        /// <summary>
        /// Index of the currently highlighted step panel. The ActiveStep setter reads it to restore
        /// the previous panel's color.
        /// </summary>
        int activeStep;
        List<Panel> stepListPanelList;
        #endregion _stepListForm

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private StatusStrip statusStrip1;
        private Panel panelStepList;
        private Panel panelWithProtocol;
        private Label lblProtocol;
        private RichTextBox rtbxProtocol;
        private Panel panelInteraction3;
        private RichTextBox rtbxInteraction3;
        private PictureBox pbxInteraction3;
        private Button btnInteraction3Yes;
        private Label lblInteraction3;
        private Button btnInteraction3No;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private Panel panelInteraction4;
        private RichTextBox rtbxInteraction4;
        private PictureBox pbxInteraction4;
        private Label lblInteraction4;
        private Button btnInteraction4Close;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem;
        /// <summary>
        /// This component is started for wizard command 
        /// </summary>
        private BackgroundWorker backgroundWorker3;
        private Panel panel1;
        private Panel panel2;

        #endregion Fields
    }
}
