/*
 * Runs the motor feedback parameter page. It decides which expandable panels start open and shows
 * or hides sub-panels as watched parameter values arrive. It enables the resolver, encoder,
 * pole-position-identification and cable-check buttons from the connection state and the action
 * manager's execution level, and opens the matching modal wizard when one is clicked. Initialize
 * has to run before OnShow and the handlers, because it fetches the services, strategies and
 * parameter handles they all use. Parameter notifications fill supportedFeedbackType and
 * isControllerInhibited, and these notifications and the connection-state event all end in
 * RefreshControls. The resolver and encoder click handlers re-read three status parameters while
 * online and show an abort dialog instead of the wizard when a check trips.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using System.Globalization;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Encoder;
using Lanrovel.Strategies.Motor;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback {
    /// <summary>
    /// Control with parameterization page of feedback
    /// </summary>
    public partial class MotorFeedbackControl : ParameterDialogBase {

        /// <summary>
        /// Set in Initialize; every click handler writes to it unconditionally, so they all depend
        /// on Initialize having run.
        /// </summary>
        private ITracing tracing;
        /// <summary>
        /// Source of every parameter handle and direct read on this page; Initialize fetches it and
        /// dereferences it without a null check.
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        /// <summary>
        /// Kept for the lifetime of the control so that OnHide can remove the same handler OnShow
        /// added.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached copy of the device's connection state. It is refreshed in Initialize, in OnShow
        /// and on each ConnectionStateChanged event, and read by RefreshControls, the click
        /// handlers and the tooltip logic.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Both strategies stay null if the strategy manager service is missing. In that case
        /// RefreshControls keeps the resolver and encoder buttons disabled, but the wizards still
        /// receive the null values when a click reaches them.
        /// </summary>
        private IMotorCommissioning myMotorCommissioningStrategy;
        private IEncoderCommissioning myEncoderCommissioningStrategy;
        /// <summary>
        /// Byte form of I2DDF:5, written only by the I2DDF:5 notification through
        /// GetSupportedFeedbackType, so it stays 0 until the first valid notification. The value 2
        /// enables the resolver path and 3 the encoder path and the alternate pole-position
        /// parameter.
        /// </summary>
        private byte supportedFeedbackType;
        /// <summary>
        /// Written only by the I6041:0 notification and false until then. While online, false keeps
        /// the encoder button disabled and changes its disabled tooltip.
        /// </summary>
        private bool isControllerInhibited;
        //used in method IsAbort()
        private IIndexParameter driveStatusWordParameter;
        /// <summary>
        /// Filled once in Initialize and again by each click handler from a fresh read just before
        /// the abort checks.
        /// </summary>
        private ushort driveStatusWord;
        /// <summary>
        /// Handle to I2825:0. Initialize does not read it; only the click handlers read it, right
        /// before checking for the winder/dancer modes.
        /// </summary>
        private IIndexParameter driveModeSelectionParameter;
        private byte driveModeSelection;
        /// <summary>
        /// Handle to I2832:0; bit 1 of its value signals a running identification to the abort
        /// checks.
        /// </summary>
        private IIndexParameter identificationStatusWordParameter;
        private ushort identificationStatusWord;

        //Parameters are in this dialog only as notification and these parameters are not added in model. 
        //Therefore it is necessary to declare them here.
        private IIndexParameter supportedFeedbackTypeParameter;
        /// <summary>
        /// A null handle here means the device has no I2C64:1, and Initialize then disables the
        /// cable-check panel.
        /// </summary>
        private IIndexParameter cableCheckIsSupportedParameter;


        /// <summary>
        /// Constructor
        /// </summary>
        public MotorFeedbackControl() {
            // Must come first: the tooltip calls below need the buttons and ToolTip components
            // that InitializeComponent creates.
            this.InitializeComponent();          
            this.toolTipBtnIdentifyPolePosition.SetToolTip(this.buttonIdentifyPolePosition, Resource.ToolTipButtonStartPPI);
            this.toolTipBtnSelectEncoder.SetToolTip(this.buttonSelectEncoder, Resource.ToolTipBtnSelectEncoder);
            this.toolTipBtnSelectResolver.SetToolTip(this.buttonSelectResolver, Resource.ToolTipBtnSelectResolver);
            this.toolTipBtnExecuteCableCheck.SetToolTip(this.btnExecuteCableCheck, Resource.ToolTipButtonExecuteCableCheck);
        }

        /// <summary>
        /// Initialize this MotorFeedbackControl
        /// </summary>
        /// <param name="device">Device not null</param>
        /// <param name="description">Description not null</param>
        /// <param name="container">Container not null</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container) {

            // The base call has to run before this.Device is used below.
            base.Initialize(device, description, container);
            this.tracing = SystemManager.GetTracing(this);

            //visualization of controller and motor
            this.devicei900VisualizationControl.Initialize(this.Device);

            //connection
            this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            // Initial state only; OnShow reads it again, because state changes are observed only
            // while the page is shown.
            this.connectionState = this.connectionManager.GetConnectionState(device);

            //strategies
            IDeviceStrategyManager strategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            // Without the strategy manager both strategy fields stay null instead of throwing.
            if (strategyManager != null) {
                this.myMotorCommissioningStrategy = strategyManager.GetStrategy<IMotorCommissioning>(device);
                this.myEncoderCommissioningStrategy = strategyManager.GetStrategy<IEncoderCommissioning>(device);
            }

            //Abort messages
            this.driveModeSelectionParameter = this.indexParameterManager.GetIndexParameter(device, (UInt16)0x2825, 0);
            this.identificationStatusWordParameter = this.indexParameterManager.GetIndexParameter(device, (UInt16)0x2832, 0);
            // The two reads below prime the status-word fields. The Get helpers return early on a
            // null, empty or failed result, so an offline device leaves both at 0.
            IParameterResult res = this.indexParameterManager.Read(this.identificationStatusWordParameter);
            this.GetIdentificationStatusWord(res);
            this.driveStatusWordParameter = this.indexParameterManager.GetIndexParameter(device, (UInt16)0x6041, 0);
            res = this.indexParameterManager.Read(this.driveStatusWordParameter);
            this.GetDriveStatusWord(res);
            
            //expandable panels
            this.supportedFeedbackTypeParameter = this.indexParameterManager.GetIndexParameter(device, (UInt16)0x2DDF, 5);
            IParameterResult result = this.indexParameterManager.Read(this.supportedFeedbackTypeParameter);
            // A null, empty or failed result skips the whole block, so the three feedback panels
            // keep the expanded state from the designer.
            if (result != null && result.ParameterValue?.Value != null && !result.HasError ) {                
                if (result.ParameterValue.IsVerified) {
                    // Example: a verified value of 2 opens only the resolver panel, 3 opens the
                    // SinCos/Hiperface/SSI panel and the X109 DSL panel together, and any other
                    // value closes all three.
                    switch(Convert.ToInt32(result.ParameterValue.DeviceValue)) {
                        case 2:
                            this.expandablePanelSlotAResolver.IsExpanded = true;
                            this.expandablePanelSlotASinCosHiperfaceSsiTtl.IsExpanded = this.expandablePanelOctX109HiperfaceDsl.IsExpanded = false;
                            break;
                        case 3:
                            this.expandablePanelSlotAResolver.IsExpanded = false;
                            this.expandablePanelSlotASinCosHiperfaceSsiTtl.IsExpanded = this.expandablePanelOctX109HiperfaceDsl.IsExpanded = true;
                            break;
                        default:
                            this.expandablePanelSlotAResolver.IsExpanded = this.expandablePanelSlotASinCosHiperfaceSsiTtl.IsExpanded = this.expandablePanelOctX109HiperfaceDsl.IsExpanded = false;
                            break;
                    }
                } else {
                    // An unverified value is treated like an unknown type, and all three panels
                    // start collapsed.
                    this.expandablePanelSlotAResolver.IsExpanded = this.expandablePanelSlotASinCosHiperfaceSsiTtl.IsExpanded = this.expandablePanelOctX109HiperfaceDsl.IsExpanded = false;
                }
            }
            // The LED label comes from the device's display name for I2C41:8, not from a resource
            // string.
            this.ledControl0x2C41Sub8.LabelText = Defines.GetParameterDisplayNameAfterColon(this.Device, new IndexId(0x2C41, 8));
            //Init Cable Check
            this.expandablePanelCableCheck.IsExpanded = false;
            this.cableCheckIsSupportedParameter = this.indexParameterManager.GetIndexParameter(this.Device, (ushort)0x2C64, (byte)1);
            // A null handle means the parameter does not exist for this device. The panel title
            // then gets a not-supported suffix and the panel is disabled, so its button cannot be
            // reached.
            if (this.cableCheckIsSupportedParameter == null) {
                this.expandablePanelCableCheck.Text += " " + Resource.NotSupportedByThisDeviceVersion;
                this.expandablePanelCableCheck.Enabled = false;
            }

            //Init Pole position identification
            this.expandablePanelPolePositionIdentification.IsExpanded = false;
            // Matches the designer default, where the 360-electrical radio button is checked;
            // radioButton_CheckedChanged keeps these three labels in step after that.
            this.label360.Visible = true;
            this.labelMinMovement.Visible = false;
            this.labelWithoutMovement.Visible = false;
        }


        /// <summary>
        /// Is called when the page belonging to this control becomes visible. Overrides ParameterDialogBase.OnShow().
        /// </summary>
        public override void OnShow() {

            this.devicei900VisualizationControl.OnShow();
            base.OnShow();
            // Subscribes only while shown; OnHide removes the same handler, so repeated show/hide
            // cycles do not stack subscriptions.
            this.connectionManager.ConnectionStateChanged += this.connectionManager_ConnectionStateChanged;
            // Re-reads the state because changes made while the page was hidden were not observed.
            this.connectionState = this.connectionManager.GetConnectionState(this.Device);
        }

        /// <summary>
        /// Is called when the page is switched from this page to another one. Overrides ParameterDialogBase.OnHide().
        /// </summary>
        public override void OnHide() {

            this.devicei900VisualizationControl.OnHide();
            base.OnHide();
            // Unsubscribing here keeps the connection manager from calling RefreshControls on a
            // hidden page.
            this.connectionManager.ConnectionStateChanged -= this.connectionManager_ConnectionStateChanged;
        }

        #region ContextSensitivity

        /// <summary>
        /// Gets the action manager. Lazy loading.
        /// </summary>
        private IActionManager ActionManager {
            get {
                // Fetched on first use and cached; later calls return the stored instance.
                return this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>());
            }
        }

        private IActionManager actionManager;

        /// <summary>
        /// enable controls dependent on connection, execution level
        /// </summary>
        private void RefreshControls() {
            // RefreshControls is private and is called only from the connection-state handler and
            // the I2DDF:5, I2C40:0 and I6041:0 notifications. Until one of these fires, the
            // buttons keep their designer enablement.
            bool enableSelectEncoderButton = false;
            if (this.myEncoderCommissioningStrategy != null) {
                // Example: online with supportedFeedbackType 3 and isControllerInhibited true
                // enables the encoder button, but the same state with the flag false, or with type
                // 2, leaves it disabled. Offline always qualifies. Any connection state other than
                // NotConnected or Online disables it.
                if (this.connectionState == ConnectionState.NotConnected ||
                   (this.connectionState == ConnectionState.Online && this.supportedFeedbackTypeParameter != null && this.supportedFeedbackType == 3 && this.isControllerInhibited)) { //SINCOS
                    if (this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Full)) {
                        enableSelectEncoderButton = true;
                    }
                }
            }
            this.buttonSelectEncoder.Enabled = enableSelectEncoderButton;

            bool enableSelectResolverButton = false;
            if (this.myEncoderCommissioningStrategy != null) {
                // The resolver button qualifies offline, online with supportedFeedbackType 2, or
                // online when the I2DDF:5 handle is null. Every branch also needs a commissioning
                // strategy and the Full execution level.
                if (this.connectionState == ConnectionState.NotConnected ||
                   ((this.connectionState == ConnectionState.Online && this.supportedFeedbackTypeParameter != null && 2 == this.supportedFeedbackType) || //RESOLVER
                     this.connectionState == ConnectionState.Online && this.supportedFeedbackTypeParameter == null)) { //no feedback board
                    if (this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Full)) {
                        enableSelectResolverButton = true;
                    }
                }
            }
            this.buttonSelectResolver.Enabled = enableSelectResolverButton;
            // Pole-position identification and cable check need a live connection, so being
            // offline disables both regardless of feedback type.
            this.buttonIdentifyPolePosition.Enabled = ConnectionState.Online == this.connectionState && //E3332
                                                      this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Full);
            this.btnExecuteCableCheck.Enabled = ConnectionState.Online == this.connectionState && //E3332
                                                this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Full);                                                
        }      

        /// <summary>
        /// If connection state changes, RefreshControls() is called
        /// </summary>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e) {

            // Reads the state from the manager instead of trusting the event arguments, then
            // recomputes all button states.
            this.connectionState = this.connectionManager.GetConnectionState(this.Device);
            this.RefreshControls();
        }

        #endregion ContextSensitivity

        #region Parameter Notification

        /// <summary>
        /// Set visibility of the controls associated with I2C40:0, depending on value of I2C40:0
        /// </summary>
        private void parameterValueComponent0x2C40Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e) {

            // Null or empty results return early and leave the sub-panels as they are. An
            // unverified value does not return here; it falls through as -1 and hides all four
            // panels.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null){
                return ;
            }
            if (e.ParameterResult.HasError){
                return;
            }

            int encoderType = -1;
            if (e.ParameterResult.ParameterValue.IsVerified){
                encoderType = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }
            // Only one of the three encoder sub-panels is shown at a time. Example: a verified
            // value of 5 shows the SSI/TTL panel and its warning panel together, while 1 shows the
            // SinCos panel alone.
            switch (encoderType) {
                // SIN COS
                case 1:
                    this.panel0x2C40Sub0Eq1.Visible = true;
                    this.panel0x2C40Sub0Eq2.Visible = false;
                    this.panel0x2C40Sub0Eq5.Visible = false;
                    this.panelInfoSsiEncoder.Visible = false;
                    break;
                //HIPERFACE ABSOLUTE VALUE/INCREMENTAL
                case 2:
                    this.panel0x2C40Sub0Eq1.Visible = false;
                    this.panel0x2C40Sub0Eq2.Visible = true;
                    this.panel0x2C40Sub0Eq5.Visible = false;
                    this.panelInfoSsiEncoder.Visible = false;
                    break;
                //SSI / TTL
                case 5:
                    this.panel0x2C40Sub0Eq1.Visible = false;
                    this.panel0x2C40Sub0Eq2.Visible = false;
                    this.panel0x2C40Sub0Eq5.Visible = true;
                    this.panelInfoSsiEncoder.Visible = true;
                    break;
                default:
                    this.panel0x2C40Sub0Eq1.Visible = false;
                    this.panel0x2C40Sub0Eq2.Visible = false;
                    this.panel0x2C40Sub0Eq5.Visible = false;
                    this.panelInfoSsiEncoder.Visible = false;
                    break;
            }
        }


        /// <summary>
        /// Sets OnOff status depending on value of parameter I2C41:8
        /// </summary>
        private void parameterValueComponent0x2C41Sub8_ParameterResultNotified(object sender, ParameterResultEventArgs e) {
            // Same guard pattern as the I2C40:0 handler: null, empty or failed results leave the
            // LED unchanged.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null){
                return;
            }
            if (e.ParameterResult.HasError){
                return;
            }
            int iParameterValue = -1;
            if (e.ParameterResult.ParameterValue.IsVerified){
                iParameterValue = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }
            // Only a verified value of exactly 1 turns the LED on. An unverified value (-1 here)
            // or any other number turns it off.
            this.ledControl0x2C41Sub8.LedState = (1 == iParameterValue);
        }


        /// <summary>
        /// Every radio button in panelRadioButtons is wired here, and the event fires for the
        /// button being unchecked as well as for the one being checked. The handler reads the
        /// current Checked states, so the last call always leaves a consistent layout.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e) {

            if (this.radioButton360Electrical.Checked) {
                this.panel360Electrical.Visible = true;
                this.panelWithMinMovement.Visible = false;
                this.label360.Visible = true;
                this.labelMinMovement.Visible = false;
                this.labelWithoutMovement.Visible = false;
                return;
            }
            if (this.radioButtonWithMinMovement.Checked) {
                this.panel360Electrical.Visible = false;
                this.panelWithMinMovement.Visible = true;
                this.label360.Visible = false;
                this.labelMinMovement.Visible = true;
                this.labelWithoutMovement.Visible = false;
                return;
            }
            // Falling through both checks means the without-movement button is selected; it has no
            // parameter panel of its own, only its label.
            this.panel360Electrical.Visible = false;
            this.panelWithMinMovement.Visible = false;
            this.label360.Visible = false;
            this.labelMinMovement.Visible = false;
            this.labelWithoutMovement.Visible = true;
        }

        #endregion Parameter Notification

        /// <summary>
        /// With this method resolver can be selected.
        /// Onclick event of the button on feedback page.
        /// </summary>
        private void buttonResolver_Click(object sender, EventArgs e) {

            // Disabling the button first blocks a second click while the checks or the wizard are
            // running; every exit path below re-enables it.
            this.tracing.EnterMethod(sender, e);
            //Checks if any other wizard is still open
            this.buttonSelectResolver.Enabled = false;
            // The abort checks run only while online. Offline, control goes straight to the
            // wizard.
            if (ConnectionState.Online == this.connectionState) {
                this.tracing.Info("Connection state Ok.");
                string message = null;
                //Check IsAbort-Case
                IParameterResult driveStatusWordReadResult = this.indexParameterManager.Read(this.driveStatusWordParameter);
                IParameterResult identificationStatusWordReadResult = this.indexParameterManager.Read(this.identificationStatusWordParameter);
                IParameterResult driveModeSelectionReadResult = this.indexParameterManager.Read(this.driveModeSelectionParameter);
                if (driveStatusWordReadResult.HasError || identificationStatusWordReadResult.HasError || driveModeSelectionReadResult.HasError){
                    this.tracing.Error("Error while reading drive status word, identification status word or drive mode selection.");
                    this.buttonSelectResolver.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }
                try {
                    // A value that cannot be converted, for example one that does not fit a ushort
                    // or a byte, lands in the catch and cancels the wizard.
                    this.driveStatusWord = Convert.ToUInt16(driveStatusWordReadResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.identificationStatusWord = Convert.ToUInt16(identificationStatusWordReadResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.driveModeSelection = Convert.ToByte(driveModeSelectionReadResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                } catch (Exception ex) {
                    this.tracing.Exception("Exception while interpreting drive status word, identification status word or drive mode selection.", ex);
                    this.buttonSelectResolver.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }
                //Abort if MDCtrl_wStat1 - bit 0...2(controller inhibited, switch off active, fault) are high
                if ((this.driveStatusWord & 0x07) == 0x07) {
                    message = Resource.AbortReasonDriveStatus;

                //Abort if bit HS1_b1 is high (identification running)
                } else if ((this.identificationStatusWord & 2) == 2){
                    message = Resource.AbortReasonIdentificationRunning;

                    //Abort if winder or dancer axis control selected
                } else if (this.driveModeSelection == 5 || this.driveModeSelection == 6 ||
                        this.driveModeSelection == 7 || this.driveModeSelection == 8 ||
                        this.driveModeSelection == 9 || this.driveModeSelection == 10) {
                    int address = 0x2825;
                    // The address is formatted into the message as "0x2825". The checks are an
                    // else-if chain, so only the first matching reason is reported.
                    message = string.Format(CultureInfo.InvariantCulture, Resource.PdIdWinderDancerInertia, "0x" + address.ToString("X4", CultureInfo.InvariantCulture));
                }
                //Shows abort window and aborts.
                if (message != null) { //if abort
                    // The abort dialog is modal and disposed right after it closes; the wizard is
                    // not opened on this path.
                    AbortMessageForm messageForm = new AbortMessageForm();
                    messageForm.SetMessage(Resource.CurrentlyParameterizationCanNotBeDone + "\n\n" + message);
                    messageForm.ShowDialog();
                    messageForm.Dispose();
                    this.tracing.Info("Abort with reason: {0}", message);
                    this.buttonSelectResolver.Enabled = true;
                    this.tracing.LeaveMethod();
                    return; //no wizard
                }
            }
            //Start wizard
            SelectResolverWizardForm selectResolver = new SelectResolverWizardForm();
            // Passes both strategies straight through; they may be null when the strategy manager
            // was unavailable in Initialize.
            selectResolver.Initialize(this.Device, 0, this.myMotorCommissioningStrategy, this.myEncoderCommissioningStrategy);
            selectResolver.ShowDialog();
            // ShowDialog does not dispose the form when it closes, so Dispose is called
            // explicitly.
            selectResolver.Dispose(); //frees all resources owned by the Component.
            this.buttonSelectResolver.Enabled = true;
            this.tracing.LeaveMethod();
        }


        //GetIdentificationStatusWord and GetDriveStatusWord have empty catch because parameterResult is null
        // if connection is ConnectionState.NotConnected.
        private void GetIdentificationStatusWord(IParameterResult parameterResult) {
            // Returns early on null, empty or failed results and swallows conversion errors, so
            // the field keeps its previous value.
            if (parameterResult == null || parameterResult.ParameterValue?.Value == null || parameterResult.HasError) {
                return;
            }
            try {
                this.identificationStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            } catch { }
        }

        private void GetDriveStatusWord(IParameterResult parameterResult) {
            // Same contract as GetIdentificationStatusWord, for the I6041:0 status word.
            if (parameterResult == null || parameterResult.ParameterValue?.Value == null || parameterResult.HasError) {
                return;
            }
            try {
                this.driveStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            } catch { }
        }


        /// <summary>
        /// With this method encoder can be selected.
        /// Onclick event of the button on feedback page.
        /// </summary>
        private void buttonEncoder_Click(object sender, EventArgs e) {

            this.tracing.EnterMethod(sender, e);
            //Checks if any other wizard is still open
            this.buttonSelectEncoder.Enabled = false;
            if (ConnectionState.Online == this.connectionState)  {
                this.tracing.Info("Connection state Ok.");
                string message = null;
                //Check IsAbort-Case
                IParameterResult driveStatusWordReadResult = this.indexParameterManager.Read(this.driveStatusWordParameter);
                IParameterResult identificationStatusWordReadResult = this.indexParameterManager.Read(this.identificationStatusWordParameter);
                IParameterResult driveModeSelectionReadResult = this.indexParameterManager.Read(this.driveModeSelectionParameter);
                if (driveStatusWordReadResult.HasError || identificationStatusWordReadResult.HasError || driveModeSelectionReadResult.HasError){
                    this.tracing.Error("Error while reading drive status word, identification status word or drive mode selection.");
                    this.buttonSelectEncoder.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }
                try {
                    this.driveStatusWord = Convert.ToUInt16(driveStatusWordReadResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.identificationStatusWord = Convert.ToUInt16(identificationStatusWordReadResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.driveModeSelection = Convert.ToByte(driveModeSelectionReadResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                } catch (Exception ex) {
                    this.tracing.Exception("Exception while interpreting drive status word, identification status word or drive mode selection.", ex);
                    this.buttonSelectEncoder.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }
                //Abort if MDCtrl_wStat1 - bit 0...2(controller inhibited, switch off active, fault) are high
                if ((this.driveStatusWord & 0x07) == 0x07) {
                    message = Resource.AbortReasonDriveStatus;

                } else if ((this.identificationStatusWord & 2) == 2) { //Abort if bit HS1_b1 is high (identification running).
                    message = Resource.AbortReasonIdentificationRunning;

                } else if (this.driveModeSelection == 5 || this.driveModeSelection == 6 || //Abort if winder or dancer axis control selected
                        this.driveModeSelection == 7 || this.driveModeSelection == 8 ||
                        this.driveModeSelection == 9 || this.driveModeSelection == 10) {
                    int address = 0x2825;
                    message = string.Format(CultureInfo.InvariantCulture, Resource.PdIdWinderDancerInertia, "0x" + address.ToString("X4", CultureInfo.InvariantCulture));
                }
                //Show abort window and abort.
                if (message != null) { //if abort
                    AbortMessageForm messageForm = new AbortMessageForm();
                    messageForm.SetMessage(Resource.CurrentlyParameterizationCanNotBeDone + "\n\n" + message);
                    messageForm.ShowDialog();
                    messageForm.Dispose();
                    this.tracing.Info("Abort with reason: {0}", message);
                    this.buttonSelectEncoder.Enabled = true;
                    this.tracing.LeaveMethod();
                    return; //if abort
                }
            }
            //Start wizard
            SelectEncoderWizardForm selectEncoder = new SelectEncoderWizardForm();
            selectEncoder.Initialize(this.Device, 0, this.myMotorCommissioningStrategy, this.myEncoderCommissioningStrategy);
            selectEncoder.ShowDialog();
            selectEncoder.Dispose(); //frees all resources owned by the Component.
            this.buttonSelectEncoder.Enabled = true;
            this.tracing.LeaveMethod();
        }        
    

        /// <summary>
        /// Open PPI wizard with I2C03:2
        /// </summary>
        /// <paramref name="sender"/>
        /// <paramref name="e"/>
        private void buttonIdentifyPolePosition_Click(object sender, EventArgs e) {
            this.tracing.EnterMethod(sender, e);            
            // The default of 5 belongs to the 360-electrical option. The radio buttons share one
            // panel and are mutually exclusive, so at most one of the two overrides below applies,
            // giving 6 or 7.
            byte polepositionIdentificationMode = 5;
            if (this.radioButtonWithMinMovement.Checked){
                polepositionIdentificationMode = 6;
            }
            if (this.radioButtonWithoutMovement.Checked){
                polepositionIdentificationMode = 7;
            }

            // I2C03:2 is the default target. When supportedFeedbackType is 3, I2C03:4 is used
            // instead.
            IIndexParameter ppiModeParameter = this.indexParameterManager.GetIndexParameter(this.Device, (ushort)0x2C03, 2);
            // supportedFeedbackType is 0 until the first I2DDF:5 notification, so before that
            // I2C03:2 is always used.
            if (this.supportedFeedbackType == 3) { //i990/950 Hiperface
                ppiModeParameter = this.indexParameterManager.GetIndexParameter(this.Device, (ushort)0x2C03, 4);
            }
            
            PpiForm ppiForm = new PpiForm();
            // Unlike the resolver and encoder handlers, this path runs no abort checks and never
            // disables the button itself.
            ppiForm.Initialize(this.Device, 0, polepositionIdentificationMode, ppiModeParameter, "Standard");
            ppiForm.ShowDialog();
            // Stop is called after the modal dialog returns and before Dispose.
            ppiForm.Stop();            
            ppiForm.Dispose();
            this.tracing.LeaveMethod();
        }

        #region UpdateControlsOnParValChange

        /// <summary>
        /// Used for parValComp_2DDF_5
        /// </summary>        
        private void parValComp_2DDF_5_ParameterResultNotified(object sender, ParameterResultEventArgs e) {
            // Rejects null, failed or empty results, so the cached feedback type and the button
            // states stay as they were.
            if (e?.ParameterResult == null || e.ParameterResult.HasError || e.ParameterResult.ParameterValue?.Value == null){
                return;
            }
            // Updates the cached type before the refresh, because RefreshControls reads it for
            // both select buttons.
            this.GetSupportedFeedbackType(e.ParameterResult);
            this.RefreshControls();
        }

        /// <summary>
        /// Used for parValComp_2C40_0
        /// </summary>
        private void parValComp_2C40_0_ParameterResultNotified(object sender, ParameterResultEventArgs e) {
            // A second component also watches I2C40:0; this one only triggers a refresh, while the
            // panel visibility is handled by parameterValueComponent0x2C40Sub0.
            if (e?.ParameterResult == null || e.ParameterResult.HasError || e.ParameterResult.ParameterValue?.Value == null){
                return;
            }
            this.RefreshControls();
        }


        #endregion UpdateControlsOnParValChange


        /// <summary>
        /// Unlike the I2C40:0 and I2C41:8 handlers, an unverified value returns early here, so the
        /// inhibit flag keeps its last value.
        /// </summary>
        private void ParameterValueComponent0X6041Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e) {
            if (e == null || 
                e.ParameterResult?.ParameterValue?.Value == null || 
                e.ParameterResult.HasError || 
                !e.ParameterResult.ParameterValue.IsVerified){
                return;
            }
            // Shift binds tighter than &, so this tests bit 2 only. 0x0003 gives 0 and sets the
            // flag, and 0x0004 gives 1 and clears it. Unverified values are ignored
            // above.
            this.isControllerInhibited = (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture) >> 2 & 1) == 0;
            // The encoder button depends on this flag while online, so the button states are
            // recomputed right after it changes.
            this.RefreshControls();
        }


        /// <summary>
        /// Converts supportedFeedbackType to byte
        /// </summary>
        private void GetSupportedFeedbackType(IParameterResult parameterResult) {
            try {
                // On a failed conversion, for example a value above 255 that overflows a byte, the
                // previous type is kept and only a debug trace is written.
                this.supportedFeedbackType = Convert.ToByte(parameterResult.ParameterValue.Value,CultureInfo.InvariantCulture);
            } catch {

                this.tracing.Debug("Value conversion error related to: {0}", "supportedFeedbackType");
            }
        }

        #region TooltipManagment

        /// <summary>
        /// Show ToolTip if a button is disabled
        /// </summary>
        /// <paramref name="sender"/>
        /// <paramref name="e"/>
        private void HandleMouseMoveForDisabledButtonsToolTip(object sender, MouseEventArgs e) {
            // The handler is attached to the MouseMove of the pole-position, cable-check,
            // SinCos/SSI and resolver panels. If the sender is not a Panel, nothing happens.
            Panel panel = sender as Panel;

            if (panel == null){
                return;
            }
            
            // GetChildAtPoint finds only direct children of the panel. Each of the four buttons
            // sits directly in its expandable panel, so the lookup can reach all of them.
            Button foundButton = panel.GetChildAtPoint(e.Location) as Button;
            if (foundButton != null && foundButton.Visible){
                // isShown blocks re-showing the tooltip on every mouse move while the pointer
                // stays over the same button; leaving the button resets it.
                if (this.isShown == false){
                    string tooltipText = null;
                    if (foundButton == this.buttonSelectResolver) {
                        tooltipText = Resource.ToolTipBtnSelectResolver;
                    } else if (foundButton == this.buttonSelectEncoder) {
                        // Online, the encoder tooltip names the reason for the disabled state:
                        // type 2 gives the resolver-priority text, and otherwise a controller that
                        // is not inhibited gives the inhibit text. When neither applies the text
                        // stays null and nothing is shown.
                        if (this.connectionState == ConnectionState.Online) {
                            if (this.supportedFeedbackType == 2) { 
                                tooltipText = Resource.ResolverDetectedAndPrioritized;
                            } else if (!this.isControllerInhibited) {
                                tooltipText = Resource.ControllerMustBeInhibited;
                            }
                        } else {
                            tooltipText = Resource.ToolTipBtnSelectEncoder;
                        }
                    } else if (foundButton == this.buttonIdentifyPolePosition) {
                        tooltipText = Resource.ToolTipButtonStartPPI;
                    } else if (foundButton == this.btnExecuteCableCheck) {
                        tooltipText = Resource.ToolTipButtonExecuteCableCheck;
                    }
                    // A null text, such as the online encoder case with neither reason, shows
                    // nothing and leaves isShown false, so the lookup runs again on the next move.
                    if (tooltipText != null){
                        // The tooltip is placed 18 pixels below the pointer, in the panel's
                        // coordinates.
                        this.toolTipForDisabledButtons.Show(tooltipText, panel, e.Location.X, e.Location.Y + 18);
                        this.isShown = true;
                    }
                }
            } else {
                // Runs whenever the pointer is not over a visible button, so moving off a button
                // hides the tooltip and allows the next one.
                this.toolTipForDisabledButtons.Hide(panel);
                this.isShown = false;
            }
        }

        private bool isShown = false;

        private void expandablePanel_MouseMove(object sender, MouseEventArgs e) {
            this.HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        #endregion TooltipManagment

        /// <summary>
        /// Open CableCheck wizard 
        /// </summary>
        /// <paramref name="sender"/>
        /// <paramref name="e"/>
        private void btnExecuteCableCheck_Click(object sender, EventArgs e) {
            // No connection or abort checks happen here; the button's enablement in
            // RefreshControls (online and Full level) is the only guard.
            CcForm ccForm = new CcForm();
            ccForm.Initialize(this.Device, 0);
            ccForm.ShowDialog();
            ccForm.Dispose();
        }

        
        /// <summary>
        /// Release the unmanaged resources used by this MotorFeedbackControl and optionally release the managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
        protected override void Dispose(bool disposing) {
            // components owns the tooltips and ParameterValueComponents created with it in
            // InitializeComponent, so disposing it releases them too.
            if (disposing && (this.components != null)){
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

      
    }
}
