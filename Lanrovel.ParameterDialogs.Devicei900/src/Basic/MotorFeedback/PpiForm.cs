/*
 * Runs pole position identification on a device as a wizard. Six BackgroundWorkers handle
 * preparation, brake handling, setup, the running identification, restoring parameters and a final
 * step, and each completion handler or button click on the UI thread starts the next one. Every
 * worker reads and writes device index parameters through the retrying Read and Write helpers and
 * appends its protocol to one shared WizardReport, which it passes to ReportProgress so the shared
 * progress handler can redraw the protocol box. Fields keep each value read before a change,
 * together with a flag that is set only after the change was written, and the post-processing and
 * finish workers use these pairs to put back exactly what was changed. Initialize must run before
 * the form loads, because Load starts the first worker, which uses the parameters that Initialize
 * looks up.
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
	
	/// <summary>
	/// Dialog for the pole position identification wizard.
	/// </summary>
	public partial class PpiForm : Form {
		/// <summary>
		/// Obtained from SystemManager in Initialize; every device read and write in the workers
		/// goes through it.
		/// </summary>
		private IIndexParameterManager indexParameterManager;
		private IDevice myDevice;
		/// <summary>
		/// Added to every index address looked up in Initialize and handed to the monitor
		/// component; an offset of 0x0800, for example, turns control word index 0x6040 into
		/// 0x6840.
		/// </summary>
		private int myOffset;
		
		/// <summary>
		/// Worker 4 writes 6, 7 and 15 to this control word in that order to enable the drive, and
		/// worker 5 writes 0 to it during cleanup.
		/// </summary>
		private IIndexParameter driveControlWordParameter;
		/// <summary>
		/// Status word checked by worker 1 before anything is changed, and polled by
		/// WaitForStatusWordValue after each control word write in worker 4.
		/// </summary>
		private IIndexParameter driveStatusWordParameter;
		
		/// <summary>
		/// Worker 3 reads this and writes 0 when it is non-zero; the earlier value is written back
		/// by worker 6 only if the modified flag is set and the user answered Yes on interaction
		/// panel 5.
		/// </summary>
		private IIndexParameter cyclicControlActivationParameter;
		private byte cyclicControlActivationBefore;
		private Boolean cyclicControlActivationWasModified;
		private Boolean userWantsToActivateCyclicControl;
		
		/// <summary>
		/// Worker 3 saves the current selection here and writes requestedDriveMode when they
		/// differ; worker 5 writes the saved value back when the modified flag is set.
		/// </summary>
		private IIndexParameter driveModeSelectionParameter;
		private byte driveModeSelectionBefore;
		/// <summary>
		/// Value 7 shortens the wizard: no brake step in the step list, no brake operation mode
		/// change, no wait for the operation-enabled status, a shorter pause before polling and no
		/// rotor angle display.
		/// </summary>
		private byte requestedDriveMode;
		private bool driveModeSelectionWasModified;
		
		/// <summary>
		/// Bit 0x0002 is treated as identification running, 0x0004 as success and 0x0008 as failure
		/// from device internal errors; worker 1 refuses to start while 0x0002 is set.
		/// </summary>
		private IIndexParameter identificationStatusWordParameter;
		
		private IIndexParameter brakeIdentificationStatusParameter;
		/// <summary>
		/// Read by worker 1. A value of 2 means the inverter detected no brake and 3 means it
		/// detected one; any other value makes the wizard ask the user on interaction panel 7.
		/// </summary>
		private ushort brakeIdentificationStatus;
		/// <summary>
		/// Worker 3 sets this to 0 when a brake exists and to 1 when there is none, unless it
		/// already has that value; worker 5 restores the saved value.
		/// </summary>
		private IIndexParameter brakeOperationModeParameter;
		private byte brakeOperationModeBefore;
		private bool brakeOperationModeWasModified;
		/// <summary>
		/// Set from brakeIdentificationStatus, or from the user's Yes/No answer, before worker 2
		/// starts. It decides whether the brake release confirmation is shown and which brake
		/// operation mode worker 3 writes.
		/// </summary>
		private bool brakeExists;
		
		/// <summary>
		/// Worker 4 writes 1 here when it is not already 1, before the control word sequence;
		/// worker 5 writes the saved byte back.
		/// </summary>
		private IIndexParameter enableInverterCommandParameter;
		private byte enableInverterCommandBefore;
		private Boolean enableInverterCommandWasModified;
		
		private IIndexParameter polePositionParameter;
		/// <summary>
		/// Pole position read in worker 3 before identification. Worker 5 writes it back when
		/// identification did not end as Finished without errors, but only if polePositionWasRead
		/// shows that the read and the conversion succeeded.
		/// </summary>
		private short polePositionBefore;
		private bool polePositionWasRead;
		
		private IIndexParameter motorAnglePositionParameter;
		/// <summary>
		/// Rotor angle in whole degrees, written by worker 4 on its thread and read by the progress
		/// handler on the UI thread.
		/// </summary>
		private int motorAngleValue;
		/// <summary>
		/// Switches the progress handler between redrawing the protocol (false) and showing the
		/// rotor angle panel (true); worker 4 sets it just before polling starts and its completion
		/// handler clears it.
		/// </summary>
		private Boolean waitingForIdentificationFinished;
		
		/// <summary>
		/// Shared by all workers and the UI thread; created in Initialize and passed as the
		/// UserState of every progress report.
		/// </summary>
		private WizardReport wizardReport;
		/// <summary>
		/// Set after any successful write in workers 3 and 4. It decides whether a failure or
		/// refusal at the start-identification step still needs post-processing to restore values.
		/// </summary>
		private bool atLeastOneParameterValueWasWritten;
		
		/// <summary>
		/// Index of the control that contains the step number to start the identification.
		/// </summary>
		private int stepIndexStartIdentification = 2;
		/// <summary>
		/// Index of the control that contains the step number of the identification running.
		/// </summary>
		private int stepIndexIdentificationRunning = 3;
		/// <summary>
		/// Index of the control that contains the step number of the preparation of the post-processing.
		/// </summary>
		private int stepIndexPostProcessing = 4;
		/// <summary>
		/// Index of the control that contains the step number of the finish.
		/// </summary>
		private int stepIndexFinish = 5;
		
		/// <summary>
		/// The preparation and brake steps keep fixed positions at the top of the step list; only
		/// the later step indices move down by one when the brake step is left out for drive mode
		/// 7.
		/// </summary>
		private const int StepIndexPreparation = 0;
		private const int StepIndexBrake = 1;
		
		private ITracing tracing;
		/// <summary>
		/// Copied from the report when worker 4 completes; worker 5 saves the identified pole
		/// position only when this is Finished and OverallErrorsCount is zero.
		/// </summary>
		private WizardReportResult identificationRunningResult;
		
		/// <summary>
		/// Captured on the UI thread in Initialize and applied at the start of each DoWork, so that
		/// resource strings and number formatting on worker threads follow the user's culture.
		/// </summary>
		private CultureInfo myCurrentCulture;
		private CultureInfo myCurrentUiCulture;
		
		/// <summary>
		/// Error count taken when post-processing starts; the completion handler of worker 6
		/// compares it with the final count to tell errors that arose only while restoring from
		/// earlier ones.
		/// </summary>
		private int countOfErrorsBeforePostProcessing;
		
		/// <summary>
		/// Pixel sizes for the step list. The entry at index n sits at x = 3 and y = 5 + n * 33 and
		/// is panelStepList.Width - 7 wide, so the fourth entry (n = 3) is at y = 104.
		/// </summary>
		private const int StepListPanelVerticalBorderWidth = 5;
		private const int StepListPanelHorizontalBorderWidth = 3;
		private const int SingleStepPanelHeight = 33;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PpiForm"/> class.
		/// </summary>
		public PpiForm() {
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			FormLayout.InitializeCommonDialog(this, false);
			// Icons for the interaction panels: info for the result panel, warnings for brake
			// release and start, and questions for reactivating PDO control and for the brake
			// question, whose wording goes into the protocol instead.
			this.pbxInteraction1.Image = CommonResources.ImageInfo;
			// Left empty here; the finish handler or ShowPanelInteraction1_NotCompleted fills in
			// the result text before panel 1 is shown.
			this.rtbxInteraction1.Text = String.Empty;
			this.pbxInteraction2.Image = CommonResources.ImageWarning;
			this.rtbxInteraction2.Text = Resource.RichTextBoxContentReleaseBrake;
			this.pbxInteraction3.Image = CommonResources.ImageWarning;
			this.rtbxInteraction3.Text = Resource.RichTextBoxContentStartIdentification;
			this.pbxInteraction5.Image = CommonResources.ImageQuestion;
			this.rtbxInteraction5.Text = Resource.RichTextBoxContentReactivateDeviceControlViaPDO;
			this.pbxInteraction7.Image = CommonResources.ImageQuestion;
			this.rtbxInteraction7.Text = String.Empty;
		}
		
		/// <summary>
		/// The parameters are passed to the calling form.
		/// </summary>
		/// <param name="device">The current device model.</param>
		/// <param name="offset">The PDO offset which is determined by the calling form.</param>
		/// <param name="driveMode">The requested drive mode.</param>
		/// <param name="requestedPolePositionParameter">The requested pole position parameter object.</param>
		/// <param name="userRole">The role of the current user.</param>
		public void Initialize(IDevice device, int offset, byte driveMode, IIndexParameter requestedPolePositionParameter, string userRole) {
			
			//thread-unsafe: model is not available, therefore model values can not be memorized for background threads.
			myCurrentCulture = Thread.CurrentThread.CurrentCulture;
			myCurrentUiCulture = Thread.CurrentThread.CurrentUICulture;
			
			//shallow-copy
			myDevice = device;
			myOffset = offset;
			requestedDriveMode = driveMode;
			indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
			tracing = SystemManager.GetTracing(this);
			
			// Every parameter except the pole position is looked up at its fixed index plus
			// myOffset; brake identification status and brake operation mode share index 0x2820
			// and differ only in subindex (4 and 1).
			driveControlWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x6040 + myOffset, 0);
			driveStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x6041 + myOffset, 0);
			cyclicControlActivationParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2824 + myOffset, 0);
			driveModeSelectionParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2825 + myOffset, 0);
			identificationStatusWordParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2832 + myOffset, 0);
			brakeIdentificationStatusParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2820 + myOffset, 4);
			brakeOperationModeParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2820 + myOffset, 1);
			enableInverterCommandParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2822 + myOffset, 1);
			// The pole position parameter comes from the caller, so its address does not depend on
			// myOffset here.
			polePositionParameter = requestedPolePositionParameter;
			motorAnglePositionParameter = indexParameterManager.GetIndexParameter(myDevice, 0x2DDE + myOffset, 0);
			
			// The rotor angle caption is taken from the motor angle parameter's display name as
			// soon as that parameter is known.
			this.lblRotorAngle.Text = this.motorAnglePositionParameter.DisplayName;
			
			// The report is created here, before Load can start worker 1, because worker 1 reports
			// into it at once; it uses the UI thread's current culture.
			wizardReport = new WizardReport(Thread.CurrentThread.CurrentCulture, 0x03E8, 0x076C, 0x1770, 0x1B58);
			// The monitor component is set up with the same offset and started for the parameter
			// controls in the developer panel; the public Stop method ends it.
			parameterMonitorComponent.Offset = myOffset;
			parameterMonitorComponent.Initialize(myDevice);
			parameterMonitorComponent.Start();
			// The order of the step list must match the step index fields. With the brake step
			// there are six entries and start identification sits at index 2; for drive mode 7
			// there are five, so the four later indices are lowered by one (start identification
			// at 1, finish at 4).
			AddToStepList(Resource.StepTextPreparation);
			if (7 != requestedDriveMode) {
				AddToStepList(Resource.StepTextReleaseBrake);
			}
			AddToStepList(Resource.StepTextStartIdentification);
			AddToStepList(Resource.StepTextIdentificationRunning);
			AddToStepList(Resource.StepTextPostProcessing);
			AddToStepList(Resource.StepTextFinish);
			if (7 == requestedDriveMode) {
				stepIndexStartIdentification -= 1;
				stepIndexIdentificationRunning -= 1;
				stepIndexPostProcessing -= 1;
				stepIndexFinish -= 1;
			}
			
			// userRole must not be null; only the exact, case-sensitive value Developer shows the
			// developer panel with its live parameter controls.
			if (userRole.Equals("Developer")) {
				this.panelDeveloper.Visible = true;
			}
			
			wizardReport.ReportNewStep(Resource.StepTextPreparation);
			// The ActiveStep setter indexes the step list, so this has to follow the AddToStepList
			// calls.
			ActiveStep = StepIndexPreparation;
		}
		
		private void PolePositionForm_Load(object sender, EventArgs e) {
			// The completions of backgroundWorker3 (on failure) and backgroundWorker4 update this
			// count before post-processing.
			countOfErrorsBeforePostProcessing = 0;
			// Load starts only worker 1; every later worker is started by a completion handler or
			// a button click, so each step starts only after the previous one has finished or the
			// user has answered.
			this.backgroundWorker1.RunWorkerAsync();
		}
		
		/// <summary>
		/// Stop parameter monitoring.
		/// </summary>
		public void Stop() {
			parameterMonitorComponent.Stop();
		}
		
		/// <summary>
		/// Created lazily by the first AddToStepList call; entry i is the panel for step index i
		/// and is the one that ActiveStep highlights.
		/// </summary>
		private List<Panel> stepListPanelList;
		
		/// <summary>
		/// Adds one step entry: a panel stacked below the previous ones and a docked, white,
		/// left-aligned label holding the text. Names follow the entry's position, so the first
		/// call creates panel0 and label0.
		/// </summary>
		private void AddToStepList(string text) {
			if (null == stepListPanelList) {
				stepListPanelList = new List<Panel>();
			}
			
			int verticalSingleStepPanelHeight = PpiForm.SingleStepPanelHeight;
			
			Panel newStepListPanel = new Panel() {
				Location = new Point(PpiForm.StepListPanelHorizontalBorderWidth, PpiForm.StepListPanelVerticalBorderWidth + stepListPanelList.Count * verticalSingleStepPanelHeight),
				Name = "panel" + stepListPanelList.Count.ToString(),
				Size = new Size(panelStepList.Width - PpiForm.StepListPanelHorizontalBorderWidth * 2 - 1, verticalSingleStepPanelHeight)
			};
			stepListPanelList.Add(newStepListPanel);
			panelStepList.Controls.Add(newStepListPanel);
			
			// The label name uses Count - 1 because the panel has already been added, which gives
			// the same number as the panel name built before Add.
			Label newStepListLabel = new Label() {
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
			newStepListPanel.Controls.Add(newStepListLabel);
		}

		private int activeStep;
		/// <summary>
		/// Current step of actual operation to be displayed.
		/// </summary>
		private int ActiveStep {
			// Setter only: it returns the old entry to the panel's background colour, then
			// highlights the new entry in DodgerBlue. The value must be a valid index into
			// stepListPanelList, or the list indexer throws.
			set {
				this.stepListPanelList[activeStep].BackColor = this.panelStepList.BackColor;
				activeStep = value;
				this.stepListPanelList[activeStep].BackColor = Color.DodgerBlue;
			}
		}
		
		#region background worker
		#region bgWorker1
		/// <summary>
		/// First step. Read the device states.
		/// </summary>
		/// <param name="sender">Background worker parameter.</param>
		/// <param name="e">Background worker parameter.</param>
		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
			//thread-safe: set culture
			Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;
			
			// The progress percentage is always 0 and is not used; the report is sent so that the
			// UI thread redraws the protocol, which the worker does not touch itself.
			backgroundWorker1.ReportProgress(0, wizardReport);
			
			// Read retries up to five times and returns the last result; on failure the parameter
			// access is logged with no value before the step aborts.
			IParameterResult resultReadStatusWord = Read(tracing, indexParameterManager, driveStatusWordParameter);
			// Each early return skips the FinishStep(Finished) at the end of this method, which
			// the completion handler checks through RecentStepResult.
			if (resultReadStatusWord.HasError) {
				wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, null);
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
				                                 resultReadStatusWord.Error,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, resultReadStatusWord.ParameterValue);
				UInt16 statusWordValue;
				try {
					// Convert throws for values that are not numeric or lie outside 0..65535; this
					// is reported as a conversion failure and aborts the step.
					statusWordValue = Convert.ToUInt16(resultReadStatusWord.ParameterValue.Value, CultureInfo.InvariantCulture);
				} catch (Exception) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
					                                 Resource.IdentificationAborted);
					return;
				}
				// Passes when bit 6 (0x0040) is set, or when bits 0-3 are all clear; since 0x0040
				// is part of 0x004F, a clear bit 6 leaves only the low nibble to test. For example
				// 0x0040 and 0x0000 pass, while 0x0021 aborts because bit 6 is clear and bit 0 is
				// set.
				if (0x0040 != (statusWordValue & 0x0040) && 0x0000 != (statusWordValue & 0x004f)) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.DriveIsNotInStatusSwitchOnDisabled,
					                                 Resource.IdentificationAborted);
					return;
				}
			}
			backgroundWorker1.ReportProgress(0, wizardReport);
			
			IParameterResult resultReadIdentificationStatus = Read(tracing, indexParameterManager, identificationStatusWordParameter);
			if (resultReadIdentificationStatus.HasError) {
				wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, null);
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
				                                 resultReadIdentificationStatus.Error,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, resultReadIdentificationStatus.ParameterValue);
				UInt16 identificationStatusWordValue;
				try {
					identificationStatusWordValue = Convert.ToUInt16(resultReadIdentificationStatus.ParameterValue.Value, CultureInfo.InvariantCulture);
				} catch (Exception) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
					                                 Resource.IdentificationAborted);
					return;
				}
				// A set bit 0x0002 means an identification is already running, so nothing is
				// changed and the wizard stops.
				if (0x0002 == (identificationStatusWordValue & 0x0002)) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.IdentificationAlreadyRunning,
					                                 Resource.IdentificationAborted);
					return;
				}
			}
			backgroundWorker1.ReportProgress(0, wizardReport);
			
			IParameterResult resultReadBrakeIdentificationResult = Read(tracing, indexParameterManager, brakeIdentificationStatusParameter);
			if (resultReadBrakeIdentificationResult.HasError) {
				wizardReport.ReportParameterAccess(Resource.Read, brakeIdentificationStatusParameter, null);
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
				                                 resultReadBrakeIdentificationResult.Error,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				wizardReport.ReportParameterAccess(Resource.Read, brakeIdentificationStatusParameter, resultReadBrakeIdentificationResult.ParameterValue);
				try {
					// Stored in a field because the completion handler and worker 2 branch on it
					// later.
					brakeIdentificationStatus = Convert.ToUInt16(resultReadBrakeIdentificationResult.ParameterValue.Value, CultureInfo.InvariantCulture);
				} catch (Exception) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
					                                 Resource.IdentificationAborted);
					return;
				}
			}
			// Reached only when all three reads succeeded and the checks passed.
			wizardReport.FinishStep(WizardReportResult.Finished);
		}

		/// <summary>
		/// Runs on the UI thread. Without a Finished step nothing has been written yet, so the
		/// result panel is shown directly, without post-processing.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			if (WizardReportResult.Finished != wizardReport.RecentStepResult) {
				ShowPanelInteraction1_NotCompleted();
				return;
			}
			// Drive mode 7 has no brake step and goes straight to the setup in worker 3.
			if (7 == requestedDriveMode) {
				wizardReport.ReportNewStep(Resource.StepTextStartIdentification);
				ActiveStep = this.stepIndexStartIdentification;
				this.backgroundWorker3.RunWorkerAsync();
			} else {
				wizardReport.ReportNewStep(Resource.StepTextReleaseBrake);
				ActiveStep = StepIndexBrake;
				// A known brake status (2 = no brake, 3 = brake) starts worker 2 at once; any
				// other value pauses the wizard until the user answers on panel 7, whose buttons
				// then start worker 2.
				if (2 == brakeIdentificationStatus) {
					brakeExists = false;
					
					backgroundWorker2.RunWorkerAsync();
				} else if (3 == brakeIdentificationStatus) {
					brakeExists = true;
					
					backgroundWorker2.RunWorkerAsync();
				} else {
					wizardReport.ReportLine(Resource.CurrentlyItIsUnknownIfABrakeExists);
					wizardReport.ReportLine(Resource.IsThereABrake);
					RefreshRtfBox();
					this.panelInteraction7.Visible = true;
				}
			}
		}
		#endregion bgWorker1
		
		/// <summary>
		/// Records the user's answer and resumes the brake step; the No handler below does the same
		/// with brakeExists set to false.
		/// </summary>
		private void btnInteraction7Yes_Click(object sender, EventArgs e) {
			this.panelInteraction7.Visible = false;
			brakeExists = true;
			backgroundWorker2.RunWorkerAsync();
		}
		
		private void btnInteraction7No_Click(object sender, EventArgs e) {
			this.panelInteraction7.Visible = false;
			brakeExists = false;
			backgroundWorker2.RunWorkerAsync();
		}
		
		#region backgroundWorker2
		/// <summary>
		/// Only writes explanation lines to the report; it touches no device parameter and leaves
		/// finishing the step to its completion handler.
		/// </summary>
		private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e) {
			//thread-safe: set culture
			Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;
			
			backgroundWorker2.ReportProgress(0, wizardReport);

			// Mirrors the completion handler of worker 1: a status from the inverter takes
			// precedence, and only for other values is the user's answer in brakeExists used.
			if (2 == brakeIdentificationStatus) {
				wizardReport.ReportLine(Resource.BrakeDetectionWasAlreadyExecutedByInverter);
				wizardReport.ReportLine(Resource.NoBrakeWasDetected);
				wizardReport.ReportLine(Resource.ReleasingTheBrakeDuringIdentificationWillBeSkipped);
			} else if (3 == brakeIdentificationStatus) {
				wizardReport.ReportLine(Resource.BrakeDetectionWasAlreadyExecutedByInverter);
				wizardReport.ReportLine(Resource.BrakeWasDetected);
				wizardReport.ReportLine(Resource.ExecutingPolePositionIdentificationRequiresReleasingTheBrake);
			} else {
				if (brakeExists) {
					wizardReport.ReportLine(Resource.UserStatedThatThereIsABrake);
					wizardReport.ReportLine(Resource.ExecutingPolePositionIdentificationRequiresReleasingTheBrake);
				} else {
					wizardReport.ReportLine(Resource.UserStatedThatThereIsNoBrake);
					wizardReport.ReportLine(Resource.ReleasingTheBrakeDuringIdentificationWillBeSkipped);
				}
			}
		}

		/// <summary>
		/// With a brake, the user must confirm automatic release on panel 2 before setup continues;
		/// without one, worker 3 starts directly.
		/// </summary>
		private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			wizardReport.FinishStep(WizardReportResult.Finished);
			
			if (brakeExists) {
				this.panelInteraction2.Visible = true;
				RefreshRtfBox();
			} else {
				wizardReport.ReportNewStep(Resource.StepTextStartIdentification);
				ActiveStep = this.stepIndexStartIdentification;
				this.backgroundWorker3.RunWorkerAsync();
			}
		}
		#endregion backgroundWorker2

		/// <summary>
		/// Confirming the brake release logs the consent and starts worker 3 for the setup step.
		/// </summary>
		private void btnInteraction2OK_Click(object sender, EventArgs e) {
			this.panelInteraction2.Visible = false;
			wizardReport.ReportLine(Resource.UserConfirmedReleasingTheBrakeAutomatically);
			wizardReport.FinishStep(WizardReportResult.Finished);
			wizardReport.ReportNewStep(Resource.StepTextStartIdentification);
			ActiveStep = this.stepIndexStartIdentification;
			this.backgroundWorker3.RunWorkerAsync();
		}
		
		/// <summary>
		/// Up to this point there have been only reads, so closing with Cancel needs no restoring.
		/// </summary>
		private void btnInteraction2Cancel_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
		}

		#region backgroundWorker3
		/// <summary>
		/// Setup before identification, in this order: switch cyclic control off, set the brake
		/// operation mode (not for drive mode 7), select the requested drive mode and read the pole
		/// position. Each earlier value and its modified flag are stored only after the write
		/// succeeds, so post-processing restores exactly those values.
		/// </summary>
		private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e) {
			//thread-safe: set culture
			Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;
			
			backgroundWorker3.ReportProgress(0, wizardReport);
			
			IParameterResult resultReadCyclicControlActivation = Read(tracing, indexParameterManager, cyclicControlActivationParameter);
			if (resultReadCyclicControlActivation.HasError) {
				wizardReport.ReportParameterAccess(Resource.Read, cyclicControlActivationParameter, null);
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
				                                 resultReadCyclicControlActivation.Error,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				wizardReport.ReportParameterAccess(Resource.Read, cyclicControlActivationParameter, resultReadCyclicControlActivation.ParameterValue);
				try {
					cyclicControlActivationBefore = Convert.ToByte(resultReadCyclicControlActivation.ParameterValue.Value, CultureInfo.InvariantCulture);
				} catch (Exception) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
					                                 Resource.IdentificationAborted);
					return;
				}
				
				// A non-zero activation is turned off; a value that is already 0 is left alone and
				// not marked as modified.
				if (0 != cyclicControlActivationBefore) {
					IParseResult parseResult = indexParameterManager.Parse(cyclicControlActivationParameter, "0", CultureInfo.InvariantCulture); //0=Off, 1=On:PDO2
					wizardReport.ReportParameterAccess(Resource.Write, cyclicControlActivationParameter, parseResult.Value);
					// The write is logged before it is attempted, so the protocol lists it even
					// when it fails.
					IParameterResult resultWriteCyclicControlActivation = Write(tracing, indexParameterManager, parseResult.Value);
					if (resultWriteCyclicControlActivation.HasError) {
						wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
						                                 resultWriteCyclicControlActivation.Error,
						                                 Resource.IdentificationAborted);
						return;
					}
					cyclicControlActivationWasModified = true;
					atLeastOneParameterValueWasWritten = true;
				}
			}
			backgroundWorker3.ReportProgress(0, wizardReport);
			
			// Drive mode 7 leaves the brake operation mode untouched.
			if (7 != requestedDriveMode) {
				IParameterResult resultReadBrakeOperationMode = Read(tracing, indexParameterManager, brakeOperationModeParameter);
				if (resultReadBrakeOperationMode.HasError) {
					wizardReport.ReportParameterAccess(Resource.Read, brakeOperationModeParameter, null);
					wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
					                                 resultReadBrakeOperationMode.Error,
					                                 Resource.IdentificationAborted);
					return;
				} else {
					wizardReport.ReportParameterAccess(Resource.Read, brakeOperationModeParameter, resultReadBrakeOperationMode.ParameterValue);
					try {
						brakeOperationModeBefore = Convert.ToByte(resultReadBrakeOperationMode.ParameterValue.Value, CultureInfo.InvariantCulture);
					} catch (Exception) {
						wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
						                                 Resource.IdentificationAborted);
						return;
					}
					// Example: with a brake and a read value of 1, 0 is written and 1 is kept for
					// restoring; without a brake and a read value of 0, 1 is written. A value that
					// already matches is not written.
					if (brakeExists && 0 != brakeOperationModeBefore) {
	                    IParseResult parseResult = indexParameterManager.Parse(brakeOperationModeParameter, "0", CultureInfo.InvariantCulture); //0=Automatic, 1=Off
						wizardReport.ReportParameterAccess(Resource.Write, brakeOperationModeParameter, parseResult.Value);
						IParameterResult resultWriteBrakeOperationMode = Write(tracing, indexParameterManager, parseResult.Value);
						if (resultWriteBrakeOperationMode.HasError) {
							wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
							                                 resultWriteBrakeOperationMode.Error,
							                                 Resource.IdentificationAborted);
							return;
						}
						brakeOperationModeWasModified = true;
						atLeastOneParameterValueWasWritten = true;
					} else if (!brakeExists && 1 != brakeOperationModeBefore) {
	                    IParseResult parseResult = indexParameterManager.Parse(brakeOperationModeParameter, "1", CultureInfo.InvariantCulture); //0=Automatic, 1=Off
						wizardReport.ReportParameterAccess(Resource.Write, brakeOperationModeParameter, parseResult.Value);
						IParameterResult resultWriteBrakeOperationMode = Write(tracing, indexParameterManager, parseResult.Value);
						if (resultWriteBrakeOperationMode.HasError) {
							wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
							                                 resultWriteBrakeOperationMode.Error,
							                                 Resource.IdentificationAborted);
							return;
						}
						brakeOperationModeWasModified = true;
						atLeastOneParameterValueWasWritten = true;
					}
				}
				backgroundWorker3.ReportProgress(0, wizardReport);
			}
			
			IParameterResult resultReadDriveModeSelection = Read(tracing, indexParameterManager, driveModeSelectionParameter);
			if (resultReadDriveModeSelection.HasError) {
				wizardReport.ReportParameterAccess(Resource.Read, driveModeSelectionParameter, null);
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
				                                 resultReadDriveModeSelection.Error,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				wizardReport.ReportParameterAccess(Resource.Read, driveModeSelectionParameter, resultReadDriveModeSelection.ParameterValue);
				try {
					driveModeSelectionBefore = Convert.ToByte(resultReadDriveModeSelection.ParameterValue.Value, CultureInfo.InvariantCulture);
				} catch (Exception) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
					                                 Resource.IdentificationAborted);
		            		return;
				}
				// Only a different selection is written; the requested mode is turned into text
				// with the invariant culture before parsing.
				if (driveModeSelectionBefore != requestedDriveMode) {
					IParseResult parseResult = indexParameterManager.Parse(driveModeSelectionParameter, requestedDriveMode.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
					wizardReport.ReportParameterAccess(Resource.Write, driveModeSelectionParameter, parseResult.Value);
					IParameterResult resultWriteDriveMode = Write(tracing, indexParameterManager, parseResult.Value);
					if (resultWriteDriveMode.HasError) {
						wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
						                                 resultWriteDriveMode.Error,
						                                 Resource.IdentificationAborted);
						return;
					}
					driveModeSelectionWasModified = true;
					atLeastOneParameterValueWasWritten = true;
				}
			}
			backgroundWorker3.ReportProgress(0, wizardReport);
			
			// Read before identification so that worker 5 can write it back if identification
			// fails.
			IParameterResult resultReadPolePosition = Read(tracing, indexParameterManager, polePositionParameter);
			if (resultReadPolePosition.HasError) {
				wizardReport.ReportParameterAccess(Resource.Read, polePositionParameter, null);
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
				                                 resultReadPolePosition.Error,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				wizardReport.ReportParameterAccess(Resource.Read, polePositionParameter, resultReadPolePosition.ParameterValue);
				try {
					// Convert throws for values outside -32768..32767; polePositionWasRead is set
					// only after the conversion succeeded.
					polePositionBefore = Convert.ToInt16(resultReadPolePosition.ParameterValue.Value, CultureInfo.InvariantCulture);
					polePositionWasRead = true;
				} catch (Exception) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
					                                 Resource.IdentificationAborted);
					return;
				}
			}
			wizardReport.FinishStep(WizardReportResult.Finished);
		}
		
		/// <summary>
		/// On success the user is asked on panel 3 to start identification. On failure, worker 5
		/// first restores any values already written; if nothing was written, the result panel is
		/// shown at once.
		/// </summary>
		private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			if (WizardReportResult.Finished == wizardReport.RecentStepResult) {
				this.panelInteraction3.Visible = true;
				RefreshRtfBox();
			} else {
				if (atLeastOneParameterValueWasWritten) {
					wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
					ActiveStep = this.stepIndexPostProcessing;
					// Snapshot taken so that the completion handler of worker 6 can tell whether
					// errors arose only during post-processing.
					countOfErrorsBeforePostProcessing = wizardReport.OverallErrorsCount;
					this.backgroundWorker5.RunWorkerAsync();
				} else {
					ShowPanelInteraction1_NotCompleted();
				}
			}
		}
		#endregion backgroundvWorker3
		
		/// <summary>
		/// Worker 4 is started only from here, after the user confirms on panel 3.
		/// </summary>
		private void btnInteraction3OK_Click(object sender, EventArgs e) {
			this.panelInteraction3.Visible = false;
			wizardReport.ReportNewStep(Resource.StepTextIdentificationRunning);
			ActiveStep = this.stepIndexIdentificationRunning;
			this.backgroundWorker4.RunWorkerAsync();
		}
		
		/// <summary>
		/// If setup changed anything, the refusal is logged as a user abort and worker 5 restores
		/// the values; otherwise the dialog closes at once.
		/// </summary>
		private void btnInteraction3Cancel_Click(object sender, EventArgs e) {
			if (atLeastOneParameterValueWasWritten) {
				this.panelInteraction3.Visible = false;
				wizardReport.ReportUserAbortRequest(Resource.UserRefusedStartingThePolePositionIdentification);
				wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
				ActiveStep = this.stepIndexPostProcessing;
				this.backgroundWorker5.RunWorkerAsync();
			} else {
				DialogResult = DialogResult.Cancel;
			}
		}

		#region backgroundWorker4
		/// <summary>
		/// Identification (Pole position identification Rest, rotor stopped).
		/// </summary>
		/// <param name="sender">Background worker parameter.</param>
		/// <param name="e">Background worker parameter.</param>
		private void backgroundWorker4_DoWork(object sender, DoWorkEventArgs e) {
			//thread-safe: set culture
			Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;
			
			// Kept false during enabling so that progress reports redraw the protocol; it becomes
			// true only when polling starts.
			waitingForIdentificationFinished = false;
			
			// Identification sequence: set the enable inverter command to 1, step the control word
			// through 6, 7 and 15 while waiting for the matching status bits, then poll the rotor
			// angle and identification status every 200 ms until a result or a cancellation.
			wizardReport.ReportLine(Resource.EnablingTheController);
			backgroundWorker4.ReportProgress(0, wizardReport);
			
			IParameterResult resultReadEnableInverterCommand = Read(tracing, indexParameterManager, enableInverterCommandParameter);
			if (resultReadEnableInverterCommand.HasError) {
				wizardReport.ReportParameterAccess(Resource.Read, enableInverterCommandParameter, null);
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
				                                 resultReadEnableInverterCommand.Error,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				wizardReport.ReportParameterAccess(Resource.Read, enableInverterCommandParameter, resultReadEnableInverterCommand.ParameterValue);
				try {
					enableInverterCommandBefore = Convert.ToByte(resultReadEnableInverterCommand.ParameterValue.Value, CultureInfo.InvariantCulture);
				} catch (Exception) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
					                                 Resource.IdentificationAborted);
					return;
				}
			}
			// Writes 1 only when needed, saving the earlier byte so that worker 5 can put it back.
			if (1 != enableInverterCommandBefore) {
				IParseResult parseResult = indexParameterManager.Parse(enableInverterCommandParameter, "1", CultureInfo.InvariantCulture);
				wizardReport.ReportParameterAccess(Resource.Write, enableInverterCommandParameter, parseResult.Value);
				IParameterResult resultWriteEnableInverterCommand = Write(tracing, indexParameterManager, parseResult.Value);
				if (resultWriteEnableInverterCommand.HasError) {
					wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
					                                 resultWriteEnableInverterCommand.Error,
					                                 Resource.IdentificationAborted);
					return;
				}
				enableInverterCommandWasModified = true;
				atLeastOneParameterValueWasWritten = true;
			}
			backgroundWorker4.ReportProgress(0, wizardReport);
			
			// Each control word write is followed by a wait for its status bits before the next
			// one: 6 expects ready to switch on (0x0021 bits), 7 expects switched on (0x0023) and
			// 15 expects operation enabled (0x0027).
			IParameterValue parameterValue = indexParameterManager.Parse(driveControlWordParameter, "6", CultureInfo.InvariantCulture).Value;
            wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, parameterValue);
			IParameterResult resultWriteDriveControlWord = Write(tracing, indexParameterManager, parameterValue);
			if (resultWriteDriveControlWord.HasError) {
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
				                                 resultWriteDriveControlWord.Error,
				                                 Resource.IdentificationAborted);
				return;
			}
			backgroundWorker4.ReportProgress(0, wizardReport);
			
			UInt16 expectedStatusWordValue = 0x0021; // xxxx xxxx x0xx 0001 as Bit-Pattern
			if (!WaitForStatusWordValue(expectedStatusWordValue)) {
				wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.DriveCouldNotBeSetToStatusReadyToSwitchOn,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				// The protocol entry is built from the expected pattern, not from the status word
				// actually read, which may carry more bits.
				IParameterValue parameterValueStatusWord =
					indexParameterManager.Parse(driveStatusWordParameter,
					                            expectedStatusWordValue.ToString(CultureInfo.InvariantCulture),
					                            CultureInfo.InvariantCulture).Value;
				wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, parameterValueStatusWord);
				backgroundWorker4.ReportProgress(0, wizardReport);
			}
			
			parameterValue = indexParameterManager.Parse(driveControlWordParameter, "7", CultureInfo.InvariantCulture).Value;
            wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, parameterValue);
			resultWriteDriveControlWord = Write(tracing, indexParameterManager, parameterValue);
			if (resultWriteDriveControlWord.HasError) {
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
				                                 resultWriteDriveControlWord.Error,
				                                 Resource.IdentificationAborted);
				return;
			}
			backgroundWorker4.ReportProgress(0, wizardReport);
			
			expectedStatusWordValue = 0x0023; // xxxx xxxx x0xx 0011 as Bit-Pattern
			if (!WaitForStatusWordValue(expectedStatusWordValue)) {
				wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.DriveCouldNotBeSetToStatusSwitchedOn,
				                                 Resource.IdentificationAborted);
				return;
			} else {
				IParameterValue parameterValueStatusWord =
					indexParameterManager.Parse(driveStatusWordParameter,
					                            expectedStatusWordValue.ToString(CultureInfo.InvariantCulture),
					                            CultureInfo.InvariantCulture).Value;
				wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, parameterValueStatusWord);
				backgroundWorker4.ReportProgress(0, wizardReport);
			}
			
			parameterValue = indexParameterManager.Parse(driveControlWordParameter, "15", CultureInfo.InvariantCulture).Value;
            wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, parameterValue);
			resultWriteDriveControlWord = Write(tracing, indexParameterManager, parameterValue);
			if (resultWriteDriveControlWord.HasError) {
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter,
				                                 resultWriteDriveControlWord.Error,
				                                 Resource.IdentificationAborted);
				return;
			}
			backgroundWorker4.ReportProgress(0, wizardReport);
			
			// Drive mode 7 does not wait for the operation-enabled bits after control word 15.
			if (requestedDriveMode != 7) {
				expectedStatusWordValue = 0x0027; // xxxx xxxx x0xx 0111 as Bit-Pattern
				if (!WaitForStatusWordValue(expectedStatusWordValue)) {
					wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.DriveCouldNotBeSetToStatusOperationEnabled,
					                                 Resource.IdentificationAborted);
					return;
				} else {
					IParameterValue parameterValueStatusWord =
						indexParameterManager.Parse(driveStatusWordParameter,
						                            expectedStatusWordValue.ToString(CultureInfo.InvariantCulture),
						                            CultureInfo.InvariantCulture).Value;
					wizardReport.ReportParameterAccess(Resource.Read, driveStatusWordParameter, parameterValueStatusWord);
					backgroundWorker4.ReportProgress(0, wizardReport);
				}
			}
			
			wizardReport.ReportLine(Resource.PolePositionIdentificationIsRunningPleaseWait);
			backgroundWorker4.ReportProgress(0, wizardReport);
			
			// Pause before polling: 200 ms for drive mode 7 and 1200 ms otherwise.
			Thread.Sleep(200);
			if (requestedDriveMode != 7) {
				Thread.Sleep(1000);
			}
			
			// From here on, progress reports show the rotor angle panel instead of redrawing the
			// protocol.
			waitingForIdentificationFinished = true;
			
			// Each pass reads the angle, reports progress, reads the identification status and
			// waits 200 ms; it ends on a result or when a cancellation is pending.
			do {
				IParameterResult resultReadMotorAnglePosition = Read(tracing, indexParameterManager, motorAnglePositionParameter);
				if (resultReadMotorAnglePosition.HasError) {
					wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, null);
					wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
					                                 resultReadMotorAnglePosition.Error,
					                                 Resource.IdentificationAborted);
					return;
				} else {
					try {
						int motorAngleValueSteps = Convert.ToInt32(resultReadMotorAnglePosition.ParameterValue.Value, CultureInfo.InvariantCulture);
						// Converts steps to degrees, with 2048 steps corresponding to 360 degrees,
						// using integer division, so the result is truncated: 512 gives 90 and
						// 1000 gives 175 (360000 / 2048 = 175.78).
						this.motorAngleValue = Convert.ToInt32((motorAngleValueSteps * 360) / 2048);
					} catch (Exception) {
						wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
						                                 Resource.IdentificationAborted);
						return;
					}
				}
				backgroundWorker4.ReportProgress(0, wizardReport);
				
				IParameterResult resultReadIdentificationStatus = Read(tracing, indexParameterManager, identificationStatusWordParameter);
				if (resultReadIdentificationStatus.HasError) {
					wizardReport.ReportParameterAccess(Resource.Read, identificationStatusWordParameter, null);
					wizardReport.ReportErrorAndAbort(Resource.ErrorWhileReadingParameter,
					                                 resultReadIdentificationStatus.Error,
					                                 Resource.IdentificationAborted);
					return;
				} else {
					UInt16 identificationStatus;
					try {
						identificationStatus = Convert.ToUInt16(resultReadIdentificationStatus.ParameterValue.Value, CultureInfo.InvariantCulture);
					} catch (Exception) {
						wizardReport.ReportErrorAndAbort(Resource.Error + ": " + Resource.ValueConversionFailed,
						                                 Resource.IdentificationAborted);
						return;
					}
					// While bit 0x0002 is set, identification is still running and polling
					// continues. Once it is clear, 0x0004 means success; failing that, 0x0008
					// means device internal errors; otherwise the result is undefined.
					UInt16 bitfieldResultValue = (UInt16)(identificationStatus & 0x0002);
					if (0x0002 != bitfieldResultValue) {
						bitfieldResultValue = (UInt16)(identificationStatus & 0x0004);
						if (0x0004 == bitfieldResultValue) {
							wizardReport.ReportLine(Resource.PolePositionIdentifiedSuccessfully);
							wizardReport.FinishStep(WizardReportResult.Finished);
							return;
						} else {
							bitfieldResultValue = (UInt16)(identificationStatus & 0x0008);
							if (0x8 == bitfieldResultValue) {
								// Internal errors are reported as an error while the step itself
								// still ends as Finished.
								wizardReport.ReportError(Resource.Error + ": " + Resource.PolePositionIdentificationFailedBecauseOfDeviceInternalErrors,
								                         Resource.CheckLogbookForFurtherDetails);
								wizardReport.FinishStep(WizardReportResult.Finished);
								return;
							} else {
								wizardReport.ReportError(Resource.Error + ": " + Resource.PolePositionIdentificationFinishedWithUndefinedResult,
								                         Resource.CheckLogbookForFurtherDetails);
								// Only this branch marks the step Undefined, which makes worker 5
								// restore the old pole position instead of saving the new one.
								wizardReport.FinishStep(WizardReportResult.Undefined);
								return;
							}
						}
					}
				}
				Thread.Sleep(200);
			} while (!this.backgroundWorker4.CancellationPending);
			wizardReport.ReportUserAbortRequest(Resource.PolePositionIdentificationWasAbortedByUser);
			// e.Cancel marks the run as cancelled; the completion handler does not look at it and
			// moves on to post-processing anyway.
			e.Cancel = true;
		}
		
		/// <summary>
		/// Post-processing always follows, whatever the outcome: success, failure, abort or
		/// cancellation.
		/// </summary>
		private void backgroundWorker4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// Copied here on the UI thread, before worker 5 starts and reads it.
			identificationRunningResult = wizardReport.RecentStepResult;
			waitingForIdentificationFinished = false;
			this.panelInteraction4.Visible = false;
			this.toolStripProgressBar.Visible = false;
			RefreshRtfBox();
			wizardReport.ReportNewStep(Resource.StepTextPostProcessing);
			ActiveStep = this.stepIndexPostProcessing;
			countOfErrorsBeforePostProcessing = wizardReport.OverallErrorsCount;
			this.backgroundWorker5.RunWorkerAsync();
		}
		#endregion backgroundvWorker4
		
		/// <summary>
		/// Only requests cancellation; worker 4 notices it at the end of its next polling pass.
		/// </summary>
		private void btnInteraction4Cancel_Click(object sender, EventArgs e) {
			this.backgroundWorker4.CancelAsync();
		}
		
		#region backgroundWorker5
		/// <summary>
		/// Cleanup of identification.
		/// </summary>
		/// <param name="sender">Background worker parameter.</param>
		/// <param name="e">Background worker parameter.</param>
		private void backgroundWorker5_DoWork(object sender, DoWorkEventArgs e) {
			//thread-safe: set culture
			Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;
			
			// Cleanup runs every restore step even when an earlier one fails, reporting errors
			// without aborting, so that as much as possible is put back.
			backgroundWorker5.ReportProgress(0, wizardReport);
			
			// The control word is set to 0 on every run of this step, including runs where worker
			// 4 never enabled the drive.
			IParameterValue parameterValue = indexParameterManager.Parse(driveControlWordParameter, "0", CultureInfo.InvariantCulture).Value;
            wizardReport.ReportParameterAccess(Resource.Write, driveControlWordParameter, parameterValue);
			IParameterResult resultWriteInt = Write(tracing, indexParameterManager, parameterValue);
			if (resultWriteInt.HasError) {
				wizardReport.ReportError(Resource.ErrorWhileWritingParameter,
				                         resultWriteInt.Error,
				                         Resource.DisablingTheDriveControllerFailed);
			}
			backgroundWorker5.ReportProgress(0, wizardReport);
			
			if (enableInverterCommandWasModified) {
				// The saved byte is passed directly to CreateParameterValue, while the other
				// restores parse the value from invariant-culture text.
				IParameterValue parameterValue1 = indexParameterManager.CreateParameterValue(enableInverterCommandParameter, enableInverterCommandBefore, null);
                wizardReport.ReportParameterAccess(Resource.Write, enableInverterCommandParameter, parameterValue1);
				IParameterResult resultWriteOut = Write(tracing, indexParameterManager, parameterValue1);
				if (resultWriteOut.HasError) {
					wizardReport.ReportError(Resource.ErrorWhileWritingParameter, resultWriteOut.Error);
				}
			}
			backgroundWorker5.ReportProgress(0, wizardReport);
			
			// Saving the new pole position requires identification to have finished with no error
			// counted so far; the value is read back and written again, and logged as a Save
			// access.
			if (identificationRunningResult == WizardReportResult.Finished && wizardReport.OverallErrorsCount == 0) {
				IParameterResult resultReadPolePosition = Read(tracing, indexParameterManager, polePositionParameter);
				if (resultReadPolePosition.HasError) {
					wizardReport.ReportParameterAccess(Resource.Read, polePositionParameter, null);
					wizardReport.ReportError(Resource.ErrorWhileReadingParameter, resultReadPolePosition.Error);
				} else {
					wizardReport.ReportParameterAccess(Resource.Read, polePositionParameter, resultReadPolePosition.ParameterValue);
					wizardReport.ReportParameterAccess(Resource.Save, polePositionParameter, resultReadPolePosition.ParameterValue);
					resultWriteInt = Write(tracing, indexParameterManager, resultReadPolePosition.ParameterValue);
					if (resultWriteInt.HasError) {
						wizardReport.ReportError(Resource.ErrorWhileWritingParameter, resultWriteInt.Error);
					}
				}
			} else if (polePositionWasRead) {
				IParameterValue parameterValue2 = indexParameterManager.Parse(polePositionParameter, polePositionBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
				// Restore of old value of pole position parameter
				wizardReport.ReportParameterAccess(Resource.Write, polePositionParameter, parameterValue2);
				resultWriteInt = Write(tracing, indexParameterManager, parameterValue2);
				if (resultWriteInt.HasError) {
					wizardReport.ReportError(Resource.ErrorWhileWritingParameter, resultWriteInt.Error);
				}
			}
			backgroundWorker5.ReportProgress(0, wizardReport);
			
			if (brakeOperationModeWasModified) {
				IParameterValue parameterValue3 = indexParameterManager.Parse(brakeOperationModeParameter, brakeOperationModeBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
				// Restore of old value of the brake parameter
				wizardReport.ReportParameterAccess(Resource.Write, brakeOperationModeParameter, parameterValue3);
				resultWriteInt = Write(tracing, indexParameterManager, parameterValue3);
				if (resultWriteInt.HasError) {
					wizardReport.ReportError(Resource.ErrorWhileWritingParameter, resultWriteInt.Error);
				}
			}
			backgroundWorker5.ReportProgress(0, wizardReport);
			
			// Drive mode is restored last in this step; cyclic control is handled separately in
			// worker 6 after asking the user.
			if (driveModeSelectionWasModified) {
				IParameterValue parameterValue4 = indexParameterManager.Parse(driveModeSelectionParameter, driveModeSelectionBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
				// Restore of old value of drive mode selection
				wizardReport.ReportParameterAccess(Resource.Write, driveModeSelectionParameter, parameterValue4);
				resultWriteInt = Write(tracing, indexParameterManager, parameterValue4);
				if (resultWriteInt.HasError) {
					wizardReport.ReportError(Resource.ErrorWhileWritingParameter, resultWriteInt.Error);
				}
			}
			// The step always ends as Finished; its errors show only in OverallErrorsCount.
			wizardReport.FinishStep(WizardReportResult.Finished);
		}

		/// <summary>
		/// If cyclic control was switched off, the user decides on panel 5 whether it is switched
		/// back on before the finish step runs.
		/// </summary>
		private void backgroundWorker5_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			RefreshRtfBox();
			if (cyclicControlActivationWasModified) {
				this.panelInteraction5.Visible = true;
			} else {
				wizardReport.ReportNewStep(Resource.StepTextFinish);
				ActiveStep = this.stepIndexFinish;
				this.backgroundWorker6.RunWorkerAsync();
			}
		}
		#endregion bgWorkd5

		/// <summary>
		/// Yes records the choice for worker 6; No goes straight to the finish step, and worker 6
		/// then only logs the refusal.
		/// </summary>
		private void btnInteraction5Yes_Click(object sender, EventArgs e) {
			this.panelInteraction5.Visible = false;
			userWantsToActivateCyclicControl = true;
			wizardReport.ReportNewStep(Resource.StepTextFinish);
			ActiveStep = this.stepIndexFinish;
			this.backgroundWorker6.RunWorkerAsync();
		}
		
		private void btnInteraction5No_Click(object sender, EventArgs e) {
			this.panelInteraction5.Visible = false;
			wizardReport.ReportNewStep(Resource.StepTextFinish);
			ActiveStep = this.stepIndexFinish;
			this.backgroundWorker6.RunWorkerAsync();
		}

		#region backgroundWorker6
		private void backgroundWorker6_DoWork(object sender, DoWorkEventArgs e) {
			//thread-safe: set culture
			Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;
			
			// The finish step touches the device only when cyclic control was turned off in setup,
			// and it writes the earlier value back only if the user answered Yes.
			backgroundWorker6.ReportProgress(0, wizardReport);
			if (cyclicControlActivationWasModified) {
				if (userWantsToActivateCyclicControl) {
					// Restore of old value of cyclic control activation
	                IParameterValue parameterValue = indexParameterManager.Parse(cyclicControlActivationParameter, cyclicControlActivationBefore.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture).Value;
					wizardReport.ReportParameterAccess(Resource.Write, cyclicControlActivationParameter, parameterValue);
					IParameterResult resultWriteCyclicControlActivation = Write(tracing, indexParameterManager, parameterValue);
					if (resultWriteCyclicControlActivation.HasError) {
						wizardReport.ReportError(Resource.ErrorWhileWritingParameter,
						                         resultWriteCyclicControlActivation.Error);
					}
				} else {
					wizardReport.ReportLine(Resource.UserRefusedReactivatingDeviceControlViaPDO);
				}
				wizardReport.ReportLine(String.Empty);
			}
		}

		/// <summary>
		/// Picks the final message. No errors and no user abort is a success. Errors that appeared
		/// only after the snapshot taken before post-processing (snapshot 0, final count above 0)
		/// still count as a success, with a warning about post-processing. Everything else,
		/// including any user abort, is not successful. For example, a snapshot of 0 and a final
		/// count of 2 without an abort gives the warning variant.
		/// </summary>
		private void backgroundWorker6_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			if (0 == wizardReport.OverallErrorsCount && !wizardReport.AbortedByUserRequest) {
				this.pbxInteraction1.Image = CommonResources.ImageInfo;
				this.lblInteraction1.Text = Resource.IdentificationCompletedSuccessfully;
				wizardReport.FinishReport(Resource.IdentificationCompletedSuccessfully);
			} else if (0 == countOfErrorsBeforePostProcessing && 0 < wizardReport.OverallErrorsCount && !wizardReport.AbortedByUserRequest) {
				this.pbxInteraction1.Image = CommonResources.ImageWarning;
				this.lblInteraction1.Text = Resource.IdentificationCompletedSuccessfully;
				this.rtbxInteraction1.Text = Resource.RichTextBoxContentErrorsDuringPostprocessing;
				wizardReport.FinishReport(Resource.IdentificationCompletedSuccessfully);
			} else {
				this.pbxInteraction1.Image = CommonResources.ImageWarning;
				this.lblInteraction1.Text = Resource.IdentificationWasNotCompletedSuccessfully;
				this.rtbxInteraction1.Text = Resource.SeeMessagesListedAbove;
				wizardReport.FinishReport(Resource.IdentificationWasNotCompletedSuccessfully);
			}
			
			wizardReport.FinishStep(WizardReportResult.Finished);
			RefreshRtfBox();
			this.panelInteraction1.Visible = true;
		}
		#endregion bgWorker6
		
		/// <summary>
		/// Closing is offered only on the result panel; setting DialogResult closes a modal dialog.
		/// </summary>
		private void btnInteraction1Close_Click(object sender, EventArgs e) {
			DialogResult = DialogResult.Cancel;
		}
		#endregion background worker

		/// <summary>
		/// Shared progress handler for all six workers, run on the UI thread; reports whose state
		/// is not a WizardReport are ignored.
		/// </summary>
		private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e) {
			WizardReport currentWizardReport = e.UserState as WizardReport;
			
			if (currentWizardReport == null) {
				return;
			}
			// While worker 4 polls, the angle panel and marquee bar are shown and updated from
			// motorAngleValue (not for drive mode 7); otherwise the protocol box is redrawn.
			if (waitingForIdentificationFinished) {
				if (7 != requestedDriveMode) {
                    this.panelInteraction4.Visible = true;
                    this.toolStripProgressBar.Visible = true;
					this.lblRotorAngleValue.Text = string.Format(Engineering.CultureSettings.Language, "{0}°", this.motorAngleValue);
					this.motorAngleControl.Angle = this.motorAngleValue;
				}
				this.btnInteraction4Cancel.Visible = true;
			} else {
				RefreshRtfBox();
			}
		}
		
		/// <summary>
		/// RichtTextBox rtbxProtocol: refresh, display end of rtf text.
		/// </summary>
		private void RefreshRtfBox() {
			// Redraws the protocol box from the report's RTF text and scrolls to its end. A
			// failure in either of the first two stages is traced and skips everything after it; a
			// scrolling failure is only traced, and Refresh still runs.
			string currentRtfStringBuilderText;
			try {
				// A paragraph end and closing brace are appended to a copy of the text; the
				// report's own text is not changed.
				currentRtfStringBuilderText = wizardReport.RtfStringBuilderText + @"\par }";
			} catch (Exception ex) {
				tracing.Exception("Converting StringBuilder to string failed.", ex);
				return;
			}
			try {
				rtbxProtocol.Rtf = currentRtfStringBuilderText;
			} catch (Exception ex) {
				tracing.Exception("Assigning string to Rtf failed.", ex);
				return;
			}
			try {
				// Placing the caret at the end and scrolling keeps the newest protocol lines in
				// view.
				rtbxProtocol.Select(rtbxProtocol.Text.Length, 0);
				rtbxProtocol.ScrollToCaret();
			} catch (Exception ex) {
				tracing.Exception("Refreshing RtfBox failed.", ex);
			}
			rtbxProtocol.Refresh();
		}
		
		/// <summary>
		/// Polls the drive status word every 200 ms until all bits of value are set, ignoring the
		/// other bits. For 0x0023, a read of 0x0237 succeeds, while 0x0021 keeps polling. The read
		/// is not retried, and a value that cannot be converted ends the wait with false.
		/// </summary>
		private bool WaitForStatusWordValue(UInt16 value) {
			UInt16 readStatusWordValue;
			// Start time of the wait, taken before the first pause.
			DateTime noWaitingLongerThan = DateTime.Now;
            IParameterResult driveStatusWordParameterResult;
			do {
              	Thread.Sleep(200);
				driveStatusWordParameterResult = indexParameterManager.Read(driveStatusWordParameter);
				try {
					readStatusWordValue = Convert.ToUInt16(driveStatusWordParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
				} catch (Exception) {
					return false;
				}
				if ((readStatusWordValue & value) == value) {
					return true;
				}
									// xxxx xxxx x00x 1111
				if (readStatusWordValue == 0x000F) {
					return false;
				}
				TimeSpan span = DateTime.Now - noWaitingLongerThan;
				// Uses the Seconds component of the elapsed time; since each pass takes at least
				// 200 ms, it goes past 20 before it can wrap at 60, so the wait ends after about
				// 21 seconds.
				if (span.Seconds > 20) {
					return false;
				}
			} while (true);
		}
		
		/// <summary>
		/// Shows the result panel with the not-completed message; used when a step fails before
		/// anything was written.
		/// </summary>
		private void ShowPanelInteraction1_NotCompleted() {
			this.pbxInteraction1.Image = CommonResources.ImageWarning;
			this.lblInteraction1.Text = Resource.IdentificationWasNotCompletedSuccessfully;
			this.rtbxInteraction1.Text = Resource.SeeMessagesListedAbove;
			this.panelInteraction1.Visible = true;
			RefreshRtfBox();
		}
		
		private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e) {
			rtbxProtocol.Copy();
		}
		
		private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
			// Copying is offered only while text is selected in the protocol.
			copyToClipboardToolStripMenuItem.Enabled = (0 < rtbxProtocol.SelectedText.Length);
		}
		
		/// <summary>
		/// Write a value to device, tryout counter: max 5 times.
		/// </summary>
		/// <param name="tracing">Trace outputs.</param>
		/// <param name="indexParameterManager">Global indexed parameter manager object.</param>
		/// <param name="parameterValue">Value to be written.</param>
		/// <returns>The result of the last write attempt.</returns>
		private static IParameterResult Write(ITracing tracing, IIndexParameterManager indexParameterManager, IParameterValue parameterValue) {
			// Returns null when the value's parameter is not an index parameter; callers read
			// HasError on the result directly, so only index parameter values may be passed.
			IIndexParameter indexParameter = parameterValue.Parameter as IIndexParameter;
			if (indexParameter == null) {
				return null;
			}
			IParameterResult result = null;
			// Up to five attempts with no pause between them. The result of the last attempt is
			// returned, so a caller sees an error only if all five failed. Failed attempts are
			// traced only when the value has text.
			for (int loop = 1; loop <= 5; loop++) {
				result = indexParameterManager.Write(parameterValue);
				if (!result.HasError) {
					break;
				}
				if (tracing != null && null != parameterValue.ValueText) {
					tracing.Error("{0}. try to write value {1} to object {2} failed.", loop, parameterValue.ValueText, indexParameter.IndexText);
				}
			}
			return result;
		}
		
		/// <summary>
		/// Read a value from device, tryout counter: max 5 times.
		/// </summary>
		/// <param name="tracing">Trace outputs.</param>
		/// <param name="indexParameterManager">Global indexed parameter manager object.</param>
		/// <param name="parameter">Object which is to be read.</param>
		/// <returns>The result of the last read attempt.</returns>
		private static IParameterResult Read(ITracing tracing, IIndexParameterManager indexParameterManager, IParameter parameter) {
			// Same null rule as in Write: callers use the result directly, so only index
			// parameters may be passed.
			IIndexParameter indexParameter = parameter as IIndexParameter;
			if (indexParameter == null) {
				return null;
			}
			IParameterResult result = null;
			// Up to five attempts without delay; the first success ends the loop, and each failure
			// is traced with its attempt number.
			for (int loop = 1; loop <= 5; loop++) {
				result = indexParameterManager.Read(parameter);
				if (!result.HasError) {
					break;
				}
				if (tracing != null) {
					tracing.Error("{0}. try to read object {1} failed.", loop, indexParameter.IndexText);
				}
			}
			return result;
		}
	}
}
