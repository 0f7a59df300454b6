/*
 * Runs a five-step wizard that checks the motor cables of one drive axis and shows its progress in
 * a step list and a rich-text protocol. Each step runs on its own BackgroundWorker, and each
 * worker's RunWorkerCompleted handler starts the next worker or shows an interaction panel that
 * waits for a button click. The order is: checks (worker 1), saving and changing settings (worker
 * 3), the user's confirmation, the check itself (worker 4), restoring values (worker 5), an
 * optional question about cyclic control, and finishing (worker 6). All steps write into one
 * shared wizardReport and record the earlier values and "was modified" flags in fields, so later
 * steps can restore exactly what earlier steps changed. Initialize must be called before the form
 * loads, because Load starts the first worker.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback {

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
  using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
  using Lanrovel.Services.Parameter;


  public partial class CcForm : Form {

    #region Properties

    /// <summary>
    /// Resets the panel of the old activeStep to the step list's own back colour, then highlights
    /// the new one in DodgerBlue. The step panels must already exist, so AddToStepList has to run
    /// first. The first call, from Initialize with the field still at its default 0, restores panel
    /// 0 and then highlights panel 0 again.
    /// </summary>
    int ActiveStep { set { stepListPanelList[activeStep].BackColor = panelStepList.BackColor;
                           activeStep = value;
                           stepListPanelList[activeStep].BackColor = Color.DodgerBlue; } }

    #endregion

    #region Methods

    /// <summary>
    /// Dispose.
    /// </summary>
    /// <param name="disposing">Clean up managed ond unmanaged ressources.</param>
    protected override void Dispose(bool disposing) {
      // components holds the designer-created components, here the context menu that was built
      // with it as its container.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CcForm() {
      // Must run first, because every following line sets images or texts on controls that
      // InitializeComponent creates.
      InitializeComponent();

      FormLayout.InitializeCommonDialog(this, false);
      pbxInteraction1.Image = CommonResources.ImageInfo;
      // Panel 1's detail text stays empty until the failure or finish handlers fill it with the
      // outcome.
      rtbxInteraction1.Text = string.Empty;
      pbxInteraction3.Image = CommonResources.ImageWarning;
      // Panel 3 is the confirmation shown before the check starts, and panel 5 asks about
      // reactivating cyclic control. Both get fixed texts here, while panel 7's text stays empty.
      rtbxInteraction3.Text = Resource.RichTextBoxContentStartCableCheck;
      pbxInteraction5.Image = CommonResources.ImageQuestion;
      rtbxInteraction5.Text = Resource.RichTextBoxContentReactivateDeviceControlViaPDO;
      pbxInteraction7.Image = CommonResources.ImageQuestion;
      rtbxInteraction7.Text = string.Empty;
    }

    #endregion

    #region public methodes

    /// <summary>
    /// Initialize, as the i700 feedback page calls it: the user's role changes nothing on this form.
    /// </summary>
    public void Initialize(IDevice device, int offset, string userRole) {
      // Accepts the extra role argument only to match the caller's signature. The role is dropped
      // and the two-argument overload does all the work.
      this.Initialize(device, offset);
    }

    /// <summary>
    /// Initialize.
    /// </summary>
    public void Initialize(IDevice device, int offset) {
      // Captures the UI thread's cultures. Every DoWork handler copies them onto its thread-pool
      // thread, so resource strings and the report use the same language as the form.
      myCurrentCulture = Thread.CurrentThread.CurrentCulture;
      myCurrentUiCulture = Thread.CurrentThread.CurrentUICulture;

      myDevice = device;
      myOffset = offset;
      // Both services must be fetched before the parameter lookups below, which use
      // indexParameterManager, and before any worker runs, because the workers trace through
      // tracing.
      indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
      tracing = SystemManager.GetTracing(this);

      // fetch indexParameters
      driveControlWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x6040 + myOffset, 0);
      // Every object index is shifted by myOffset. With an offset of 0x800, for example, the
      // status word is looked up at 0x6841 instead of 0x6041. All lookups use subindex 0 except
      // the two that follow.
      driveStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x6041 + myOffset, 0);
      cyclicControlActivationParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2824 + myOffset, 0);
      driveModeSelectionParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2825 + myOffset, 0);
      identificationStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2832 + myOffset, 0);
      // The cable-check status word is subindex 2 of its object. Worker 4 reads it before and
      // during the check and watches bits 0x8000 and 0x0008.
      cableCheckStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2C64 + myOffset, 2);
      motorControlParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2C40 + myOffset, 0);
      // This lookup is the only one the workers test for null before use, so a device without it
      // skips both the reading and the writing of that value.
      enableInverterParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2822 + myOffset, 1);

      // The report is built with the current culture and four numeric arguments that are passed
      // through unchanged. The same instance is shared by all workers and all UI handlers.
      wizardReport = new WizardReport(Thread.CurrentThread.CurrentCulture, 1000, 1900, 6000, 7000);

      // The order of these calls fixes each step's panel index, 0 to 4. The index constants and
      // fields near the end of the class must match this order.
      AddToStepList(Resource.StepTextPreparation);
      AddToStepList(Resource.StepTextStartCableCheck);
      AddToStepList(Resource.StepTextCableCheckRunning);
      AddToStepList(Resource.StepTextPostProcessing);
      AddToStepList(Resource.StepTextFinish);

      // Opens the first report step and highlights it before the form is shown. The Load handler
      // then starts worker 1 to fill it.
      wizardReport.ReportNewStep(Resource.StepTextPreparation);
      ActiveStep = StepIndexPreparation;
    }

    #endregion

    #region methods

    #region backgroundWorker1

    /// <summary>
    /// Handles the Load event of the CcForm control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void CcForm_Load(object sender, EventArgs e) {
      // Reset on every load. The completed handlers of workers 3 and 4 later overwrite this with
      // the error count just before post-processing, and worker 6's completed handler uses it to
      // tell errors during the check from errors during restoring.
      countOfErrorsBeforePostProcessing = 0;
      // Starts the chain of workers. Each worker's completed handler starts the next one or shows
      // a panel and waits for the user.
      backgroundWorker1.RunWorkerAsync();
    }
    #region AddToStepList

    /// <summary>
    /// Adds an content to the wizard control's step list.
    /// </summary>
    /// <param name="text">Text of the list item.</param>
    private void AddToStepList(string text) {
      // The list is created on first use, so the first AddToStepList call from Initialize sets it
      // up.
      if (stepListPanelList == null) {
        stepListPanelList = new List<Panel>();
      }

      // Panels are stacked from the top. The third step (Count 2) lands at y = 5 + 2 × 33 = 71 and
      // x = 3, is 33 high, and is panelStepList.Width − 7 wide, which keeps a 3-pixel border on
      // each side minus one extra pixel.
      Panel positionedPanel = new Panel {
        Location = new Point(StepListPanelHorizontalBorderWidth, StepListPanelVerticalBorderWidth + stepListPanelList.Count * SingleStepPanelHeight),
        Name = "panel" + stepListPanelList.Count.ToString(),
        Size = new Size(panelStepList.Width - 2 * StepListPanelHorizontalBorderWidth - 1, SingleStepPanelHeight)
      };

      // The panel's list index is Count − 1 after adding. ActiveStep uses that index to recolour
      // it, so the list and the step constants must stay aligned.
      stepListPanelList.Add(positionedPanel);   
      panelStepList.Controls.Add(positionedPanel);
      
      // The label fills its panel with white text. The panel's own BackColor, which ActiveStep
      // changes, shows behind the text.
      Label label = new Label {
        AutoSize = false,
        Dock = DockStyle.Fill,
        Location = new Point(0, 0),
        Name = "label" + Convert.ToString(stepListPanelList.Count - 1, CultureInfo.InvariantCulture),
        TabIndex = 0,
        Text = text,
        TextAlign = ContentAlignment.MiddleLeft,
        ForeColor = Color.White,
        Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(0))
      };

      positionedPanel.Controls.Add(label);
    }

    #endregion

    /// <summary>
    /// Handles the DoWork event of the backgroundWorker1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
      // BackgroundWorker runs DoWork on a thread-pool thread, so the UI cultures captured in
      // Initialize are copied in before any resource string is read.
      Thread.CurrentThread.CurrentCulture = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      // A progress report with the wizardReport as UserState makes BackgroundWorkerProgressChanged
      // refresh the protocol on the UI thread.
      backgroundWorker1.ReportProgress(0, wizardReport);

      #region read status word

      // Read tries up to five times and returns the last result. The result's HasError decides
      // whether this step aborts.
      IParameterResult parameterResult = Read(tracing, indexParameterManager, driveStatusWordParameter);
      if (parameterResult.HasError) {
        wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, null);
        // Each failure logs the failed access with a null value, reports an abort, and returns
        // without FinishStep. e.Cancel is set only when a close request is pending, so the
        // completed handler can tell a user close from an error.
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, parameterResult.ParameterValue);

      UInt16 driveStatusWord;
      try {
        // The value is converted with invariant culture. A value that does not fit UInt16, or
        // cannot be converted, lands in the catch and aborts with a conversion error.
        driveStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      // check DC-bus and STO
      if ((driveStatusWord & 0x0010) != 0x0010) {
        // Bit 0x0010 must be set. Its absence is reported as a DC-bus voltage error. A status word
        // of 0x8018 passes this test and the next one, then fails the trouble test.
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.DcBusVoltageError, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      // Bit 0x8000 must be set. When it is clear, the abort is reported as STO active.
      if ((driveStatusWord & 0x8000) != 0x8000) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.StoActive, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      // check trouble
      if ((driveStatusWord & 0x0008) == 0x0008) {
        // Unlike the two checks above, a set bit here (0x0008) is the failure, reported as trouble
        // active.
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.TroubleActive, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      #endregion read status word

      // Between sections the worker refreshes the protocol and then stops quietly if a close was
      // requested, without reporting an error.
      backgroundWorker1.ReportProgress(0, wizardReport);
      if (backgroundWorker1.CancellationPending) {
        e.Cancel = true;
        return;
      }

      #region read identification status word

      parameterResult = Read(tracing, indexParameterManager, identificationStatusWordParameter);
      if (parameterResult.HasError) {
        wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, parameterResult.ParameterValue);

      UInt16 identificationStatusWordValue;
      try {
        identificationStatusWordValue = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      // Bit 0x0002 set in the identification status word aborts with the message that an
      // identification is already running.
      if ((identificationStatusWordValue & 0x0002) == 0x0002) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.IdentificationAlreadyRunning, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      #endregion read identification status word

      backgroundWorker1.ReportProgress(0, wizardReport);
      if (backgroundWorker1.CancellationPending) {
        e.Cancel = true;
        return;
      }

      #region check motor control mode

      parameterResult = Read(tracing, indexParameterManager, motorControlParameter);
      if (parameterResult.HasError) {
        wizardReport.ReportParameterAccess(Resource.Read, motorControlParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      wizardReport.ReportParameterAccess(Resource.Read, motorControlParameter, parameterResult.ParameterValue);

      UInt16 motorControlModeValue;
      try {
        motorControlModeValue = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      // in case of no servo mode control, report an error and return
      if (1 != motorControlModeValue && 2 != motorControlModeValue) {
        // Only mode values 1 and 2 pass. Any other value, for example 0, aborts with a message
        // that names the parameter's index formatted as four hex digits, such as 0x2C40 with
        // offset 0.
        string indexText = string.Format(CultureInfo.InvariantCulture, "0x{0:X4}", motorControlParameter.Index);
        string errorMessage = string.Format(Resource.MotorControlModeMustBeSetToServoControlMode, indexText);
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + errorMessage, Resource.CableCheckAborted);

        if (backgroundWorker1.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }


      #endregion check motor control mode

      // Only the success path marks the step Finished. The completed handler reads
      // RecentStepResult to decide whether to go on.
      wizardReport.FinishStep(WizardReportResult.Finished);

      if (backgroundWorker1.CancellationPending) {
        e.Cancel = true;
      }
    }

    #region backgroundWorker1_RunWorkerCompleted

    /// <summary>
    /// Handles the RunWorkerCompleted event of the backgroundWorker1 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      #region user wants to close the form

      // A cancelled run combined with the close flag means FormClosing held the close back. The
      // form is now closed through CloseThisForm, so FormClosing does not intercept it a second
      // time.
      if (e.Cancelled && userWantsToCloseTheForm) {
        CloseThisForm();
        return;
      }

      #endregion user wants to close the form

      #region step completed with error?

      // Any result other than Finished means one of the checks aborted. The wizard stops and shows
      // the failure panel, and nothing has been written yet that would need restoring.
      if (WizardReportResult.Finished != wizardReport.RecentStepResult) {
        ShowPanelInteraction1_NotCompleted();        
        return;
      }

      #endregion step completed with error?

      #region continue with next task
      // Highlights step index 1 and starts worker 3, which saves and changes the drive settings.
      wizardReport.ReportNewStep(Resource.StepTextStartCableCheck);
      ActiveStep = stepIndexStartCableCheck;

      backgroundWorker3.RunWorkerAsync();
      #endregion
    }

    #endregion backgroundWorker1_RunWorkerCompleted

    #endregion backgroundWorker1

    #region backgroundWorker3

    /// <summary>
    /// Handles the DoWork event of the backgroundWorker3 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e) {
      Thread.CurrentThread.CurrentCulture = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      backgroundWorker3.ReportProgress(0, wizardReport);

      #region deactivate cyclic control

      // The cyclic-control value is read first so it can be saved. The value read is later written
      // back by worker 6 if the user agrees.
      IParameterResult parameterResult = Read(tracing, indexParameterManager, cyclicControlActivationParameter);
      if (parameterResult.HasError) {
        wizardReport.ReportParameterAccess(Resource.Read, cyclicControlActivationParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker3.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      wizardReport.ReportParameterAccess(Resource.Read, cyclicControlActivationParameter, parameterResult.ParameterValue);

      try {
        // The saved value must fit a byte. The conversion throws for values outside 0 to 255,
        // which aborts the step.
        cyclicControlActivationBefore = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
        if (backgroundWorker3.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      // Only a non-zero value is overwritten with 0. If the value was already 0, nothing is
      // written and the Modified flag stays false, so worker 5 and worker 6 skip it.
      if (0 != cyclicControlActivationBefore) {
        IParameterValue parameterValue = indexParameterManager.Parse(cyclicControlActivationParameter, "0", CultureInfo.InvariantCulture).Value;
        wizardReport.ReportParameterAccess(Resource.Write, cyclicControlActivationParameter, parameterValue);
        parameterResult = Write(tracing, indexParameterManager, parameterValue);
        if (parameterResult.HasError) {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, parameterResult.Error, Resource.CableCheckAborted);
          if (backgroundWorker3.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }
        // These flags are set only after a successful write. atLeastOneParameterValueWasWritten
        // decides whether a later abort or a refusal still needs post-processing to restore
        // values.
        cyclicControlActivationWasModified = true;
        atLeastOneParameterValueWasWritten = true;
      }

      #endregion deactivate cyclic control

      backgroundWorker3.ReportProgress(0, wizardReport);
      if (backgroundWorker3.CancellationPending) {
        e.Cancel = true;
        return;
      }

      #region set drive mode selection

      parameterResult = Read(tracing, indexParameterManager, driveModeSelectionParameter);
      if (parameterResult.HasError) {
        wizardReport.ReportParameterAccess(Resource.Read, driveModeSelectionParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker3.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      wizardReport.ReportParameterAccess(Resource.Read, driveModeSelectionParameter, parameterResult.ParameterValue);

      try {
        // The earlier drive mode is saved here for worker 5 to write back when
        // driveModeSelectionWasModified is set.
        driveModeSelectionBefore = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
        if (backgroundWorker3.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      // The drive mode is forced to 15 unless it already is 15. For example, a saved value of 3 is
      // replaced by 15 here and written back as 3 in post-processing.
      if (15 != driveModeSelectionBefore) {
        IParameterValue parameterValue = indexParameterManager.Parse(driveModeSelectionParameter, "15", CultureInfo.InvariantCulture).Value;
        wizardReport.ReportParameterAccess(Resource.Write, driveModeSelectionParameter, parameterValue);
        parameterResult = Write(tracing, indexParameterManager, parameterValue);
        if (parameterResult.HasError) {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, parameterResult.Error, Resource.CableCheckAborted);
          if (backgroundWorker3.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }
        driveModeSelectionWasModified = true;
        atLeastOneParameterValueWasWritten = true;
      }

      #endregion set drive mode selection

      backgroundWorker3.ReportProgress(0, wizardReport);
      if (backgroundWorker3.CancellationPending) {
        e.Cancel = true;
        return;
      }

      #region read enable inverter

      // When this parameter is missing, enableInverterBefore keeps its default 0. Worker 4 also
      // tests for null, so it never writes the value.
      if (enableInverterParameter != null) {
        parameterResult = Read(tracing, indexParameterManager, enableInverterParameter);
        if (parameterResult.HasError) {
          wizardReport.ReportParameterAccess(Resource.Read, enableInverterParameter, null);
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
          if (backgroundWorker3.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }
        wizardReport.ReportParameterAccess(Resource.Read, enableInverterParameter, parameterResult.ParameterValue);

        try {
          // This value is only read and saved here. Worker 4 changes it once the user has
          // confirmed the start.
          enableInverterBefore = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
        }
        catch (Exception) {
          wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
          if (backgroundWorker3.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }
      }

      #endregion read enable inverter

      // Reaching this line means all settings for the check are in place. The completed handler
      // then asks the user for confirmation.
      wizardReport.FinishStep(WizardReportResult.Finished);

      if (backgroundWorker3.CancellationPending) {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Handles the RunWorkerCompleted event of the backgroundWorker3 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      #region user wants to close the form

      // Same close handling as worker 1, but any values already written stay changed in this path.
      if (e.Cancelled && userWantsToCloseTheForm) {
        CloseThisForm();
        return;
      }

      #endregion user wants to close the form

      // On success the form waits on panel 3 for OK or Cancel, and no worker runs until a button
      // is clicked.
      if (WizardReportResult.Finished == wizardReport.RecentStepResult) {
        panelInteraction3.Visible = true;
        RefreshRtfBox();
        return;
      }

      // After a failure with at least one value already written, post-processing still runs to
      // restore the changes before the failure is shown.
      if (atLeastOneParameterValueWasWritten) {
        wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
        ActiveStep = stepIndexPostProcessing;
        // Records the errors so far. Worker 6's completed handler can then tell whether new errors
        // came only from restoring.
        countOfErrorsBeforePostProcessing = wizardReport.OverallErrorsCount;

        backgroundWorker5.RunWorkerAsync();
        return;
      }

      // A failure with nothing written needs no restoring, so the wizard ends directly on the
      // failure panel.
      ShowPanelInteraction1_NotCompleted();
    }

    /// <summary>
    /// Handles the Click event of the btnInteraction3OK control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnInteraction3OK_Click(object sender, EventArgs e) {
      // Hides the confirmation, highlights step index 2, and starts worker 4, which enables the
      // drive and runs the check.
      panelInteraction3.Visible = false;

      wizardReport.ReportNewStep(Resource.StepTextCableCheckRunning);
      ActiveStep = stepIndexCableCheckRunning;

      backgroundWorker4.RunWorkerAsync();
    }

    /// <summary>
    /// Handles the Click event of the btnInteraction3Cancel control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnInteraction3Cancel_Click(object sender, EventArgs e) {
      // When settings were changed, refusing still restores them through worker 5, with the
      // refusal logged as a user abort. When nothing was changed, the dialog simply closes with
      // Cancel.
      if (atLeastOneParameterValueWasWritten) {
        panelInteraction3.Visible = false;

        wizardReport.ReportUserAbortRequest(Resource.UserRefusedStartingTheCableCheck);
        wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
        ActiveStep = stepIndexPostProcessing;

        backgroundWorker5.RunWorkerAsync();
      }
      else {
        DialogResult = DialogResult.Cancel;
      }
    }

    #endregion backgroundWorker3

    #region backgroundWorker4

    /// <summary>
    /// Handles the DoWork event of the backgroundWorker4 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker4_DoWork(object sender, DoWorkEventArgs e) {
      Thread.CurrentThread.CurrentCulture = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      // While this flag is false, progress reports refresh the protocol. It is set to true only
      // once the check is running, and from then on progress reports show panel 4 and the progress
      // bar instead.
      waitingForCableCheckFinished = false;

      wizardReport.ReportLine(Resource.EnablingTheController);

      backgroundWorker4.ReportProgress(0, wizardReport);

      // read the CC result parameter before even enabling the controller
      IParameterResult parameterResult = Read(tracing, indexParameterManager, cableCheckStatusWordParameter);
      // No read access is logged for this first read of the cable-check word. The value only
      // serves as the baseline for detecting a change.
      if (parameterResult.HasError) {
        wizardReport.ReportParameterAccess(Resource.Read, cableCheckStatusWordParameter, null);
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker4.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      UInt16 cableCheckStatusWordValue;
      try {
        cableCheckStatusWordValue = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
      }
      catch (Exception) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
        if (backgroundWorker4.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      // Holds either 0 or 0x8000. The polling loop below treats any difference from this baseline
      // as the end of the check, so it works whichever state the bit starts in.
      int initialCableCheckDone = (cableCheckStatusWordValue & 0x8000);

      // enable inverter
      if (enableInverterParameter != null && 1 != enableInverterBefore) {
        // The enable value is written only if the parameter exists and was not already 1.
        // enableInverterWasModified is set only after the write succeeds, so worker 5 restores
        // only a value that was actually changed.
        IParameterValue parameterValue = indexParameterManager.Parse(enableInverterParameter, "1", CultureInfo.InvariantCulture).Value;

        wizardReport.ReportParameterAccess(Resource.Write, enableInverterParameter, parameterValue);
        parameterResult = Write(tracing, indexParameterManager, parameterValue);
        if (parameterResult.HasError) {
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, parameterResult.Error, Resource.CableCheckAborted);
          if (backgroundWorker4.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }
        enableInverterWasModified = true;

        backgroundWorker4.ReportProgress(0, wizardReport);
      }

      // set control word to 6
      IParameterValue controlWord = indexParameterManager.Parse(driveControlWordParameter, "6", CultureInfo.InvariantCulture).Value;
      // The control word is written in the order 6, 7, 15. After writing 6 and 7, the worker waits
      // until the status word shows the awaited bits before writing the next value.
      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, controlWord);
      parameterResult = Write(tracing, indexParameterManager, controlWord);
      if (parameterResult.HasError) {
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker4.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      backgroundWorker4.ReportProgress(0, wizardReport);
      // wait for 0x21 in status word
      ushort filterWord4042 = 33;
      // Waits until status bits 0x21 (33) are all set. A failed, timed-out or cancelled wait
      // aborts with the ready-to-switch-on message, and e.Cancel is set only when cancellation is
      // pending.
      if (!WaitForStatusWordValue(filterWord4042, backgroundWorker4)) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.DriveCouldNotBeSetToStatusReadyToSwitchOn, Resource.CableCheckAborted);
        if (backgroundWorker4.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      // The report logs the awaited value 33 as the value read, not the full status word that
      // WaitForStatusWordValue actually received.
      IParameterValue statusWordValue = indexParameterManager.Parse(driveStatusWordParameter, filterWord4042.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
      wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, statusWordValue);
      backgroundWorker4.ReportProgress(0, wizardReport);

      // set control word to 7
      controlWord = indexParameterManager.Parse(driveControlWordParameter, "7", CultureInfo.InvariantCulture).Value;
      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, controlWord);
      parameterResult = Write(tracing, indexParameterManager, controlWord);
      if (parameterResult.HasError) {
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker4.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      backgroundWorker4.ReportProgress(0, wizardReport);
      // wait for 0x23 in status word
      ushort filterWord4567 = 35;
      // The same wait for bits 0x23 (35). For example, a status word of 0x0231 lacks bit 0x02 and
      // keeps the wait going, while 0x0237 satisfies it.
      if (!WaitForStatusWordValue(filterWord4567, backgroundWorker4)) {
        wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.DriveCouldNotBeSetToStatusSwitchedOn, Resource.CableCheckAborted);
        if (backgroundWorker4.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }
      statusWordValue = indexParameterManager.Parse(driveStatusWordParameter, filterWord4567.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
      wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, statusWordValue);
      backgroundWorker4.ReportProgress(0, wizardReport);

      // set control word to 15
      controlWord = indexParameterManager.Parse(driveControlWordParameter, "15", CultureInfo.InvariantCulture).Value;
      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, controlWord);
      parameterResult = Write(tracing, indexParameterManager, controlWord);
      if (parameterResult.HasError) {
        wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, parameterResult.Error, Resource.CableCheckAborted);
        if (backgroundWorker4.CancellationPending) {
          e.Cancel = true;
        }
        return;
      }

      // After control word 15 has been written, the check is considered started, and only a
      // protocol line and a progress report follow before polling.
      wizardReport.ReportLine(Resource.CableCheckIsRunningPleaseWait);

      backgroundWorker4.ReportProgress(0, wizardReport);

      // The 200 ms pause comes before the flag is set, so the progress report just above still
      // refreshed the protocol rather than showing the waiting panel.
      Thread.Sleep(200);
      waitingForCableCheckFinished = true;

      // The polling loop reads the status word and the cable-check word about every 200 ms, plus
      // the time the reads themselves take.
      DateTime startingTime = DateTime.Now;
      do {
        backgroundWorker4.ReportProgress(0, wizardReport);

        // repeatedely read status word
        parameterResult = Read(tracing, indexParameterManager, driveStatusWordParameter);
        if (parameterResult.HasError) {
          wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, null);
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
          if (backgroundWorker4.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }

        UInt16 statusWordOutOfLoop;
        try {
          statusWordOutOfLoop = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
        }
        catch (Exception) {
          wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
          if (backgroundWorker4.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }

        // check trouble
        if ((statusWordOutOfLoop & 0x0008) == 0x0008) {
          // Trouble bit 0x0008 in the drive status word during the check ends the step with a
          // cable-check-failed abort.
          wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.CableCheckFailed, Resource.CableCheckAborted);
          if (backgroundWorker4.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }

        // repeatedely read cable check X_0x2C64.2 result bits
        parameterResult = Read(tracing, indexParameterManager, cableCheckStatusWordParameter);
        if (parameterResult.HasError) {
          wizardReport.ReportParameterAccess(Resource.Read, cableCheckStatusWordParameter, null);
          wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter, parameterResult.Error, Resource.CableCheckAborted);
          if (backgroundWorker4.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }

        UInt16 cableCheckStatusWord;
        try {
          cableCheckStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
        }
        catch (Exception) {
          wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed, Resource.CableCheckAborted);
          if (backgroundWorker4.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }

        // wait for change
        int cableCheckDone = (cableCheckStatusWord & 0x8000);
        // The check counts as done once bit 0x8000 differs from the baseline. With a baseline of
        // 0x8000, for example, a later value of 0x0000 ends the wait. Bit 0x0008 of that same word
        // then decides success or failure.
        if (initialCableCheckDone != cableCheckDone) {
          if ((cableCheckStatusWord & 0x0008) == 0x0000) {
            wizardReport.ReportLine(Resource.CableCheckFinishedSuccessfully);
          }
          else {
            // A failed check is reported as an error, not as an abort, and the step is still
            // marked Finished, so post-processing and the finish step run normally.
            wizardReport.ReportError(Resource.Error + ": " + Resource.CableCheckFailed);
          }
          wizardReport.FinishStep(WizardReportResult.Finished);

          if (backgroundWorker4.CancellationPending) {
            e.Cancel = true;
          }
          return;
        }
        // The timeout compares the Seconds component of the elapsed TimeSpan with 20. This path
        // returns without setting e.Cancel.
        if ((DateTime.Now - startingTime).Seconds > 20) {
          wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.CableCheckWasNotCompletedSuccessfully2, Resource.CableCheckAborted);
          return;
        }
        Thread.Sleep(200);
      } while (!backgroundWorker4.CancellationPending);
      
      // Reached only when the loop condition sees a cancel request, from panel 4's Cancel button
      // or from FormClosing. The run ends as a user abort and as cancelled.
      wizardReport.ReportUserAbortRequest(Resource.CableCheckWasAbortedByUser);
      e.Cancel = true;
    }

    #region backgroundWorker4_RunWorkerCompleted

    /// <summary>
    /// Handles the RunWorkerCompleted event of the backgroundWorker4 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      #region user wants to close the form

      // A close request during the check still runs post-processing first, so the drive is
      // disabled and the changed values are restored before the dialog can close.

      #endregion user wants to close the form

      waitingForCableCheckFinished = false;

      // Runs after every outcome of worker 4: success, failure, timeout or cancel. It hides the
      // waiting UI and always continues with post-processing, which disables the drive and
      // restores the changed values.
      panelInteraction4.Visible = false;
      toolStripProgressBar.Visible = false;

      RefreshRtfBox();

      wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
      ActiveStep = stepIndexPostProcessing;

      // Records the errors so far, as the worker 3 path does, so that errors added by restoring
      // can be told apart at the end.
      countOfErrorsBeforePostProcessing = wizardReport.OverallErrorsCount;
      backgroundWorker5.RunWorkerAsync();
    }

    #endregion backgroundWorker4_RunWorkerCompleted

    #endregion backgroundWorker4

    /// <summary>
    /// Handles the Click event of the btnInteraction4Cancel control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnInteraction4Cancel_Click(object sender, EventArgs e) {
      // Only requests cancellation. Worker 4 notices it inside WaitForStatusWordValue or at the
      // end of a polling pass.
      backgroundWorker4.CancelAsync();
    }
    
    #region backgroundWorker5

    /// <summary>
    /// Handles the DoWork event of the backgroundWorker5 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker5_DoWork(object sender, DoWorkEventArgs e) {
      Thread.CurrentThread.CurrentCulture = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      backgroundWorker5.ReportProgress(0, wizardReport);

      // Writing 0 to the control word is always the first post-processing action, whatever earlier
      // steps did.
      IParameterValue parameterValue = indexParameterManager.Parse(driveControlWordParameter, "0", CultureInfo.InvariantCulture).Value;

      wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, parameterValue);
      IParameterResult parameterResult = Write(tracing, indexParameterManager, parameterValue);
      if (parameterResult.HasError) {
        // Post-processing reports errors without aborting, so a failed write here does not stop
        // the attempts to restore the remaining values.
        wizardReport.ReportError(Resource.ErrorWhileWritingParameter, parameterResult.Error, Resource.DisablingTheDriveControllerFailed);
      }

      backgroundWorker5.ReportProgress(0, wizardReport);
      // A pending close request stops post-processing between writes. The completed handler then
      // closes the form.
      if (backgroundWorker5.CancellationPending) {
        e.Cancel = true;
        return;
      }

      // Each value is written back only if an earlier step changed it, using the byte saved before
      // the change, formatted with invariant culture.
      if (driveModeSelectionWasModified) {
        parameterValue = indexParameterManager.Parse(driveModeSelectionParameter, driveModeSelectionBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;

        wizardReport.ReportParameterAccess(Resource.Write, driveModeSelectionParameter, parameterValue);
        parameterResult = Write(tracing, indexParameterManager, parameterValue);
        if (parameterResult.HasError) {
          wizardReport.ReportError(Resource.ErrorWhileWritingParameter, parameterResult.Error);
        }
      }

      backgroundWorker5.ReportProgress(0, wizardReport);
      if (backgroundWorker5.CancellationPending) {
        e.Cancel = true;
        return;
      }

      if (enableInverterWasModified) {
        parameterValue = indexParameterManager.Parse(enableInverterParameter, enableInverterBefore.ToString(CultureInfo.InvariantCulture),
                                                     CultureInfo.InvariantCulture).Value;

        wizardReport.ReportParameterAccess(Resource.Write, enableInverterParameter, parameterValue);
        parameterResult = Write(tracing, indexParameterManager, parameterValue);
        if (parameterResult.HasError) {
          wizardReport.ReportError(Resource.ErrorWhileWritingParameter, parameterResult.Error);
        }
      }

      // Marked Finished even after write errors. Those errors show up only through
      // OverallErrorsCount in the final evaluation.
      wizardReport.FinishStep(WizardReportResult.Finished);
      if (backgroundWorker5.CancellationPending) {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Handles the RunWorkerCompleted event of the backgroundWorker5 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker5_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      #region user wants to close the form

      // Close handling as for the other workers. If worker 5 is cancelled, the remaining values
      // and the cyclic-control question are skipped.
      if (e.Cancelled && userWantsToCloseTheForm) {
        CloseThisForm();
        return;
      }

      #endregion user wants to close the form

      RefreshRtfBox();

      // The question about reactivating cyclic control appears only if worker 3 actually changed
      // that value. Otherwise the finish step starts at once.
      if (cyclicControlActivationWasModified) {
        panelInteraction5.Visible = true;
      }
      else {
        wizardReport.ReportNewStep(Resource.StepTextFinish);
        ActiveStep = stepIndexFinish;
        backgroundWorker6.RunWorkerAsync();
      }
    }

    #endregion backgroundWorker5

    #region btnInteraction5

    /// <summary>
    /// Handles the Click event of the btnInteraction5Yes control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnInteraction5Yes_Click(object sender, EventArgs e) {
      panelInteraction5.Visible = false;
      // The answer is stored in a field that worker 6 reads. The No button leaves it false, so
      // worker 6 logs the refusal instead of writing.
      userWantsToActivateCyclicControl = true;
      wizardReport.ReportNewStep(Resource.StepTextFinish);
      ActiveStep = stepIndexFinish;

      backgroundWorker6.RunWorkerAsync();
    }

    /// <summary>
    /// Handles the Click event of the btnInteraction5No control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnInteraction5No_Click(object sender, EventArgs e) {
      panelInteraction5.Visible = false;
      wizardReport.ReportNewStep(Resource.StepTextFinish);
      ActiveStep = stepIndexFinish;

      backgroundWorker6.RunWorkerAsync();
    }

    #endregion

    #region backgroundWorker6

    /// <summary>
    /// Handles the DoWork event of the backgroundWorker6 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker6_DoWork(object sender, DoWorkEventArgs e) {
      Thread.CurrentThread.CurrentCulture = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      backgroundWorker6.ReportProgress(0, wizardReport);

      // If the value was never changed, this worker does nothing but the cancel check. If it was
      // changed, it either writes back the saved value or logs the refusal, and then adds an empty
      // line to the report.
      if (cyclicControlActivationWasModified) {
        if (userWantsToActivateCyclicControl) {
          IParameterValue parameterValue = indexParameterManager.Parse(cyclicControlActivationParameter, cyclicControlActivationBefore.ToString(CultureInfo.InvariantCulture),
                                                                       CultureInfo.InvariantCulture).Value;
          wizardReport.ReportParameterAccess(Resource.Write, cyclicControlActivationParameter, parameterValue);
          IParameterResult parameterResult = Write(tracing, indexParameterManager, parameterValue);
          if (parameterResult.HasError) {
            wizardReport.ReportError(Resource.ErrorWhileWritingParameter, parameterResult.Error);
          }
        }
        else {
          wizardReport.ReportLine(Resource.UserRefusedReactivatingDeviceControlViaPDO);
        }
        wizardReport.ReportLine(string.Empty);
      }

      if (backgroundWorker6.CancellationPending) {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Handles the RunWorkerCompleted event of the backgroundWorker6 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
    private void backgroundWorker6_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      #region user wants to close the form

      if (e.Cancelled && userWantsToCloseTheForm) {
        CloseThisForm();
        return;
      }

      #endregion user wants to close the form

      // check overall errors count for any errors
      if (0 == wizardReport.OverallErrorsCount && !wizardReport.AbortedByUserRequest) {
        // Three outcomes. With no errors and no user abort, the result is plain success. With
        // errors that appeared only during post-processing (the count was 0 before it), the result
        // is success with a warning. Anything else is a failure.
        pbxInteraction1.Image = CommonResources.ImageInfo;
        lblInteraction1.Text = Resource.CableCheckCompletedSuccessfully;
        wizardReport.FinishReport(Resource.CableCheckCompletedSuccessfully);
      }
      else if (0 == countOfErrorsBeforePostProcessing &&
               0 < wizardReport.OverallErrorsCount &&
               !wizardReport.AbortedByUserRequest) {
        // Example: the check itself had 0 errors and one restore write failed, so
        // OverallErrorsCount is 1 while countOfErrorsBeforePostProcessing is 0. The check is still
        // reported as successful, with the warning image and a post-processing note.
        pbxInteraction1.Image = CommonResources.ImageWarning;
        lblInteraction1.Text = Resource.CableCheckCompletedSuccessfully;
        rtbxInteraction1.Text = Resource.RichTextBoxContentErrorsDuringPostprocessing;
        wizardReport.FinishReport(Resource.CableCheckCompletedSuccessfully);
      }
      else {
        pbxInteraction1.Image = CommonResources.ImageWarning;
        lblInteraction1.Text = Resource.CableCheckWasNotCompletedSuccessfully;
        rtbxInteraction1.Text = Resource.SeeMessagesListedAbove;
        wizardReport.FinishReport(Resource.CableCheckWasNotCompletedSuccessfully);
      }

      // The report's final step is marked Finished in every outcome, and only then is the protocol
      // refreshed and the result panel shown.
      wizardReport.FinishStep(WizardReportResult.Finished);

      RefreshRtfBox();
      panelInteraction1.Visible = true;
    }

    #endregion backgroundWorker6

    /// <summary>
    /// Handles the Click event of the btnInteraction1Close control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
    private void btnInteraction1Close_Click(object sender, EventArgs e) {
      // Setting DialogResult on a form shown modally closes it.
      DialogResult = DialogResult.Cancel;
    }  
    #endregion methods

    #region common helper methods

    /// <summary>
    /// Backgrounds the worker_progress changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="ProgressChangedEventArgs" /> instance containing the event data.</param>
    private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e) {
      // This local variable hides the wizardReport field. It serves only as a check that the
      // progress call carried a report, and a call without one is ignored.
      WizardReport wizardReport = e.UserState as WizardReport;
      if (null == wizardReport) {
        return;
      }
      
      // While the check is running, progress calls only show the waiting panel, the progress bar
      // and the Cancel button. At other times they redraw the protocol from the shared report.
      if (waitingForCableCheckFinished) {
        panelInteraction4.Visible = true;
        toolStripProgressBar.Visible = true;
        btnInteraction4Cancel.Visible = true;
      }
      else {
        RefreshRtfBox();
      }
    }

    #region HelperMethod

    #region RefreshRtfBox

    /// <summary>
    /// Refreshes the rtfBox.
    /// </summary>
    private void RefreshRtfBox() {
      string rtfString;
      try {
        // Appends a paragraph end and the closing brace of the RTF group, so the builder's text
        // must be an RTF document whose outer group is still open. Any failure is traced and the
        // refresh is skipped.
        rtfString = wizardReport.RtfStringBuilderText + @"\par }";
      }
      catch (Exception ex) {
        tracing.Exception("Converting StringBuilder to string failed.", ex);
        return;
      }

      try {
        rtbxProtocol.Rtf = rtfString;
      }
      catch (Exception ex) {
        tracing.Exception("Assigning string to Rtf failed.", ex);
        return;
      }

      try {
        // Moves the caret to the end of the text and scrolls there, so the latest report lines
        // stay visible.
        rtbxProtocol.Select(rtbxProtocol.Text.Length, 0);
        rtbxProtocol.ScrollToCaret();
      }
      catch (Exception ex) {
        tracing.Exception("Refreshing RtfBox failed.", ex);
      }
      rtbxProtocol.Refresh();
    }

    #endregion

    #region Wait for Statusword

    /// <summary>
    /// Waits for statusword value
    /// </summary>
    /// <param name="value">The status word value to wait for.</param>
    /// <param name="backgroundWorker">The reporting background worker.</param>
    /// <returns>True on success, false if failed or aborted by user.</returns>
    private bool WaitForStatusWordValue(ushort value, BackgroundWorker backgroundWorker) {
      // Reads through indexParameterManager directly, without Read's retries. Whether the read
      // failed is not tested: any exception while taking or converting the value makes the wait
      // return false.
      DateTime start = DateTime.Now;

      // wait for statusword value
      do {
        // Cancellation is checked at the start of each pass, before the 200 ms sleep, so the first
        // read always happens after a pause.
        if (backgroundWorker.CancellationPending) {
          return false;
        }
        Thread.Sleep(200);
        IParameterResult parameterResultLoop = indexParameterManager.Read(driveStatusWordParameter);

        UInt16 statusWordLoop;
        try {
          statusWordLoop = Convert.ToUInt16(parameterResultLoop.ParameterValue.Value, CultureInfo.InvariantCulture);
        }
        catch (Exception) {
          return false;
        }

        // All bits of value must be set, while other bits are ignored. For value 33 (0x21), a
        // status word of 0x0631 matches because 0x0631 & 0x21 = 0x21.
        if ((statusWordLoop & value) == value) {
          return true;
        }
        // A status word equal to exactly 15 ends the wait as a failure. It is tested only after
        // the match test.
        if (statusWordLoop == 15) {
          return false;
        }

        TimeSpan span = DateTime.Now - start;
        // As in worker 4's loop, the limit uses the Seconds component of the elapsed span, not its
        // total length.
        if (span.Seconds > 20) {
          return false;
        }
      }
      while (true);
    }

    #endregion

    #region ShowPanelInteraction1_NotCompleted

    /// <summary>
    /// Shows the panel interaction1_ not done.
    /// </summary>
    private void ShowPanelInteraction1_NotCompleted() {
      // Failure display used when a step aborts. It sets the warning image and texts, shows panel
      // 1, and refreshes the protocol so the error lines are visible.
      pbxInteraction1.Image = CommonResources.ImageWarning;
      lblInteraction1.Text = Resource.CableCheckWasNotCompletedSuccessfully;
      rtbxInteraction1.Text = Resource.SeeMessagesListedAbove;
      panelInteraction1.Visible = true;
      RefreshRtfBox();
    }

    #endregion

    #endregion

    #region context menu handling (copy into clipboard)

    private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e) {
      // Copies only the current selection. The Opening handler below disables the item when
      // nothing is selected.
      rtbxProtocol.Copy();
    }

    private void contextMenuStrip_Opening(object sender, CancelEventArgs e) {
      // Evaluated each time the menu opens, so the item's state always follows the current
      // selection.
      copyToClipboardToolStripMenuItem.Enabled = (0 != rtbxProtocol.SelectedText.Length);
    }

    #endregion


    /// <summary>
    /// Writes a value to the device and reports occuring errors.
    /// </summary>
    /// <param name="tracing">Tracing tool.</param>
    /// <param name="indexParameterManager">The index parameter manager.</param>
    /// <param name="parameterValue">The parameter value.</param>
    /// <returns>Network result of the action action.</returns>
    private static IParameterResult Write(ITracing tracing, IIndexParameterManager indexParameterManager, IParameterValue parameterValue) {
      // Returns null when the value's parameter is not an index parameter.
      IIndexParameter indexParameter = parameterValue.Parameter as IIndexParameter;
      if (null == indexParameter) {
        return null;
      }
      IParameterResult parameterResult = null;
      // Up to five attempts, stopping at the first success. For example, two failures and then a
      // success trace two errors and return the successful result. After five failures, the fifth
      // error result is returned.
      for (int trialNumber = 1; trialNumber <= 5; trialNumber++) {
        parameterResult = indexParameterManager.Write(parameterValue);
        if (!parameterResult.HasError) {
          break;
        }
        // The trace is skipped when tracing is null or the value has no text, but the retries
        // still happen.
        if ((null != tracing) && (null != parameterValue.ValueText)) {
          tracing.Error("{0}. try to write value {1} to object {2} failed.", trialNumber, parameterValue.ValueText, indexParameter.IndexText);
        }
      }
      return parameterResult;
    }

    /// <summary>
    /// Reads an parameter value from the device.
    /// </summary>
    /// <param name="tracing">Tracing tool.</param>
    /// <param name="indexParameterManager">The index parameter manager.</param>
    /// <param name="parameter">The read value.</param>
    /// <returns>Network result of the action action.</returns>
    private static IParameterResult Read(ITracing tracing, IIndexParameterManager indexParameterManager, IParameter parameter) {
      // Mirrors Write: null for a non-index parameter, otherwise up to five attempts with a traced
      // error per failure, returning the last result.
      IIndexParameter indexParameter = parameter as IIndexParameter;
      if (null == indexParameter) {
        return null;
      }
      IParameterResult parameterResult = null;
      for (int trialNumber = 1; trialNumber <= 5; trialNumber++) {
        parameterResult = indexParameterManager.Read(parameter);
        if (!parameterResult.HasError) {
          break;
        }
        if (null != tracing) {
          tracing.Error("{0}. try to read object {1} failed.", trialNumber, indexParameter.IndexText);
        }
      }
      return parameterResult;
    }

    /// <summary>
    /// Handles the FormClosing event of the CcForm control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="FormClosingEventArgs" /> instance containing the event data.</param>
    private void CcForm_FormClosing(object sender, FormClosingEventArgs e) {
      // Closes started by CloseThisForm pass through unhindered. Without this flag, the handler
      // would set the close flag again and could hold the close back a second time.
      if (closingFormCalledByCode) {
        return;
      }

      // Set before cancelling. The completed handlers of workers 1, 3, 5 and 6 check it together
      // with e.Cancelled to decide whether to close the form.
      userWantsToCloseTheForm = true;

      #region check if any background worker is still running

      // Only the first busy worker among 1, 3, 4 and 5 is cancelled, and the close is held back
      // until it finishes. When none of them is busy, the close goes ahead immediately.
      if (backgroundWorker1.IsBusy && backgroundWorker1.WorkerSupportsCancellation) {
        // cancel still running background worker 1
        e.Cancel = true;
        backgroundWorker1.CancelAsync();
      }
      else if (backgroundWorker3.IsBusy && backgroundWorker3.WorkerSupportsCancellation) {
        // cancel still running background worker 3
        e.Cancel = true;
        backgroundWorker3.CancelAsync();
      }
      else if (backgroundWorker4.IsBusy && backgroundWorker4.WorkerSupportsCancellation) {
        // cancel still running background worker 4
        e.Cancel = true;
        backgroundWorker4.CancelAsync();
      }
      else if (backgroundWorker5.IsBusy && backgroundWorker5.WorkerSupportsCancellation) {
        // cancel still running background worker 5
        e.Cancel = true;
        backgroundWorker5.CancelAsync();
      }
      #endregion
    }

    #region CloseThisForm

    /// <summary>
    /// Closes this form.
    /// </summary>
    private void CloseThisForm() {
      // The flag must be set before Close, because Close raises FormClosing synchronously and the
      // handler checks it.
      closingFormCalledByCode = true;
      Close();
    }

    #endregion CloseThisForm

    #endregion common helper methods

    #endregion

    #region Fields

    #region Controlling class members

    /// <summary>
    /// Shared by the UI thread and every worker thread. The workers append to it, and the UI
    /// handlers read it to render the protocol and judge results.
    /// </summary>
    private WizardReport wizardReport;

    private ITracing tracing;
    // Values used by more than one method: 
    private CultureInfo myCurrentCulture;
    private CultureInfo myCurrentUiCulture;

    #endregion Controlling class members

    #region Device data

    /// <summary>
    /// Used only for the parameter lookups in Initialize. The workers use the looked-up parameters
    /// from then on.
    /// </summary>
    private IDevice myDevice;
    private int myOffset;

    #endregion

    #region DriveControl members

    private IIndexParameterManager indexParameterManager;
    private IIndexParameter driveControlWordParameter;
    private IIndexParameter driveStatusWordParameter;

    #endregion DriveControl members

    #region CyclicControlActivation members

    private IIndexParameter cyclicControlActivationParameter;
    /// <summary>
    /// The value read before worker 3 wrote 0. Worker 6 writes it back when the user agrees.
    /// </summary>
    private byte cyclicControlActivationBefore;
    /// <summary>
    /// Set only after a successful write of 0. It decides both whether panel 5 is shown and whether
    /// worker 6 does anything.
    /// </summary>
    private bool cyclicControlActivationWasModified;
    private bool userWantsToActivateCyclicControl;

    #endregion CyclicControlActivation members

    #region DriveModeSelection members

    private IIndexParameter driveModeSelectionParameter;
    /// <summary>
    /// The mode read before worker 3 forced it to 15. Worker 5 writes this back when
    /// driveModeSelectionWasModified is set.
    /// </summary>
    private byte driveModeSelectionBefore;
    private bool driveModeSelectionWasModified;

    #endregion DriveModeSelection members

    #region CableCheck members

    private IIndexParameter identificationStatusWordParameter;
    /// <summary>
    /// Written by worker 4's thread and read in BackgroundWorkerProgressChanged on the UI thread.
    /// It switches progress handling between refreshing the protocol and showing the waiting panel.
    /// </summary>
    private bool waitingForCableCheckFinished;

    #endregion CableCheck members

    #region Motor members

    private IIndexParameter cableCheckStatusWordParameter;
    private IIndexParameter motorControlParameter;
    private IIndexParameter enableInverterParameter;
    /// <summary>
    /// Filled only when the enable parameter exists. Otherwise it stays 0 and is never written.
    /// </summary>
    private byte enableInverterBefore;
    private bool enableInverterWasModified;

    #endregion Motor members

    #region Cable check

    /// <summary>
    /// The error count captured when post-processing starts. Compared with the final count, it
    /// separates errors from the check itself from errors caused by restoring values.
    /// </summary>
    private int countOfErrorsBeforePostProcessing;

    #endregion

    #endregion Fields

    #region controller constants

    #region general values

    /// <summary>
    /// Step indices 0 to 4 must match the order of AddToStepList calls in Initialize, because
    /// ActiveStep uses them directly as indices into stepListPanelList.
    /// </summary>
    private const int StepIndexPreparation = 0;
    private int stepIndexStartCableCheck = 1;
    private int stepIndexCableCheckRunning = 2;
    private int stepIndexPostProcessing = 3;
    private int stepIndexFinish = 4;
    private const int StepListPanelVerticalBorderWidth = 5;
    private const int StepListPanelHorizontalBorderWidth = 3;
    /// <summary>
    /// Step panels are 33 pixels high and inset 5 pixels from the top and 3 pixels from the sides,
    /// as used by AddToStepList.
    /// </summary>
    private const int SingleStepPanelHeight = 33;

    #endregion general values

    #endregion controller constants

    /// <summary>
    /// True once worker 3 has written any value. A later failure or refusal then runs
    /// post-processing instead of ending at once.
    /// </summary>
    private bool atLeastOneParameterValueWasWritten;

    /// <summary>
    /// The current displayed step.
    /// </summary>
    private int activeStep;

    /// <summary>
    /// The controls in the wizard control's step list.
    /// </summary>
    private List<Panel> stepListPanelList;

    #region closing user form

    /// <summary>
    /// value indicating that user wants to close the form.
    /// </summary>
    private bool userWantsToCloseTheForm;

    /// <summary>
    /// Value indicating that closing form was called from program.
    /// </summary>
    private bool closingFormCalledByCode;

    #endregion closing user form

  }
}
