/*
 * Runs a device's motor parameter identification as a six-step wizard, with each step's work done
 * on its own BackgroundWorker. Each worker's completion handler runs on the UI thread and either
 * shows an interaction panel that waits for a button or starts the next worker. Step 1 checks
 * status words, step 3 saves and overwrites three settings, and step 4 enables the drive through
 * the control word and polls the identification status. Step 5 disables the drive, restores saved
 * values and copies identified motor data, and step 6 optionally restores cyclic control and shows
 * the outcome. The "Before" values and "WasModified" flags carry state from the set-up steps to
 * the restore steps, every access is logged in one shared WizardReport, and Initialize must run
 * before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
  /// <summary>
  /// This form is used to make a wizard which lead the user thru a sequence of steps with screens which
  /// use pictures/icons to ask for acceptance, inform the user about wizard steps and display messages.
  /// </summary>
  public class IdentifyMotorParameterWizardForm : Form
	{
    #region member variables

	  /// <summary>
	  /// Fetched from SystemManager in Initialize; every read, write, parse and value creation in
	  /// this form goes through it.
	  /// </summary>
	  private IIndexParameterManager indexParameterManager;
    private IDevice                myDevice;
    /// <summary>
    /// Added to each base index resolved in Initialize and ReadBackMotorIdentificationResult; with
    /// offset 0x800, for example, 0x2824 becomes 0x3024.
    /// </summary>
    private int                    myOffset;

	  /// <summary>
	  /// Written with 6, 7 and 15 in step 4 and with 0 at the start of step 5.
	  /// </summary>
	  private IIndexParameter        driveControlWordParameter;
	  private IIndexParameter        driveStatusWordParameter;

	  private IIndexParameter        cyclicControlActivationParameter;
	  /// <summary>
	  /// Read in step 3; step 6 writes it back only if the flag below is set and the user pressed
	  /// Yes on panel 5.
	  /// </summary>
	  private byte                   cyclicControlActivationBefore;
	  /// <summary>
	  /// Set only after the write of 0 succeeded, so a failed write leaves nothing to restore and
	  /// panel 5 is never shown.
	  /// </summary>
	  private bool                   cyclicControlActivationWasModified;
	  /// <summary>
	  /// Set only by the Yes button on panel 5.
	  /// </summary>
	  private bool                   userWantsToActivateCyclicControl;                        // after Identification: restore CyclicControl?

	  private IIndexParameter        driveModeSelectionParameter;
	  private byte                   driveModeSelectionBefore;
	  /// <summary>
	  /// Step 3 writes this only when the current selection differs; step 5 then writes
	  /// driveModeSelectionBefore back.
	  /// </summary>
	  private const byte             RequestedDriveMode = (byte)9;
	  private bool                   driveModeSelectionWasModified;

	  private IIndexParameter        identificationStatusWordParameter;

	  private IIndexParameter        brakeIdentificationStatusParameter;
	  /// <summary>
	  /// Read in step 1; the value 2 or 3 decides brake handling without asking, any other value
	  /// makes the wizard ask the user on panel 7.
	  /// </summary>
	  private UInt16                 brakeIdentificationStatus;                               // Idle=0, Running=1, Finished=2, BrakeDetected=3

	  private IIndexParameter        brakeOperationModeParameter;                             // "Manual Brake Release Mode" for BrakeInit execution
	  private byte                   brakeOperationModeBefore;
	  private bool                   brakeOperationModeWasModified;
    /// <summary>
    /// Set from the brake identification status or the panel 7 answer; it chooses whether panel 2
    /// asks for brake release and whether step 3 wants brake mode 0 (brake) or 1 (no brake).
    /// </summary>
    private bool                   brakeExists;

	  private IIndexParameter        enableInverterCommandParameter;
	  private byte                   enableInverterCommandBefore;
	  private bool                   enableInverterCommandWasModified;

	  /// <summary>
	  /// True only while step 4 polls the identification status; while true, progress reports show
	  /// panel 4 and the progress bar instead of refreshing the protocol box.
	  /// </summary>
	  private bool                   waitingForIdentificationFinished;

	  /// <summary>
	  /// Shared by the worker threads, which append to it, and the UI-thread handlers, which render
	  /// it and branch on its step result and error count.
	  /// </summary>
	  private WizardReport           wizardReport;

	  /// <summary>
	  /// Decides whether an abort in step 3 or a Cancel on panel 3 still runs post-processing to
	  /// restore written values, or ends the wizard at once.
	  /// </summary>
	  private bool                   atLeastOneParameterValueWasWritten;

    #endregion member variables

    #region constructor
    
    /// <summary>
    /// Creates new instance of this form.
    /// </summary>
    public IdentifyMotorParameterWizardForm()
    {
      InitializeComponent();

      FormLayout.InitializeCommonDialog(this, false);

      // Panel 1 starts as info with empty text; ShowPanelInteraction1_NotCompleted and the step 6
      // completion handler replace both.
      pbxInteraction1.Image     = CommonResources.ImageInfo;
      rtbxInteraction1.Text     = string.Empty;

      pbxInteraction2.Image     = CommonResources.ImageQuestion;
      rtbxInteraction2.Text     = Resource.RichTextBoxContentReleaseBrake;

      pbxInteraction3.Image     = CommonResources.ImageWarning;
      rtbxInteraction3.Text     = Resource.RichTextBoxContentStartIdentification;

      pbxInteraction5.Image     = CommonResources.ImageQuestion;
      rtbxInteraction5.Text     = Resource.RichTextBoxContentReactivateDeviceControlViaPDO;

      pbxInteraction7.Image     = CommonResources.ImageQuestion;
      rtbxInteraction7.Text     = string.Empty;
    }

    #endregion constructor

    #region public

    /// <summary>
    /// The initialize method must be called after this form has be instantiated and 
    /// parameters for the wizard are given.
    /// </summary>
    public void Initialize(IDevice device, int offset)
    {
      // Store current culture:
      myCurrentCulture   = Thread.CurrentThread.CurrentCulture;
      // Both cultures are copied back onto the worker thread at the start of every DoWork, because
      // DoWork runs on a pool thread whose cultures need not match the UI thread, and the Resource
      // strings are looked up with the current UI culture.
      myCurrentUiCulture = Thread.CurrentThread.CurrentUICulture;

      myDevice = device;
      myOffset = offset;

      // The manager is taken as returned; no null check follows, so a missing service fails at the
      // first GetIndexParameter call.
      indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

      tracing = SystemManager.GetTracing(this);

      // Each parameter object is resolved once here as base index plus myOffset and a fixed
      // subindex, and is reused by all steps.
      driveControlWordParameter      = indexParameterManager.GetIndexParameter(myDevice, 0x6060 + myOffset, 0);        
      driveStatusWordParameter       = indexParameterManager.GetIndexParameter(myDevice, 0x6061 + myOffset, 0); 

      cyclicControlActivationParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2824 + myOffset, 0);
      driveModeSelectionParameter      = indexParameterManager.GetIndexParameter(myDevice, 0x2825 + myOffset, 0);
      identificationStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2832 + myOffset, 0);
      // Subindices 4 and 1 of the same base object are the brake identification status and the
      // brake operation mode read and written later.
      brakeIdentificationStatusParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2820 + myOffset, 4);
      brakeOperationModeParameter        = indexParameterManager.GetIndexParameter(myDevice, 0x2820 + myOffset, 1);
      enableInverterCommandParameter     = indexParameterManager.GetIndexParameter(myDevice, 0x2822 + myOffset, 1);

      
      wizardReport = new WizardReport(Thread.CurrentThread.CurrentCulture, 1000, 1900, 6000, 7000);

      // The panels are added in this order, so list index n equals the StepIndex constant n;
      // ActiveStep depends on this match.
      AddToStepList(Resource.StepTextPreparation);
      AddToStepList(Resource.StepTextReleaseBrake);
      AddToStepList(Resource.StepTextStartIdentification);
      AddToStepList(Resource.StepTextIdentificationRunning);
      AddToStepList(Resource.StepTextPostProcessing);
      AddToStepList(Resource.StepTextFinish);

      // Opens the preparation step in the report; the step 1 DoWork finishes it with FinishStep or
      // aborts it.
      wizardReport.ReportNewStep(Resource.StepTextPreparation);

      // The ActiveStep setter indexes stepListPanelList at the old and new index, so it only works
      // after the AddToStepList calls; activeStep starts at 0, so this first call recolors panel 0
      // twice.
      ActiveStep = StepIndexPreparation;
    }
    #endregion public

    #region private

    /// <summary>
    /// Starts the wizard processing when the form is loaded.
    /// </summary>
    private void IdentifyMotorParameterWizardForm_Load(object sender, EventArgs e)
    {
      // Reset here. Step 4, or a step 3 abort after a write, overwrites it with the error count reached before post-processing, and
      // step 6 reads it.
      countOfErrorsBeforePostProcessing = 0;

      // Starts step 1; Initialize must have run, because DoWork uses the parameters, the tracing
      // and the report set there.
      backgroundWorker1.RunWorkerAsync();
    }

    #region STEP LIST 

    #region private member variables

    /// <summary>
    /// These values must match the order of the AddToStepList calls in Initialize.
    /// </summary>
    private const int StepIndexPreparation        = 0;
    private const int StepIndexBrake              = 1;
    private const int StepIndexStartIdentification = 2;
    private const int StepIndexIdentificationRunning = 3;
    private const int StepIndexPostProcessing     = 4;
    private const int StepIndexFinish             = 5;
    
    private ITracing tracing;
    /// <summary>
    /// Copied from RecentStepResult when step 4 completes; step 5 copies identified motor data only
    /// when it is Finished. It is never assigned on paths that skip step 4.
    /// </summary>
    private WizardReportResult identificationRunningResult;
    private CultureInfo myCurrentCulture, myCurrentUiCulture;
    /// <summary>
    /// Compared with OverallErrorsCount in step 6 to tell errors raised during post-processing from
    /// errors raised before it.
    /// </summary>
    private int countOfErrorsBeforePostProcessing;

    private const int StepListPanelVerticalBorderWidth  = 5;     // the distance between the panel list and the border of the panel surrounding it
    private const int StepListPanelHorizontalBorderWidth = 3;
    private const int SingleStepPanelHeight             = 33;    // the height of a single step panel within the step list panel

    /// <summary>
    /// Index of the highlighted step panel; only the ActiveStep setter changes it.
    /// </summary>
    private int activeStep;
    /// <summary>
    /// Created by the first AddToStepList call and holds the panels in step order.
    /// </summary>
    private List<Panel> stepListPanelList;
    
    #endregion private member variables

    #region private methods

    /// <summary>
    /// Adds a step to the list of steps.
    /// </summary>
    private void AddToStepList(string text)
    {
      // Lazy creation lets AddToStepList be the only place that builds the list.
      if (stepListPanelList == null)
      {
        stepListPanelList = new List<Panel>();
      }

      Panel newStepPanel = new Panel();
      // Panels are stacked by count: y = 5 + count * 33, so the third step (count 2) sits at y =
      // 71, and x is always 3.
      newStepPanel.Location = new Point(StepListPanelHorizontalBorderWidth, StepListPanelVerticalBorderWidth + stepListPanelList.Count * SingleStepPanelHeight);
      newStepPanel.Name = "panel" + stepListPanelList.Count.ToString();
      // Width leaves 3 pixels on each side plus one more; for a 200 pixel wide step list panel the
      // step panel is 193 wide.
      newStepPanel.Size = new Size(panelStepList.Width - 2 * StepListPanelHorizontalBorderWidth - 1, SingleStepPanelHeight);
      stepListPanelList.Add(newStepPanel);
      panelStepList.Controls.Add(newStepPanel);

      Label newStepLabel = new Label();
      newStepLabel.AutoSize = false;
      newStepLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      newStepLabel.Location = new System.Drawing.Point(0, 0);
      // Count - 1 is the index of the panel just added, so label and panel names carry the same
      // number, e.g. panel2 and label2.
      newStepLabel.Name = "label" + Convert.ToString(stepListPanelList.Count - 1, CultureInfo.InvariantCulture);
      newStepLabel.TabIndex = 0;
      newStepLabel.Text = text;
      newStepLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      newStepLabel.ForeColor = Color.White;
      // The font is fixed here and does not follow the form's font.
      newStepLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

      newStepPanel.Controls.Add(newStepLabel);
    }

    /// <summary>
    /// Sets the active step and highlights it in the step list.
    /// </summary>
    private int ActiveStep
    {
      // differences to BasicWizardForm: for each index of stepListPanelList - not for at most 6 steps
      set
      {
        // The old panel takes the list background again before the index moves, so one panel at
        // most is highlighted; a value outside 0 to count - 1 throws from the list indexer.
        stepListPanelList[activeStep].BackColor = panelStepList.BackColor;
        activeStep = value;
        stepListPanelList[activeStep].BackColor = System.Drawing.Color.DodgerBlue;
      }
    }
    #endregion private methods
    #endregion STEP LIST

    #region event handlers - wizard steps

    #region  1
    /// <summary>
    /// Start of wizard processing.
    /// Check preconditions, that the parameter identification can be executed.
    /// </summary>
    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
    {
      // Restores the UI thread's cultures stored in Initialize onto this worker thread.
      Thread.CurrentThread.CurrentCulture   = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker1.ReportProgress(0, wizardReport);

      // Read retries up to five times and returns the last result, so HasError here means all
      // tries failed.
      IParameterResult result = Read(tracing, indexParameterManager, driveStatusWordParameter);

      if (result.HasError)
      {
        // A failed read is logged with a null value; returning early skips the
        // FinishStep(Finished) at the end, and the completion handler branches on
        // RecentStepResult.
        wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
        return;
      }

      wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, result.ParameterValue);
      
      UInt16 driveStatusWord;
      try
      {
        // A value that is not numeric or falls outside the UInt16 range ends up in the catch below
        // and aborts the step.
        driveStatusWord = Convert.ToUInt16(result.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
        return;
      }

      // Passes when bit 6 (0x40) is set, or when none of bits 0 to 3 and 6 (mask 0x4f) are set;
      // 0x0040 and 0x0000 pass, while 0x0021 fails because bit 6 is clear and 0x21 & 0x4f = 0x01.
      if (((driveStatusWord & (1 << 6)) != (1 << 6)) && ((driveStatusWord & 0x4f) != 0))           // init state or fault state are allowed
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.DriveIsNotInStatusSwitchOnDisabled, Resource.IdentificationAborted);
        return;
      }

      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker1.ReportProgress(0, wizardReport);

      result = Read(tracing, indexParameterManager, identificationStatusWordParameter);

      if (result.HasError)
      {
        wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
        return;
      }

      wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, result.ParameterValue);
      
      UInt16 identificationStatus;
      try
      {
        identificationStatus = Convert.ToUInt16(result.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
        return;
      }

      // Bit 1 set aborts here; the polling loop in step 4 treats the same bit as still running.
      if ((identificationStatus & (1 << 1)) == (1 << 1))
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.IdentificationAlreadyRunning, Resource.IdentificationAborted);
        return;
      }
      
      // report progress for refreshing the display after selecting "cancel" button ...
      backgroundWorker1.ReportProgress(0, wizardReport);

      result = Read(tracing, indexParameterManager, brakeIdentificationStatusParameter);

      if (result.HasError)
      {
        wizardReport.ReportParameterAccess(Resource.Read, brakeIdentificationStatusParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
        return;
      }

      wizardReport.ReportParameterAccess(Resource.Read, brakeIdentificationStatusParameter, result.ParameterValue);
      
      try
      {
        // Stored in a field, not a local, because the step 1 completion handler and the step 2
        // DoWork read it.
        brakeIdentificationStatus = Convert.ToUInt16(result.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
        return;
      }

      // Reached only when all three reads and conversions succeeded.
      wizardReport.FinishStep(WizardReportResult.Finished);
    }

    /// <summary>
    /// Error display/ continue wizard with 2 
    /// </summary>
    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Any step 1 abort ends the wizard here; nothing has been written yet, so no post-processing
      // is needed.
      if (WizardReportResult.Finished != wizardReport.RecentStepResult)
      {
        ShowPanelInteraction1_NotCompleted();
        return;
      }

      wizardReport.ReportNewStep(Resource.StepTextReleaseBrake);
      ActiveStep = StepIndexBrake;

      // Only 2 and 3 decide the brake question automatically; 0, 1 or any other value falls
      // through to panel 7 and waits for the user.
      if (2 == brakeIdentificationStatus)             // no brake was detected by inverter
      {
        brakeExists = false;
        backgroundWorker2.RunWorkerAsync();              // goto Step 2 (release brake)
        return;
      }
      if (3 == brakeIdentificationStatus)             // brake was detected by inverter
      {
        brakeExists = true;
        backgroundWorker2.RunWorkerAsync();              // goto Step 2 (release brake)
        return;
      }
      wizardReport.ReportLine(Resource.CurrentlyItIsUnknownIfABrakeExists);
      wizardReport.ReportLine(Resource.IsThereABrake);
      // A refresh is needed here because no worker is running to raise ProgressChanged until a
      // panel 7 button starts step 2.
      RefreshRtfBox();

      panelInteraction7.Visible = true;
    }

    /// <summary>
    /// Both panel 7 handlers only set brakeExists and start step 2; step 2 then logs the user's
    /// answer.
    /// </summary>
    private void btnInteraction7Yes_Click(object sender, EventArgs e)
    {
      panelInteraction7.Visible = false;
      brakeExists = true;
      backgroundWorker2.RunWorkerAsync();              // goto Step 2 (release brake)
    }

    private void btnInteraction7No_Click(object sender, EventArgs e)
    {
      panelInteraction7.Visible = false;
      brakeExists = false;
      backgroundWorker2.RunWorkerAsync();              // goto Step 2 (release brake)
    }
    #endregion

    #region  2
    /// <summary>
    /// Step 2 only writes explanatory lines to the report; it reads and writes nothing on the
    /// device.
    /// </summary>
    private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
    {
      Thread.CurrentThread.CurrentCulture   = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;
      
      backgroundWorker2.ReportProgress(0, wizardReport);               

      // The inverter's own detection wins over brakeExists: with status 2 or 3 the first two
      // branches are taken whatever brakeExists holds.
      if (2 == brakeIdentificationStatus)             // no brake was detected by inverter
      {
        wizardReport.ReportLine(Resource.BrakeDetectionWasAlreadyExecutedByInverter);
        wizardReport.ReportLine(Resource.NoBrakeWasDetected);
        wizardReport.ReportLine(Resource.ReleasingTheBrakeDuringIdentificationWillBeSkipped);
      }
      else if (3 == brakeIdentificationStatus)        // brake was detected by inverter
      {
        wizardReport.ReportLine(Resource.BrakeDetectionWasAlreadyExecutedByInverter);
        wizardReport.ReportLine(Resource.BrakeWasDetected);
        wizardReport.ReportLine(Resource.ExecutingMotorParameterIdentificationRequiresReleasingTheBrake);
      }
      else if (this.brakeExists == true)
      {
        wizardReport.ReportLine(Resource.UserStatedThatThereIsABrake);
        wizardReport.ReportLine(Resource.ExecutingMotorParameterIdentificationRequiresReleasingTheBrake);
      }
      else
      {
        wizardReport.ReportLine(Resource.UserStatedThatThereIsNoBrake);
        wizardReport.ReportLine(Resource.ReleasingTheBrakeDuringIdentificationWillBeSkipped);
      }
    }

    private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // The step is finished here before the user answers; btnInteraction2OK_Click logs its line
      // and calls FinishStep again before opening step 3.
      wizardReport.FinishStep(WizardReportResult.Finished);   

      // With a brake the user must confirm release on panel 2 first; without one, step 3 starts at
      // once.
      if (this.brakeExists == true)
      {
        panelInteraction2.Visible = true;              // Process interactions 2
        RefreshRtfBox();
      }
      else
      {
        wizardReport.ReportNewStep(Resource.StepTextStartIdentification);
        ActiveStep = StepIndexStartIdentification;

        backgroundWorker3.RunWorkerAsync();               // goto Step 3 (write cyclic control)
      }
    }

    /// <summary>
    /// Hides panel 2 and moves to step 3 on the UI thread; the highlighted step changes before the
    /// worker starts.
    /// </summary>
    private void btnInteraction2OK_Click(object sender, EventArgs e)
    {
      panelInteraction2.Visible = false;

      wizardReport.ReportLine(Resource.UserConfirmedReleasingTheBrakeAutomatically);
    
      wizardReport.FinishStep(WizardReportResult.Finished);   

      wizardReport.ReportNewStep(Resource.StepTextStartIdentification);
      ActiveStep = StepIndexStartIdentification;

      backgroundWorker3.RunWorkerAsync();
    }

    private void btnInteraction2Cancel_Click(object sender, EventArgs e)
    {
      // Closing here is possible without restoring anything, because no device value has been
      // written before step 3.
      DialogResult = DialogResult.Cancel;
    }
    #endregion

    #region  3
    /// <summary>
    /// Step 3 saves and overwrites cyclic control activation, brake mode and drive mode, in that
    /// order, so a later failure still leaves earlier changes flagged for restore.
    /// </summary>
    private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
    {
      Thread.CurrentThread.CurrentCulture   = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;
      
      // Progress reports only refresh the protocol box here, since
      // waitingForIdentificationFinished is false outside step 4's polling.
      backgroundWorker3.ReportProgress(0, wizardReport);

      IParameterResult result;

      #region cyclic control

	    result = Read(tracing, indexParameterManager, cyclicControlActivationParameter);                        
	    if (result.HasError)
	    {
		    wizardReport.ReportParameterAccess(Resource.Read, cyclicControlActivationParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
		    return;
	    }

	    wizardReport.ReportParameterAccess(Resource.Read, cyclicControlActivationParameter, result.ParameterValue);

      try
      {
        // The saved value is what step 6 writes back, so it is kept in a field rather than a
        // local.
        cyclicControlActivationBefore = Convert.ToByte(result.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
        return;
      }
   
	    // Only a non-zero value is overwritten with 0; a value of 0 is left alone and never
	    // restored.
	    if (cyclicControlActivationBefore != 0)    
	    {
        IParseResult res = indexParameterManager.Parse(cyclicControlActivationParameter, @"0", CultureInfo.InvariantCulture);
        wizardReport.ReportParameterAccess(Resource.Write, cyclicControlActivationParameter, res.Value);
        result = Write(tracing, indexParameterManager, res.Value);
		    if (result.HasError)
		    {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, result.Error, Resource.IdentificationAborted);
			    return;
		    }
        // Both flags are set only after a successful write; a failed write returns before them, so
        // that parameter is not restored later.
        cyclicControlActivationWasModified = true;  
        atLeastOneParameterValueWasWritten = true;
	    }

      #endregion cyclic control

    
      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker3.ReportProgress(0, wizardReport);

      #region brake control

	    result = Read(tracing, indexParameterManager, brakeOperationModeParameter);                        
	    if (result.HasError)
	    {
		    wizardReport.ReportParameterAccess(Resource.Read, brakeOperationModeParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
		    return;
	    }

	    wizardReport.ReportParameterAccess(Resource.Read, brakeOperationModeParameter, result.ParameterValue);
      try
      {
        brakeOperationModeBefore = Convert.ToByte(result.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
        return;
      }

      // With a brake the target mode is 0, without a brake it is 1; a write happens only when the
      // current mode differs, e.g. brake present and mode 1 writes 0, brake present and mode 0
      // writes nothing.
      if (this.brakeExists == true && brakeOperationModeBefore != (byte)0)                 // there is a brake
	    {
        IParseResult res = indexParameterManager.Parse(brakeOperationModeParameter, @"0", CultureInfo.InvariantCulture);
        wizardReport.ReportParameterAccess(Resource.Write, brakeOperationModeParameter, res.Value);

        result = Write(tracing, indexParameterManager, res.Value);
		    if (result.HasError)
		    {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, result.Error, Resource.IdentificationAborted);
			    return;
		    } 
        brakeOperationModeWasModified = true;
        atLeastOneParameterValueWasWritten = true;
      }
      else if (this.brakeExists == false && brakeOperationModeBefore != (byte)1)                    // there is no brake
	    {
     	  IParseResult res = indexParameterManager.Parse(brakeOperationModeParameter, @"1", CultureInfo.InvariantCulture);
		    wizardReport.ReportParameterAccess(Resource.Write, brakeOperationModeParameter, res.Value);

       result = Write(tracing, indexParameterManager, res.Value);
		    if (result.HasError)
		    {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, result.Error, Resource.IdentificationAborted);
			    return;
		    } 
        brakeOperationModeWasModified = true;
        atLeastOneParameterValueWasWritten = true;
	    }

      #endregion brake control

      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker3.ReportProgress(0, wizardReport);

      #region drive mode

      result = Read(tracing, indexParameterManager, driveModeSelectionParameter);                                   
      if (result.HasError)
      {
        wizardReport.ReportParameterAccess(Resource.Read, driveModeSelectionParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
        return;
      }

      wizardReport.ReportParameterAccess(Resource.Read, driveModeSelectionParameter, result.ParameterValue);
      try
      {
        driveModeSelectionBefore = Convert.ToByte(result.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
        return;
      }

      // With a current selection of 3, for example, 9 is written here and 3 restored in step 5;
      // with 9 nothing is written or restored.
      if (driveModeSelectionBefore != RequestedDriveMode)
      {
        IParseResult res = indexParameterManager.Parse(driveModeSelectionParameter, RequestedDriveMode.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        wizardReport.ReportParameterAccess(Resource.Write, driveModeSelectionParameter, res.Value);

        result = Write(tracing, indexParameterManager, res.Value);
        if (result.HasError)
        {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, result.Error, Resource.IdentificationAborted);
          return;
        }
        driveModeSelectionWasModified = true;   
        atLeastOneParameterValueWasWritten = true;
      }

      #endregion

      // Reached only when every read, conversion and needed write in this step succeeded.
      wizardReport.FinishStep(WizardReportResult.Finished);   
    }

    private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Success asks the user on panel 3 whether to start identification; step 4 runs only after
      // OK.
      if (wizardReport.RecentStepResult == WizardReportResult.Finished)
      {
        panelInteraction3.Visible = true;              // Process interactions 3
        RefreshRtfBox();
      }
      else
      {
        // After an abort, any successful write sends the wizard to post-processing so the changed
        // values are restored.
        if (atLeastOneParameterValueWasWritten == true)
        {
          wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
          ActiveStep = StepIndexPostProcessing;
          // Captured before post-processing adds its own errors; e.g. one write error here gives
          // 1, so step 6 reports the wizard as not completed.
          countOfErrorsBeforePostProcessing = wizardReport.OverallErrorsCount;
          backgroundWorker5.RunWorkerAsync();                // goto Step 5 (post processing)
        }
        else
        {
          // Show Panel Interaction 1 with Warning
          ShowPanelInteraction1_NotCompleted();
        }
      }
    }

    private void btnInteraction3OK_Click(object sender, EventArgs e)
    {
      panelInteraction3.Visible = false;

      wizardReport.ReportNewStep(Resource.StepTextIdentificationRunning);
      ActiveStep = StepIndexIdentificationRunning;

      // Step 4 enables the drive and polls the identification result; its completion handler
      // always goes on to post-processing.
      backgroundWorker4.RunWorkerAsync();                  // goto Step 4 (start identification and observe identification status)
    }

    private void btnInteraction3Cancel_Click(object sender, EventArgs e)
    {
      // With writes, the user abort is logged and post-processing restores values;
      // countOfErrorsBeforePostProcessing keeps its 0 from Load, and step 6 also checks
      // AbortedByUserRequest.
      if (atLeastOneParameterValueWasWritten == true)
      {
        panelInteraction3.Visible = false;

        wizardReport.ReportUserAbortRequest(Resource.UserRefusedStartingTheMotorParameterIdentification);

        wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
        ActiveStep = StepIndexPostProcessing;
        backgroundWorker5.RunWorkerAsync();                // goto Step 5 (post processing)
      }
      else
      {
        // No value was changed, so the dialog closes directly.
        DialogResult = DialogResult.Cancel;
      }
    }
    #endregion

    #region 4
    private void backgroundWorker4_DoWork(object sender, DoWorkEventArgs e)
    {
      Thread.CurrentThread.CurrentCulture   = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      // Reset so progress reports during the enable sequence refresh the protocol box instead of
      // showing panel 4.
      waitingForIdentificationFinished = false;

      IParameterValue conv;
      IParseResult    res;
      IParameterResult writeResult;

      wizardReport.ReportLine(Resource.EnablingTheController);

      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker4.ReportProgress(0, wizardReport);
      
      IParameterResult result = Read(tracing, indexParameterManager, enableInverterCommandParameter);
      
      if (result.HasError)
      {
        wizardReport.ReportParameterAccess(Resource.Read, enableInverterCommandParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
        return;
      }

      wizardReport.ReportParameterAccess(Resource.Read, enableInverterCommandParameter, result.ParameterValue);

      try
      {
        enableInverterCommandBefore = Convert.ToByte(result.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
        return;
      }

      // Only a value other than 1 is overwritten; step 5 restores enableInverterCommandBefore when
      // the flag is set.
      if (enableInverterCommandBefore != 1)
      {
	      res = indexParameterManager.Parse(enableInverterCommandParameter, "1", CultureInfo.InvariantCulture);
        wizardReport.ReportParameterAccess(Resource.Write, enableInverterCommandParameter, res.Value);

        writeResult = Write(tracing, indexParameterManager, res.Value);
	      if (writeResult.HasError)
	      {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, writeResult.Error, Resource.IdentificationAborted);
		      return;
	      }
        enableInverterCommandWasModified = true;
        atLeastOneParameterValueWasWritten = true;
      }

	    // Step 1: Set in CTRL: "Enabled" = 0
      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker4.ReportProgress(0, wizardReport);

      // The control word goes 6, then 7, then 15, each write followed by a wait for status bits
      // 0x21, 0x23 and 0x27; any failed write or wait aborts, and the completion handler still
      // runs post-processing, which writes 0.
      conv = indexParameterManager.Parse(driveControlWordParameter, @"6", CultureInfo.InvariantCulture).Value;

      // Write updated information to log:
      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, conv);

      // Write to parameter
      writeResult = Write(tracing, indexParameterManager, conv);
      if (writeResult.HasError)
      {
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, writeResult.Error, Resource.IdentificationAborted);
        return;
      }

	    // Step 2: Wait until status word = ReadyToSwitchOn
      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker4.ReportProgress(0, wizardReport);

      UInt16 status = 0x21;
      // The wait needs every bit of the mask: 0x21 means bits 0 and 5 must both be set.
      if (WaitForStatusWordValue(status) == false)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.DriveCouldNotBeSetToStatusReadyToSwitchOn, Resource.IdentificationAborted);
        return;
      }

      // Write updated information to log:
      conv = indexParameterManager.Parse(driveStatusWordParameter, status.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
      // The logged read value is parsed from the mask, not the status word the wait actually read.
      wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, conv);

	    // Step 3: Set in CTRL: "Switched on" = 1
      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker4.ReportProgress(0, wizardReport);

      conv = indexParameterManager.Parse(driveControlWordParameter, @"7", CultureInfo.InvariantCulture).Value;

      // Write updated information to log:
      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, conv);

      // Write to parameter
      writeResult = Write(tracing, indexParameterManager, conv);
      if (writeResult.HasError)
      {
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, writeResult.Error, Resource.IdentificationAborted);
        return;
      }

	    // Step 4: Wait until status word = SwitchedOn
      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker4.ReportProgress(0, wizardReport);

      status = 0x23;
      // 0x23 adds bit 1, so bits 0, 1 and 5 must be set.
      if (WaitForStatusWordValue(status) == false)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.DriveCouldNotBeSetToStatusSwitchedOn, Resource.IdentificationAborted);
        return;
      }

      // Write updated information to log:
      conv = indexParameterManager.Parse(driveStatusWordParameter, status.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
      wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, conv);

	    // Step 5: Set in CTRL: "Operation enabled" = 1
      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker4.ReportProgress(0, wizardReport);

      conv = indexParameterManager.Parse(driveControlWordParameter, @"15", CultureInfo.InvariantCulture).Value;

      // Write updated information to log:
      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, conv);

      // Write to parameter
      writeResult = Write(tracing, indexParameterManager, conv);
      if (writeResult.HasError)
      {
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, writeResult.Error, Resource.IdentificationAborted);
        return;
      }

	    // Step 6: Wait until status word = OperationEnabled
      // report progress for refreshing the display after selecting "Cancel" button ...
      backgroundWorker4.ReportProgress(0, wizardReport);

      status = 0x27;
      // 0x27 adds bit 2, so bits 0, 1, 2 and 5 must be set.
      if (WaitForStatusWordValue(status) == false)
      {
        wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.DriveCouldNotBeSetToStatusOperationEnabled, Resource.IdentificationAborted);
        return;
      }

      // Write updated information to log:
      conv = indexParameterManager.Parse(driveStatusWordParameter, status.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
      wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, conv);
      backgroundWorker4.ReportProgress(0, wizardReport);

      wizardReport.ReportLine(Resource.MotorParameterIdentificationIsRunningPleaseWait);

      backgroundWorker4.ReportProgress(0, wizardReport);

      // Small delay to let the device set the identification start bit. Otherwise it could
      // be that the first reading returns a wrong value.
      Thread.Sleep(1200);

      // From here on, each progress report shows panel 4 with its Cancel button and the progress
      // bar.
      waitingForIdentificationFinished = true;

	    //---- Step 7: Observe the identification status word
      //        - I1 (running)
      //        - I2 (successful)
      //        - I3 (error)
		  // Identification has to be checked until it is finished.
      do
      {
        // report progress for refreshing the display after selecting "Cancel" button ...
        backgroundWorker4.ReportProgress(0, wizardReport);

        // Read Identification Status Word:
        result = Read(tracing, indexParameterManager, identificationStatusWordParameter);
        
        if (result.HasError)
        {
          wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, null);
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, result.Error, Resource.IdentificationAborted);
          return;
        }

        UInt16 identificationStatusWord;
        try
        {
          identificationStatusWord = Convert.ToUInt16(result.ParameterValue.Value, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          wizardReport.ReportErrorAndAbort(Resource.Error + @": " + Resource.ValueConversionFailed, Resource.IdentificationAborted);
          return;
        }

        // Bit 1 clear ends polling: bit 2 means success, else bit 3 means a device error, else the
        // result is undefined; e.g. 0x0006 keeps polling, 0x0004 succeeds, 0x0008 fails, 0x0000 is
        // undefined.
        if ((identificationStatusWord & (1 << 1)) != (1 << 1))
        {
          if ((identificationStatusWord & (1 << 2)) == (1 << 2))
          {
            wizardReport.ReportLine(Resource.MotorParametersIdentifiedSuccessfully);
            wizardReport.FinishStep(WizardReportResult.Finished);   
            return;
          }
          else if ((identificationStatusWord & (1 << 3)) == (1 << 3))
          {
            // The error branch still finishes the step as Finished; step 5 also requires
            // OverallErrorsCount to be 0 before copying motor data.
            wizardReport.ReportError(Resource.Error + @": " + Resource.MotorParameterIdentificationFailedBecauseOfDeviceInternalErrors, Resource.CheckLogbookForFurtherDetails);
            wizardReport.FinishStep(WizardReportResult.Finished);   
            return;
          }
          else
          {
            wizardReport.ReportError(Resource.Error + @": " + Resource.MotorParameterIdentificationFinishedWithUndefinedResult, Resource.CheckLogbookForFurtherDetails);
            wizardReport.FinishStep(WizardReportResult.Undefined);   
            return;
          }
        }
        // Wait 200ms
        Thread.Sleep(200);
      } while (backgroundWorker4.CancellationPending == false);

      wizardReport.ReportUserAbortRequest(Resource.MotorParameterIdentificationWasAbortedByUser);
      // Marks the worker as cancelled; the completion handler runs as in every other case and
      // starts post-processing.
      e.Cancel = true;
    }

    private void backgroundWorker4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Saved for step 5 before ReportNewStep opens the next step.
      identificationRunningResult = wizardReport.RecentStepResult;

      waitingForIdentificationFinished = false;
      // Panel 4 and the progress bar are hidden on every outcome, including aborts before polling
      // began.
      panelInteraction4.Visible = false;   
      toolStripProgressBar.Visible = false;
      RefreshRtfBox();

      wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
      ActiveStep = StepIndexPostProcessing;
      
      // Counted before step 5, so step 6 can tell whether errors came from identification or only
      // from restoring values.
      countOfErrorsBeforePostProcessing = wizardReport.OverallErrorsCount;

      backgroundWorker5.RunWorkerAsync();                  // goto Step 5 (post processing)
    }

    private void btnInteraction4Cancel_Click(object sender, EventArgs e)
    {
      // Only requests cancellation; the polling loop in step 4 sees it and ends the worker.
      backgroundWorker4.CancelAsync();
    }
    #endregion 

    #region 5
    /// <summary>
    /// Step 5 disables the drive and restores values; its errors are logged with ReportError rather
    /// than ReportErrorAndAbort, so every later restore still runs.
    /// </summary>
    private void backgroundWorker5_DoWork(object sender, DoWorkEventArgs e)
    {
      Thread.CurrentThread.CurrentCulture   = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;
      
      backgroundWorker5.ReportProgress(0, wizardReport);

	    // Writing 0 to the control word comes first, whatever happened in step 3 or 4.
	    IParameterValue conv = indexParameterManager.Parse(driveControlWordParameter, @"0", CultureInfo.InvariantCulture).Value;

      // Write updated information to log:
      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, conv);

      // Write to parameter
      IParameterResult result = Write(tracing, indexParameterManager, conv);
      if (result.HasError)
      {
        wizardReport.ReportError(Resource.ErrorWhileWritingParameter, result.Error, Resource.DisablingTheDriveControllerFailed);
      }

      backgroundWorker5.ReportProgress(0, wizardReport);

      if (enableInverterCommandWasModified)
      {
        // Unlike the other restores, this value is built from the saved byte with
        // CreateParameterValue instead of parsing its text.
        IParameterValue value = indexParameterManager.CreateParameterValue(enableInverterCommandParameter, enableInverterCommandBefore, null);
        wizardReport.ReportParameterAccess(Resource.Write, enableInverterCommandParameter, value);

        result = Write(tracing, indexParameterManager, value);

        if (result.HasError)
        {
          wizardReport.ReportError(Resource.ErrorWhileWritingParameter, result.Error);
        }
      }

      backgroundWorker5.ReportProgress(0, wizardReport);

      // OverallErrorsCount covers the whole report, including failures of the two writes above;
      // e.g. a failed control word write of 0 blocks the motor data copy.
      if (identificationRunningResult == WizardReportResult.Finished &&                      // Identification was finished successfully
          wizardReport.OverallErrorsCount == 0)                                              // No error detected during the previous steps
      {
        ReadBackMotorIdentificationResult();
      }

      backgroundWorker5.ReportProgress(0, wizardReport);

      // Brake mode and drive mode are restored only after the motor data copy, each only if step 3
      // changed it.
      if (brakeOperationModeWasModified)
      {
        IParameterValue value = indexParameterManager.Parse(brakeOperationModeParameter, brakeOperationModeBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
        wizardReport.ReportParameterAccess(Resource.Write, brakeOperationModeParameter, value);

        result = Write(tracing, indexParameterManager, value);

        if (result.HasError)
        {
          wizardReport.ReportError(Resource.ErrorWhileWritingParameter, result.Error);
        }
      }

      backgroundWorker5.ReportProgress(0, wizardReport);

      if (driveModeSelectionWasModified)
      {
        IParameterValue value = indexParameterManager.Parse(driveModeSelectionParameter, driveModeSelectionBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
        wizardReport.ReportParameterAccess(Resource.Write, driveModeSelectionParameter, value);

        result = Write(tracing, indexParameterManager, value);
        if (result.HasError)
        {
          wizardReport.ReportError(Resource.ErrorWhileWritingParameter, result.Error);
        }
      }

      // The step always finishes as Finished; its errors show only in the report's error count.
      wizardReport.FinishStep(WizardReportResult.Finished);
    }

    private void backgroundWorker5_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      RefreshRtfBox();

      // Panel 5 asks about re-activating cyclic control only when step 3 changed it; otherwise
      // step 6 starts at once.
      if (cyclicControlActivationWasModified)
      {
        panelInteraction5.Visible = true;                   // process interactions 5
      }
      else
      {
        wizardReport.ReportNewStep(Resource.StepTextFinish);
        ActiveStep = StepIndexFinish;

        backgroundWorker6.RunWorkerAsync();                 // goto Step 6 (finish)
      }
    }

    private void btnInteraction5Yes_Click(object sender, EventArgs e)
    {
      panelInteraction5.Visible = false;

      // The only place this flag is set; panel 5's No button leaves it false.
      userWantsToActivateCyclicControl = true; 

      wizardReport.ReportNewStep(Resource.StepTextFinish);
      ActiveStep = StepIndexFinish;

      backgroundWorker6.RunWorkerAsync();                 // goto Step 6 (finish)
    }

    /// <summary>
    /// Moves to the finish step without setting the flag, so step 6 logs the refusal.
    /// </summary>
    private void btnInteraction5No_Click(object sender, EventArgs e)
    {
      panelInteraction5.Visible = false;

      wizardReport.ReportNewStep(Resource.StepTextFinish);
      ActiveStep = StepIndexFinish;

      backgroundWorker6.RunWorkerAsync();                 // goto Step 6 (finish)
    }
	#endregion

	#region private

	  /// <summary>
	  /// Copies identified motor data by reading each object and writing the same value back; read
	  /// and write failures are logged and do not stop the remaining objects.
	  /// </summary>
	  private void ReadBackMotorIdentificationResult()
	  {
      // Stays true when the motor type object is missing, unreadable or not convertible, so the
      // full list of five objects is used.
      bool readAndWriteMotorParemeetrsIfTyp9400Application = true;
		
		  IParameter mpMotorTyp =  indexParameterManager.GetParameter(myDevice, new IndexId((ushort)(0x2C00 + myOffset), 0));   // Motor Typ
		  if(mpMotorTyp != null)
      {
		    IParameterResult result = Read(tracing, indexParameterManager, mpMotorTyp);        

        if(result.HasError)
        {
          wizardReport.ReportParameterAccess(Resource.Read, mpMotorTyp, null);
          wizardReport.ReportError(Resource.ErrorWhileReadingParameter, result.Error);
        }
        else
        {
          wizardReport.ReportParameterAccess(Resource.Read, mpMotorTyp, result.ParameterValue);

          byte motorTyp = 0;

          bool motorTypReadingError = false;
          try
          {
            motorTyp = Convert.ToByte(result.ParameterValue.Value, CultureInfo.InvariantCulture);
          }
          catch (Exception)
          {
						motorTypReadingError = true;
            wizardReport.ReportError(Resource.Error + @": " + Resource.ValueConversionFailed);
          }

          if (motorTypReadingError == false)
          {
            // Only types 2 and 6 keep the extended list; type 4, for example, copies just the two
            // objects in the base list.
            readAndWriteMotorParemeetrsIfTyp9400Application = ((motorTyp == 2) || (motorTyp == 6)) ? (true) : (false);
          }
        }
      }

      // These two objects are copied for every motor type.
      List<IndexId> motorParameterIndexList = new List<IndexId> 
										      {  new IndexId((ushort)(0x2C01 + myOffset), 2),  	// rated frequency
											       new IndexId((ushort)(0x2C01 + myOffset), 3),   	// rated voltage
										       };                    

		  if(readAndWriteMotorParemeetrsIfTyp9400Application == true)
		  {
			  motorParameterIndexList.Add(new IndexId((ushort)(0x2C02 + myOffset), 1));    // stator resistance
			  motorParameterIndexList.Add(new IndexId((ushort)(0x2C02 + myOffset), 2));    // magnetising current
			  motorParameterIndexList.Add(new IndexId((ushort)(0x2C02 + myOffset), 3));    // stray factor of motor sigma
		  }

      // Objects are handled in list order, one ReadAndWrite each.
      foreach (IndexId inx in motorParameterIndexList)                   // set rated motor data from identification and carry it over:
			  ReadAndWrite(inx);    
    } 

    private void ReadAndWrite(IndexId indexId)
    {
      // Objects not found for this device are skipped without a report entry.
      IIndexParameter mp = indexParameterManager.GetIndexParameter(myDevice, indexId.Index, indexId.SubIndex);
      if (mp == null) return;

      IParameterResult result = Read(tracing, indexParameterManager, mp);
      if (result.HasError)
      {
        wizardReport.ReportParameterAccess(Resource.Read, mp, null);
        wizardReport.ReportError(Resource.ErrorWhileReadingParameter, result.Error);
        return;
      }
      wizardReport.ReportParameterAccess(Resource.Read, mp, result.ParameterValue);
      // Logs the write before it happens, with the value just read.
      wizardReport.ReportParameterAccess(Resource.Write, mp, result.ParameterValue);

      // The value returned by the read is written back unchanged.
      result = Write(tracing, indexParameterManager, result.ParameterValue);
      if (result.HasError)
      {
        wizardReport.ReportError(Resource.ErrorWhileWritingParameter, result.Error);
      }
    }

    #endregion
    #region 6
    /// <summary>
    /// Last step of wizard proccessing.
    /// </summary>
    private void backgroundWorker6_DoWork(object sender, DoWorkEventArgs e)
    {
      // Step 6 only acts when cyclic control was changed in step 3; otherwise it just refreshes
      // the display.
      Thread.CurrentThread.CurrentCulture   = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;
      
      backgroundWorker6.ReportProgress(0, wizardReport);

      if (cyclicControlActivationWasModified)
      {
        if (userWantsToActivateCyclicControl == true)
        {
          // Writes back the value saved in step 3 before it was set to 0.
          IParameterValue value = indexParameterManager.Parse(cyclicControlActivationParameter, cyclicControlActivationBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
          wizardReport.ReportParameterAccess(Resource.Write, cyclicControlActivationParameter, value);

          IParameterResult result = Write(tracing, indexParameterManager, value);

          if (result.HasError)
          {
            wizardReport.ReportError(Resource.ErrorWhileWritingParameter, result.Error);
          }
        }
        else
        {
          // With No on panel 5, cyclic control keeps the 0 written in step 3.
          wizardReport.ReportLine(Resource.UserRefusedReactivatingDeviceControlViaPDO);
        }

        // Adds a blank report line after the cyclic control entry.
        wizardReport.ReportLine(String.Empty);
      }
    }

    private void backgroundWorker6_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Three outcomes: no errors and no user abort is success; no errors before post-processing
      // but some after it is success with a warning; anything else, e.g. an identification error
      // counted before step 5, is not completed.
      if (wizardReport.OverallErrorsCount == 0  && !wizardReport.AbortedByUserRequest)
      {
        pbxInteraction1.Image = CommonResources.ImageInfo;
        lblInteraction1.Text = Resource.IdentificationCompletedSuccessfully;
        wizardReport.FinishReport(Resource.IdentificationCompletedSuccessfully);
      }
      else if (countOfErrorsBeforePostProcessing == 0   && 
               0<wizardReport.OverallErrorsCount        &&
               !wizardReport.AbortedByUserRequest)
      {
        pbxInteraction1.Image = CommonResources.ImageWarning;
        lblInteraction1.Text = Resource.IdentificationCompletedSuccessfully;
        rtbxInteraction1.Text = Resource.RichTextBoxContentErrorsDuringPostprocessing;
        wizardReport.FinishReport(Resource.IdentificationCompletedSuccessfully);

      }
      else
      {
        pbxInteraction1.Image = CommonResources.ImageWarning;
        lblInteraction1.Text = Resource.IdentificationWasNotCompletedSuccessfully;
        rtbxInteraction1.Text = Resource.SeeMessagesListedAbove;
        wizardReport.FinishReport(Resource.IdentificationWasNotCompletedSuccessfully);
      }

      // The step is finished after the report, on the UI thread, because this worker's DoWork does
      // not call FinishStep.
      wizardReport.FinishStep(WizardReportResult.Finished);

      RefreshRtfBox();
      // Panel 1's Close button is now the only way forward.
      panelInteraction1.Visible = true;
    }

    private void btnInteraction1Close_Click(object sender, EventArgs e)
    {
      // Every closing path in this form sets DialogResult.Cancel, including the one after success.
      DialogResult = DialogResult.Cancel;
    }
    #endregion

    #region ProgressChanges
    /// <summary>
    /// Shared ProgressChanged handler of all six workers; BackgroundWorker raises it on the thread
    /// that started the worker, here the UI thread, so controls are touched safely from here.
    /// </summary>
    private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      WizardReport  object_wizardReport = e.UserState as WizardReport;

      // Each worker passes the report as user state; any other state is ignored.
      if (object_wizardReport == null)
      {
        return;
      }

      // While step 4 polls, the protocol box is not refreshed; the completion handler refreshes it
      // once polling ends.
      if (waitingForIdentificationFinished == true)
      {
        panelInteraction4.Visible = true;                                 // show window
        toolStripProgressBar.Visible = true;
        btnInteraction4Cancel.Visible = true;
      }
      else
      {
        RefreshRtfBox();
      }
    }
		
    #endregion

    #region method RefreshRtfBox()
    /// <summary>
    /// Renders the whole report into the protocol box; each failing stage is traced and the rest
    /// skipped.
    /// </summary>
    private void RefreshRtfBox()
    {
      string protocoll; 

      try
      {
        // Appends a paragraph end and the closing brace to the report's RTF text; the report
        // itself is not changed, so later lines can still be appended.
        protocoll = wizardReport.RtfStringBuilderText + @"\par }";
      }
      catch(Exception ex)
      {
        tracing.Exception("Converting StringBuilder to string failed.", ex);
        return;
      }

      try
      {
        // Each refresh replaces the whole RTF content rather than appending to it.
        rtbxProtocol.Rtf = protocoll;
      }
      catch(Exception ex)
      {		
        tracing.Exception("Assigning string to Rtf failed.", ex);
        return;
      }

      try
      {
        // Moving the caret to the end and scrolling keeps the latest line visible.
        rtbxProtocol.Select(rtbxProtocol.Text.Length,0);
        rtbxProtocol.ScrollToCaret();
      }
      catch(Exception ex)
      {
        tracing.Exception("Refreshing RtfBox failed.", ex);
      }

      rtbxProtocol.Refresh();
    }
    #endregion
    
    #region method WaitForStatusWordValue

    /// <summary>
    /// Waits until the drive status word contains the given bits.
    /// </summary>
    private bool WaitForStatusWordValue(UInt16 value)
    {
      // check value from time to time
      DateTime startTime = DateTime.Now;

      // The sleep comes before the first read, so each try takes at least 200 ms.
      do
      {
        Thread.Sleep(200);                                     					// wait a moment

        // Reads once per try through the manager directly, without the five-try Read helper; an
        // exception while converting the value returns false.
        IParameterResult result = indexParameterManager.Read(driveStatusWordParameter);
              
        UInt16 driveStatusWord;
        try
        {
          driveStatusWord = Convert.ToUInt16(result.ParameterValue.Value, CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
          return false;
        }

        // True when all mask bits are set; e.g. mask 0x23 and word 0x0233 give 0x233 & 0x23 =
        // 0x23.
        if ((driveStatusWord & value) == value)
        {
          return true;
        }

        // A status word of exactly 15 ends the wait with false before the timeout.
        if (driveStatusWord == (UInt16)(15))
        {
          return false;
        }

        TimeSpan span = DateTime.Now-startTime;
        // Returns false when the elapsed span's Seconds value exceeds 20.
        if (span.Seconds > 20)
        {
          return false;
           
        }
      } while (true);
    }

    #endregion

    #region ShowPanelInteraction1_NotCompleted
    /// <summary>
    /// Used when step 1 aborts, or step 3 aborts with nothing written; the user can only close the
    /// dialog from here.
    /// </summary>
    private void ShowPanelInteraction1_NotCompleted()
    {
      pbxInteraction1.Image = CommonResources.ImageWarning;
      lblInteraction1.Text = Resource.IdentificationWasNotCompletedSuccessfully;
      rtbxInteraction1.Text = Resource.SeeMessagesListedAbove;

      panelInteraction1.Visible = true;
      RefreshRtfBox();
    }
    #endregion

    #region Contextmenu
    private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      rtbxProtocol.Copy();
    }

    private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      // Copy is enabled only when text is selected in the protocol box.
      copyToClipboardToolStripMenuItem.Enabled = !(rtbxProtocol.SelectedText.Length == 0);
    }
    #endregion

    #region Machine independend Read/Write
    /// <summary>
    /// Tries up to five writes and stops at the first success; each failure with a value text is
    /// traced with its attempt number, e.g. fail, fail, success gives two trace lines and the
    /// success result. A value whose parameter is not an IIndexParameter returns null.
    /// </summary>
    private static IParameterResult Write(ITracing tracing, IIndexParameterManager indexParameterManager, IParameterValue parameterValue)
    {
      IIndexParameter parameter = parameterValue.Parameter as IIndexParameter;
      if (parameter == null)
      {
        return null;
      }

      IParameterResult result = null;
      for (int i = 1; i <= 5; i++)
      {
        result = indexParameterManager.Write(parameterValue);
        if (result.HasError == false)
        {
          break;
        }
        if (tracing != null && parameterValue.ValueText != null)
        {
          tracing.Error(@"{0}. try to write value {1} to object {2} failed.", i, parameterValue.ValueText, parameter.IndexText);
        }
      }

      return result;
    }
    
    /// <summary>
    /// Same retry scheme as Write, up to five reads with each failure traced, returning the last
    /// result; a parameter that is not an IIndexParameter returns null.
    /// </summary>
    private static IParameterResult Read(ITracing tracing, IIndexParameterManager indexParameterManager, IParameter parameter)
    {
      IIndexParameter indexParameter = parameter as IIndexParameter;
      if (indexParameter == null)
      {
        return null;
      }

      IParameterResult result = null;
      for (int i = 1; i <= 5; i++)
      {
        result = indexParameterManager.Read(parameter);
        if (result.HasError == false)
        {
          break;
        }
        if (tracing != null)
        {
          tracing.Error(@"{0}. try to read object {1} failed.", i, indexParameter.IndexText);
        }
      }

      return result;
    }
    #endregion

    #endregion event handlers - wizard steps

    #endregion

		#region general form events

	  /// <summary>
		/// Clean ressources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; it holds the context menu strip.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			base.Dispose(disposing);
		}
	
		#endregion


    #region Designer generated code

    /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentifyMotorParameterWizardForm));
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.panelStepList = new System.Windows.Forms.Panel();
      this.rtbxProtocol = new System.Windows.Forms.RichTextBox();
      this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.lblProtocol = new System.Windows.Forms.Label();
      this.panelInteraction1 = new System.Windows.Forms.Panel();
      this.rtbxInteraction1 = new System.Windows.Forms.RichTextBox();
      this.lblInteraction1 = new System.Windows.Forms.Label();
      this.pbxInteraction1 = new System.Windows.Forms.PictureBox();
      this.btnInteraction1Close = new System.Windows.Forms.Button();
      this.pbxInteraction1Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction2 = new System.Windows.Forms.Panel();
      this.rtbxInteraction2 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction2 = new System.Windows.Forms.PictureBox();
      this.lblInteraction2 = new System.Windows.Forms.Label();
      this.btnInteraction2OK = new System.Windows.Forms.Button();
      this.btnInteraction2Cancel = new System.Windows.Forms.Button();
      this.pbxInteraction2Background = new System.Windows.Forms.PictureBox();
      this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker5 = new System.ComponentModel.BackgroundWorker();
      this.backgroundWorker6 = new System.ComponentModel.BackgroundWorker();
      this.panelInteraction3 = new System.Windows.Forms.Panel();
      this.rtbxInteraction3 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction3 = new System.Windows.Forms.PictureBox();
      this.lblInteraction3 = new System.Windows.Forms.Label();
      this.btnInteraction3OK = new System.Windows.Forms.Button();
      this.btnInteraction3Cancel = new System.Windows.Forms.Button();
      this.pbxInteraction3Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction4 = new System.Windows.Forms.Panel();
      this.lblInteraction4 = new System.Windows.Forms.Label();
      this.lblRotorAngle = new System.Windows.Forms.Label();
      this.btnInteraction4Cancel = new System.Windows.Forms.Button();
      this.pbxInteraction4Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction5 = new System.Windows.Forms.Panel();
      this.rtbxInteraction5 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction5 = new System.Windows.Forms.PictureBox();
      this.btnInteraction5Yes = new System.Windows.Forms.Button();
      this.lblInteraction5 = new System.Windows.Forms.Label();
      this.btnInteraction5No = new System.Windows.Forms.Button();
      this.pbxInteraction5Background = new System.Windows.Forms.PictureBox();
      this.panelInteraction7 = new System.Windows.Forms.Panel();
      this.rtbxInteraction7 = new System.Windows.Forms.RichTextBox();
      this.pbxInteraction7 = new System.Windows.Forms.PictureBox();
      this.btnInteraction7Yes = new System.Windows.Forms.Button();
      this.lblInteraction7 = new System.Windows.Forms.Label();
      this.btnInteraction7No = new System.Windows.Forms.Button();
      this.pbxInteraction7Background = new System.Windows.Forms.PictureBox();
      this.statusStrip.SuspendLayout();
      this.contextMenuStrip.SuspendLayout();
      this.panelInteraction1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1Background)).BeginInit();
      this.panelInteraction2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction2Background)).BeginInit();
      this.panelInteraction3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3Background)).BeginInit();
      this.panelInteraction4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4Background)).BeginInit();
      this.panelInteraction5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5Background)).BeginInit();
      this.panelInteraction7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7Background)).BeginInit();
      this.SuspendLayout();
      // 
      // statusStrip
      // 
      resources.ApplyResources(this.statusStrip, "statusStrip");
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar});
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.SizingGrip = false;
      // 
      // toolStripProgressBar
      // 
      resources.ApplyResources(this.toolStripProgressBar, "toolStripProgressBar");
      this.toolStripProgressBar.Name = "toolStripProgressBar";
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
      resources.ApplyResources(this.rtbxProtocol, "rtbxProtocol");
      this.rtbxProtocol.ContextMenuStrip = this.contextMenuStrip;
      this.rtbxProtocol.Name = "rtbxProtocol";
      this.rtbxProtocol.ReadOnly = true;
      // 
      // contextMenuStrip
      // 
      resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
      this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
      this.contextMenuStrip.Name = "contextMenuStrip";
      this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
      // 
      // copyToClipboardToolStripMenuItem
      // 
      resources.ApplyResources(this.copyToClipboardToolStripMenuItem, "copyToClipboardToolStripMenuItem");
      this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
      this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
      // 
      // lblProtocol
      // 
      resources.ApplyResources(this.lblProtocol, "lblProtocol");
      this.lblProtocol.Name = "lblProtocol";
      // 
      // panelInteraction1
      // 
      this.panelInteraction1.Controls.Add(this.rtbxInteraction1);
      this.panelInteraction1.Controls.Add(this.lblInteraction1);
      this.panelInteraction1.Controls.Add(this.pbxInteraction1);
      this.panelInteraction1.Controls.Add(this.btnInteraction1Close);
      this.panelInteraction1.Controls.Add(this.pbxInteraction1Background);
      resources.ApplyResources(this.panelInteraction1, "panelInteraction1");
      this.panelInteraction1.Name = "panelInteraction1";
      // 
      // rtbxInteraction1
      // 
      this.rtbxInteraction1.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction1, "rtbxInteraction1");
      this.rtbxInteraction1.Name = "rtbxInteraction1";
      this.rtbxInteraction1.ReadOnly = true;
      // 
      // lblInteraction1
      // 
      this.lblInteraction1.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction1, "lblInteraction1");
      this.lblInteraction1.Name = "lblInteraction1";
      // 
      // pbxInteraction1
      // 
      this.pbxInteraction1.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction1, "pbxInteraction1");
      this.pbxInteraction1.Name = "pbxInteraction1";
      this.pbxInteraction1.TabStop = false;
      // 
      // btnInteraction1Close
      // 
      resources.ApplyResources(this.btnInteraction1Close, "btnInteraction1Close");
      this.btnInteraction1Close.Name = "btnInteraction1Close";
      this.btnInteraction1Close.UseVisualStyleBackColor = true;
      this.btnInteraction1Close.Click += new System.EventHandler(this.btnInteraction1Close_Click);
      // 
      // pbxInteraction1Background
      // 
      this.pbxInteraction1Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction1Background.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.InteractionPanelBackground;
      resources.ApplyResources(this.pbxInteraction1Background, "pbxInteraction1Background");
      this.pbxInteraction1Background.Name = "pbxInteraction1Background";
      this.pbxInteraction1Background.TabStop = false;
      // 
      // panelInteraction2
      // 
      this.panelInteraction2.Controls.Add(this.rtbxInteraction2);
      this.panelInteraction2.Controls.Add(this.pbxInteraction2);
      this.panelInteraction2.Controls.Add(this.lblInteraction2);
      this.panelInteraction2.Controls.Add(this.btnInteraction2OK);
      this.panelInteraction2.Controls.Add(this.btnInteraction2Cancel);
      this.panelInteraction2.Controls.Add(this.pbxInteraction2Background);
      resources.ApplyResources(this.panelInteraction2, "panelInteraction2");
      this.panelInteraction2.Name = "panelInteraction2";
      // 
      // rtbxInteraction2
      // 
      this.rtbxInteraction2.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction2, "rtbxInteraction2");
      this.rtbxInteraction2.Name = "rtbxInteraction2";
      this.rtbxInteraction2.ReadOnly = true;
      // 
      // pbxInteraction2
      // 
      this.pbxInteraction2.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction2, "pbxInteraction2");
      this.pbxInteraction2.Name = "pbxInteraction2";
      this.pbxInteraction2.TabStop = false;
      // 
      // lblInteraction2
      // 
      this.lblInteraction2.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction2, "lblInteraction2");
      this.lblInteraction2.Name = "lblInteraction2";
      // 
      // btnInteraction2OK
      // 
      resources.ApplyResources(this.btnInteraction2OK, "btnInteraction2OK");
      this.btnInteraction2OK.Name = "btnInteraction2OK";
      this.btnInteraction2OK.UseVisualStyleBackColor = true;
      this.btnInteraction2OK.Click += new System.EventHandler(this.btnInteraction2OK_Click);
      // 
      // btnInteraction2Cancel
      // 
      resources.ApplyResources(this.btnInteraction2Cancel, "btnInteraction2Cancel");
      this.btnInteraction2Cancel.Name = "btnInteraction2Cancel";
      this.btnInteraction2Cancel.UseVisualStyleBackColor = true;
      this.btnInteraction2Cancel.Click += new System.EventHandler(this.btnInteraction2Cancel_Click);
      // 
      // pbxInteraction2Background
      // 
      this.pbxInteraction2Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction2Background.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.InteractionPanelBackground;
      resources.ApplyResources(this.pbxInteraction2Background, "pbxInteraction2Background");
      this.pbxInteraction2Background.Name = "pbxInteraction2Background";
      this.pbxInteraction2Background.TabStop = false;
      // 
      // backgroundWorker1
      // 
      this.backgroundWorker1.WorkerReportsProgress = true;
      this.backgroundWorker1.WorkerSupportsCancellation = true;
      this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
      this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
      this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerProgressChanged);
      // 
      // backgroundWorker2
      // 
      this.backgroundWorker2.WorkerReportsProgress = true;
      this.backgroundWorker2.WorkerSupportsCancellation = true;
      this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
      this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerProgressChanged);
      this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
      // 
      // backgroundWorker3
      // 
      this.backgroundWorker3.WorkerReportsProgress = true;
      this.backgroundWorker3.WorkerSupportsCancellation = true;
      this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
      this.backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerProgressChanged);
      this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
      // 
      // backgroundWorker4
      // 
      this.backgroundWorker4.WorkerReportsProgress = true;
      this.backgroundWorker4.WorkerSupportsCancellation = true;
      this.backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker4_DoWork);
      this.backgroundWorker4.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerProgressChanged);
      this.backgroundWorker4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker4_RunWorkerCompleted);
      // 
      // backgroundWorker5
      // 
      this.backgroundWorker5.WorkerReportsProgress = true;
      this.backgroundWorker5.WorkerSupportsCancellation = true;
      this.backgroundWorker5.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker5_DoWork);
      this.backgroundWorker5.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerProgressChanged);
      this.backgroundWorker5.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker5_RunWorkerCompleted);
      // 
      // backgroundWorker6
      // 
      this.backgroundWorker6.WorkerReportsProgress = true;
      this.backgroundWorker6.WorkerSupportsCancellation = true;
      this.backgroundWorker6.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker6_DoWork);
      this.backgroundWorker6.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerProgressChanged);
      this.backgroundWorker6.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker6_RunWorkerCompleted);
      // 
      // panelInteraction3
      // 
      this.panelInteraction3.Controls.Add(this.rtbxInteraction3);
      this.panelInteraction3.Controls.Add(this.pbxInteraction3);
      this.panelInteraction3.Controls.Add(this.lblInteraction3);
      this.panelInteraction3.Controls.Add(this.btnInteraction3OK);
      this.panelInteraction3.Controls.Add(this.btnInteraction3Cancel);
      this.panelInteraction3.Controls.Add(this.pbxInteraction3Background);
      resources.ApplyResources(this.panelInteraction3, "panelInteraction3");
      this.panelInteraction3.Name = "panelInteraction3";
      // 
      // rtbxInteraction3
      // 
      this.rtbxInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction3.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction3, "rtbxInteraction3");
      this.rtbxInteraction3.Name = "rtbxInteraction3";
      this.rtbxInteraction3.ReadOnly = true;
      // 
      // pbxInteraction3
      // 
      this.pbxInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction3, "pbxInteraction3");
      this.pbxInteraction3.Name = "pbxInteraction3";
      this.pbxInteraction3.TabStop = false;
      // 
      // lblInteraction3
      // 
      this.lblInteraction3.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction3, "lblInteraction3");
      this.lblInteraction3.Name = "lblInteraction3";
      // 
      // btnInteraction3OK
      // 
      resources.ApplyResources(this.btnInteraction3OK, "btnInteraction3OK");
      this.btnInteraction3OK.Name = "btnInteraction3OK";
      this.btnInteraction3OK.UseVisualStyleBackColor = true;
      this.btnInteraction3OK.Click += new System.EventHandler(this.btnInteraction3OK_Click);
      // 
      // btnInteraction3Cancel
      // 
      resources.ApplyResources(this.btnInteraction3Cancel, "btnInteraction3Cancel");
      this.btnInteraction3Cancel.Name = "btnInteraction3Cancel";
      this.btnInteraction3Cancel.UseVisualStyleBackColor = true;
      this.btnInteraction3Cancel.Click += new System.EventHandler(this.btnInteraction3Cancel_Click);
      // 
      // pbxInteraction3Background
      // 
      this.pbxInteraction3Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction3Background.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.InteractionPanelBackground;
      resources.ApplyResources(this.pbxInteraction3Background, "pbxInteraction3Background");
      this.pbxInteraction3Background.Name = "pbxInteraction3Background";
      this.pbxInteraction3Background.TabStop = false;
      // 
      // panelInteraction4
      // 
      this.panelInteraction4.Controls.Add(this.lblInteraction4);
      this.panelInteraction4.Controls.Add(this.lblRotorAngle);
      this.panelInteraction4.Controls.Add(this.btnInteraction4Cancel);
      this.panelInteraction4.Controls.Add(this.pbxInteraction4Background);
      resources.ApplyResources(this.panelInteraction4, "panelInteraction4");
      this.panelInteraction4.Name = "panelInteraction4";
      // 
      // lblInteraction4
      // 
      this.lblInteraction4.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction4.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction4, "lblInteraction4");
      this.lblInteraction4.Name = "lblInteraction4";
      // 
      // lblRotorAngle
      // 
      this.lblRotorAngle.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.lblRotorAngle, "lblRotorAngle");
      this.lblRotorAngle.Name = "lblRotorAngle";
      // 
      // btnInteraction4Cancel
      // 
      resources.ApplyResources(this.btnInteraction4Cancel, "btnInteraction4Cancel");
      this.btnInteraction4Cancel.Name = "btnInteraction4Cancel";
      this.btnInteraction4Cancel.UseVisualStyleBackColor = true;
      this.btnInteraction4Cancel.Click += new System.EventHandler(this.btnInteraction4Cancel_Click);
      // 
      // pbxInteraction4Background
      // 
      this.pbxInteraction4Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction4Background.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.InteractionPanelBackground;
      resources.ApplyResources(this.pbxInteraction4Background, "pbxInteraction4Background");
      this.pbxInteraction4Background.Name = "pbxInteraction4Background";
      this.pbxInteraction4Background.TabStop = false;
      // 
      // panelInteraction5
      // 
      this.panelInteraction5.Controls.Add(this.rtbxInteraction5);
      this.panelInteraction5.Controls.Add(this.pbxInteraction5);
      this.panelInteraction5.Controls.Add(this.btnInteraction5Yes);
      this.panelInteraction5.Controls.Add(this.lblInteraction5);
      this.panelInteraction5.Controls.Add(this.btnInteraction5No);
      this.panelInteraction5.Controls.Add(this.pbxInteraction5Background);
      resources.ApplyResources(this.panelInteraction5, "panelInteraction5");
      this.panelInteraction5.Name = "panelInteraction5";
      // 
      // rtbxInteraction5
      // 
      this.rtbxInteraction5.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction5.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction5, "rtbxInteraction5");
      this.rtbxInteraction5.Name = "rtbxInteraction5";
      this.rtbxInteraction5.ReadOnly = true;
      // 
      // pbxInteraction5
      // 
      this.pbxInteraction5.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction5, "pbxInteraction5");
      this.pbxInteraction5.Name = "pbxInteraction5";
      this.pbxInteraction5.TabStop = false;
      // 
      // btnInteraction5Yes
      // 
      resources.ApplyResources(this.btnInteraction5Yes, "btnInteraction5Yes");
      this.btnInteraction5Yes.Name = "btnInteraction5Yes";
      this.btnInteraction5Yes.UseVisualStyleBackColor = true;
      this.btnInteraction5Yes.Click += new System.EventHandler(this.btnInteraction5Yes_Click);
      // 
      // lblInteraction5
      // 
      this.lblInteraction5.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction5.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction5, "lblInteraction5");
      this.lblInteraction5.Name = "lblInteraction5";
      // 
      // btnInteraction5No
      // 
      resources.ApplyResources(this.btnInteraction5No, "btnInteraction5No");
      this.btnInteraction5No.Name = "btnInteraction5No";
      this.btnInteraction5No.UseVisualStyleBackColor = true;
      this.btnInteraction5No.Click += new System.EventHandler(this.btnInteraction5No_Click);
      // 
      // pbxInteraction5Background
      // 
      this.pbxInteraction5Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction5Background.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.InteractionPanelBackground;
      resources.ApplyResources(this.pbxInteraction5Background, "pbxInteraction5Background");
      this.pbxInteraction5Background.Name = "pbxInteraction5Background";
      this.pbxInteraction5Background.TabStop = false;
      // 
      // panelInteraction7
      // 
      this.panelInteraction7.Controls.Add(this.rtbxInteraction7);
      this.panelInteraction7.Controls.Add(this.pbxInteraction7);
      this.panelInteraction7.Controls.Add(this.btnInteraction7Yes);
      this.panelInteraction7.Controls.Add(this.lblInteraction7);
      this.panelInteraction7.Controls.Add(this.btnInteraction7No);
      this.panelInteraction7.Controls.Add(this.pbxInteraction7Background);
      resources.ApplyResources(this.panelInteraction7, "panelInteraction7");
      this.panelInteraction7.Name = "panelInteraction7";
      // 
      // rtbxInteraction7
      // 
      this.rtbxInteraction7.BackColor = System.Drawing.SystemColors.ControlLight;
      this.rtbxInteraction7.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.rtbxInteraction7, "rtbxInteraction7");
      this.rtbxInteraction7.Name = "rtbxInteraction7";
      this.rtbxInteraction7.ReadOnly = true;
      // 
      // pbxInteraction7
      // 
      this.pbxInteraction7.BackColor = System.Drawing.SystemColors.ControlLight;
      resources.ApplyResources(this.pbxInteraction7, "pbxInteraction7");
      this.pbxInteraction7.Name = "pbxInteraction7";
      this.pbxInteraction7.TabStop = false;
      // 
      // btnInteraction7Yes
      // 
      resources.ApplyResources(this.btnInteraction7Yes, "btnInteraction7Yes");
      this.btnInteraction7Yes.Name = "btnInteraction7Yes";
      this.btnInteraction7Yes.UseVisualStyleBackColor = true;
      this.btnInteraction7Yes.Click += new System.EventHandler(this.btnInteraction7Yes_Click);
      // 
      // lblInteraction7
      // 
      this.lblInteraction7.BackColor = System.Drawing.SystemColors.ControlLight;
      this.lblInteraction7.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblInteraction7, "lblInteraction7");
      this.lblInteraction7.Name = "lblInteraction7";
      // 
      // btnInteraction7No
      // 
      resources.ApplyResources(this.btnInteraction7No, "btnInteraction7No");
      this.btnInteraction7No.Name = "btnInteraction7No";
      this.btnInteraction7No.UseVisualStyleBackColor = true;
      this.btnInteraction7No.Click += new System.EventHandler(this.btnInteraction7No_Click);
      // 
      // pbxInteraction7Background
      // 
      this.pbxInteraction7Background.BackColor = System.Drawing.SystemColors.ControlLight;
      this.pbxInteraction7Background.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.InteractionPanelBackground_697x131;
      resources.ApplyResources(this.pbxInteraction7Background, "pbxInteraction7Background");
      this.pbxInteraction7Background.Name = "pbxInteraction7Background";
      this.pbxInteraction7Background.TabStop = false;
      // 
      // IdentifyMotorParameterWizardForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ControlBox = false;
      this.Controls.Add(this.panelInteraction7);
      this.Controls.Add(this.panelInteraction5);
      this.Controls.Add(this.panelInteraction3);
      this.Controls.Add(this.panelInteraction2);
      this.Controls.Add(this.panelInteraction1);
      this.Controls.Add(this.panelInteraction4);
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
      this.panelInteraction1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction1Background)).EndInit();
      this.panelInteraction2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction2Background)).EndInit();
      this.panelInteraction3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction3Background)).EndInit();
      this.panelInteraction4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction4Background)).EndInit();
      this.panelInteraction5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction5Background)).EndInit();
      this.panelInteraction7.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbxInteraction7Background)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region Designer variables

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.Panel panelStepList;
    private System.Windows.Forms.RichTextBox rtbxProtocol;
    private System.Windows.Forms.Label lblProtocol;
    private System.Windows.Forms.Panel panelInteraction1;
    private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
    /// <summary>
    /// One worker per wizard step; the designer code wires all six to the same ProgressChanged
    /// handler and to their own DoWork and RunWorkerCompleted handlers.
    /// </summary>
    private System.ComponentModel.BackgroundWorker backgroundWorker1;
    private System.ComponentModel.BackgroundWorker backgroundWorker2;
    private System.ComponentModel.BackgroundWorker backgroundWorker3;
    private System.ComponentModel.BackgroundWorker backgroundWorker4;
    private System.ComponentModel.BackgroundWorker backgroundWorker5;
    private System.ComponentModel.BackgroundWorker backgroundWorker6;
    private System.Windows.Forms.Button btnInteraction1Close;
    private System.Windows.Forms.Panel panelInteraction2;
    private System.Windows.Forms.Button btnInteraction2Cancel;
    private System.Windows.Forms.Button btnInteraction2OK;
    private System.Windows.Forms.Label lblInteraction2;
    private System.Windows.Forms.Panel panelInteraction3;
    private System.Windows.Forms.Label lblInteraction3;
    private System.Windows.Forms.Button btnInteraction3OK;
    private System.Windows.Forms.Button btnInteraction3Cancel;
    private System.Windows.Forms.Panel panelInteraction4;
    private System.Windows.Forms.Button btnInteraction4Cancel;
    private System.Windows.Forms.Panel panelInteraction5;
    private System.Windows.Forms.Button btnInteraction5Yes;
    private System.Windows.Forms.Label lblInteraction5;
    private System.Windows.Forms.Button btnInteraction5No;
    private System.Windows.Forms.PictureBox pbxInteraction2;
    private System.Windows.Forms.PictureBox pbxInteraction3;
    private System.Windows.Forms.PictureBox pbxInteraction5;
    private System.Windows.Forms.PictureBox pbxInteraction5Background;
    private System.Windows.Forms.RichTextBox rtbxInteraction5;
    private System.Windows.Forms.PictureBox pbxInteraction2Background;
    private System.Windows.Forms.RichTextBox rtbxInteraction2;
    private System.Windows.Forms.PictureBox pbxInteraction3Background;
    private System.Windows.Forms.RichTextBox rtbxInteraction3;
    private System.Windows.Forms.PictureBox pbxInteraction4Background;
    private System.Windows.Forms.PictureBox pbxInteraction1Background;
    private System.Windows.Forms.PictureBox pbxInteraction1;
    private System.Windows.Forms.Label lblInteraction1;
    private System.Windows.Forms.RichTextBox rtbxInteraction1;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
    private System.Windows.Forms.Panel panelInteraction7;
    private System.Windows.Forms.RichTextBox rtbxInteraction7;
    private System.Windows.Forms.PictureBox pbxInteraction7;
    private System.Windows.Forms.Button btnInteraction7Yes;
    private System.Windows.Forms.Label lblInteraction7;
    private System.Windows.Forms.Button btnInteraction7No;
    private System.Windows.Forms.PictureBox pbxInteraction7Background;
    private System.Windows.Forms.Label lblRotorAngle;
    private System.Windows.Forms.Label lblInteraction4;

    #endregion
  }
}
