/*
 * Runs one motor identification on a single device axis. Initialize resolves the axis's index
 * parameters and picks the command sub-index, and the user confirms the rated values. Background
 * steps then check the drive state, write the start command, wait for the drive to be enabled
 * (energized runs only) and poll until the drive reports success or failure; for energized runs a
 * last step rewrites 2822.1. Every step appends to one shared WizardReport and hands it to the UI
 * thread as ProgressChanged user state, and the UI thread rebuilds the RTF log from it each time.
 * Steps pass outcomes to each other only through the report's step result and error counts and a
 * few fields such as valueOf2823Sub2 and calibrationStartedVia2822Sub31. Every device read or
 * write goes through the static Read and Write helpers, which retry up to five times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.SystemFacade.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    /// <summary>
    /// Modal wizard driven by a chain of BackgroundWorkers. The order is: OnLoad, then the Yes
    /// button, Preparation, StartCalibration, WaitingForEnabledDrive (energized only),
    /// CalibrationRunning, and Finish. Each worker is started from the previous one's
    /// RunWorkerCompleted handler on the UI thread, so only one worker runs at a time. Every stage
    /// stops the chain as soon as its step is not finished.
    /// </summary>
    class IdentifyMotorParameterWizardForm : Form
    {
        #region Variables

        /// <summary>
        /// Obtained in Initialize and used by every worker for Parse, for the lookups, and through
        /// the Read and Write helpers. It stays null if Initialize is never called, so no worker
        /// can run before Initialize.
        /// </summary>
        IIndexParameterManager indexParameterManager;

        /// <summary>
        /// The device passed to every lookup, read and write. It is set once in Initialize and
        /// never changed, so the whole run talks to one device.
        /// </summary>
        IDevice myDevice;

        /// <summary>
        /// Added to every base index before a lookup or a direct read or write. With an offset of 0
        /// the command parameter sits at 10274; with an offset of 5 it sits at 10279, and all other
        /// indices move by the same amount.
        /// </summary>
        int myOffset;

        /// <summary>
        /// Resolved once in Initialize; any of these fields stays null when its lookup fails. 6041
        /// is read only in Preparation, where its value becomes deviceState and is masked with
        /// 0x006F.
        /// </summary>
        IIndexParameter parameter6041 = null;
        /// <summary>
        /// Read in the start, waiting and running steps. Its value is compared with commandSubIndex
        /// or with 4 before the steps continue.
        /// </summary>
        IIndexParameter parameter2823Sub1 = null;
        /// <summary>
        /// Read in every step after the confirmation. In Preparation its value becomes
        /// deviceCommand, which must not be 8. In later steps it goes into valueOf2823Sub2.
        /// </summary>
        IIndexParameter parameter2823Sub2 = null;
        /// <summary>
        /// Read only for energized runs. Its value must be 2, -2 or -1, and ReportCanNotStart also
        /// takes the display texts for those three values from its allowed-value list.
        /// </summary>
        IIndexParameter parameter6060 = null;
        /// <summary>
        /// The three 282A sub-indices are read only for energized runs. Sub-indices 1 and 2 must be
        /// zero and sub-index 3 must be non-zero, or the run cannot start.
        /// </summary>
        IIndexParameter parameter282ASub1 = null;
        IIndexParameter parameter282ASub2 = null;
        IIndexParameter parameter282ASub3 = null;
        /// <summary>
        /// Written, never read. A user cancel during waiting or running sets it to 0, and an
        /// energized Finish writes 0 and then 1.
        /// </summary>
        IIndexParameter parameter2822Sub1 = null;
        /// <summary>
        /// Read once in the energized start step; its value, 0, 1, 2 or any other, selects which
        /// enable instructions are shown.
        /// </summary>
        IIndexParameter parameter282BSub1 = null;
        /// <summary>
        /// Read only so its display text can be put into the enable instructions; its value is not
        /// checked.
        /// </summary>
        IIndexParameter parameter2631Sub2 = null;
        /// <summary>
        /// Shared by the start, waiting and running workers, each of which overwrites it before
        /// comparing it. The workers run one after another, so only one thread writes it at a time.
        /// </summary>
        private UInt32 valueOf2823Sub2;

        /// <summary>
        /// One report for the whole run. It is built in Initialize, filled by the worker threads
        /// and rendered by RefreshRtfBox on the UI thread. Its RecentStepResult and error counts
        /// decide whether each completed handler goes on.
        /// </summary>
        private WizardReport wizardReport;

        /// <summary>
        /// Used only as values for ActiveStep. The waiting stage has no index of its own, so fewer
        /// step entries exist than workers.
        /// </summary>
        private const Int32 StepIndexPreparation = 0;
        private const Int32 StepIndexStartCalibration = 1;
        private const Int32 StepIndexCalibrationRunning = 2;
        private const Int32 StepIndexFinish = 3;
        /// <summary>
        /// Set on the running worker's thread and read by BackgroundWorkerProgressChanged on the UI
        /// thread. It limits the marquee bar to the running step and is cleared in that step's
        /// completed handler.
        /// </summary>
        private bool calibrationRunning = false;

        /// <summary>
        /// Passed to Read and Write, which trace retries only when it is not null. RefreshRtfBox
        /// uses it without that check.
        /// </summary>
        ITracing tracing;

        CultureInfo myCurrentCulture;
        CultureInfo myCurrentUiCulture;

        /// <summary>
        /// Chooses the branch in Initialize, OnLoad, Preparation, StartCalibration, the
        /// StartCalibration completed handler and Finish. It is set once and never changed.
        /// </summary>
        CalibrationType myCalibrationType;
        /// <summary>
        /// Set together with commandSubIndex in Initialize. The running worker compares 2823.2
        /// against these two values only when 2823.1 already equals commandSubIndex.
        /// </summary>
        Int32 calibrationRunningSuccessValue;
        Int32 calibrationRunningFailedValue;
        /// <summary>
        /// Either 4 (energized) or 5 (non-energized). It selects the command parameter's sub-index
        /// and is also the echo that 2823.1 must report while the run is active.
        /// </summary>
        Int32 commandSubIndex;
        /// <summary>
        /// Written 1 to start the run and 0 on a user cancel, and polled by the waiting worker.
        /// Unlike the other parameters, its lookup result is not added to the missing list.
        /// </summary>
        IIndexParameter commandParameter;

        /// <summary>
        /// Only affects energized runs, where the synchronous-motor hint is added both to the
        /// confirm text and to the report.
        /// </summary>
        bool myShowSynchronMotorHint;

        /// <summary>
        /// May be null. In that case 2822.31 is never marked available, so the Start button branch
        /// is never chosen and btnStart_Click does nothing.
        /// </summary>
        IParameterCommunication parameterCommunication;

        /// <summary>
        /// Set once in Initialize from a single read of 2822.31. When it is true and 282B.1 is 0 or
        /// 1, the start step shows the Start button instead of the enable text.
        /// </summary>
        bool parameter2822Sub31IsAvailable;
        /// <summary>
        /// Set only by btnStart_Click after its null check. The running step's completed handler
        /// uses it to decide whether to write 2822.31 back to 0.
        /// </summary>
        bool calibrationStartedVia2822Sub31 = false;

        private const Int32 StepListPanelVerticalBorderWidth = 5;
        private const Int32 StepListPanelHorizontalBorderWidth = 3;
        /// <summary>
        /// The row height doubles as the vertical stride in AddToStepList, so consecutive step rows
        /// touch with no gap between them.
        /// </summary>
        private const Int32 SingleStepPanelHeight = 23;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the designer controls and default images only. Services, parameters, the report
        /// and the step list come from Initialize, which the caller must run next.
        /// </summary>
        public IdentifyMotorParameterWizardForm()
        {
            InitializeComponent();

            FormLayout.InitializeCommonDialog(this, false);

            // The info image is the default for the completed panel.
            // ShowPanelCompletedWithoutSuccess and the Finish completed handler replace it with
            // the warning image when the run fails.
            pbxCompleted.Image = CommonResources.ImageInfo;

            // Cleared so the completed panel shows no text unless a failure path fills in the
            // see-messages hint.
            rtbxCompleted.Text = String.Empty;

            pbxWaitingForEnabledDrive.Image = CommonResources.ImageRequest;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Must be called before the form is shown. Load starts bgwOnLoad, which uses wizardReport
        /// and the captured cultures set here, and the ActiveStep setter needs the step panels
        /// added here. Returns the ids that could not be resolved; their fields stay null, and the
        /// caller decides whether to show the dialog at all.
        /// </summary>
        internal IList<String> Initialize(IDevice device, int offset, CalibrationType calibrationType, bool showSynchronMotorHint)
        {
            // The workers set these cultures on their own threads, so resource strings and
            // formatting there match the thread that opened the dialog.
            myCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            myCurrentUiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // Collects IndexId.ToString() of every lookup that returns null, in lookup order. For
            // example, if only 2823.2 and 282B.1 are missing, the list holds exactly those two
            // ids, 2823.2 first.
            List<String> missingParameters = new List<string>();

            myDevice = device;
            myOffset = offset;
            myCalibrationType = calibrationType;
            myShowSynchronMotorHint = showSynchronMotorHint;

            // Services are fetched here rather than in the constructor, so an instance that was
            // never initialized has a null manager and cannot run any step.
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            parameterCommunication = SystemManager.GetService<IParameterCommunication>();
            tracing = SystemManager.GetTracing(this);

            // For an energized run the command goes to sub-index 4 and success is reported as 6.
            // For a non-energized run it goes to sub-index 5 and success is 0. Failure is 4 in
            // both cases.
            if (CalibrationType.Energized == calibrationType)
            {
                calibrationRunningSuccessValue = 6;
                calibrationRunningFailedValue = 4;
                commandSubIndex = 4;
                // A warning icon marks the energized prompt and a question icon marks the
                // non-energized one. The texts below match what bgwOnLoad writes to the report, so
                // the panel and the log say the same thing.
                pbxConfirmRatedValues.Image = CommonResources.ImageWarning;
                if (showSynchronMotorHint)
                {
                    // Joins the lines with "\n" into the read-only confirm box; the report gets
                    // the same lines as separate entries.
                    rtbxConfirmRatedValues.Text = String.Format("{0}\n{1}\n{2}",
                    AdvMotSetupResources.ConfirmRatedValuesLine1,
                    AdvMotSetupResources.ConfirmRatedValuesLine2E,
                    AdvMotSetupResources.SynchronServoMotorHint);
                } else {
                    rtbxConfirmRatedValues.Text = String.Format("{0}\n{1}",
                    AdvMotSetupResources.ConfirmRatedValuesLine1,
                    AdvMotSetupResources.ConfirmRatedValuesLine2E);
                }
            }
            else
            {
                calibrationRunningSuccessValue = 0;
                calibrationRunningFailedValue = 4;
                commandSubIndex = 5;
                pbxConfirmRatedValues.Image = CommonResources.ImageQuestion;
                rtbxConfirmRatedValues.Text = String.Format("{0}\n{1}",
                    AdvMotSetupResources.ConfirmRatedValuesLine1,
                    AdvMotSetupResources.ConfirmRatedValuesLine2NE);
            }

            // 10274 is 0x2822 in hex, the index the field names use. myOffset is added to every
            // index so the same layout works for each axis.
            commandParameter = indexParameterManager.GetIndexParameter(myDevice, 10274 + myOffset, commandSubIndex);

            // Decimal indices match the hex in the field names: 24641 = 0x6041, 10275 = 0x2823,
            // 24672 = 0x6060, 10282 = 0x282A, 10283 = 0x282B, 9777 = 0x2631.
            IndexId id = new IndexId(24641 + myOffset, 0);
            // Each lookup follows one pattern: build the IndexId, look it up with the offset
            // applied, and record the id text when the result is null. A null field is not fatal
            // here; the returned list is how the caller learns of it.
            parameter6041 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter6041) { missingParameters.Add(id.ToString()); }
            id = new IndexId(10275 + myOffset, 1);
            parameter2823Sub1 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter2823Sub1) { missingParameters.Add(id.ToString()); }
            id = new IndexId(10275 + myOffset, 2);
            parameter2823Sub2 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter2823Sub2) { missingParameters.Add(id.ToString()); }
            id = new IndexId(24672 + myOffset, 0);
            parameter6060 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter6060) { missingParameters.Add(id.ToString()); }
            id = new IndexId(10282 + myOffset, 1);
            parameter282ASub1 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter282ASub1) { missingParameters.Add(id.ToString()); }
            id = new IndexId(10282 + myOffset, 2);
            parameter282ASub2 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter282ASub2) { missingParameters.Add(id.ToString()); }
            id = new IndexId(10282 + myOffset, 3);
            parameter282ASub3 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter282ASub3) { missingParameters.Add(id.ToString()); }
            // Uses the same base index as the command parameter but sub-index 1, so it is the
            // 2822.1 that the cancel and Finish paths write.
            id = new IndexId(10274 + myOffset, 1);
            parameter2822Sub1 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter2822Sub1) { missingParameters.Add(id.ToString()); }
            id = new IndexId(10283 + myOffset, 1);
            parameter282BSub1 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter282BSub1) { missingParameters.Add(id.ToString()); }
            id = new IndexId(9777 + myOffset, 2);
            parameter2631Sub2 = indexParameterManager.GetIndexParameter(myDevice, id.Index, id.SubIndex);
            if (null == parameter2631Sub2) { missingParameters.Add(id.ToString()); }

            // Uses the thread culture at this point, the same culture captured into
            // myCurrentCulture above.
            wizardReport = new WizardReport(System.Threading.Thread.CurrentThread.CurrentCulture, 1000, 1900, 6000, 7000);

            // Panels are created in this order, so their positions must match the StepIndex
            // constants 0 to 3.
            AddToStepList(AdvMotSetupResources.StepTextPreparation);
            AddToStepList(AdvMotSetupResources.StepTextStartCalibration);
            AddToStepList(AdvMotSetupResources.StepTextCalibrationRunning);
            AddToStepList(AdvMotSetupResources.StepTextFinish);

            // Opens the Preparation step in the report before any worker runs, so the FinishStep
            // call in bgwPreparation_DoWork closes this step.
            wizardReport.ReportNewStep(AdvMotSetupResources.StepTextPreparation);
            // The first assignment resets panel 0, the default value of activeStep, so at least
            // one step must have been added before this line.
            ActiveStep = StepIndexPreparation;

            // The window title names the calibration type, the same choice that sets the command
            // sub-index above.
            Text = calibrationType == CalibrationType.Energized ? AdvMotSetupResources.MotorCalibrationEnergized : AdvMotSetupResources.MotorCalibrationNonEnergized;

            if (parameterCommunication != null)
            {
                // Any readable value of 2822.31 counts as available; the value itself is not
                // examined. Without the communication service the Start button path is never
                // offered.
                var word = parameterCommunication.ReadByte(myDevice, new IndexId(10274 + myOffset, 31));
                // Only a non-null result without an error sets the flag, so a failed read leaves
                // the Start button path off for the whole run.
                if (word != null && !word.HasError)
                {
                    parameter2822Sub31IsAvailable = true;
                }
            }

            // Returns an empty list when every lookup succeeded; the form is fully set up in
            // either case.
            return missingParameters;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Adds one step row to panelStepList. The list is created on the first call, and each
        /// row's list index equals its position, which ActiveStep relies on.
        /// </summary>
        private void AddToStepList(String text)
        {
            if (stepListPanelList == null)
            {
                stepListPanelList = new List<Panel>();
            }

            // Each row sits below the previous one: y = 5 + index * 23, so the third step (index
            // 2) is at y = 51. The width leaves 3 px on each side plus 1.
            Panel panel = new Panel
            {
                Location = new Point(StepListPanelHorizontalBorderWidth, StepListPanelVerticalBorderWidth + (stepListPanelList.Count * SingleStepPanelHeight)),
                Name = "panel" + stepListPanelList.Count.ToString(),
                Size = new Size(panelStepList.Width - (2 * StepListPanelHorizontalBorderWidth) - 1, SingleStepPanelHeight)
            };
            // The panel is added to the list before the label is built, so Count - 1 below is this
            // panel's index. The first call gives panel0 and label0, the second panel1 and label1.
            stepListPanelList.Add(panel);

            panelStepList.Controls.Add(panel);

            // The label fills the row and leaves BackColor unset, so it takes the panel's colour.
            // That way the DodgerBlue highlight set by ActiveStep shows through behind the white
            // text.
            Label label = new Label
            {
                AutoSize = false,
                Dock = DockStyle.Fill,
                Location = new Point(0, 0),
                Name = "label" + Convert.ToString(stepListPanelList.Count - 1, CultureInfo.InvariantCulture),
                TabIndex = 0,
                Text = text,
                TextAlign = ContentAlignment.MiddleLeft,
                ForeColor = Color.White,
                Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))
            };
            panel.Controls.Add(label);
        }

        /// <summary>
        /// Write-only property that moves the highlight. The value must be a valid panel index, 0
        /// to 3 here. The previously active panel gets the list background colour back.
        /// </summary>
        private Int32 ActiveStep
        {
            set
            {
                // The old panel is reset before activeStep changes; reversing the order would lose
                // the old index and leave two rows highlighted. Assigning the current index again
                // resets the row and then highlights it again, so it stays highlighted. An index
                // outside the list throws from List.
                stepListPanelList[activeStep].BackColor = panelStepList.BackColor;
                activeStep = value;
                stepListPanelList[activeStep].BackColor = Color.DodgerBlue;
            }
        }

        /// <summary>
        /// Runs when the form is first shown; Initialize must have run by then, because the worker
        /// uses wizardReport and the captured cultures.
        /// </summary>
        private void IdentifyMotorParameterWizardForm_Load(object sender, EventArgs e)
        {
            // The prompt is written to the log in the background. The confirm panel appears only
            // once that worker completes, so Yes or No cannot be pressed before the prompt is
            // logged.
            bgwOnLoad.RunWorkerAsync();
        }

        private void bgwOnLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Every DoWork handler starts this way, because pool threads do not take on the
            // culture of the thread that opened the dialog.
            System.Threading.Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            wizardReport.ReportLine(AdvMotSetupResources.ConfirmRatedValuesLine1);
            if (CalibrationType.Energized == myCalibrationType)
            {
                // Only the energized line gets the Warning format in the log; the other lines use
                // the default format.
                wizardReport.ReportLine(AdvMotSetupResources.ConfirmRatedValuesLine2E, WizardReport.ReportLineFormat.Warning);
                if (myShowSynchronMotorHint)
                {
                    wizardReport.ReportLine(AdvMotSetupResources.SynchronServoMotorHint);
                }
            }
            else
            {
                wizardReport.ReportLine(AdvMotSetupResources.ConfirmRatedValuesLine2NE);
            }
            wizardReport.ReportLine(String.Empty);
            wizardReport.ReportLine(AdvMotSetupResources.ConfirmRatedValuesQuestion);

            // The only progress report in this worker, so the whole prompt appears in the log at
            // once, after all lines are written.
            bgwOnLoad.ReportProgress(0, wizardReport);
        }

        /// <summary>
        /// The Yes and No buttons live on this panel, so the user can act only after the prompt has
        /// been logged.
        /// </summary>
        private void bgwOnLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panelConfirmRatedValues.Visible = true;
        }

        private void btnConfirmRatedValuesYes_Click(object sender, EventArgs e)
        {
            // Hiding the panel stops a second click, which would start bgwPreparation while it is
            // still busy and throw.
            panelConfirmRatedValues.Visible = false;

            // The confirmation is logged on the UI thread before bgwPreparation starts, so it
            // comes before the first Preparation read in the log.
            wizardReport.ReportLine(AdvMotSetupResources.UserConfirmedRatedValues);
            wizardReport.ReportLine(String.Empty);

            bgwPreparation.RunWorkerAsync();
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it. The caller gets Cancel, the same result
        /// the Close button gives after a finished run.
        /// </summary>
        private void btnConfirmRatedValuesNo_Click(object sender, EventArgs e)
        {
            // Nothing has been written to the device at this point, so closing needs no cleanup.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reads only; nothing is written to the drive in this step. Read and conversion errors
        /// return early and leave the step unfinished, which the completed handler treats as
        /// failure. FinishStep is reached only when every check passes.
        /// </summary>
        private void bgwPreparation_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            // The first report refreshes the log and highlight before the first device read, which
            // may take up to five attempts.
            bgwPreparation.ReportProgress(0, wizardReport);

            IParameterResult parameterResult = Read(tracing, indexParameterManager, parameter6041);
            if (parameterResult.HasError)
            {
                // The access is logged with a null value before the error, so the log names the
                // parameter that could not be read.
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter6041, null);
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.ErrorWhileReadingParameter,
                    parameterResult.Error,
                    AdvMotSetupResources.CalibrationAborted);
                return;
            }
            wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter6041, parameterResult.ParameterValue);
            bgwPreparation.ReportProgress(0, wizardReport);

            UInt32 deviceState;

            try
            {
                // Any value that cannot become a UInt32, such as a negative number or non-numeric
                // text, throws. The catch turns that into a report error, and the worker then
                // returns without FinishStep.
                deviceState = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception) // InvalidCastExceptionOrFormatExceptionOrOverflowException!
            {
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                    AdvMotSetupResources.CalibrationAborted);
                bgwPreparation.ReportProgress(0, wizardReport);
                return;
            }

            // The 2823.2 value read here becomes deviceCommand in this step, unlike later steps,
            // which store 2823.2 in valueOf2823Sub2.
            parameterResult = Read(tracing, indexParameterManager, parameter2823Sub2);
            if (parameterResult.HasError)
            {
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, null);
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.ErrorWhileReadingParameter,
                    parameterResult.Error,
                    AdvMotSetupResources.CalibrationAborted);
                return;
            }
            wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, parameterResult.ParameterValue);
            bgwPreparation.ReportProgress(0, wizardReport);

            UInt32 deviceCommand;

            try
            {
                deviceCommand = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception) // InvalidCastExceptionOrFormatExceptionOrOverflowException!
            {
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                    AdvMotSetupResources.CalibrationAborted);
                bgwPreparation.ReportProgress(0, wizardReport);
                return;
            }

            // These defaults matter only for energized runs, where all four are read before the
            // check. A non-energized run checks only the state and command words.
            Int32 opMode = 0;
            UInt32 intSpeed = 0;
            UInt32 tqLim = 0;
            UInt32 vAxis = 0;

            if (CalibrationType.Energized == myCalibrationType)
            {
                parameterResult = Read(tracing, indexParameterManager, parameter6060);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter6060, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter6060, parameterResult.ParameterValue);
                bgwPreparation.ReportProgress(0, wizardReport);

                try
                {
                    // Converted to a signed Int32 because the accepted modes include -1 and -2,
                    // which a UInt32 conversion would reject.
                    opMode = Convert.ToInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception) // InvalidCastExceptionOrFormatExceptionOrOverflowException!
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwPreparation.ReportProgress(0, wizardReport);
                    return;
                }

                parameterResult = Read(tracing, indexParameterManager, parameter282ASub1);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282ASub1, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282ASub1, parameterResult.ParameterValue);
                bgwPreparation.ReportProgress(0, wizardReport);

                try
                {
                    // This value and the next two are compared only in the energized check below:
                    // 282A.1 and 282A.2 must be 0 and 282A.3 must not be.
                    intSpeed = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception) // InvalidCastExceptionOrFormatExceptionOrOverflowException!
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwPreparation.ReportProgress(0, wizardReport);
                    return;
                }

                parameterResult = Read(tracing, indexParameterManager, parameter282ASub2);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282ASub2, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282ASub2, parameterResult.ParameterValue);
                bgwPreparation.ReportProgress(0, wizardReport);

                try
                {
                    tqLim = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception) // InvalidCastExceptionOrFormatExceptionOrOverflowException!
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwPreparation.ReportProgress(0, wizardReport);
                    return;
                }

                parameterResult = Read(tracing, indexParameterManager, parameter282ASub3);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282ASub3, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282ASub3, parameterResult.ParameterValue);
                bgwPreparation.ReportProgress(0, wizardReport);

                try
                {
                    vAxis = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception) // InvalidCastExceptionOrFormatExceptionOrOverflowException!
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwPreparation.ReportProgress(0, wizardReport);
                    return;
                }
            }

            if (CalibrationType.Energized == myCalibrationType)
            {
                // The state word is masked with 0x006F before comparing, so bits 0x0010 and 0x0080
                // are ignored: 0x0231 gives 0x0021 and passes, while 0x0237 gives 0x0027 and is
                // rejected. An energized run also needs no pending command 8, an operation mode of
                // 2, -2 or -1, zero 282A.1 and 282A.2, and a non-zero 282A.3. Any one failure
                // produces a single combined report.
                if (((deviceState & 0x006F) != 0x0021 && (deviceState & 0x006F) != 0x0023)
                    || 8 == deviceCommand
                    || ((opMode != 2) && (opMode != -2) && (opMode != -1))
                    || (intSpeed != 0) || (tqLim != 0) || (vAxis == 0)
                    )
                {
                    // ReportCanNotStart lists every condition and aborts without calling
                    // FinishStep, so the completed handler treats the step as failed.
                    ReportCanNotStart();
                    bgwPreparation.ReportProgress(0, wizardReport);
                    return;
                }
            }
            else
            {
                // Non-energized runs give separate messages for the wrong state and for an already
                // active command 8, instead of the combined report.
                if ((deviceState & 0x006F) != 0x0021 && (((deviceState & 0x006F) != 0x0023)))
                {
                    wizardReport.ReportLine(String.Empty);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.PreparationDriveIsNotInRequiredState,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwPreparation.ReportProgress(0, wizardReport);
                    return;
                }

                if (8 == deviceCommand)
                {
                    wizardReport.ReportLine(String.Empty);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.PreparationThereIsAnAlreadyActiveAxisCommand,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwPreparation.ReportProgress(0, wizardReport);
                    return;
                }
            }
            // Reaching this point means every check passed; FinishStep is the only place in this
            // worker that makes RecentStepResult Finished.
            bgwPreparation.ReportProgress(0, wizardReport);

            wizardReport.FinishStep(WizardReportResult.Finished);
        }

        /// <summary>
        /// Lists every start precondition at once, because the combined check does not record which
        /// one failed. The mode texts default to the raw numbers -2, -1 and 2 and are replaced by
        /// the display texts from the 0x6060 allowed-value list when one exists.
        /// </summary>
        private void ReportCanNotStart()
        {
            String strOneNeg = "-2";
            String strZero = "-1";
            String strOnePos = "2";

            // The display texts come from 6060's allowed-value list when one exists; without a
            // list the raw numbers set above stay.
            IAllowedValueList allowedValueList = ((IParameter)parameter6060).Option as IAllowedValueList;
            if (allowedValueList != null)
            {
                // Every entry is checked with no break, so if several entries share a device
                // value, the last one wins. Each DeviceValue is converted with Convert.ToInt32
                // before the comparison.
                foreach (KeyValuePair<IParameterValue, String> keyValuePair in allowedValueList.AllowedValues)
                {
                    if (Convert.ToInt32(keyValuePair.Key.DeviceValue) == -2)
                    {
                        // Takes the key's ValueText, whereas the start step's enable text takes
                        // the dictionary value for 2631.2.
                        strOneNeg = keyValuePair.Key.ValueText;
                    }
                    if (Convert.ToInt32(keyValuePair.Key.DeviceValue) == -1)
                    {
                        strZero = keyValuePair.Key.ValueText;
                    }
                    if (Convert.ToInt32(keyValuePair.Key.DeviceValue) == 2)
                    {
                        strOnePos = keyValuePair.Key.ValueText;
                    }
                }
            }

            wizardReport.ReportLine(String.Empty);
            // Only one error is logged for the combined check, however many conditions actually
            // failed.
            wizardReport.ReportError(AdvMotSetupResources.ErrorMotorCalibrationCanNotBeStarted);
            wizardReport.ReportLine(String.Empty);
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartMode);
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartCheck);
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartDCLink);
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartNoError);
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartNoInhibit);
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartNoQuickStop);
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartRunningDisabled);
            // The resource string receives the texts for -2, -1 and 2 as arguments 0, 1 and 2, in
            // that order.
            wizardReport.ReportLine(String.Format(AdvMotSetupResources.CanNotStartOpMode, strOneNeg, strZero, strOnePos));
            wizardReport.ReportLine(AdvMotSetupResources.CanNotStartNoCommand);
            wizardReport.ReportLine(String.Empty);
            // Abort is called without FinishStep, so the Preparation completed handler sees an
            // unfinished step and stops the chain.
            wizardReport.Abort(AdvMotSetupResources.CalibrationAborted);
        }

        private void bgwPreparation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A read error returns without a final ReportProgress, so the log is refreshed here
            // explicitly.
            if (WizardReportResult.Finished != wizardReport.RecentStepResult)
            {
                ShowPanelCompletedWithoutSuccess();
                RefreshRtfBox(); //panel will not be refreshed automatically
                return;
            }

            // The new step is opened and highlighted before the worker starts, so the worker's
            // first progress report already shows it.
            wizardReport.ReportNewStep(AdvMotSetupResources.StepTextStartCalibration);
            ActiveStep = StepIndexStartCalibration;

            bgwStartCalibration.RunWorkerAsync();
        }

        private void bgwStartCalibration_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            bgwStartCalibration.ReportProgress(0, wizardReport);

            // Writing 1 to the command sub-index is what starts identification; the sub-index
            // alone selects energized or non-energized.
            IParseResult parseResult = indexParameterManager.Parse(commandParameter, "1", CultureInfo.InvariantCulture);
            // The access is logged before the write, so a failed write shows the attempted value
            // just before its error.
            wizardReport.ReportParameterAccess(AdvMotSetupResources.Write, commandParameter, parseResult.Value);
            // Write retries up to five times. For a non-energized run this write is all the step
            // does, and its completed handler then finishes the step.
            IParameterResult parameterResult = Write(tracing, indexParameterManager, parseResult.Value);
            if (parameterResult.HasError)
            {
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.ErrorWhileWritingParameter,
                    parameterResult.Error,
                    AdvMotSetupResources.CalibrationAborted);
                return;
            }
            bgwStartCalibration.ReportProgress(0, wizardReport);

            if (CalibrationType.Energized == myCalibrationType)
            {
                // The echo check below aborts at once if the drive has not yet answered; the
                // response is read only after this 200 ms pause.
                System.Threading.Thread.Sleep(200);

                // The 2823.1 value read here becomes deviceCommand and must equal commandSubIndex,
                // 4 in this branch.
                parameterResult = Read(tracing, indexParameterManager, parameter2823Sub1);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, parameterResult.ParameterValue);
                bgwStartCalibration.ReportProgress(0, wizardReport);

                UInt32 deviceCommand;
                try
                {
                    deviceCommand = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwStartCalibration.ReportProgress(0, wizardReport);
                    return;
                }

                parameterResult = Read(tracing, indexParameterManager, parameter2823Sub2);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, parameterResult.ParameterValue);
                bgwStartCalibration.ReportProgress(0, wizardReport);

                // Reset before conversion so a failed conversion does not leave the value from an
                // earlier read behind.
                this.valueOf2823Sub2 = 0;
                try
                {
                    // A conversion failure leaves the field at 0, which would also fail the check
                    // against 7 below.
                    this.valueOf2823Sub2 = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwStartCalibration.ReportProgress(0, wizardReport);
                    return;
                }

                // Applies to energized runs only, so commandSubIndex is 4 here. Right after the
                // start write the drive must already report the command as 4 and 2823.2 as 7;
                // otherwise the run is aborted before the user is asked to enable the drive.
                if ((commandSubIndex != deviceCommand) || ((7 != valueOf2823Sub2)))
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.StartCalibrationUnexpectedResponseToMotorCalibration,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }

                // The 282B.1 value read here becomes controllerInhibitConfig, which picks the
                // instruction branch below.
                parameterResult = Read(tracing, indexParameterManager, parameter282BSub1);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282BSub1, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter282BSub1, parameterResult.ParameterValue);
                bgwStartCalibration.ReportProgress(0, wizardReport);

                UInt32 controllerInhibitConfig;
                try
                {
                    controllerInhibitConfig = Convert.ToUInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwStartCalibration.ReportProgress(0, wizardReport);
                    return;
                }

                // Read only to get the display text of the current device state for the
                // instructions below.
                IParameterResult stateDeviceParameterResult = Read(tracing, indexParameterManager, parameter2631Sub2);
                // A read error here aborts the run even though the value is needed only for text.
                if (stateDeviceParameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2631Sub2, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        stateDeviceParameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2631Sub2, stateDeviceParameterResult.ParameterValue);
                bgwStartCalibration.ReportProgress(0, wizardReport);

                wizardReport.ReportLine(String.Empty);
                // The generic enable prompt is logged before the branch-specific instructions
                // below.
                wizardReport.ReportLine(AdvMotSetupResources.StartCalibrationPleaseEnableNow);
                // The default enable text is the value's ValueText formatted with the regional
                // settings; it is used when no allowed-value entry matches.
                String enableText = stateDeviceParameterResult.ParameterValue.ValueText.ToString(CultureSettings.RegionalSettings);

                // The display text from the allowed-value list replaces the plain ValueText when a
                // matching device value is found.
                IAllowedValueList allowedValueList = ((IParameter)parameter2631Sub2).Option as IAllowedValueList;
                if (allowedValueList != null)
                {
                    foreach (KeyValuePair<IParameterValue, String> keyValuePair in allowedValueList.AllowedValues)
                    {
                        // Compares device values with Equals and stops at the first match, so the
                        // first matching entry's text is used.
                        if (stateDeviceParameterResult.ParameterValue.DeviceValue.Equals(keyValuePair.Key.DeviceValue))
                        {
                            enableText = keyValuePair.Value;
                            break;
                        }
                    }
                }

                // 282B.1 selects the instructions. With 0 or 1 and 2822.31 readable, the user
                // starts via the Start button. Without it, 0 gets the flexible enable text and 1
                // the network text. 2 always gets the keypad text. Any other value adds no
                // instructions and leaves the button as it is.
                this.Invoke((MethodInvoker)delegate
                {
                // Invoke runs this block on the UI thread and blocks the worker until it returns,
                // because the label and button can only be changed there. The report lines in this
                // block are therefore written on the UI thread.
                if (controllerInhibitConfig == 0u) 
                {
                    if (parameter2822Sub31IsAvailable)
                    {
                        wizardReport.ReportLine(AdvMotSetupResources.PleaseStartMotorCalibrationViaStartButton);
                        // The label shows the same text as the log line, so the waiting panel
                        // repeats the newest instruction.
                        this.lblWaitingForEnabledDrive.Text = AdvMotSetupResources.PleaseStartMotorCalibrationViaStartButton;
                        this.btnStart.Visible = true;
                        this.btnStart.Enabled = true;
                    } else {
                        wizardReport.ReportLine(String.Format(AdvMotSetupResources.StartCalibrationFlexible, enableText));
                        this.lblWaitingForEnabledDrive.Text = String.Format(AdvMotSetupResources.StartCalibrationFlexible, enableText);
                        // Hiding and disabling the button together make sure the user cannot write
                        // 2822.31 when the enable text is shown instead.
                        this.btnStart.Visible = false;
                        this.btnStart.Enabled = false;
                    }
                }
                else if (controllerInhibitConfig == 1u)
                {
                    if (parameter2822Sub31IsAvailable)
                    {
                        wizardReport.ReportLine(AdvMotSetupResources.PleaseStartMotorCalibrationViaStartButton);
                        this.lblWaitingForEnabledDrive.Text = AdvMotSetupResources.PleaseStartMotorCalibrationViaStartButton;
                        this.btnStart.Visible = true;
                        this.btnStart.Enabled = true;
                    } else {
                        wizardReport.ReportLine(AdvMotSetupResources.StartCalibrationNetwork);
                        wizardReport.ReportLine(String.Format(AdvMotSetupResources.StartCalibrationNote, enableText));
                        // The label joins the network text and the note with a newline, while the
                        // log has them as two lines.
                        this.lblWaitingForEnabledDrive.Text = AdvMotSetupResources.StartCalibrationNetwork + "\n" + String.Format(AdvMotSetupResources.StartCalibrationNote, enableText);
                        this.btnStart.Visible = false;
                        this.btnStart.Enabled = false;
                    }
                }
                else if (controllerInhibitConfig == 2u)
                {
                    // This branch does not touch btnStart, so the button keeps its current state.
                    wizardReport.ReportLine(AdvMotSetupResources.StartCalibrationKeypad);
                    wizardReport.ReportLine(String.Format(AdvMotSetupResources.StartCalibrationNote, enableText));
                    this.lblWaitingForEnabledDrive.Text = AdvMotSetupResources.StartCalibrationKeypad + "\n" + String.Format(AdvMotSetupResources.StartCalibrationNote, enableText);
                }
                });
                // The last progress report carries the instruction lines to the UI.
                bgwStartCalibration.ReportProgress(0, wizardReport);
            }
        }

        private void bgwStartCalibration_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This step checks the error count rather than RecentStepResult. For an energized run
            // FinishStep is not called until the waiting worker sees the drive enabled, so a
            // Finished check would fail even on success.
            if (0 < wizardReport.RecentStepErrorsCount)
            {
                // Writes before this point, such as the start command, are not undone on this
                // path.
                ShowPanelCompletedWithoutSuccess();
                RefreshRtfBox(); //panel will not be refreshed automatically
                return;
            }

            // Energized runs wait for the user to enable the drive. Non-energized runs go straight
            // to the running step, so the StartCalibration step is finished here.
            if (CalibrationType.Energized == myCalibrationType)
            {
                // 1. drive needs to be enabled, 2. perform according to control settings (terminal, network)
                panelWaitingForEnabledDrive.Visible = true;
                // The panel is shown before the worker starts, so the Cancel and Start buttons are
                // available from the first poll.
                bgwWaitingForEnabledDrive.RunWorkerAsync();
            }
            else
            {
                // Closes the StartCalibration step in the report; in the energized path the
                // waiting worker does this instead.
                wizardReport.FinishStep(WizardReportResult.Finished);
                wizardReport.ReportNewStep(AdvMotSetupResources.StepTextCalibrationRunning);
                ActiveStep = StepIndexCalibrationRunning;
                panelCalibrationRunning.Visible = true;
                bgwCalibrationRunning.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Polls every 500 ms until the drive reaches the expected state or the user cancels.
        /// Cancellation is checked only after a full poll, so Cancel takes effect after up to one
        /// sleep plus three reads.
        /// </summary>
        private void bgwWaitingForEnabledDrive_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);

            do
            {
                // Wait some time before next read access
                System.Threading.Thread.Sleep(500);
                
                // Reads the same command parameter that StartCalibration set to 1; a 0 here means
                // the command was reset.
                IParameterResult commandParameterResult = Read(tracing, indexParameterManager, commandParameter);
                if (commandParameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, commandParameter, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        commandParameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    // Returns without a progress report; the completed handler refreshes the log
                    // on this path.
                    return;
                }
                UInt32 deviceCommand;
                try
                {
                    deviceCommand = Convert.ToUInt32(commandParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                    // The raw value is logged before the conversion error, so the unconvertible
                    // value can be seen.
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, commandParameter, commandParameterResult.ParameterValue);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);
                    return;
                }

                IParameterResult stateDeviceParameterResult = Read(tracing, indexParameterManager, parameter2823Sub1);
                if (stateDeviceParameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        stateDeviceParameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                UInt32 deviceCommandState;
                try
                {
                    deviceCommandState = Convert.ToUInt32(stateDeviceParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, stateDeviceParameterResult.ParameterValue);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);
                    return;
                }

                IParameterResult stateDriveParameterResult = Read(tracing, indexParameterManager, parameter2823Sub2);
                if (stateDriveParameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        stateDriveParameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                // Reset before each conversion so a failed one cannot carry over the previous
                // poll's value.
                this.valueOf2823Sub2 = 0;
                try
                {
                    this.valueOf2823Sub2 = Convert.ToUInt32(stateDriveParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, stateDriveParameterResult.ParameterValue);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);
                    return;
                }

                // Success here means the command word is 1, 2823.1 is 4 and 2823.2 has moved on to
                // 8. The state seen right after the start (1, 4, 7) falls through to the next poll
                // and keeps waiting. A command of 0, any other 2823.1, or any 2823.2 other than 7
                // and 8 aborts. This step shares the StartCalibration entry in the step list, so
                // the step is finished here without ActiveStep changing.
                if (deviceCommand == 1 && deviceCommandState == 4 && this.valueOf2823Sub2 == 8)
                {
                    wizardReport.FinishStep(WizardReportResult.Finished);
                    bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);
                    return;
                }
                else if (deviceCommand == 0 || deviceCommandState != 4 || this.valueOf2823Sub2 != 7)
                {
                    wizardReport.ReportLine(String.Empty);
                    wizardReport.ReportLine(AdvMotSetupResources.RecentlyReadParameterValues);
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, commandParameter, commandParameterResult.ParameterValue);
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, stateDeviceParameterResult.ParameterValue);
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, stateDriveParameterResult.ParameterValue);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.StartCalibrationWaitingUnexpectedDriveBehaviour,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);
                    return;
                }
                //else: nothing needed - wait for next cyclic read access to check new values
            }
            while (!bgwWaitingForEnabledDrive.CancellationPending);
            // Reached only when the loop ends because cancellation was requested; every other path
            // returns from inside the loop.
            bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);

            wizardReport.ReportUserAbortRequest(AdvMotSetupResources.MotorCalibrationWasAbortedByUser);
            
            // Marks the worker as cancelled. The completed handler still decides by
            // RecentStepResult, which this path never sets to Finished.
            e.Cancel = true;

            //set 2822.1 to 0 without action
            bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);

            // Both reset writes are attempted even if the first fails; each failure is reported
            // separately.
            IParseResult parseResult = indexParameterManager.Parse(parameter2822Sub1, "0", CultureInfo.InvariantCulture);
            // Logged before each write, as in the other steps.
            wizardReport.ReportParameterAccess(AdvMotSetupResources.Write, parameter2822Sub1, parseResult.Value);
            IParameterResult parameterResult = Write(tracing, indexParameterManager, parseResult.Value);
            if (parameterResult.HasError)
            {
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.ErrorWhileWritingParameter,
                    parameterResult.Error,
                    AdvMotSetupResources.CalibrationAborted);
            }

            //write command parameter to "0" - setting it to "Stop" without actively triggering Stop
            parseResult = indexParameterManager.Parse(commandParameter, "0", CultureInfo.InvariantCulture);
            wizardReport.ReportParameterAccess(AdvMotSetupResources.Write, commandParameter, parseResult.Value);
            parameterResult = Write(tracing, indexParameterManager, parseResult.Value);
            if (parameterResult.HasError)
            {
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.ErrorWhileWritingParameter,
                    parameterResult.Error,
                    AdvMotSetupResources.CalibrationAborted);
            }

            // Reports the cancel and the reset writes to the UI before the completed handler runs.
            bgwWaitingForEnabledDrive.ReportProgress(0, wizardReport);
        }

        /// <summary>
        /// Writes 1 to 2822.31 to start. The flag makes the running step write 0 back once it
        /// completes, whatever the outcome.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (parameterCommunication == null)
            {
                return;
            }
            // The write result is not checked; success is seen only through the polled state in
            // the waiting worker.
            parameterCommunication.WriteByte(myDevice, new IndexId(10274 + myOffset, 31), 1);
            // The button stays enabled, so repeated clicks write 1 again and set the same flag.
            // The running step still resets 2822.31 only once.
            calibrationStartedVia2822Sub31 = true;
        }

        private void bgwWaitingForEnabledDrive_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The waiting panel is hidden on success, failure and cancel alike, before the outcome
            // is checked.
            panelWaitingForEnabledDrive.Visible = false;
            if (WizardReportResult.Finished != wizardReport.RecentStepResult)
            {
                ShowPanelCompletedWithoutSuccess();
                RefreshRtfBox(); //panel will not be refreshed automatically
                return;
            }
            // The running step is opened and highlighted before its worker starts, matching the
            // non-energized path.
            wizardReport.ReportNewStep(AdvMotSetupResources.StepTextCalibrationRunning);
            ActiveStep = StepIndexCalibrationRunning;
            panelCalibrationRunning.Visible = true;
            bgwCalibrationRunning.RunWorkerAsync();
        }

        private void btnWaitingForEnabledDriveCancel_Click(object sender, EventArgs e)
        {
            // Only sets CancellationPending; the worker sees it after its current poll and then
            // performs the reset writes.
            bgwWaitingForEnabledDrive.CancelAsync();
        }
        
        /// <summary>
        /// Polls every 500 ms. The flag set here makes ProgressChanged show the progress bar only
        /// during this step.
        /// </summary>
        private void bgwCalibrationRunning_DoWork(object sender, DoWorkEventArgs e)
        {
            // Set on the worker thread before any progress report, so the bar appears with the
            // first report of this step.
            calibrationRunning = true;
            System.Threading.Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            // The waiting line is logged before the first poll, so it appears even if the first
            // read fails.
            wizardReport.ReportLine(AdvMotSetupResources.WaitingForCompletionOfCommandExecution);
            bgwCalibrationRunning.ReportProgress(0, wizardReport);

            do
            {
                // Wait some time before next read access
                System.Threading.Thread.Sleep(500);

                IParameterResult stateParameterResult = Read(tracing, indexParameterManager, parameter2823Sub1);
                if (stateParameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        stateParameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                UInt32 deviceCommandState;
                try
                {
                    // The 2823.1 value read here must equal commandSubIndex while the run is
                    // active.
                    deviceCommandState = Convert.ToUInt32(stateParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, stateParameterResult.ParameterValue);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwCalibrationRunning.ReportProgress(0, wizardReport);
                    return;
                }

                IParameterResult subStateParameterResult = Read(tracing, indexParameterManager, parameter2823Sub2);
                if (subStateParameterResult.HasError)
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, null);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileReadingParameter,
                        subStateParameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    return;
                }
                // Reset for the same reason as in the waiting step, so no earlier value carries
                // over into the comparisons below.
                this.valueOf2823Sub2 = 0;
                try
                {
                    this.valueOf2823Sub2 = Convert.ToUInt32(subStateParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, subStateParameterResult.ParameterValue);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.ValueConversionFailed,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwCalibrationRunning.ReportProgress(0, wizardReport);
                    return;
                }

                // The run has ended only when 2823.1 echoes the command sub-index. For an
                // energized run that is 4, with 2823.2 at 6 for success and 4 for failure. For a
                // non-energized run it is 5, with 2823.2 at 0 for success and 4 for failure. Any
                // other 2823.2 value with a matching echo means polling continues.
                if ((deviceCommandState == commandSubIndex) && (valueOf2823Sub2 == calibrationRunningSuccessValue))
                {
                    wizardReport.ReportParameterAccess(String.Empty, parameter2823Sub2, subStateParameterResult.ParameterValue);
                    wizardReport.ReportLine(AdvMotSetupResources.CalibrationExecutionSucceeded);
                    wizardReport.FinishStep(WizardReportResult.Finished);
                    bgwCalibrationRunning.ReportProgress(0, wizardReport);
                    return;
                }
                else if ((deviceCommandState == commandSubIndex) && (valueOf2823Sub2 == calibrationRunningFailedValue))
                {
                    wizardReport.ReportParameterAccess(String.Empty, parameter2823Sub2, subStateParameterResult.ParameterValue);
                    wizardReport.ReportError(AdvMotSetupResources.CalibrationExecutionFailed);
                    bgwCalibrationRunning.ReportProgress(0, wizardReport);
                    return;
                }
                else if (deviceCommandState != commandSubIndex)
                {
                    wizardReport.ReportLine(String.Empty);
                    wizardReport.ReportLine(AdvMotSetupResources.RecentlyReadParameterValues);
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub1, stateParameterResult.ParameterValue);
                    wizardReport.ReportParameterAccess(AdvMotSetupResources.Read, parameter2823Sub2, subStateParameterResult.ParameterValue);
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.Error + ": " + AdvMotSetupResources.CalibrationRunningUnexpectedDriveBehavior,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwCalibrationRunning.ReportProgress(0, wizardReport);
                    return;
                }
                //else: nothing needed - wait for next cyclic read access to check new values
            }
            while (!bgwCalibrationRunning.CancellationPending);
            // User cancel during the run. The same two reset writes as in the waiting step follow,
            // and both are attempted regardless of errors.
            wizardReport.ReportUserAbortRequest(AdvMotSetupResources.MotorCalibrationWasAbortedByUser);
            // Marks the worker as cancelled; the completed handler still decides by
            // RecentStepResult.
            e.Cancel = true;

            //set 2822.1 to 0 without action
            bgwCalibrationRunning.ReportProgress(0, wizardReport);

            IParseResult parseResult = indexParameterManager.Parse(parameter2822Sub1, "0", CultureInfo.InvariantCulture);
            wizardReport.ReportParameterAccess(AdvMotSetupResources.Write, parameter2822Sub1, parseResult.Value);
            IParameterResult parameterResult = Write(tracing, indexParameterManager, parseResult.Value);
            if (parameterResult.HasError)
            {
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.ErrorWhileWritingParameter,
                    parameterResult.Error,
                    AdvMotSetupResources.CalibrationAborted);
            }

            //write command parameter to "0" - setting it to "Stop" without actively triggering Stop
            parseResult = indexParameterManager.Parse(commandParameter, "0", CultureInfo.InvariantCulture);
            wizardReport.ReportParameterAccess(AdvMotSetupResources.Write, commandParameter, parseResult.Value);
            parameterResult = Write(tracing, indexParameterManager, parseResult.Value);
            if (parameterResult.HasError)
            {
                wizardReport.ReportErrorAndAbort(
                    AdvMotSetupResources.ErrorWhileWritingParameter,
                    parameterResult.Error,
                    AdvMotSetupResources.CalibrationAborted);
            }
            // Carries the cancel and reset writes to the log before the completed handler runs.
            bgwCalibrationRunning.ReportProgress(0, wizardReport);
        }

        private void bgwCalibrationRunning_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clearing the flag here keeps the bar hidden in later steps, because ProgressChanged
            // only ever shows it.
            calibrationRunning = false;
            toolStripProgressBar.Visible = false;
            panelCalibrationRunning.Visible = false;
            // Undoes the Start button write only when that button was used; this runs after
            // success, failure or cancel of the running step.
            if (calibrationStartedVia2822Sub31)
            {
                // parameterCommunication is known not to be null here, because the flag is set
                // only after btnStart_Click passed its null check. The write result is not
                // checked.
                parameterCommunication.WriteByte(myDevice, new IndexId(10274 + myOffset, 31), 0);
            }

            if (WizardReportResult.Finished != wizardReport.RecentStepResult)
            {
                ShowPanelCompletedWithoutSuccess();
                RefreshRtfBox(); //panel will not be refreshed automatically
                return;
            }

            // The Finish step is opened and highlighted before its worker starts.
            wizardReport.ReportNewStep(AdvMotSetupResources.StepTextFinish);
            ActiveStep = StepIndexFinish;

            bgwFinish.RunWorkerAsync();
        }

        private void btnCalibrationRunningCancel_Click(object sender, EventArgs e)
        {
            // Takes effect after the current 500 ms poll; the worker then writes the two reset
            // values.
            bgwCalibrationRunning.CancelAsync();
        }

        /// <summary>
        /// Only energized runs write anything here: 2822.1 is set to 0 and then to 1. A failed
        /// first write aborts before the second one. Non-energized runs finish with no device
        /// access.
        /// </summary>
        private void bgwFinish_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = myCurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

            // The first report shows the Finish step before any write.
            bgwFinish.ReportProgress(0, wizardReport);

            if (CalibrationType.Energized == myCalibrationType)
            {
                // The order is fixed: 0 first, then 1. If the first write fails, the second is
                // never attempted.
                IParseResult parseResult = indexParameterManager.Parse(parameter2822Sub1, "0", CultureInfo.InvariantCulture);
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Write, parameter2822Sub1, parseResult.Value);
                IParameterResult parameterResult = Write(tracing, indexParameterManager, parseResult.Value);
                if (parameterResult.HasError)
                {
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileWritingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                    bgwFinish.ReportProgress(0, wizardReport);
                    return;
                }

                parseResult = indexParameterManager.Parse(parameter2822Sub1, "1", CultureInfo.InvariantCulture);
                wizardReport.ReportParameterAccess(AdvMotSetupResources.Write, parameter2822Sub1, parseResult.Value);
                parameterResult = Write(tracing, indexParameterManager, parseResult.Value);
                if (parameterResult.HasError)
                {
                    // A failure of the second write is recorded, but the worker still sends its
                    // final progress report.
                    wizardReport.ReportErrorAndAbort(
                        AdvMotSetupResources.ErrorWhileWritingParameter,
                        parameterResult.Error,
                        AdvMotSetupResources.CalibrationAborted);
                }

                // Non-energized runs skip this block, so their Finish step sends only the first
                // progress report.
                bgwFinish.ReportProgress(0, wizardReport);
            }
        }

        private void bgwFinish_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // bgwFinish never calls FinishStep, so success here is judged only by the errors
            // counted in this step. Errors from earlier steps are still caught by
            // OverallErrorsCount below.
            if (0 < wizardReport.RecentStepErrorsCount)
            {
                ShowPanelCompletedWithoutSuccess();
                RefreshRtfBox(); //panel will not be refreshed automatically
                return;
            }

            // The warning text is shown whenever any step logged an error or the user aborted,
            // even if this last step ran cleanly.
            if (0 == wizardReport.OverallErrorsCount && !wizardReport.AbortedByUserRequest)
            {
                // The info image is set again here, although the constructor already set it.
                pbxCompleted.Image = CommonResources.ImageInfo;
                lblCompleted.Text = AdvMotSetupResources.CalibrationCompletedSuccessfully;
                // FinishReport gets the same text as the label, so the log and the panel agree.
                wizardReport.FinishReport(AdvMotSetupResources.CalibrationCompletedSuccessfully);
            }
            else
            {
                pbxCompleted.Image = CommonResources.ImageWarning;
                lblCompleted.Text = AdvMotSetupResources.CalibrationWasNotCompletedSuccessfully;
                rtbxCompleted.Text = AdvMotSetupResources.SeeMessagesListedAbove;
                wizardReport.FinishReport(AdvMotSetupResources.CalibrationWasNotCompletedSuccessfully);
            }

            // FinishStep runs after FinishReport, so the closing report line comes before the step
            // is marked finished.
            wizardReport.FinishStep(WizardReportResult.Finished);

            // Rebuilds the log one last time after FinishReport and FinishStep.
            RefreshRtfBox(); //panel will not be refreshed automatically
            // The completed panel becomes visible only after the log is current.
            panelCompleted.Visible = true;
        }
        /// <summary>
        /// Returns Cancel whatever the outcome, so the dialog result carries no success
        /// information; the caller must not rely on it for that.
        /// </summary>
        private void btnInteraction1Close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wired to every worker's ProgressChanged and runs on the UI thread. All log rendering
        /// during the steps goes through here.
        /// </summary>
        private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every worker passes the report as UserState; any other payload is ignored.
            WizardReport report = e.UserState as WizardReport;
            if (report == null)
            {
                return;
            }

            // The marquee bar is only ever shown here; the running step's completed handler hides
            // it.
            if (calibrationRunning)
            {
                toolStripProgressBar.Visible = true;
            }

            // The whole log is rebuilt from the report on every progress event, not appended.
            RefreshRtfBox();
        }

        /// <summary>
        /// Called only from UI-thread handlers. It converts the report to RTF, assigns it, scrolls
        /// to the end and repaints; each stage is traced and stops the refresh if it fails.
        /// </summary>
        private void RefreshRtfBox()
        {
            String reportText;

            // build report
            try
            {
                // The closing paragraph mark and brace are appended to a separate string only; the
                // report text itself stays open, so later lines can still be added and the box
                // rebuilt.
                reportText = wizardReport.RtfStringBuilderText + @"\par }";
            }
            catch (Exception ex)
            {
                // A failed conversion skips the assignment, so the box keeps its previous
                // contents.
                tracing.Exception("Converting StringBuilder to string failed.", ex);
                return;
            }

            // Set the report
            try
            {
                // A failed assignment is traced and the box keeps its previous contents; scrolling
                // and refresh are skipped.
                rtbxProtocol.Rtf = reportText;
            }
            catch (Exception ex)
            {
                tracing.Exception("Assigning string to Rtf failed.", ex);
                return;
            }

            // Scroll to end of RichTextBox
            try
            {
                // Placing the caret at the end and scrolling keeps the newest report line visible.
                rtbxProtocol.Select(rtbxProtocol.Text.Length, 0);
                // A scroll failure is traced, but the repaint below still happens.
                rtbxProtocol.ScrollToCaret();
            }
            catch (Exception ex)
            {
                tracing.Exception("Refreshing RtfBox failed.", ex);
            }

            // Repaints at once, so the log updates even while later steps are still to run.
            rtbxProtocol.Refresh();
        }

        /// <summary>
        /// Shared failure display for all completed handlers. It sets the warning image and texts,
        /// shows the panel and refreshes the log.
        /// </summary>
        private void ShowPanelCompletedWithoutSuccess()
        {
            pbxCompleted.Image = CommonResources.ImageWarning;
            lblCompleted.Text = AdvMotSetupResources.CalibrationWasNotCompletedSuccessfully;
            rtbxCompleted.Text = AdvMotSetupResources.SeeMessagesListedAbove;
            panelCompleted.Visible = true;
            RefreshRtfBox();
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies only the current selection of the read-only log to the clipboard.
            rtbxProtocol.Copy();
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Copy takes only the selected text, so the menu item is disabled when nothing is
            // selected.
            copyToClipboardToolStripMenuItem.Enabled = (0 != rtbxProtocol.SelectedText.Length);
        }

        /// <summary>
        /// Up to five attempts back to back with no pause. The returned result is the first success
        /// or the fifth failure. Returns null, without device access, when the value's parameter is
        /// not an IIndexParameter.
        /// </summary>
        private static IParameterResult Write(ITracing tracing, IIndexParameterManager indexParameterManager, IParameterValue parameterValue)
        {
            // The target parameter comes from the parsed value itself, so the write goes to
            // whichever parameter Parse was given.
            IIndexParameter indexParameter = parameterValue.Parameter as IIndexParameter;
            if (indexParameter == null)
            {
                return null;
            }

            IParameterResult result = null;
            // For example, two failures followed by a success trace two error lines and return the
            // third result.
            for (Int32 i = 1; i <= 5; i++)
            {
                result = indexParameterManager.Write(parameterValue);
                if (!result.HasError)
                {
                    break;
                }
                // Failures are traced only when the value has a text to show.
                if (tracing != null && parameterValue.ValueText != null)
                {
                    // The first argument is the attempt number, 1 to 5.
                    tracing.Error("{0}. try to write value {1} to object {2} failed.", i, parameterValue.ValueText, indexParameter.IndexText);
                }
            }

            // After five failures this is the fifth failed result, which the caller reports
            // through its HasError branch.
            return result;
        }

        /// <summary>
        /// Same retry rule as Write: five immediate attempts, returning the first success or the
        /// last failure. Returns null, without device access, when the parameter is not an
        /// IIndexParameter.
        /// </summary>
        private static IParameterResult Read(ITracing tracing, IIndexParameterManager indexParameterManager, IParameter parameter)
        {
            // The same type check as in Write, here on the parameter itself.
            IIndexParameter indexParameter = parameter as IIndexParameter;
            if (indexParameter == null)
            {
                return null;
            }

            IParameterResult result = null;
            for (Int32 i = 1; i <= 5; i++)
            {
                // Every attempt reads the same parameter again, with no pause between attempts.
                result = indexParameterManager.Read(parameter);
                if (!result.HasError)
                {
                    break;
                }
                if (tracing != null)
                {
                    tracing.Error("{0}. try to read object {1} failed.", i, indexParameter.IndexText);
                }
            }

            // Either the first error-free result or the fifth failure.
            return result;
        }
        
        #endregion

        #region Designer Code

        /// <summary>
        /// Disposes the designer container, which owns the context menu; the controls are disposed
        /// by the base form.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Only the designer container is disposed here; the base call handles the form and its
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. Every worker has WorkerReportsProgress and
        /// WorkerSupportsCancellation set, which ReportProgress and CancelAsync need; sizes and
        /// texts come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyMotorParameterWizardForm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.panelStepList = new System.Windows.Forms.Panel();
            this.rtbxProtocol = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.panelCompleted = new System.Windows.Forms.Panel();
            this.rtbxCompleted = new System.Windows.Forms.RichTextBox();
            this.lblCompleted = new System.Windows.Forms.Label();
            this.pbxCompleted = new System.Windows.Forms.PictureBox();
            this.btnCompletedClose = new System.Windows.Forms.Button();
            this.pbxInteraction1Background = new System.Windows.Forms.PictureBox();
            this.bgwPreparation = new System.ComponentModel.BackgroundWorker();
            this.bgwStartCalibration = new System.ComponentModel.BackgroundWorker();
            this.bgwCalibrationRunning = new System.ComponentModel.BackgroundWorker();
            this.bgwFinish = new System.ComponentModel.BackgroundWorker();
            this.panelConfirmRatedValues = new System.Windows.Forms.Panel();
            this.rtbxConfirmRatedValues = new System.Windows.Forms.RichTextBox();
            this.pbxConfirmRatedValues = new System.Windows.Forms.PictureBox();
            this.lblConfirmRatedValues = new System.Windows.Forms.Label();
            this.btnConfirmRatedValuesYes = new System.Windows.Forms.Button();
            this.btnConfirmRatedValuesNo = new System.Windows.Forms.Button();
            this.pbxConfirmRatedValuesBackground = new System.Windows.Forms.PictureBox();
            this.panelCalibrationRunning = new System.Windows.Forms.Panel();
            this.lblCalibrationRunning = new System.Windows.Forms.Label();
            this.btnCalibrationRunningCancel = new System.Windows.Forms.Button();
            this.pbxCalibrationRunningBackground = new System.Windows.Forms.PictureBox();
            this.bgwOnLoad = new System.ComponentModel.BackgroundWorker();
            this.panelWaitingForEnabledDrive = new System.Windows.Forms.Panel();
            this.btnStart = new System.Windows.Forms.Button();
            this.pbxWaitingForEnabledDrive = new System.Windows.Forms.PictureBox();
            this.lblWaitingForEnabledDrive = new System.Windows.Forms.Label();
            this.btnWaitingForEnabledDriveCancel = new System.Windows.Forms.Button();
            this.pbxWaitingForEnabledDriveBackground = new System.Windows.Forms.PictureBox();
            this.bgwWaitingForEnabledDrive = new System.ComponentModel.BackgroundWorker();
            this.bgwWaitingForControllerInhibit = new System.ComponentModel.BackgroundWorker();
            this.statusStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.panelCompleted.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCompleted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1Background)).BeginInit();
            this.panelConfirmRatedValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmRatedValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmRatedValuesBackground)).BeginInit();
            this.panelCalibrationRunning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCalibrationRunningBackground)).BeginInit();
            this.panelWaitingForEnabledDrive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWaitingForEnabledDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWaitingForEnabledDriveBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
            this.toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // panelStepList
            // 
            this.panelStepList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.panelStepList, "panelStepList");
            this.panelStepList.Name = "panelStepList";
            // 
            // rtbxProtocol
            // 
            this.rtbxProtocol.BackColor = System.Drawing.SystemColors.Control;
            this.rtbxProtocol.ContextMenuStrip = this.contextMenuStrip;
            resources.ApplyResources(this.rtbxProtocol, "rtbxProtocol");
            this.rtbxProtocol.Name = "rtbxProtocol";
            this.rtbxProtocol.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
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
            // panelCompleted
            // 
            this.panelCompleted.Controls.Add(this.rtbxCompleted);
            this.panelCompleted.Controls.Add(this.lblCompleted);
            this.panelCompleted.Controls.Add(this.pbxCompleted);
            this.panelCompleted.Controls.Add(this.btnCompletedClose);
            this.panelCompleted.Controls.Add(this.pbxInteraction1Background);
            resources.ApplyResources(this.panelCompleted, "panelCompleted");
            this.panelCompleted.Name = "panelCompleted";
            // 
            // rtbxCompleted
            // 
            this.rtbxCompleted.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbxCompleted.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbxCompleted, "rtbxCompleted");
            this.rtbxCompleted.Name = "rtbxCompleted";
            this.rtbxCompleted.ReadOnly = true;
            // 
            // lblCompleted
            // 
            this.lblCompleted.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCompleted.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCompleted, "lblCompleted");
            this.lblCompleted.Name = "lblCompleted";
            // 
            // pbxCompleted
            // 
            this.pbxCompleted.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.pbxCompleted, "pbxCompleted");
            this.pbxCompleted.Name = "pbxCompleted";
            this.pbxCompleted.TabStop = false;
            // 
            // btnCompletedClose
            // 
            resources.ApplyResources(this.btnCompletedClose, "btnCompletedClose");
            this.btnCompletedClose.Name = "btnCompletedClose";
            this.btnCompletedClose.UseVisualStyleBackColor = true;
            this.btnCompletedClose.Click += new System.EventHandler(this.btnInteraction1Close_Click);
            // 
            // pbxInteraction1Background
            // 
            this.pbxInteraction1Background.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pbxInteraction1Background.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.InteractionPanelBackground;
            resources.ApplyResources(this.pbxInteraction1Background, "pbxInteraction1Background");
            this.pbxInteraction1Background.Name = "pbxInteraction1Background";
            this.pbxInteraction1Background.TabStop = false;
            // 
            // bgwPreparation
            // 
            this.bgwPreparation.WorkerReportsProgress = true;
            this.bgwPreparation.WorkerSupportsCancellation = true;
            this.bgwPreparation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwPreparation_DoWork);
            this.bgwPreparation.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.bgwPreparation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwPreparation_RunWorkerCompleted);
            // 
            // bgwStartCalibration
            // 
            this.bgwStartCalibration.WorkerReportsProgress = true;
            this.bgwStartCalibration.WorkerSupportsCancellation = true;
            this.bgwStartCalibration.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwStartCalibration_DoWork);
            this.bgwStartCalibration.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.bgwStartCalibration.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwStartCalibration_RunWorkerCompleted);
            // 
            // bgwCalibrationRunning
            // 
            this.bgwCalibrationRunning.WorkerReportsProgress = true;
            this.bgwCalibrationRunning.WorkerSupportsCancellation = true;
            this.bgwCalibrationRunning.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCalibrationRunning_DoWork);
            this.bgwCalibrationRunning.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.bgwCalibrationRunning.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCalibrationRunning_RunWorkerCompleted);
            // 
            // bgwFinish
            // 
            this.bgwFinish.WorkerReportsProgress = true;
            this.bgwFinish.WorkerSupportsCancellation = true;
            this.bgwFinish.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwFinish_DoWork);
            this.bgwFinish.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.bgwFinish.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwFinish_RunWorkerCompleted);
            // 
            // panelConfirmRatedValues
            // 
            this.panelConfirmRatedValues.Controls.Add(this.rtbxConfirmRatedValues);
            this.panelConfirmRatedValues.Controls.Add(this.pbxConfirmRatedValues);
            this.panelConfirmRatedValues.Controls.Add(this.lblConfirmRatedValues);
            this.panelConfirmRatedValues.Controls.Add(this.btnConfirmRatedValuesYes);
            this.panelConfirmRatedValues.Controls.Add(this.btnConfirmRatedValuesNo);
            this.panelConfirmRatedValues.Controls.Add(this.pbxConfirmRatedValuesBackground);
            resources.ApplyResources(this.panelConfirmRatedValues, "panelConfirmRatedValues");
            this.panelConfirmRatedValues.Name = "panelConfirmRatedValues";
            // 
            // rtbxConfirmRatedValues
            // 
            this.rtbxConfirmRatedValues.BackColor = System.Drawing.SystemColors.ControlLight;
            this.rtbxConfirmRatedValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.rtbxConfirmRatedValues, "rtbxConfirmRatedValues");
            this.rtbxConfirmRatedValues.Name = "rtbxConfirmRatedValues";
            this.rtbxConfirmRatedValues.ReadOnly = true;
            // 
            // pbxConfirmRatedValues
            // 
            this.pbxConfirmRatedValues.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.pbxConfirmRatedValues, "pbxConfirmRatedValues");
            this.pbxConfirmRatedValues.Name = "pbxConfirmRatedValues";
            this.pbxConfirmRatedValues.TabStop = false;
            // 
            // lblConfirmRatedValues
            // 
            this.lblConfirmRatedValues.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblConfirmRatedValues.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblConfirmRatedValues, "lblConfirmRatedValues");
            this.lblConfirmRatedValues.Name = "lblConfirmRatedValues";
            // 
            // btnConfirmRatedValuesYes
            // 
            resources.ApplyResources(this.btnConfirmRatedValuesYes, "btnConfirmRatedValuesYes");
            this.btnConfirmRatedValuesYes.Name = "btnConfirmRatedValuesYes";
            this.btnConfirmRatedValuesYes.UseVisualStyleBackColor = true;
            this.btnConfirmRatedValuesYes.Click += new System.EventHandler(this.btnConfirmRatedValuesYes_Click);
            // 
            // btnConfirmRatedValuesNo
            // 
            resources.ApplyResources(this.btnConfirmRatedValuesNo, "btnConfirmRatedValuesNo");
            this.btnConfirmRatedValuesNo.Name = "btnConfirmRatedValuesNo";
            this.btnConfirmRatedValuesNo.UseVisualStyleBackColor = true;
            this.btnConfirmRatedValuesNo.Click += new System.EventHandler(this.btnConfirmRatedValuesNo_Click);
            // 
            // pbxConfirmRatedValuesBackground
            // 
            this.pbxConfirmRatedValuesBackground.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pbxConfirmRatedValuesBackground.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.InteractionPanelBackground;
            resources.ApplyResources(this.pbxConfirmRatedValuesBackground, "pbxConfirmRatedValuesBackground");
            this.pbxConfirmRatedValuesBackground.Name = "pbxConfirmRatedValuesBackground";
            this.pbxConfirmRatedValuesBackground.TabStop = false;
            // 
            // panelCalibrationRunning
            // 
            this.panelCalibrationRunning.Controls.Add(this.lblCalibrationRunning);
            this.panelCalibrationRunning.Controls.Add(this.btnCalibrationRunningCancel);
            this.panelCalibrationRunning.Controls.Add(this.pbxCalibrationRunningBackground);
            resources.ApplyResources(this.panelCalibrationRunning, "panelCalibrationRunning");
            this.panelCalibrationRunning.Name = "panelCalibrationRunning";
            // 
            // lblCalibrationRunning
            // 
            this.lblCalibrationRunning.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblCalibrationRunning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCalibrationRunning, "lblCalibrationRunning");
            this.lblCalibrationRunning.Name = "lblCalibrationRunning";
            // 
            // btnCalibrationRunningCancel
            // 
            resources.ApplyResources(this.btnCalibrationRunningCancel, "btnCalibrationRunningCancel");
            this.btnCalibrationRunningCancel.Name = "btnCalibrationRunningCancel";
            this.btnCalibrationRunningCancel.UseVisualStyleBackColor = true;
            this.btnCalibrationRunningCancel.Click += new System.EventHandler(this.btnCalibrationRunningCancel_Click);
            // 
            // pbxCalibrationRunningBackground
            // 
            this.pbxCalibrationRunningBackground.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pbxCalibrationRunningBackground.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.InteractionPanelBackground;
            resources.ApplyResources(this.pbxCalibrationRunningBackground, "pbxCalibrationRunningBackground");
            this.pbxCalibrationRunningBackground.Name = "pbxCalibrationRunningBackground";
            this.pbxCalibrationRunningBackground.TabStop = false;
            // 
            // bgwOnLoad
            // 
            this.bgwOnLoad.WorkerReportsProgress = true;
            this.bgwOnLoad.WorkerSupportsCancellation = true;
            this.bgwOnLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwOnLoad_DoWork);
            this.bgwOnLoad.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.bgwOnLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwOnLoad_RunWorkerCompleted);
            // 
            // panelWaitingForEnabledDrive
            // 
            this.panelWaitingForEnabledDrive.Controls.Add(this.btnStart);
            this.panelWaitingForEnabledDrive.Controls.Add(this.pbxWaitingForEnabledDrive);
            this.panelWaitingForEnabledDrive.Controls.Add(this.lblWaitingForEnabledDrive);
            this.panelWaitingForEnabledDrive.Controls.Add(this.btnWaitingForEnabledDriveCancel);
            this.panelWaitingForEnabledDrive.Controls.Add(this.pbxWaitingForEnabledDriveBackground);
            resources.ApplyResources(this.panelWaitingForEnabledDrive, "panelWaitingForEnabledDrive");
            this.panelWaitingForEnabledDrive.Name = "panelWaitingForEnabledDrive";
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // pbxWaitingForEnabledDrive
            // 
            this.pbxWaitingForEnabledDrive.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.pbxWaitingForEnabledDrive, "pbxWaitingForEnabledDrive");
            this.pbxWaitingForEnabledDrive.Name = "pbxWaitingForEnabledDrive";
            this.pbxWaitingForEnabledDrive.TabStop = false;
            // 
            // lblWaitingForEnabledDrive
            // 
            this.lblWaitingForEnabledDrive.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblWaitingForEnabledDrive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblWaitingForEnabledDrive, "lblWaitingForEnabledDrive");
            this.lblWaitingForEnabledDrive.Name = "lblWaitingForEnabledDrive";
            // 
            // btnWaitingForEnabledDriveCancel
            // 
            resources.ApplyResources(this.btnWaitingForEnabledDriveCancel, "btnWaitingForEnabledDriveCancel");
            this.btnWaitingForEnabledDriveCancel.Name = "btnWaitingForEnabledDriveCancel";
            this.btnWaitingForEnabledDriveCancel.UseVisualStyleBackColor = true;
            this.btnWaitingForEnabledDriveCancel.Click += new System.EventHandler(this.btnWaitingForEnabledDriveCancel_Click);
            // 
            // pbxWaitingForEnabledDriveBackground
            // 
            this.pbxWaitingForEnabledDriveBackground.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pbxWaitingForEnabledDriveBackground.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.InteractionPanelBackground;
            resources.ApplyResources(this.pbxWaitingForEnabledDriveBackground, "pbxWaitingForEnabledDriveBackground");
            this.pbxWaitingForEnabledDriveBackground.Name = "pbxWaitingForEnabledDriveBackground";
            this.pbxWaitingForEnabledDriveBackground.TabStop = false;
            // 
            // bgwWaitingForEnabledDrive
            // 
            this.bgwWaitingForEnabledDrive.WorkerReportsProgress = true;
            this.bgwWaitingForEnabledDrive.WorkerSupportsCancellation = true;
            this.bgwWaitingForEnabledDrive.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwWaitingForEnabledDrive_DoWork);
            this.bgwWaitingForEnabledDrive.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            this.bgwWaitingForEnabledDrive.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwWaitingForEnabledDrive_RunWorkerCompleted);
            // 
            // bgwWaitingForControllerInhibit
            // 
            this.bgwWaitingForControllerInhibit.WorkerReportsProgress = true;
            this.bgwWaitingForControllerInhibit.WorkerSupportsCancellation = true;
            this.bgwWaitingForControllerInhibit.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerProgressChanged);
            // 
            // IdentifyMotorParameterWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.panelWaitingForEnabledDrive);
            this.Controls.Add(this.panelConfirmRatedValues);
            this.Controls.Add(this.panelCompleted);
            this.Controls.Add(this.panelCalibrationRunning);
            this.Controls.Add(this.lblProtocol);
            this.Controls.Add(this.rtbxProtocol);
            this.Controls.Add(this.panelStepList);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "IdentifyMotorParameterWizardForm";
            this.Load += new System.EventHandler(this.IdentifyMotorParameterWizardForm_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.panelCompleted.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCompleted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1Background)).EndInit();
            this.panelConfirmRatedValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmRatedValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxConfirmRatedValuesBackground)).EndInit();
            this.panelCalibrationRunning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCalibrationRunningBackground)).EndInit();
            this.panelWaitingForEnabledDrive.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxWaitingForEnabledDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWaitingForEnabledDriveBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Index of the highlighted step row. It starts at 0 and is written only by the ActiveStep
        /// setter.
        /// </summary>
        private Int32 activeStep;
        /// <summary>
        /// Null until the first AddToStepList call creates it. Its order matches the StepIndex
        /// constants.
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Forms.Panel> stepListPanelList;

        /// <summary>
        /// Owns the context menu created with it and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Panel panelStepList;
        /// <summary>
        /// Read-only log box. RefreshRtfBox replaces its whole RTF on every refresh, and the
        /// context menu copies from it.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbxProtocol;
        private System.Windows.Forms.Label lblProtocol;
        /// <summary>
        /// Shown at the end of the run, or by ShowPanelCompletedWithoutSuccess as soon as any step
        /// fails.
        /// </summary>
        private System.Windows.Forms.Panel panelCompleted;
        /// <summary>
        /// Marquee progress bar in the status strip, visible only during the running step.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        /// <summary>
        /// Each worker has its own DoWork, a shared ProgressChanged handler and its own completed
        /// handler, which starts the next worker.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwPreparation;
        private System.ComponentModel.BackgroundWorker bgwStartCalibration;
        private System.ComponentModel.BackgroundWorker bgwCalibrationRunning;
        private System.ComponentModel.BackgroundWorker bgwFinish;
        private System.Windows.Forms.Button btnCompletedClose;
        /// <summary>
        /// Made visible by bgwOnLoad's completed handler and hidden again on Yes.
        /// </summary>
        private System.Windows.Forms.Panel panelConfirmRatedValues;
        private System.Windows.Forms.Label lblConfirmRatedValues;
        private System.Windows.Forms.Button btnConfirmRatedValuesYes;
        private System.Windows.Forms.Button btnConfirmRatedValuesNo;
        /// <summary>
        /// Shown when the running step starts and hidden in its completed handler; its Cancel
        /// button requests cancellation.
        /// </summary>
        private System.Windows.Forms.Panel panelCalibrationRunning;
        private System.Windows.Forms.Button btnCalibrationRunningCancel;
        private System.Windows.Forms.PictureBox pbxConfirmRatedValues;
        private System.Windows.Forms.PictureBox pbxConfirmRatedValuesBackground;
        private System.Windows.Forms.RichTextBox rtbxConfirmRatedValues;
        private System.Windows.Forms.PictureBox pbxCalibrationRunningBackground;
        private System.Windows.Forms.PictureBox pbxInteraction1Background;
        private System.Windows.Forms.PictureBox pbxCompleted;
        private System.Windows.Forms.Label lblCompleted;
        private System.Windows.Forms.RichTextBox rtbxCompleted;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.Label lblCalibrationRunning;
        /// <summary>
        /// Writes the confirmation prompt to the log; its completion reveals the confirm panel.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwOnLoad;
        /// <summary>
        /// Shown only in energized runs while the waiting worker polls, and hidden in that worker's
        /// completed handler.
        /// </summary>
        private System.Windows.Forms.Panel panelWaitingForEnabledDrive;
        private System.Windows.Forms.Label lblWaitingForEnabledDrive;
        private System.Windows.Forms.Button btnWaitingForEnabledDriveCancel;
        private System.Windows.Forms.PictureBox pbxWaitingForEnabledDriveBackground;
        private System.ComponentModel.BackgroundWorker bgwWaitingForEnabledDrive;
        private System.ComponentModel.BackgroundWorker bgwWaitingForControllerInhibit;
        private System.Windows.Forms.PictureBox pbxWaitingForEnabledDrive;
        /// <summary>
        /// Shown and enabled only in the 282B.1 branches for 0 and 1 when 2822.31 was readable at
        /// Initialize.
        /// </summary>
        private System.Windows.Forms.Button btnStart;

        #endregion
    }
}
