/*
 * Walks the user through a three-step resolver setup wizard and keeps a running RTF protocol of
 * each step. Initialize fills in the device, the offset, the strategies and the step list, and
 * must run before the form loads, because Load starts backgroundWorker1. That worker records the
 * resolver choice, then its completion handler moves to step 1 and shows a yes/no question panel.
 * Yes runs backgroundWorker3, which calculates and writes the speed filter time and then the
 * controller settings. Both Yes and No end in the finish step, which picks a success or warning
 * message from the report state and shows the closing panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.AddIn.I700MotorCommissioning.Properties;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Encoder;
using Lanrovel.Strategies.Motor;

namespace Lanrovel.AddIn.I700MotorCommissioning.Feedback {

  /// <summary>
  /// This dialog creates the wizard page for guiding the user through selecting the resolver.
  /// </summary>
  public partial class SelectResolverWizardForm : Form {

    #region == Private members

    /// <summary>
    /// Fetched from SystemManager in Initialize; used for the parameter lookup there and handed to
    /// every read and write helper call.
    /// </summary>
    private IIndexParameterManager indexParameterManager;
    /// <summary>
    /// Device for which to select the encoder.
    /// </summary>
    private IDevice myDevice;
    /// <summary>
    /// Offset for which to select the encoder.
    /// </summary>
    private int myOffset;
    /// <summary>
    /// Receives exceptions that are caught in RefreshRtfBox and errors that reach
    /// backgroundWorker3_RunWorkerCompleted.
    /// </summary>
    private readonly ITracing tracing;

    /// <summary>
    /// Both cultures are captured on the UI thread in Initialize and applied again at the start of
    /// each DoWork, so worker threads format text and load resources with the same cultures as the
    /// UI.
    /// </summary>
    private CultureInfo myCurrentCulture;
    private CultureInfo myCurrentUiCulture;

    /// <summary>
    /// Shared between the UI thread and the worker threads; RefreshRtfBox renders its accumulated
    /// RTF text into the protocol box.
    /// </summary>
    private WizardReport wizardReport;

    /// <summary>
    /// Step indexes must match the order of the AddToStepList calls in Initialize, because
    /// ActiveStep uses them as indexes into stepListPanelList.
    /// </summary>
    private const int StepIndexSelectResolver = 0;
    private const int StepIndexInitializeControlSettings = 1;
    private const int StepIndexFinish = 2;

    /// <summary>
    /// Encoder strategy supplies the speed filter time; the motor strategy supplies the
    /// controller-setting inputs and values.
    /// </summary>
    private IEncoderCommissioning myEncoderCommissioningStrategy;
    private IMotorCommissioning myMotorCommissioningStrategy;
    /// <summary>
    /// Resolved once in Initialize; its Id keys both the value written by ConvertSingleDoubleValue
    /// and the cache entry in backgroundWorker3_DoWork.
    /// </summary>
    private IIndexParameter actualSpeedFilterTimeParameter;
    /// <summary>
    /// Reset in Initialize and set only after a successful write; when it is still false at a
    /// successful finish, the user is told that no parameters changed.
    /// </summary>
    private bool atLeastOneParameterWasChanged;

    #endregion





    #region -- Step list panel --

    /// <summary>
    /// Layout of the generated step rows: each row sits 33 pixels below the previous one, inset 5
    /// pixels from the top and 3 pixels from each side.
    /// </summary>
    private const int StepListPanelVerticalBorderWidth = 5;
    private const int StepListPanelHorizontalBorderWidth = 3;
    private const int SingleStepPanelHeight = 33;    
    /// <summary>
    /// Starts at 0, so the first ActiveStep assignment clears and then highlights row 0.
    /// </summary>
    private int activeStep;
    private List<Panel> stepListPanelList;

    #endregion





    #region == Construction & Destruction

    /// <summary>
    /// Internal form for selecting the encoder.
    /// </summary>
    public SelectResolverWizardForm() {
      // Designer setup must run first, because the following lines assign images to picture boxes
      // that it creates.
      InitializeComponent();
      pbxInteraction3.Image = CommonResources.ImageQuestion;
      pbxInteraction4.Image = CommonResources.ImageInfo;
      tracing = SystemManager.GetTracing(this);
    }
    /// <summary>
    /// Initialization of this form
    /// </summary>
    /// <param name="device">Device.</param>
    /// <param name="offset">Offset.</param>
    /// <param name="motorCommissioningStrategy">Strategy used to initialize the controller settings.</param>
    /// <param name="encoderCommissioningStrategy">Strategy used to calculate the speed filter time.</param>
    public void Initialize(IDevice device, int offset, IMotorCommissioning motorCommissioningStrategy, IEncoderCommissioning encoderCommissioningStrategy) {
      myCurrentCulture = Thread.CurrentThread.CurrentCulture;
      myCurrentUiCulture = Thread.CurrentThread.CurrentUICulture;
      myDevice = device;
      myOffset = offset;
      myMotorCommissioningStrategy = motorCommissioningStrategy;
      myEncoderCommissioningStrategy = encoderCommissioningStrategy;
      atLeastOneParameterWasChanged = false;
      indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
      // The parameter index is shifted by the offset, so offset 0 gives index 10500 and offset 2
      // gives 10502; subindex 0 is used in both cases.
      actualSpeedFilterTimeParameter = indexParameterManager.GetIndexParameter(myDevice, 10500 + myOffset, 0);
      wizardReport = new WizardReport(Thread.CurrentThread.CurrentCulture, 300, 1400, 6700, 7700);
      // The rows are added in the same order as the StepIndex constants.
      AddToStepList(Resources.StepTextSelectResolver);
      AddToStepList(Resources.StepTextInitializeControlSettings);
      AddToStepList(Resources.StepTextFinish);
      wizardReport.ReportNewStep(Resources.StepTextSelectResolver);
      // Highlights the first row; this relies on the step list already holding rows, or the
      // ActiveStep setter would index an empty list.
      ActiveStep = StepIndexSelectResolver;
    }

    #endregion





    #region == Event handlers

    /// <summary>
    /// Event handler for "Load".
    /// </summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event arguments.</param>
    private void SelectEncoderWizardForm_Load(object sender, EventArgs e) {
      // Load fires only after Initialize has run, so the worker finds wizardReport and the
      // strategies already set.
      backgroundWorker1.RunWorkerAsync();
    }

    #endregion





    #region == Private functions

    /// <summary>
    /// Refreshes the RtfTextBox with the content of strBuilderText.
    /// </summary>
    private void RefreshRtfBox() {
      // Assemble text from strBuilderText and close formatting sequence.
      String converted;
      // Each stage has its own try block, so a failure is traced and the method returns before
      // later stages run on bad data; a failed scroll still reaches the final Refresh.
      try {
        // Adds a closing paragraph and brace to the accumulated RTF so that the text is a complete
        // RTF document when it is assigned.
        converted = wizardReport.RtfStringBuilderText + @"\par }";
      } catch (Exception e) {
        tracing.Exception("Converting StringBuilder to string failed.", e);
        return;
      }
      // Set formatted text.            
      try {
        rtbxProtocol.Rtf = converted;
      } catch (Exception e) {
        tracing.Exception("Assigning string to Rtf failed.", e);
        return;
      }
      // Set the current caret position to the end.
      try {
        // Moves the caret to the end of the plain text, so that ScrollToCaret shows the newest
        // protocol line.
        rtbxProtocol.Select(rtbxProtocol.Text.Length, 0);

        // Scroll it automatically to the last line.
        rtbxProtocol.ScrollToCaret();
      } catch (Exception e) {
        tracing.Exception("Refreshing RtfBox failed.", e);
      }
      // Refresh RTF textbox.
      rtbxProtocol.Refresh();
    }

    /// <summary>
    /// Refreshes the protocol each time a background worker reports progress.
    /// </summary>
    private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e) {

      // ProgressChanged is raised on the thread that started the worker, so the protocol box can
      // be updated here; the progress value and the user state are ignored.
      RefreshRtfBox();
    }

    /// <summary>
    /// Copies the selected protocol text to the clipboard.
    /// </summary>
    private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e) {
      // Copy acts on the current selection of the protocol box, so nothing is copied when the
      // selection is empty.
      rtbxProtocol.Copy();
    }

    private void AddToStepList(string text) {
      if (stepListPanelList == null) {
        stepListPanelList = new List<Panel>();
      }
      // Both the position and the name come from the number of rows already in the list; for
      // example, the third row (Count 2) is named panel2 and sits at (3, 5 + 2*33 = 71), with a
      // width equal to the step-list width minus 7.
      Panel newPanel = new Panel() {
        Location = new Point(StepListPanelHorizontalBorderWidth,
          StepListPanelVerticalBorderWidth + (stepListPanelList.Count * SingleStepPanelHeight)),
        Name = "panel" + stepListPanelList.Count.ToString(),
        Size = new Size(panelStepList.Width - 2 * StepListPanelHorizontalBorderWidth - 1,
          SingleStepPanelHeight)
      };
      // The row is added to the list after its position is computed, so the label name below uses
      // Count - 1 to get the same index as the panel.
      stepListPanelList.Add(newPanel);
      panelStepList.Controls.Add(newPanel);
      Label newLabel = new Label {
        AutoSize = false,
        Dock = DockStyle.Fill,
        Location = new Point(0, 0),
        Name = "label" + Convert.ToString(stepListPanelList.Count - 1, CultureInfo.InvariantCulture),
        TabIndex = 0,
        Text = text,
        TextAlign = ContentAlignment.MiddleLeft,
        ForeColor = Color.White,
        Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)))
      };
      newPanel.Controls.Add(newLabel);
    }

    #endregion





    #region -- Step management --

    /// <summary>
    /// Status of the current process step.
    /// </summary>
    private int ActiveStep {
      // Has no getter; the old row goes back to the step-list background color before the new row
      // is highlighted, so only one row is highlighted at a time.
      set {
        stepListPanelList[activeStep].BackColor = panelStepList.BackColor;
        activeStep = value;
        // An index outside the rows added in Initialize throws ArgumentOutOfRangeException.
        stepListPanelList[activeStep].BackColor = Color.DodgerBlue;
      }
    }

    #endregion

    #region -- Perform actions --

    /// <summary>
    /// Only writes to the report and has no progress handler; the text becomes visible when the
    /// completion handler calls RefreshRtfBox.
    /// </summary>
    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
      Thread.CurrentThread.CurrentCulture = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      wizardReport.ReportLine(string.Format(myCurrentCulture, "{0}: {1}", Resources.SelectedMotorFeedbackSystem, Resources.Resolver));
      wizardReport.FinishStep(WizardReportResult.Finished);
    }



    /// <summary>
    /// Runs on the UI thread, so it can switch the active row and show the question panel directly.
    /// </summary>
    private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {

      wizardReport.ReportNewStep(Resources.StepTextInitializeControlSettings);
      ActiveStep = StepIndexInitializeControlSettings;
      panelInteraction3.Visible = true;
      RefreshRtfBox();
    }

    /// <summary>
    /// Hiding the panel first stops a second click from starting backgroundWorker3 while it is
    /// still busy.
    /// </summary>
    private void btnInteraction3Yes_Click(object sender, EventArgs e) {

      panelInteraction3.Visible = false;
      backgroundWorker3.RunWorkerAsync();
    }

    /// <summary>
    /// Skips the controller step, closes step 1 as finished and goes straight to the finish step;
    /// atLeastOneParameterWasChanged stays false, so a successful finish adds the "no parameters
    /// changed" note.
    /// </summary>
    private void btnInteraction3No_Click(object sender, EventArgs e) {

      panelInteraction3.Visible = false;
      wizardReport.ReportLine(Resources.UserRefusedInitializingControl);
      wizardReport.FinishStep(WizardReportResult.Finished);

      wizardReport.ReportNewStep(Resources.StepTextFinish);
      ActiveStep = StepIndexFinish;
      if (wizardReport.OverallErrorsCount == 0 && !wizardReport.AbortedByUserRequest) {
        pbxInteraction4.Image = CommonResources.ImageInfo;
        lblInteraction4.Text = Resources.OperationCompletedSuccessfully;

        wizardReport.FinishReport(Resources.OperationCompletedSuccessfully);

        if (!atLeastOneParameterWasChanged) {
          rtbxInteraction4.Text = Resources.NoParametersHaveBeenChanged;
          wizardReport.ReportLine(Resources.NoParametersHaveBeenChanged);
        }
      } else {
        pbxInteraction4.Image = CommonResources.ImageWarning;
        lblInteraction4.Text = Resources.OperationFinishedWithErrors;
        rtbxInteraction4.Text = Resources.SeeMessagesListedAbove;

        wizardReport.FinishReport(Resources.OperationFinishedWithErrors);
      }
      RefreshRtfBox();
      panelInteraction4.Visible = true;
    }

    /// <summary>
    /// Each ReportProgress call triggers RefreshRtfBox on the UI thread, so the user sees each
    /// stage as it starts.
    /// </summary>
    private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e) {
      Thread.CurrentThread.CurrentCulture = myCurrentCulture;
      Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

      wizardReport.ReportLine(Resources.Calculating);
      backgroundWorker3.ReportProgress(0, wizardReport);

      IDictionary<ParameterId, IParameterValue> cache = new Dictionary<ParameterId, IParameterValue>();
      // The speed filter time is calculated and written first, before any controller input is
      // gathered.
      IResult<double, IParameterValue> actualSpeedFilterTime =
        myEncoderCommissioningStrategy.GetActualSpeedFilterTime(myDevice, myOffset, null);
      // try to get value and write it to device

      if (actualSpeedFilterTime.HasError) {
        wizardReport.ReportErrorAndAbort(Resources.ErrorWhileCalculatingParameterValues,
          actualSpeedFilterTime.ErrorObject, Resources.OperationAborted);
        // The early return leaves backgroundWorker3_RunWorkerCompleted to choose the outcome from
        // the report state.
        return;
      }

      IDictionary<ParameterId, IResult<object, IParameterValue>> resultDictionary =
        ConvertSingleDoubleValue(actualSpeedFilterTime);
      IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeKslipReferenceResult =
        WizardFunctionLibrary.WriteParameterValues(myDevice, backgroundWorker3, wizardReport, indexParameterManager, resultDictionary);
      if (writeKslipReferenceResult.HasError) {
        wizardReport.ReportErrorAndAbort(Resources.ErrorWhileWritingParameter,
          writeKslipReferenceResult.ErrorObject, Resources.OperationAborted);
        return;
      }
      // Puts the value that was just written into the cache, which is passed to
      // GetParametersToRead with the strategy's input list; values comes back through the out
      // parameter.
      cache.Add(actualSpeedFilterTimeParameter.Id, actualSpeedFilterTime.ResultObject);
      atLeastOneParameterWasChanged = true;

      wizardReport.FinishStep(WizardReportResult.Finished);
      wizardReport.ReportNewStep(Resources.InitializeSpeedControllerSettingsHeadline);

      wizardReport.ReportLine(Resources.IdentifyingInputParameters);
      backgroundWorker3.ReportProgress(0, wizardReport);
      IResult<IDictionary<ParameterId, IParameter>> fillCacheResult;
      fillCacheResult = myMotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(myDevice, myOffset,
        InitializationFlags.OnlyInitializeMissingParameters);
      if (fillCacheResult.HasError) {
        WizardFunctionLibrary.ReportErrorsAfterGettingInputParameters(fillCacheResult, wizardReport);
        wizardReport.Abort(Resources.OperationAborted);
        return;
      }
      IList<IParameterValue> values;
      IDictionary<ParameterId, IParameter> parametersToRead =
        WizardFunctionLibrary.GetParametersToRead(cache, fillCacheResult, out values);
      // A read from the device happens only when parametersToRead is non-null and non-empty;
      // otherwise values is used as GetParametersToRead returned it.
      if ((parametersToRead != null) && (0 < parametersToRead.Count)) {
        IResult<IList<IParameterValue>> readInputParametersResult =
          WizardFunctionLibrary.ReadParameterValues(backgroundWorker3, wizardReport, indexParameterManager, parametersToRead);
        if (readInputParametersResult.HasError) {
          // error was already reported in helper function
          wizardReport.Abort(Resources.OperationAborted);
          return;
        }
        // merge the values read from the device into the cached values
        WizardFunctionLibrary.MergeValues(values, readInputParametersResult);
      }

      wizardReport.ReportLine(Resources.Calculating);
      backgroundWorker3.ReportProgress(0, wizardReport);
      IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> calculateControllerSettingsResult;
      // Computes values only for parameters that are still missing, using the merged input values.
      calculateControllerSettingsResult = myMotorCommissioningStrategy.InitializeControllerSettings(myDevice,
        myOffset, InitializationFlags.OnlyInitializeMissingParameters, values, null);
      if (calculateControllerSettingsResult.HasError) {
        wizardReport.ReportError(Resources.ErrorWhileCalculatingParameterValues);
        WizardFunctionLibrary.ReportErrorTextFromStrategyMessage(wizardReport, calculateControllerSettingsResult.ErrorObject);
        wizardReport.Abort(Resources.OperationAborted);
        return;
      }

      IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> writeControllerSettingsResult;
      writeControllerSettingsResult = WizardFunctionLibrary.WriteParameterValues(myDevice,
        backgroundWorker3, wizardReport, indexParameterManager, calculateControllerSettingsResult.ResultObject);
      // The flag is set only when the write returns at least one entry; a null or empty result
      // leaves it unchanged.
      if (writeControllerSettingsResult.ResultObject != null && 0 < writeControllerSettingsResult.ResultObject.Count) {
        atLeastOneParameterWasChanged = true;
      }
      wizardReport.FinishStep(WizardReportResult.Finished);
    }

    /// <summary>
    /// Converts a double result into an object result to be usable for WriteParameterValues.
    /// </summary>
    /// <param name="doubleValue">Calculated speed filter time.</param>
    /// <returns>Dictionary holding the value for the speed filter time parameter.</returns>
    private IDictionary<ParameterId, IResult<object, IParameterValue>> ConvertSingleDoubleValue(IResult<double, IParameterValue> doubleValue) {
      // The double is formatted with the invariant culture, so 2.5 becomes "2.5" in every culture,
      // not "2,5"; the parameter value is passed through unchanged.
      Result<object, IParameterValue> stringResult =
        new Result<object, IParameterValue>(doubleValue.ContextObject.ToString(CultureInfo.InvariantCulture),
          doubleValue.ResultObject, null);
      return new Dictionary<ParameterId, IResult<object, IParameterValue>> {
        { actualSpeedFilterTimeParameter.Id, stringResult }
      };
    }

    /// <summary>
    /// e.Error is non-null only when DoWork threw; in that case the report is aborted and the
    /// e.Error check below sends the flow to the warning branch.
    /// </summary>
    private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {

      if (e.Error != null) {
        tracing.Exception("Initializing control settings failed.", e.Error);
        wizardReport.Abort(Resources.OperationAborted);
      }
      wizardReport.ReportNewStep(Resources.StepTextFinish);
      ActiveStep = StepIndexFinish;
      if (e.Error == null && wizardReport.OverallErrorsCount == 0 && !wizardReport.AbortedByUserRequest) {
        pbxInteraction4.Image = CommonResources.ImageInfo;
        lblInteraction4.Text = Resources.OperationCompletedSuccessfully;

        wizardReport.FinishReport(Resources.OperationCompletedSuccessfully);

        if (!atLeastOneParameterWasChanged) {
          rtbxInteraction4.Text = Resources.NoParametersHaveBeenChanged;
          wizardReport.ReportLine(Resources.NoParametersHaveBeenChanged);
        }
      } else {
        pbxInteraction4.Image = CommonResources.ImageWarning;
        lblInteraction4.Text = Resources.OperationFinishedWithErrors;
        rtbxInteraction4.Text = Resources.SeeMessagesListedAbove;

        wizardReport.FinishReport(Resources.OperationFinishedWithErrors);
      }
      RefreshRtfBox();
      panelInteraction4.Visible = true;
    }

    #endregion
  }
}
