/*
 * Runs the motor setup page of a device's parameter dialog. It reads the motor control mode, the
 * drive status word and the motor designation through the index parameter manager. From there the
 * user can select a motor, run energized or non-energized identification, or initialize the speed
 * controller, each through a modal form. Initialize must run before OnShow, because it fetches the
 * services, the cached connection state and the parameter handles that every handler uses.
 * Parameter notifications choose which circuit and controller panels are visible and update the Ke
 * display and the overspeed warning. Connection and write-protection changes go through
 * RefreshButtons to recompute which action buttons are enabled, and the two parameter monitors are
 * started and stopped with panel expansion and with showing or hiding the dialog.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Motor;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Motor;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.Strategies.Motor;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.Gui.MotorAndEncoder;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    /// <summary>
    /// Control to set the motor parameters of the device.
    /// </summary>
    public partial class AdvMotSetupControl : ParameterDialogBase
    {
        #region Fields

        /// <summary>
        /// Set in Initialize before GetMotorControlMode runs, because that method may log an
        /// exception through it.
        /// </summary>
        private ITracing tracing;
        private IIndexParameterManager indexParameterManager;
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached copy of the device's connection state; every button rule and the Ke colouring
        /// read this copy, and it is refreshed only in Initialize and on ConnectionStateChanged.
        /// </summary>
        private ConnectionState connectionState;
        private IDevice myDevice;
        /// <summary>
        /// Added to every index this control reads (0x2C00, 0x6041, 0x2C01) and passed into each
        /// wizard and worker input; Initialize fixes it at 0.
        /// </summary>
        private int myOffset;
        /// <summary>
        /// While true, RefreshButtons recolours the Ke box but skips the four button refreshes;
        /// Initialize holds it true until the services, the connection state and the control mode
        /// are in place.
        /// </summary>
        private bool updateButtonsLocked;
        private IIndexParameter driveStatusWordParameter;
        /// <summary>
        /// Status word read on the most recent Select Motor click while online; it is used only by
        /// the abort check in that handler.
        /// </summary>
        private ushort driveStatusWord;
        private IIndexParameter motorControlModeParameter;
        /// <summary>
        /// Last mode converted from 0x2C00:0. It is left unchanged when a read fails or the value
        /// does not fit a byte, it picks the visible panels, and the value 3 turns on Q reference
        /// printing for energized identification.
        /// </summary>
        private byte motorControlMode;
        private IIndexParameter motorDesignationParameter;
        /// <summary>
        /// May be null for a device without this strategy; the Select Motor and Initialize Speed
        /// buttons then stay disabled.
        /// </summary>
        private IMotorCommissioning myMotorCommissioningStrategy;
        /// <summary>
        /// Tracks whether the disabled-button tooltip is on screen, so repeated mouse moves over
        /// the same button do not show it again.
        /// </summary>
        private bool isShown;
        /// <summary>
        /// Latest reported values of 0x2D44:1 and 0x6080:0; both start at 0 and
        /// RefreshWarningOverspeed compares them.
        /// </summary>
        private uint? parameterValue0x2D44Sub1 = 0;
        private uint? parameterValue0x6080Sub0 = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Motor description selected most recently by the user.
        /// </summary>
        internal IMotorDescription RecentlySelectedMotor { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public AdvMotSetupControl()
        {
            // Must come first, because it creates the tooltip and the button used on the next
            // line.
            InitializeComponent();

            // Attaches the hint to the button for normal hovering; over a disabled button the same
            // text is shown by HandleMouseMoveForDisabledButtonsToolTip instead.
            this.toolTipBtnSelectMotor.SetToolTip(this.btnSelectMotor, AdvMotSetupResources.ToolTipBtnSelectMotor);
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="device">Device</param>
        /// <param name="description">Dialog description</param>
        /// <param name="container">Container</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            this.tracing = SystemManager.GetTracing(this);

            // The result can be null, which RefreshSelectMotorButton and
            // RefreshInitializeSpeedButton treat as "no strategy".
            IMotorCommissioning motorCommissioningStrategy = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<IMotorCommissioning>(device);

            // Blocks button refreshes while the fields below are still being filled.
            this.updateButtonsLocked = true;
            this.myDevice = device;
            // Offset is not chosen by the user currently because of less space,
            // therefore it's set to "0" as default value.
            this.myOffset = 0;
            this.myMotorCommissioningStrategy = motorCommissioningStrategy;

            this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            // Initial state; after this it changes only in
            // connectionManager_ConnectionStateChanged, which is subscribed only while the dialog
            // is shown.
            this.connectionState = this.connectionManager.GetConnectionState(this.myDevice);

            // Reads 0x2C00:0 once, synchronously. A failed or unconvertible read leaves
            // motorControlMode at its default of 0 until parValComp2C00 reports a value.
            this.motorControlModeParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 0x2C00 + this.myOffset, 0);
            IParameterResult resultMotorControlMode = this.indexParameterManager.Read(this.motorControlModeParameter);
            this.GetMotorControlMode(resultMotorControlMode);
            // Only handles are created here; the status word and the designation are read again on
            // each Select Motor click.
            this.driveStatusWordParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 0x6041 + this.myOffset, 0);
            this.motorDesignationParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 0x2C01 + this.myOffset, 10);

            // Both monitors get the device here, before OnShow or an ExpandedChanged event can
            // start them.
            this.parMonCompProperties.Initialize(device);
            this.parMonCompCtrlSettings.Initialize(device);

            // With the format "#.##" a zero renders as an empty string, so the Ke box starts blank
            // until a verified 0x2C03:1 value arrives.
            double ke = 0.0;
            this.textBoxKe.Text = ke.ToString("#.##");
            // Takes the unit of 0x2C03:1, although the displayed value is that parameter divided
            // by the square root of 3.
            this.labelKeUnit.Text = Defines.GetParameterUnit(this.Device, new IndexId(0x2C03, 1));

            // Unlocks and refreshes once, so the buttons match the initial connection and
            // write-protection state.
            this.updateButtonsLocked = false;
            this.RefreshButtons();

            // hide panel #Properties
            this.panelProperties.IsExpanded = false;

            // When the lookup returns "???" the heading keeps its text from the designer
            // resources; the overspeed heading below follows the same rule using 0x2D44:1.
            string textInFrontOfColonPMotorTemperatureCurve = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(0x2D46, 1));
            if (textInFrontOfColonPMotorTemperatureCurve != "???")
            {
                this.pdLblMotorProtection.Text = textInFrontOfColonPMotorTemperatureCurve;
            }
            string textInFrontOfColonOverSpeedMonitor = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(0x2D44, 1));
            if (textInFrontOfColonOverSpeedMonitor != "???")
            {
                this.pdLblOverSpeedMonitor.Text = textInFrontOfColonOverSpeedMonitor;
            }
        }

        /// <summary>
        /// Is called when dialog is shown.
        /// </summary>
        public override void OnShow()
        {
            // Subscribe to manager events
            this.connectionManager.ConnectionStateChanged += this.connectionManager_ConnectionStateChanged;
            // Starts only the monitors of panels that are expanded now; a panel expanded later
            // starts its monitor through its ExpandedChanged handler.
            base.OnShow();
            if (this.panelProperties.IsExpanded)
            {
                this.parMonCompProperties.Start();
            }
            if (this.panelControllerSettings.IsExpanded)
            {
                this.parMonCompCtrlSettings.Start();
            }
        }

        /// <summary>
        /// Is called when dialog is hidden.
        /// </summary>
        public override void OnHide()
        {
            // Unsubscribe from manager events
            this.connectionManager.ConnectionStateChanged -= this.connectionManager_ConnectionStateChanged;
            // Mirrors OnShow and stops only the monitors of panels that are expanded at hide time.
            base.OnHide();

            if (this.panelProperties.IsExpanded)
            {
                this.parMonCompProperties.Stop();
            }
            if (this.panelControllerSettings.IsExpanded)
            {
                this.parMonCompCtrlSettings.Stop();
            }
        }
        /// <summary>
        /// Forward call of the underlying parameter control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void parCtrl_2C00_0_MotSel_LinkClicked(object sender, EventArgs e)
        {
            // The container resolves this string id to another dialog page.
            this.ParameterDialogContainer.NavigateTo("PdIdMotorControl");
        }

        /// <summary>
        /// Depending on the communication state the button Select Motor will be enabled.
        /// </summary>
        private void RefreshSelectMotorButton()
        {
            // Enabled when a strategy exists and either the device is online, communication is not
            // switched off and the device is not write protected, or the device is offline
            // (NotAvailable).
            bool enabled = false;

            if (this.myMotorCommissioningStrategy != null)
            {
                if (ConnectionState.Available == this.connectionState)
                {
                    IWriteAccessProtectionManager writeProtection = SystemManager.GetService<IWriteAccessProtectionManager>();
                    IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
                    if (applicationController != null && !applicationController.IsSwitchSet(ApplicationSwitches.DeviceCommunicationDisabled))
                    {
                        if ((writeProtection != null) && !writeProtection.IsWriteProtected(this.myDevice))
                        {
                            enabled = true;
                        }
                    }
                }
                // Offline enables the button unconditionally as long as a strategy exists; any
                // state other than Available or NotAvailable leaves it disabled.
                if (this.connectionState == ConnectionState.NotAvailable)
                {
                    enabled = true;
                }
            }
            this.btnSelectMotor.Enabled = enabled;
        }

        /// <summary>
        /// Calls the SelectMotorFromindexForm and stores the results.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnSelectMotor_Click(object sender, EventArgs e)
        {
            // Online, the drive status word must pass a check before selection. Then a loop runs
            // until the user picks a motor the strategy accepts or confirms the warning, and the
            // assignment runs in a progress form.
            this.tracing.EnterMethod(sender, e);

            // Offline skips the status word gate and goes straight to motor selection.
            if (ConnectionState.Available == this.connectionState)
            {
                this.tracing.Info("Connection state Ok.");
                string abortReason = null;

                // Read drive status word
                IParameterResult resultDriveStatusWord = this.indexParameterManager.Read(this.driveStatusWordParameter);
                // A failed read ends the click with only a trace entry and no message to the user.
                if (resultDriveStatusWord.HasError)
                {
                    this.tracing.Error("Error while reading drive status word, identification status word or drive mode selection.");

                    this.btnSelectMotor.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }

                try
                {
                    // Throws for a non-numeric value or one outside 0 to 65535; the catch below
                    // ends the click.
                    this.driveStatusWord = Convert.ToUInt16(resultDriveStatusWord.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception exp)
                {
                    this.tracing.Exception("Exception while interpreting drive status word, identification status word or drive mode selection.", exp);

                    this.btnSelectMotor.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }

                // The click passes when the word ANDed with 79 is 0 or 64, or when the word ANDed
                // with 111 is 33. For example, 64 gives 64 & 79 = 64 and passes; 33 gives 33 & 79
                // = 1 but 33 & 111 = 33 and passes; 39 gives 39 & 79 = 7 and 39 & 111 = 39 and
                // aborts.
                if ((this.driveStatusWord & 79) != 0
                    && (this.driveStatusWord & 79) != 64
                    && (this.driveStatusWord & 111) != 33)
                {
                    abortReason = AdvMotSetupResources.AbortReasonDriveStatus;
                }

                if (abortReason != null)
                {
                    // The form is modal and is disposed right after it closes; no selection
                    // happens after an abort.
                    var abortForm = new AbortMessageForm();
                    abortForm.SetMessage(AdvMotSetupResources.CurrentlyParameterizationCanNotBeDone + "\n\n" + abortReason);
                    abortForm.ShowDialog();
                    abortForm.Dispose();

                    this.tracing.Info("Abort with reason: {0}", abortReason);

                    this.btnSelectMotor.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }
            }

            // Ends only when the strategy accepts the motor or the user answers Yes to the
            // warning; any other answer reopens the selection form.
            bool abortSelecting = false;
            while (!abortSelecting)
            {
                // Cleared on each pass, so a cancelled selection leaves no motor from an earlier
                // pass.
                this.RecentlySelectedMotor = null;
                // Pre-selects the motor currently on the device in the form; null when it cannot
                // be read.
                string motorDesignationBeforeMotorSelect = this.GetCurrentMotorDesignation();

                // Open form to let user select the Motor, from the motor desription index
                var selectMotorFromIndexForm = new SelectMotorFromIndexForm();
                selectMotorFromIndexForm.Initialize(motorDesignationBeforeMotorSelect);
                if (DialogResult.OK == selectMotorFromIndexForm.ShowDialog())
                {
                    IMotorDescriptionIndexEntry motorDescriptionIndexEntry = selectMotorFromIndexForm.SelectedMotorDescriptionIndexEntry;
                    if (null != motorDescriptionIndexEntry)
                    {
                        // Get motor description from index entry
                        IMotorDescriptionManager motorDescriptionManager = SystemManager.GetService<IMotorDescriptionManager>();
                        if (null != motorDescriptionManager)
                        {
                            // Loads the full description for the chosen index entry; a null result
                            // triggers the error box below and then the early return.
                            this.RecentlySelectedMotor = motorDescriptionManager.GetMotorDescription(motorDescriptionIndexEntry);
                            if (null == this.RecentlySelectedMotor)
                            {
                                MessageBox.Show(
                                    "The motor description could not be loaded completely." + "\n\n" + "Close your application, check & update your data in EASY Package Manager and try again!",
                                    "Error",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                selectMotorFromIndexForm.Dispose();

                // Reached on cancel, when no entry is chosen, when the manager service is missing,
                // or when loading fails; all of these end the click.
                if (null == this.RecentlySelectedMotor)
                {
                    this.tracing.Error(@"Selected motor description is null.");

                    this.btnSelectMotor.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }

                // A check that returns an error counts the same as "not supported".
                IResult<bool> deviceSupportsDesignatedControlMode =
                    this.myMotorCommissioningStrategy.DeviceSupportsDesignatedControlMode(this.myDevice, this.RecentlySelectedMotor);
                if (deviceSupportsDesignatedControlMode.HasError || !deviceSupportsDesignatedControlMode.ResultObject)
                {
                    var warningForm = new WarningUnsupportedMotorForm();
                    if (DialogResult.Yes == warningForm.ShowDialog(this))
                    {
                        abortSelecting = true;
                    }
                }
                else
                {
                    abortSelecting = true;
                }
            }

            // Assigns the accepted motor in the progress form. RecentlySelectedMotor stays set
            // afterwards and is passed on by the offline non-energized run and by speed
            // initialization.
            var reportForm = new ReportWithProgressForm();
            reportForm.Initialize(new WorkerInput
            {
                UseCase = UseCase.AssignMotor,
                Device = this.myDevice,
                Offset = this.myOffset,
                IndexParameterManager = this.indexParameterManager,
                MotorCommissioningStrategy = this.myMotorCommissioningStrategy,
                RecentlySelectedMotor = this.RecentlySelectedMotor
            });
            reportForm.ShowDialog();
            reportForm.Dispose();

            this.btnSelectMotor.Enabled = true;
            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Reads the current motor designation from the device.
        /// </summary>
        /// <returns>The designation string, or null if it could not be read</returns>
        private string GetCurrentMotorDesignation()
        {
            // Returns the designation text, or null on any failure: no handle, a read error, a
            // missing value, or a value that is not valid and verified.
            if (null == this.motorDesignationParameter)
            {
                return null;
            }

            // A synchronous read on each call; it reads 0x2C01:10 plus the offset.
            IParameterResult result = this.indexParameterManager.Read(this.motorDesignationParameter);
            if ((null == result) || result.HasError || (null != result.Error) || (null == result.ParameterValue))
            {
                return null;
            }

            if (!result.ParameterValue.IsValid || !result.ParameterValue.IsVerified)
            {
                return null;
            }

            // Returns the value's text form, which the selection form uses to pre-select an entry.
            return result.ParameterValue.ValueText;
        }

        /// <summary>
        /// Forwards the click event of parameter control '2D46:1' to the parameter dialog container
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void parCtrl_2D46_1_LinkClicked(object sender, EventArgs e)
        {
            // This link and the one on 0x2D44:1 both open the same motor protection page.
            this.ParameterDialogContainer.NavigateTo("PdIdMotorProtection");
        }

        /// <summary>
        /// Forwards the click event of parameter control '2D44:1' to the parameter dialog container
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void parCtrl_2D44_1_LinkClicked(object sender, EventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdMotorProtection");
        }

        /// <summary>
        /// Implements the method to hendle a new parameter value
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event information</param>
        private void parameterValueComponent0x2D44Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Only error-free results that carry a value update the cached number, and then the
            // warning is evaluated again.
            if ((null != e) && (null != e.ParameterResult) && (null != e.ParameterResult.ParameterValue) && (null != e.ParameterResult.ParameterValue.Value))
            {
                if (!e.ParameterResult.HasError)
                {
                    this.parameterValue0x2D44Sub1 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
                    this.RefreshWarningOverspeed();
                }
            }
        }
        /// <summary>
        /// Implements the method to hendle a new parameter value
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event information</param>
        private void parameterValueComponent0x6080Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if ((null != e) && (null != e.ParameterResult) && (null != e.ParameterResult.ParameterValue) && (null != e.ParameterResult.ParameterValue.Value))
            {
                if (!e.ParameterResult.HasError)
                {
                    // Same update path as 0x2D44:1, for the other side of the comparison.
                    this.parameterValue0x6080Sub0 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
                    this.RefreshWarningOverspeed();
                }
            }
        }

        /// <summary>
        /// Handle the parameter monitor of the properties panel.
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void panelProperties_ExpandedChanged(object sender, EventArgs e)
        {
            // Ties the properties monitor to the panel: expanding starts it and collapsing stops
            // it.
            if (this.panelProperties.IsExpanded)
            {
                this.parMonCompProperties.Start();
            }
            else
            {
                this.parMonCompProperties.Stop();
            }
        }

        /// <summary>
        /// Depending on the communication state the button Non-Energized will be enabled.
        /// </summary>
        private void RefreshEstimateButtons()
        {
            // Same rule as RefreshSelectMotorButton but without the strategy check, so the
            // Non-Energized button also works when the strategy is null.
            bool enabled = false;

            if (ConnectionState.Available == this.connectionState)
            {
                IWriteAccessProtectionManager writeProtection = SystemManager.GetService<IWriteAccessProtectionManager>();
                IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
                if (applicationController != null && !applicationController.IsSwitchSet(ApplicationSwitches.DeviceCommunicationDisabled))
                {
                    if ((writeProtection != null) && !writeProtection.IsWriteProtected(this.myDevice))
                    {
                        enabled = true;
                    }
                }
            }
            if (this.connectionState == ConnectionState.NotAvailable)
            {
                enabled = true;
            }

            this.btnNonEnergized.Enabled = enabled;
        }

        /// <summary>
        /// Depending on the communication state the button Energized will be enabled.
        /// </summary>
        private void RefreshIdentificationButton()
        {
            // Online only: unlike the other buttons, the Energized button stays disabled while
            // offline.
            bool enabled = false;

            if (ConnectionState.Available == this.connectionState)
            {
                IWriteAccessProtectionManager writeProtection = SystemManager.GetService<IWriteAccessProtectionManager>();
                IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
                if (applicationController != null && !applicationController.IsSwitchSet(ApplicationSwitches.DeviceCommunicationDisabled))
                {
                    if ((writeProtection != null) && !writeProtection.IsWriteProtected(this.myDevice))
                    {
                        enabled = true;
                    }
                }
            }

            this.btnEnergized.Enabled = enabled;
        }

        /// <summary>
        /// Calls the WizardForm.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnEnergized_Click(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

            // Disabled while the wizard runs to block a second click, and re-enabled at the end
            // whatever the outcome.
            this.btnEnergized.Enabled = false;

            // Q reference printing is requested only when the cached control mode is 3.
            bool printQReference = (3 == this.motorControlMode);

            IdentifyMotorParameterWizardForm wizardForm = new IdentifyMotorParameterWizardForm();
            // Initialize returns the names of parameters the wizard lacks; the wizard is shown
            // only when that list is empty.
            var listOfMissingParameter = wizardForm
                .Initialize(this.myDevice, this.myOffset, CalibrationType.Energized, printQReference);

            if (listOfMissingParameter.Count == 0)
            {
                wizardForm.ShowDialog();
                wizardForm.Dispose();
            }
            else
            {
                wizardForm.Dispose();

                var parameterMissingForm = new AbortMessageForm();

                // Joins the names with ", ": for example ["A", "B", "C"] becomes "A, B, C", which
                // fills {0} in the resource text.
                string missingParameters = listOfMissingParameter[0];
                for (int i = 1; i < listOfMissingParameter.Count; i++)
                {
                    missingParameters = missingParameters + ", " + listOfMissingParameter[i];
                }

                parameterMissingForm.SetMessage(string.Format(AdvMotSetupResources.ParametersMissingMessage + "\n\n" + AdvMotSetupResources.ParametersMissingRequest, missingParameters));
                parameterMissingForm.ShowDialog(this);
            }

            this.btnEnergized.Enabled = true;
            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Calls the ReportWithProgressForm.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnNonEnergized_Click(object sender, EventArgs e)
        {
            // Picks the online or offline path from the cached state; any other state does
            // nothing.
            if (ConnectionState.Available == this.connectionState)
            {
                this.btnNonEnergizedClicked_Online(sender, e);
            }
            if (ConnectionState.NotAvailable == this.connectionState)
            {
                this.btnNonEnergizedClicked_Offline(sender, e);
            }
        }

        /// <summary>
        /// Calls the ReportWithProgressForm for offline use.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnNonEnergizedClicked_Offline(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

            // Runs the non-energized use case through the progress form, passing the last motor
            // selected in this control, which is null if none was selected.
            var reportForm = new ReportWithProgressForm();
            reportForm.Initialize(new WorkerInput
            {
                UseCase = UseCase.NonEnergized,
                Device = this.myDevice,
                Offset = this.myOffset,
                IndexParameterManager = this.indexParameterManager,
                MotorCommissioningStrategy = this.myMotorCommissioningStrategy,
                RecentlySelectedMotor = this.RecentlySelectedMotor
            });

            reportForm.ShowDialog();
            reportForm.Dispose();

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Calls the IdentifyMotorParameterWizardForm for online use.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnNonEnergizedClicked_Online(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

            this.btnNonEnergized.Enabled = false;

            // Online path: the wizard runs non-energized identification without Q reference
            // printing, whatever the control mode.
            IdentifyMotorParameterWizardForm wizardForm = new IdentifyMotorParameterWizardForm();

            var listOfMissingParameter = wizardForm
                .Initialize(this.myDevice, this.myOffset, CalibrationType.NonEnergized, false);

            if (listOfMissingParameter.Count == 0)
            {
                wizardForm.ShowDialog();
                wizardForm.Dispose();
            }
            else
            {
                wizardForm.Dispose();

                var parameterMissingForm = new AbortMessageForm();

                // Same joining as in btnEnergized_Click: the first name, then ", " before each
                // following name.
                string missingParameters = listOfMissingParameter[0];
                for (int i = 1; i < listOfMissingParameter.Count; i++)
                {
                    missingParameters = missingParameters + ", " + listOfMissingParameter[i];
                }

                parameterMissingForm.SetMessage(string.Format(AdvMotSetupResources.ParametersMissingMessage + "\n\n" + AdvMotSetupResources.ParametersMissingRequest, missingParameters));
                parameterMissingForm.ShowDialog(this);
            }

            this.btnNonEnergized.Enabled = true;
            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Handle the parameter monitor of the controller settings panel.
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void panelControllerSettings_ExpandedChanged(object sender, EventArgs e)
        {
            // Ties the controller-settings monitor to the panel: expanding starts it and
            // collapsing stops it.
            if (this.panelControllerSettings.IsExpanded)
            {
                this.parMonCompCtrlSettings.Start();
            }
            else
            {
                this.parMonCompCtrlSettings.Stop();
            }
        }

        /// <summary>
        /// Attempts to call the btnInitializeSpeed_Click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnInitializeSpeedSLPSM_Click(object sender, EventArgs e)
        {
            // Each of the three settings panels has its own button, and all three share
            // btnInitializeSpeed_Click.
            this.btnInitializeSpeed_Click(sender, e);
        }

        /// <summary>
        /// Attempts to call the btnInitializeSpeed_Click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnInitializeSpeedSCASM_Click(object sender, EventArgs e)
        {
            this.btnInitializeSpeed_Click(sender, e);
        }

        /// <summary>
        /// Attempts to call the btnInitializeSpeed_Click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnInitializeSpeedSLVC_Click(object sender, EventArgs e)
        {
            this.btnInitializeSpeed_Click(sender, e);
        }

        /// <summary>
        /// Calls the ReportWithProgressForm.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event data.</param>
        private void btnInitializeSpeed_Click(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

            var reportForm = new ReportWithProgressForm();
            // Runs only the speed-controller initialization use case, passing the most recently
            // selected motor.
            reportForm.Initialize(new WorkerInput
            {
                UseCase = UseCase.InitializeSpeedControllerOnly,
                Device = this.myDevice,
                Offset = this.myOffset,
                IndexParameterManager = this.indexParameterManager,
                MotorCommissioningStrategy = this.myMotorCommissioningStrategy,
                RecentlySelectedMotor = this.RecentlySelectedMotor
            });

            reportForm.ShowDialog();
            reportForm.Dispose();

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Depending on the communication state the button Initialize: Speed Controller will be enabled.
        /// </summary>
        private void RefreshInitializeSpeedButton()
        {
            // Same rule as RefreshSelectMotorButton, applied to all three buttons at once; only
            // one of their panels is visible at a time.
            bool enabled = false;

            if (this.myMotorCommissioningStrategy != null)
            {
                if (ConnectionState.Available == this.connectionState)
                {
                    IWriteAccessProtectionManager writeProtection = SystemManager.GetService<IWriteAccessProtectionManager>();
                    IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
                    if (applicationController != null && !applicationController.IsSwitchSet(ApplicationSwitches.DeviceCommunicationDisabled))
                    {
                        if ((writeProtection != null) && !writeProtection.IsWriteProtected(this.myDevice))
                        {
                            enabled = true;
                        }
                    }
                }
                if (this.connectionState == ConnectionState.NotAvailable)
                {
                    enabled = true;
                }
            }

            this.btnInitializeSpeedSCASM.Enabled = enabled;
            this.btnInitializeSpeedSLPSM.Enabled = enabled;
            this.btnInitializeSpeedSLVC.Enabled = enabled;
        }

        /// <summary>
        /// Handles connection state changes of the device.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Reads the state again for this control's device, whichever device the event is
            // about, then updates all dependent buttons.
            this.connectionState = this.connectionManager.GetConnectionState(this.myDevice);
            this.RefreshButtons();
        }

        private void parValComp2C00_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Ignores notifications without a value, so panel visibility keeps its previous
            // layout.
            if ((null == e) || (null == e.ParameterResult) || (null == e.ParameterResult.ParameterValue) || (null == e.ParameterResult.ParameterValue.Value))
            {
                return;
            }

            // If the result has an error or the value does not fit a byte, the mode stays as
            // before and the switch below applies the previous layout again.
            GetMotorControlMode(e.ParameterResult);

            // Mode 2 shows the ASM circuit and SCASM settings; 1, 3 and 8 show the SM circuit and
            // SLPSM settings; 4 and 5 show the ASM circuit and SLVC settings; 6 and 7 show the ASM
            // circuit and VFC settings; any other mode shows the ASM circuit and no settings
            // panel.
            switch (this.motorControlMode)
            {
                case 2:
                    this.panelESBASM.Visible = true;
                    this.panelESBSM.Visible = false;

                    this.panelSettingsSCASM.Visible = true;
                    this.panelSettingsSLPSM.Visible = false;
                    this.panelSettingsSLVC.Visible = false;
                    this.panelSettingsVFC.Visible = false;

                    break;
                case 1:
                case 3:
                case 8:
                    this.panelESBASM.Visible = false;
                    this.panelESBSM.Visible = true;

                    this.panelSettingsSCASM.Visible = false;
                    this.panelSettingsSLPSM.Visible = true;
                    this.panelSettingsSLVC.Visible = false;
                    this.panelSettingsVFC.Visible = false;
                    break;
                case 4:
                case 5:
                    this.panelESBASM.Visible = true;
                    this.panelESBSM.Visible = false;

                    this.panelSettingsSCASM.Visible = false;
                    this.panelSettingsSLPSM.Visible = false;
                    this.panelSettingsSLVC.Visible = true;
                    this.panelSettingsVFC.Visible = false;
                    break;
                case 6:
                case 7:
                    this.panelESBASM.Visible = true;
                    this.panelESBSM.Visible = false;

                    this.panelSettingsSCASM.Visible = false;
                    this.panelSettingsSLPSM.Visible = false;
                    this.panelSettingsSLVC.Visible = false;
                    this.panelSettingsVFC.Visible = true;
                    break;
                default:
                    this.panelESBASM.Visible = true;
                    this.panelESBSM.Visible = false;

                    this.panelSettingsSCASM.Visible = false;
                    this.panelSettingsSLPSM.Visible = false;
                    this.panelSettingsSLVC.Visible = false;
                    this.panelSettingsVFC.Visible = false;
                    break;
            }

            // Button rules do not depend on the mode, but this refreshes them after every mode
            // update anyway.
            this.RefreshButtons();
        }

        private void GetMotorControlMode(IParameterResult parameterResult)
        {
            // Updates motorControlMode only for an error-free result with a value; otherwise the
            // field is left as it was.
            if ((null != parameterResult)
                && (null != parameterResult.ParameterValue)
                && null != parameterResult.ParameterValue.Value)
            {
                if (!parameterResult.HasError)
                {
                    try
                    {
                        // A value outside 0 to 255, such as 300, throws an overflow; the exception
                        // is traced and the old mode is kept.
                        this.motorControlMode = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    }
                    catch (Exception exp)
                    {
                        this.tracing.Exception(exp);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Implements the method slot for the write protection state notifications.
        /// </summary>
        public override void OnUpdateWriteProtectionState()
        {
            base.OnUpdateWriteProtectionState();

            // Write protection is part of every online button rule, so all buttons are
            // re-evaluated here.
            this.RefreshButtons();
        }

        private void parameterValueComponentI0x2C03Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Stays 0 unless the value is verified, so an unverified value renders as an empty
            // box.
            double ke = 0.0;

            if ((null == e)
                || (null == e.ParameterResult)
                || (null == e.ParameterResult.ParameterValue)
                || (null == e.ParameterResult.ParameterValue.Value))
            {
                return;
            }

            // Parameter Read failed, mark UI element with error color
            if (e.ParameterResult.HasError)
            {
                // Marks a read error only while connected; the colour returns to normal on the
                // next RefreshButtons.
                if (ConnectionState.NotAvailable != this.connectionState)
                {
                    this.textBoxKe.BackColor = Gui.Common.Colors.ReadError;
                }
                return;
            }

            // Adapt value on verify
            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // Divides by the square root of 3: a value of 173.2 gives about 100.0, which the
                // format shows as "100".
                ke = Convert.ToDouble(e.ParameterResult.ParameterValue.Value) / Math.Sqrt(3);
            }

            this.textBoxKe.Text = ke.ToString("#.##");
        }

        /// <summary>
        /// Depending on the communication state the Ke-textbox will be colored correctly.
        /// </summary>
        private void RefreshButtons()
        {
            // The Ke colour is set even while refreshes are locked, because this step comes before
            // the lock check.
            if (ConnectionState.Available == this.connectionState)
            {
                this.textBoxKe.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
            }
            else
            {
                this.textBoxKe.BackColor = Lanrovel.Gui.Common.Colors.OfflineReadOnlyValue;
            }

            if (this.updateButtonsLocked)
            {
                return;
            }

            // Each refresh sets its own buttons' Enabled state from the cached connection state
            // and the services.
            this.RefreshSelectMotorButton();
            this.RefreshEstimateButtons();
            this.RefreshIdentificationButton();
            this.RefreshInitializeSpeedButton();
        }

        /// <summary>
        /// Checks 0x2D44:1 and 0x6080:0 to see if the panelWarningOverspeed should be visible
        /// </summary>
        private void RefreshWarningOverspeed()
        {
            // Runs only when both values are known. For example, 3000 against 2500 shows the
            // warning, while equal values hide it.
            if ((null != this.parameterValue0x2D44Sub1) &&
                (null != this.parameterValue0x6080Sub0))
            {
                if (this.parameterValue0x2D44Sub1 > this.parameterValue0x6080Sub0)
                {
                    this.panelWarningOverspeed.Visible = true;
                }
                else
                {
                    this.panelWarningOverspeed.Visible = false;
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Handles displaying of the tooltip with the reason why the button is disabled.
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void HandleMouseMoveForDisabledButtonsToolTip(object sender, MouseEventArgs e)
        {
            // Only Panel senders are handled; both panel MouseMove handlers route here.
            Panel parentPanel = sender as Panel;
            if (parentPanel == null)
            {
                return;
            }

            // Disabled buttons raise no mouse events of their own, so the parent panel hit-tests
            // the cursor position to find the button under it.
            Button hitTestedbutton = parentPanel.GetChildAtPoint(e.Location) as Button;
            if (hitTestedbutton != null)
            {
                if (!this.isShown)
                {
                    string strTooltip = null;
                    // Only the Select Motor button has tooltip text here; for other buttons
                    // nothing is shown and isShown stays false.
                    if (hitTestedbutton == this.btnSelectMotor)
                    {
                        strTooltip = AdvMotSetupResources.ToolTipBtnSelectMotor;
                    }

                    if (strTooltip != null)
                    {
                        // Placed 18 pixels below the cursor so it does not sit under the pointer.
                        this.toolTipForDisabledButtons.Show(strTooltip, parentPanel, e.Location.X, e.Location.Y + 18);
                        this.isShown = true;
                    }
                }
            }
            else
            {
                // Moving off any button hides the tooltip and resets the flag, so the next hover
                // over a button can show it again.
                this.toolTipForDisabledButtons.Hide(parentPanel);
                this.isShown = false;
            }
        }

        /// <summary>
        /// Calls the method HandleMouseMoveForDisabledButtonsToolTip.
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void panelCommon_MouseMove(object sender, MouseEventArgs e)
        {
            this.HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        /// <summary>
        /// Calls the method HandleMouseMoveForDisabledButtonsToolTip.
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void panelProperties_MouseMove(object sender, MouseEventArgs e)
        {
            this.HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        /// <summary>
        /// Opens or closes the tooltip on mouse enter event of button Select Motor.
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void btnSelectMotor_MouseEnter(object sender, EventArgs e)
        {
            // Turning Active off and then on again resets the tooltip, so it can appear again each
            // time the mouse enters.
            this.toolTipBtnSelectMotor.Active = false;
            this.toolTipBtnSelectMotor.Active = true;
        }

        /// <summary>
        /// Opens or closes the tooltip on mouse enter event of button Identify.
        /// </summary>
        /// <param name="sender">Information about the sender</param>
        /// <param name="e">Event data</param>
        private void btnEnergized_MouseEnter(object sender, EventArgs e)
        {
            // Same reset as for Select Motor, applied to the Identify tooltip.
            this.toolTipBtnIdentify.Active = false;
            this.toolTipBtnIdentify.Active = true;
        }
        #endregion
    }
}
