/*
 * Builds a WinForms parameter page for a device's feedback interface: a resolver section, an
 * encoder section with nested sub-panels, and a top panel, all bound to device parameters.
 * Initialize gets the services and commissioning strategies, reads the parameter at index 11743,
 * subindex 6 to choose which section starts expanded, and caches two status words. After that,
 * parameter notifications drive the view: 2C50:0 picks the visible sub-panel, 2C51:8 sets the LED,
 * and 2DDF:6 stores the supported feedback type and calls RefreshControls. Connection-state
 * events, subscribed from OnShow to OnHide, also call RefreshControls, which enables the two
 * wizard buttons. While online, each button re-reads three drive parameters and then shows either
 * an abort message or the matching selection wizard.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.ApplicationFeedback
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.GuiToolbox;
    using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
    using Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback;
    using Lanrovel.Services.Action;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Strategies.Encoder;
    using Lanrovel.Strategies.Motor;

    /// <summary>
    /// Description of the parameters:    
    /// 
    /// 10290 Identification status word(index 10290, subindex 0)
    /// 
    /// 24641 Drive status word(index 24641, subindex 0)
    /// 
    /// 11743 SupFeedbackType(index 11743, subindex 6):
    ///        Supported feedback type by connection
    ///        2: Interface for resolver 
    ///        3: Interface for sin-cos encoder, Tamagawa, Hiperface
    ///
    /// 10277 Drive mode selection
    /// (index 10277, subindex 0) Description: None
    ///        As position controller: P300 = 5; P400 = 5; P500 = 6; P600 = 6; P700 = 7; P800 = 7; P900 = 8; P1000 = 8
    ///        As contouring control: P300 = 9; P400 = 9
    ///        Other modes: All other values
    /// </summary>
    public class ApplicationFeedbackControl : ParameterDialogBase
    {
        #region private members

        /// <summary>
        /// The tracing object
        /// </summary>
        private ITracing tracing;

        /// <summary>
        /// The index parameter manager
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// The device connection manager
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// The device connection state
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// The motor commissioning strategy
        /// </summary>
        private IMotorCommissioning myMotorCommissioningStrategy;

        /// <summary>
        /// The encoder commissioning strategy
        /// </summary>
        private IEncoderCommissioning myEncoderCommissioningStrategy;

        /// <summary>
        /// Gets or sets the supported feedback type
        /// </summary>
        private byte supportedFeedbackType = 0;

        /// <summary>
        /// The drive status word parameter
        /// </summary>
        private IIndexParameter driveStatusWordParameter = null;

        /// <summary>
        /// The drive status word
        /// </summary>
        private ushort driveStatusWord = 0;

        /// <summary>
        /// The drive mode selection parameter
        /// </summary>
        private IIndexParameter driveModeSelectionParameter = null;

        /// <summary>
        /// The drive mode selection
        /// </summary>
        private byte driveModeSelection = 0xFF;

        /// <summary>
        /// The identification status word parameter
        /// </summary>
        private IIndexParameter identificationStatusWordParameter = null;

        /// <summary>
        /// The identification status word
        /// </summary>
        private ushort identificationStatusWord = 0;

        /// <summary>
        /// The supported feedback type parameter
        /// </summary>
        private IIndexParameter supportedFeedbackTypeParameter = null;
        
        /// <summary>
        /// The action manager
        /// </summary>
        private IActionManager actionManager;

        /// <summary>
        /// Whether toolTipForDisabledButtons is currently showing.
        /// HandleMouseMoveForDisabledButtonsToolTip uses it so the tip is shown once per entry onto
        /// a button rather than on every mouse move, and clears it when the pointer leaves the
        /// buttons.
        /// </summary>
        bool isShown = false;

        /// <summary>
        /// Owns the three ParameterValueComponents and the three ToolTips created in
        /// InitializeComponent, so disposing it in Dispose releases all of them together.
        /// </summary>
        private IContainer components = null;
        private ExpandablePanel expandablePanelSinCosHiperface;
        /// <summary>
        /// Sub-panel shown only while the notified value of 2C50:0 is 2. It holds the LED and the
        /// 2C51 parameter controls.
        /// </summary>
        private Panel panel0x2C50Sub0Eq2;
        private LedControl ledControl0x2C51Sub8;
        private ParameterControl parameterControl0x2C51Sub3;
        private ParameterControl parameterControl0x2C51Sub2;
        private ParameterControl parameterControl0x2C51Sub1;
        private ParameterControl parameterControl0x2C51Sub7;
        private ParameterControl parameterControl0x2C51Sub5;
        private Label label8;
        private Label label9;
        private Label label10;
        private PictureBox pictureBox4;
        /// <summary>
        /// Sub-panel shown only while the notified value of 2C50:0 is 1.
        /// </summary>
        private Panel panel0x2C50Sub0Eq1;
        private Label label4;
        private Label label7;
        private Label label6;
        private PictureBox pictureBox3;
        private Button buttonEncoder;
        private ParameterControl parameterControl0x2C56Sub0a;
        private ParameterControl parameterControl0x2C52Sub1;
        private ParameterControl parameterControl0x2C52Sub2;
        private ParameterControl parameterControl0x2C50Sub0;
        private ExpandablePanel expandablePanelResolver;
        private Label label3;
        private Label label2;
        private PictureBox pictureBox2;
        private ParameterControl parameterControl0x2C56Sub0;
        private ParameterControl parameterControl0x2C53Sub0;
        private Label label1;
        private Panel panelTop;
        private PictureBox pictureBox1;
        private Label label5;
        private ParameterControl parameterControl0x2C55Sub0;
        private ParameterControl parameterControl0x2DDFSub6;
        /// <summary>
        /// Non-visual watcher for 2C50:0. Its notifications select which of the three sub-panels in
        /// the encoder section is visible.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2C50Sub0;
        /// <summary>
        /// Non-visual watcher for 2C51:8. The LED has no ParameterId of its own, so this
        /// component's notification is what switches it on or off.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2C51Sub8;
        /// <summary>
        /// Non-visual watcher for 2DDF:6. This is the only source that updates
        /// supportedFeedbackType, and each notification it raises re-evaluates the button states.
        /// </summary>
        private ParameterValueComponent parValComp_2DDF_6;
        private ParameterControl parameterControl0x60E5Sub1;
        private ParameterControl parameterControl0x60E4Sub1;
        /// <summary>
        /// Sub-panel shown only while the notified value of 2C50:0 is 5.
        /// </summary>
        private Panel panel0x2C50Sub0Eq5;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label label14;
        private ParameterControl parameterControl0x2C5ASub5;
        private ParameterControl parameterControl0x2C5ASub9;
        private ParameterControl parameterControl0x2C5ASub2;
        private PictureBox pictureBox6;
        private PictureBox pictureBox5;
        private ParameterControl parameterControl0x2C5ASub4;
        private ParameterControl parameterControl0x2C5ASub3;
        private ParameterControl parameterControl0x2C5ASub1;
        private Label label12;
        private Label label11;
        private Button buttonResolver;
        private Label label13;
        private Label label15;
        private ParameterControl parameterControl0x2C5ASub13;
        private ParameterControl parameterControl0x2C5ASub12;
        private ParameterControl parameterControl0x2C5ASub8;
        private PictureBox pictureBox9;
        private PictureBox pictureBox8;
        /// <summary>
        /// Shows the tooltip on the encoder button while that button is enabled. Disabled buttons
        /// get their hint from toolTipForDisabledButtons instead.
        /// </summary>
        private ToolTip toolTipBtnSelectEncoder;
        private ToolTip toolTipBtnSelectResolver;
        /// <summary>
        /// Shown manually by HandleMouseMoveForDisabledButtonsToolTip. Its ShowAlways is set in
        /// InitializeComponent so it can appear even when the control does not have focus.
        /// </summary>
        private ToolTip toolTipForDisabledButtons;
        #endregion

        #region Contructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationFeedbackControl"/> class.
        /// </summary>
        public ApplicationFeedbackControl()
        {
            // Must run first: it creates the buttons and ToolTip instances that the next two lines
            // use.
            InitializeComponent();
            // The texts come from the same resources that the disabled-button tooltip shows, so
            // both enabled and disabled buttons display the same hint.
            this.toolTipBtnSelectEncoder.SetToolTip(this.buttonEncoder, Resource.ToolTipBtnSelectEncoder);
            this.toolTipBtnSelectResolver.SetToolTip(this.buttonResolver, Resource.ToolTipBtnSelectResolver);
        }
        #endregion

        #region methods
        /// <summary>
        /// Initializes the specified device.
        /// </summary>
        /// <param name="device">Device to initialize.</param>
        /// <param name="description">Parameter dialog description.</param>
        /// <param name="container">Parameter dialog container.</param>
        public override void Initialize(Model.Device.IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // Runs the base initialization before any service lookups. The code later in this
            // method reads this.Device, for example when setting the LED label.
            base.Initialize(device, description, container);
            // Tracing is only acquired here. The click handlers call this.tracing, so they depend
            // on Initialize having run first.
            this.tracing = SystemManager.GetTracing(this);

            this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            // Cached snapshot of the connection state. It is refreshed in OnShow and on every
            // ConnectionStateChanged event, and both click handlers and RefreshControls read it.
            this.connectionState = this.connectionManager.GetConnectionState(device);

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();

            // When the strategy manager is missing, both strategies stay null. In that case
            // RefreshControls keeps both wizard buttons disabled, because it checks
            // myEncoderCommissioningStrategy before anything else.
            if (deviceStrategyManager != null)
            {
                this.myMotorCommissioningStrategy = deviceStrategyManager.GetStrategy<IMotorCommissioning>(device);
                this.myEncoderCommissioningStrategy = deviceStrategyManager.GetStrategy<IEncoderCommissioning>(device);
            }

            // Index 11345 is 0x2C51, so this is the same parameter 2C51:8 that drives the LED. Its
            // name is used only for the LED's tooltip. If the parameter is not found, the tooltip
            // is left unset.
            IIndexParameter parameter = this.indexParameterManager.GetIndexParameter(device, 11345, 8);
            if (parameter != null)
            {
                this.ledControl0x2C51Sub8.SetToolTipText(string.Format("{0} {1}", parameter.ToString(), parameter.DisplayName));
            }

            // Only the parameter handle is fetched here. The value of drive mode selection is read
            // only inside the button click handlers.
            this.driveModeSelectionParameter = this.indexParameterManager.GetIndexParameter(device, 10277, 0);
            this.supportedFeedbackTypeParameter = this.indexParameterManager.GetIndexParameter(device, 11743, 6);

            // This read result is used only to choose which section starts expanded. It is not
            // stored in supportedFeedbackType, which stays 0 until the 2DDF:6 notification
            // arrives.
            IParameterResult parameterResult = this.indexParameterManager.Read(this.supportedFeedbackTypeParameter);

            // If the read fails, has an error or has no value, neither panel's IsExpanded is
            // changed in this block, so the designer defaults stay.
            if (parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.Value != null && !parameterResult.HasError)
            {
                // An unverified value is treated like an unknown type, and both sections collapse.
                // Only a verified 2 or 3 expands one of them.
                if (parameterResult.ParameterValue.IsVerified)
                {
                    // Example: a verified device value of 3 expands the encoder section and
                    // collapses the resolver section. A value of 2 does the opposite, and any
                    // other value collapses both.
                    switch (Convert.ToInt32(parameterResult.ParameterValue.DeviceValue))
                    {
                        case 2:
                            this.expandablePanelResolver.IsExpanded = true;
                            this.expandablePanelSinCosHiperface.IsExpanded = false;
                            break;
                        case 3:
                            this.expandablePanelResolver.IsExpanded = false;
                            this.expandablePanelSinCosHiperface.IsExpanded = true;
                            break;
                        default:
                            this.expandablePanelResolver.IsExpanded = false;
                            this.expandablePanelSinCosHiperface.IsExpanded = false;
                            break;
                    }
                }
                else
                {
                    this.expandablePanelResolver.IsExpanded = false;
                    this.expandablePanelSinCosHiperface.IsExpanded = false;
                }
            }

            // Index 10290, subindex 0. The value is cached now, but each click handler reads it
            // again before using it.
            this.identificationStatusWordParameter = this.indexParameterManager.GetIndexParameter(device, 10290, 0);
            IParameterResult result = this.indexParameterManager.Read(this.identificationStatusWordParameter);
            this.GetIdentificationStatusWord(result);

            // Index 24641, subindex 0. Like the identification word, it is re-read when a wizard
            // button is clicked.
            this.driveStatusWordParameter = this.indexParameterManager.GetIndexParameter(device, 24641, 0);
            result = this.indexParameterManager.Read(this.driveStatusWordParameter);
            this.GetDriveStatusWord(result);

            // Sets the LED caption from the display name of 11345:8.
            this.ledControl0x2C51Sub8.LabelText = Defines.GetParameterDisplayNameAfterColon(this.Device, new IndexId(11345, 8));

            // Runs after the switch above, so the resolver section always ends collapsed, even
            // when the supported type was 2.
            this.expandablePanelResolver.IsExpanded = false;
        }

        /// <summary>
        /// Notify when parameter dialog is shown
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // Subscribed here and removed in OnHide, so the handler is attached only while the
            // page is visible. OnShow and OnHide are expected to come in pairs; two OnShow calls
            // without an OnHide in between would attach the handler twice.
            this.connectionManager.ConnectionStateChanged += this.connectionManager_ConnectionStateChanged;
            // The state is re-read because it may have changed while the page was hidden and no
            // events were being received. The buttons are not refreshed here; they update on the
            // next connection or 2DDF:6 event.
            this.connectionState = this.connectionManager.GetConnectionState(base.Device);
        }

        /// <summary>
        /// Notifies if paramter modal dialog box is closed.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            // Detaches the same delegate that OnShow attached, so a hidden page no longer updates
            // its cached state or its buttons.
            this.connectionManager.ConnectionStateChanged -= this.connectionManager_ConnectionStateChanged;
        }

        /// <summary>
        /// Gets the action manager.
        /// </summary>
        /// <value>
        /// The action manager.
        /// </value>
        private IActionManager ActionManager
        {
            get
            {
                // Fetched lazily and cached on first use. If the lookup returns null, it is
                // retried on the next access.
                return this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>());
            }
        }

        /// <summary>
        /// Refreshes the control's states
        /// </summary>
        private void RefreshControls()
        {
            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
            // Enable/disable encoder button
            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
            bool enabled = false;
            // The encoder button needs the encoder strategy and a Default action execution level.
            // It is then enabled either when offline (NotConnected) or when online with a known
            // supported type of 3. Any other connection state keeps it disabled.
            if (this.myEncoderCommissioningStrategy != null)
            {
                if (this.connectionState == ConnectionState.NotConnected ||
                    (this.connectionState == ConnectionState.Online &&
                        this.supportedFeedbackTypeParameter != null &&
                        ((byte)3) == this.supportedFeedbackType))
                {
                    if (this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Default))
                    {
                        enabled = true;
                    }
                }
            }

            this.buttonEncoder.Enabled = enabled;

            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
            // Enable/disable resolver button
            //>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
            enabled = false;
            if (this.myEncoderCommissioningStrategy != null)
            {
                // The resolver button uses the same gate, but the online case accepts a supported
                // type of 2, and it also accepts an online device where the 2DDF:6 parameter
                // handle was not found at all.
                if (this.connectionState == ConnectionState.NotConnected ||
                    (this.connectionState == ConnectionState.Online &&
                        this.supportedFeedbackTypeParameter != null &&
                        ((byte)2) == this.supportedFeedbackType) ||
                    (this.connectionState == ConnectionState.Online &&
                        this.supportedFeedbackTypeParameter == null))
                {
                    // Applies after the connection check in both button blocks: while the action
                    // manager is at any non-Default execution level, both buttons stay disabled.
                    if (this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Default))
                    {
                        enabled = true;
                    }
                }
            }

            this.buttonResolver.Enabled = enabled;
        }

        private void connectionManager_ConnectionStateChanged(object sender, Model.Device.DeviceEventArgs e)
        {
            // Re-reads the state for this page's device instead of using the event arguments, and
            // then re-evaluates both buttons.
            this.connectionState = this.connectionManager.GetConnectionState(base.Device);
            this.RefreshControls();
        }

        /// <summary>
        /// Handle event of parameter 0x2C51Sub8.
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">Event arguments of the ParameterResultNotified event</param>
        private void parameterValueComponent0x2C51Sub8_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A missing result or value returns early and leaves the LED as it was, so a failed
            // notification does not turn it off.
            if ((e == null) || (e.ParameterResult == null)
            || (e.ParameterResult.ParameterValue == null)
            || (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // The -1 sentinel means an unverified value falls through to the else branch, which
            // turns the LED off.
            int value = -1;

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }

            // Only a verified device value of exactly 1 lights the LED; 0, 2 or the sentinel -1
            // all switch it off.
            if (value == 1)
            {
                this.ledControl0x2C51Sub8.LedState = true;
            }
            else
            {
                this.ledControl0x2C51Sub8.LedState = false;
            }
        }

        /// <summary>
        /// Handle event of parameter 0x2C50Sub0.
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">Event arguments of the ParameterResultNotified event</param>
        private void parameterValueComponent0x2C50Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A null or erroneous notification leaves the current sub-panel visibility unchanged.
            if ((e == null) || (e.ParameterResult == null)
                || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // The -1 sentinel sends an unverified value to the default case, which hides all three
            // sub-panels.
            int value = -1;

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }

            // At most one sub-panel is visible at a time. Example: a verified value of 5 shows
            // only panel0x2C50Sub0Eq5; a value of 3 hides all three.
            switch (value)
            {
                case 1:
                    this.panel0x2C50Sub0Eq1.Visible = true;
                    this.panel0x2C50Sub0Eq2.Visible = false;
                    this.panel0x2C50Sub0Eq5.Visible = false;
                    break;
                case 2:
                    this.panel0x2C50Sub0Eq1.Visible = false;
                    this.panel0x2C50Sub0Eq2.Visible = true;
                    this.panel0x2C50Sub0Eq5.Visible = false;
                    break;
                case 5:
                    this.panel0x2C50Sub0Eq1.Visible = false;
                    this.panel0x2C50Sub0Eq2.Visible = false;
                    this.panel0x2C50Sub0Eq5.Visible = true;
                    break;
                default:
                    this.panel0x2C50Sub0Eq1.Visible = false;
                    this.panel0x2C50Sub0Eq2.Visible = false;
                    this.panel0x2C50Sub0Eq5.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Gets the identification status word
        /// </summary>
        /// <param name="parameterResult">The parameter result</param>
        private void GetIdentificationStatusWord(IParameterResult parameterResult)
        {
            // On an invalid or erroneous result, identificationStatusWord keeps its previous
            // value, which is 0 before the first successful read.
            if (parameterResult == null || parameterResult.ParameterValue == null || parameterResult.ParameterValue.Value == null || parameterResult.HasError)
            {
                return;
            }

            try
            {
                // Converts with the invariant culture. If the value does not fit a ushort or
                // cannot be converted, the exception is swallowed and the old value is kept.
                this.identificationStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the drive status word
        /// </summary>
        /// <param name="parameterResult">The parameter result</param>
        private void GetDriveStatusWord(IParameterResult parameterResult)
        {
            if (parameterResult == null || parameterResult.ParameterValue == null || parameterResult.ParameterValue.Value == null || parameterResult.HasError)
            {
                return;
            }

            try
            {
                // Same conversion and silent fallback as for the identification word. A failed
                // conversion leaves driveStatusWord unchanged.
                this.driveStatusWord = Convert.ToUInt16(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonResolver control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonResolver_Click(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

            // The button is disabled during the checks and the modal dialogs so a second click
            // cannot start another run. Every exit path below re-enables it before returning.
            this.buttonResolver.Enabled = false;

            // When not online, all device checks are skipped and the wizard opens directly, which
            // allows offline configuration.
            if (this.connectionState == ConnectionState.Online)
            {
                this.tracing.Info(@"Connection state Ok.");
                string abortreason = null;

                // All three parameters are read fresh rather than taken from the values cached in
                // Initialize. A null result or an error on any one of them aborts without opening
                // the wizard.
                IParameterResult result0x0A40 = this.indexParameterManager.Read(this.driveStatusWordParameter);
                IParameterResult result0x2832 = this.indexParameterManager.Read(this.identificationStatusWordParameter);
                IParameterResult result0x2875 = this.indexParameterManager.Read(this.driveModeSelectionParameter);

                if (result0x0A40 == null || result0x2832 == null || result0x2875 == null || result0x0A40.HasError || result0x2832.HasError || result0x2875.HasError)
                {
                    this.tracing.Error(@"Error while reading drive status word, identification status word or drive mode selection.");

                    this.buttonResolver.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }

                try
                {
                    // A conversion failure, such as a value out of range for ushort or byte, goes
                    // to the catch below, which logs the exception and re-enables the button.
                    this.driveStatusWord = Convert.ToUInt16(result0x0A40.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.identificationStatusWord = Convert.ToUInt16(result0x2832.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.driveModeSelection = Convert.ToByte(result0x2875.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception exception)
                {
                    this.tracing.Exception(@"Exception while interpreting drive status word, identification status word or drive mode selection.", exception);

                    this.buttonResolver.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }

                // Aborts only when bits 0, 1 and 2 are all set. Example: a status word of 0x0007
                // or 0x000F aborts, while 0x0003 passes because bit 2 is clear.
                if ((this.driveStatusWord & (1 << 0)) == (1 << 0) && (this.driveStatusWord & (1 << 1)) == (1 << 1) && (this.driveStatusWord & (1 << 2)) == (1 << 2))
                {
                    // drive has error
                    abortreason = Resource.AbortReasonDriveStatus;
                }
                else if ((this.identificationStatusWord & (1 << 1)) == (1 << 1))
                {
                    // identification is running
                    abortreason = Resource.AbortReasonIdentificationRunning;
                }
                else if (this.driveModeSelection == 5
                  || this.driveModeSelection == 6
                  || this.driveModeSelection == 7
                  || this.driveModeSelection == 8
                  || this.driveModeSelection == 9
                  || this.driveModeSelection == 10)
                {
                    // drive mode selection does not allow the change
                    int paramIndex = 0x2825;
                    // X4 formats 0x2825 as "2825", giving "0x2825". This is the hex form of 10277,
                    // the drive mode selection index, and it is inserted into the resource
                    // message.
                    string hexIndex = @"0x" + paramIndex.ToString(@"X4", CultureInfo.InvariantCulture);
                    abortreason = string.Format(CultureInfo.InvariantCulture, Resource.PdIdWinderDancerInertia, hexIndex);
                }

                // Only the first failing check sets the reason, because the checks form an else-if
                // chain, so the user sees a single cause.
                if (abortreason != null)
                {
                    AbortMessageForm abortMessageForm = new AbortMessageForm();
                    // The message is a fixed heading, a blank line, and then the specific reason.
                    abortMessageForm.SetMessage(Resource.CurrentlyParameterizationCanNotBeDone + "\n\n" + abortreason);
                    abortMessageForm.ShowDialog();
                    // Disposed right after the modal ShowDialog returns, because a form shown with
                    // ShowDialog is not disposed when it closes.
                    abortMessageForm.Dispose();

                    this.tracing.Info(@"Abort with reason: {0}", abortreason);

                    this.buttonResolver.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }
            }

            // This point is reached either when offline or when all online checks passed.
            SelectResolverWizardForm selectResolverWizardForm = new SelectResolverWizardForm();

            // The device and both commissioning strategies are passed on; either strategy may be
            // null if the strategy manager was unavailable.
            selectResolverWizardForm.Initialize(this.Device, 0, this.myMotorCommissioningStrategy, this.myEncoderCommissioningStrategy);
            selectResolverWizardForm.ShowDialog();
            selectResolverWizardForm.Dispose();

            // Re-enabled unconditionally after the wizard. RefreshControls only re-applies its
            // rules on the next connection or 2DDF:6 event.
            this.buttonResolver.Enabled = true;

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Handles the Click event of the buttonEncoder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonEncoder_Click(object sender, EventArgs e)
        {
            this.tracing.EnterMethod(sender, e);

            // Same guard as for the resolver button: disabled for the duration of the handler and
            // re-enabled on each return path.
            this.buttonEncoder.Enabled = false;

            // Offline clicks skip the three reads and go straight to the encoder wizard.
            if (this.connectionState == ConnectionState.Online)
            {
                this.tracing.Info(@"Connection state Ok.");
                string abortreason = null;

                IParameterResult result0x0A40 = this.indexParameterManager.Read(this.driveStatusWordParameter);
                IParameterResult result0x2832 = this.indexParameterManager.Read(this.identificationStatusWordParameter);
                IParameterResult result0x2875 = this.indexParameterManager.Read(this.driveModeSelectionParameter);

                // A null result or an error on any of the three reads ends the handler with only a
                // trace entry; no message is shown to the user.
                if (result0x0A40 == null || result0x2832 == null || result0x2875 == null || result0x0A40.HasError || result0x2832.HasError || result0x2875.HasError)
                {
                    this.tracing.Error(@"Error while reading drive status word, identification status word or drive mode selection.");

                    this.buttonEncoder.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }

                try
                {
                    this.driveStatusWord = Convert.ToUInt16(result0x0A40.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.identificationStatusWord = Convert.ToUInt16(result0x2832.ParameterValue.Value, CultureInfo.InvariantCulture);
                    this.driveModeSelection = Convert.ToByte(result0x2875.ParameterValue.Value, CultureInfo.InvariantCulture);
                }
                catch (Exception exception)
                {
                    this.tracing.Exception(@"Exception while interpreting drive status word, identification status word or drive mode selection.", exception);

                    this.buttonEncoder.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }

                // Same bit test as for the resolver: all three lowest bits of the drive status
                // word set means abort. Example: 0x0007 aborts, 0x0006 does not.
                if ((this.driveStatusWord & (1 << 0)) == (1 << 0) && (this.driveStatusWord & (1 << 1)) == (1 << 1) && (this.driveStatusWord & (1 << 2)) == (1 << 2))
                {
                    // drive has error
                    abortreason = Resource.AbortReasonDriveStatus;
                }
                else if ((this.identificationStatusWord & (1 << 1)) == (1 << 1))
                {
                    // identification is running
                    abortreason = Resource.AbortReasonIdentificationRunning;
                }
                else if (this.driveModeSelection == 5
                  || this.driveModeSelection == 6
                  || this.driveModeSelection == 7
                  || this.driveModeSelection == 8
                  || this.driveModeSelection == 9
                  || this.driveModeSelection == 10)
                {
                    // drive mode selection does not allow the change
                    int paramIndex = 0x2825;
                    string hexIndex = @"0x" + paramIndex.ToString(@"X4", CultureInfo.InvariantCulture);
                    abortreason = string.Format(CultureInfo.InvariantCulture, Resource.PdIdWinderDancerInertia, hexIndex);
                }

                // When a reason was found, the modal abort message replaces the wizard, and the
                // button is restored afterwards.
                if (abortreason != null)
                {
                    AbortMessageForm abortMessageForm = new AbortMessageForm();
                    abortMessageForm.SetMessage(Resource.CurrentlyParameterizationCanNotBeDone + "\n\n" + abortreason);
                    abortMessageForm.ShowDialog();
                    abortMessageForm.Dispose();

                    this.tracing.Info(@"Abort with reason: {0}", abortreason);

                    this.buttonEncoder.Enabled = true;
                    this.tracing.LeaveMethod();
                    return;
                }
            }

            SelectEncoderWizardForm selectEncoderWizardForm = new SelectEncoderWizardForm();
            // Opens the encoder selection wizard, with the same device and strategies as the
            // resolver path but with 16 as the second argument.
            selectEncoderWizardForm.Initialize(this.Device, 16, this.myMotorCommissioningStrategy, this.myEncoderCommissioningStrategy);
            selectEncoderWizardForm.ShowDialog();
            selectEncoderWizardForm.Dispose();

            this.buttonEncoder.Enabled = true;

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Relies on its caller, parValComp_2DDF_6_ParameterResultNotified, having already checked
        /// the result and value for null and errors.
        /// </summary>
        private void GetSupportedFeedbackType(IParameterResult parameterResult)
        {
            // Convert the value
            try
            {
                // A failed conversion, such as a value above 255, keeps the previous
                // supportedFeedbackType and logs a debug message only.
                this.supportedFeedbackType = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {
                this.tracing.Debug("Value conversion error related to: {0}", "supportedFeedbackType");
            }
        }

        /// <summary>
        /// Occurs for "Parvalcomp_2DDF_6" when a parameter event is thrown.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parValComp_2DDF_6_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Null arguments or a result with an error or no value return early, leaving both the
            // stored type and the button states unchanged.
            if ((e == null) || (e.ParameterResult == null))
            {
                return;
            }

            if (e.ParameterResult.HasError || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            this.GetSupportedFeedbackType(e.ParameterResult);

            // Re-evaluates both buttons against the new type. Example: an online device that
            // reports 3 enables the encoder button and, as long as the parameter handle exists,
            // disables the resolver button.
            this.RefreshControls();
        }
        #endregion

        /// <summary>
        /// Hosted on the expandable panels because a disabled button does not receive mouse events
        /// itself; WinForms routes them to the parent panel, which can then show a tooltip for the
        /// disabled button.
        /// </summary>
        private void HandleMouseMoveForDisabledButtonsToolTip(object sender, MouseEventArgs e)
        {
            Panel panel = sender as Panel;

            if (panel == null)
            {
                return;
            }

            // GetChildAtPoint finds the button under the pointer in panel coordinates, whether or
            // not that button is enabled.
            Button button = panel.GetChildAtPoint(e.Location) as Button;

            if ((button != null) && (button.Visible == true))
            {
                // Skips showing again while a tip is already up, so mouse moves within the same
                // button do not make the tip flicker.
                if (isShown == false)
                {
                    string text = null;

                    if (button == this.buttonResolver)
                    {
                        text = Resource.ToolTipBtnSelectResolver;
                    }
                    else if (button == this.buttonEncoder)
                    {
                        text = Resource.ToolTipBtnSelectEncoder;
                    }

                    if (text != null)
                    {
                        // Placed 18 pixels below the pointer so the tip does not sit under the
                        // cursor.
                        this.toolTipForDisabledButtons.Show(text, panel, (e.Location.X), (e.Location.Y + 18));
                        isShown = true;
                    }
                }
            }
            else
            {
                // Any move off the buttons, or onto a hidden button, hides the tip and resets
                // isShown, so the next entry onto a button shows it again.
                this.toolTipForDisabledButtons.Hide(panel);
                isShown = false;
            }
        }

        private void expandablePanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Both expandable panels share this handler and pass themselves as the sender, which
            // the helper needs in order to cast the sender to a Panel.
            this.HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container, which also disposes the value components and tooltips
            // created with it, before the base class releases the controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ApplicationFeedbackControl));
            this.expandablePanelSinCosHiperface = new ExpandablePanel();
            this.panel0x2C50Sub0Eq5 = new Panel();
            this.pictureBox9 = new PictureBox();
            this.pictureBox8 = new PictureBox();
            this.label13 = new Label();
            this.label15 = new Label();
            this.parameterControl0x2C5ASub13 = new ParameterControl();
            this.parameterControl0x2C5ASub12 = new ParameterControl();
            this.parameterControl0x2C5ASub8 = new ParameterControl();
            this.label12 = new Label();
            this.label11 = new Label();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label14 = new Label();
            this.parameterControl0x2C5ASub5 = new ParameterControl();
            this.parameterControl0x2C5ASub9 = new ParameterControl();
            this.parameterControl0x2C5ASub2 = new ParameterControl();
            this.pictureBox6 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            this.parameterControl0x2C5ASub4 = new ParameterControl();
            this.parameterControl0x2C5ASub3 = new ParameterControl();
            this.parameterControl0x2C5ASub1 = new ParameterControl();
            this.panel0x2C50Sub0Eq2 = new Panel();
            this.ledControl0x2C51Sub8 = new LedControl();
            this.parameterControl0x2C51Sub3 = new ParameterControl();
            this.parameterControl0x2C51Sub2 = new ParameterControl();
            this.parameterControl0x2C51Sub1 = new ParameterControl();
            this.parameterControl0x2C51Sub7 = new ParameterControl();
            this.parameterControl0x2C51Sub5 = new ParameterControl();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.pictureBox4 = new PictureBox();
            this.panel0x2C50Sub0Eq1 = new Panel();
            this.label4 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.pictureBox3 = new PictureBox();
            this.buttonEncoder = new Button();
            this.parameterControl0x2C56Sub0a = new ParameterControl();
            this.parameterControl0x2C52Sub1 = new ParameterControl();
            this.parameterControl0x2C52Sub2 = new ParameterControl();
            this.parameterControl0x2C50Sub0 = new ParameterControl();
            this.expandablePanelResolver = new ExpandablePanel();
            this.buttonResolver = new Button();
            this.label3 = new Label();
            this.label2 = new Label();
            this.pictureBox2 = new PictureBox();
            this.parameterControl0x2C56Sub0 = new ParameterControl();
            this.parameterControl0x2C53Sub0 = new ParameterControl();
            this.label1 = new Label();
            this.panelTop = new Panel();
            this.parameterControl0x60E5Sub1 = new ParameterControl();
            this.parameterControl0x60E4Sub1 = new ParameterControl();
            this.pictureBox1 = new PictureBox();
            this.label5 = new Label();
            this.parameterControl0x2C55Sub0 = new ParameterControl();
            this.parameterControl0x2DDFSub6 = new ParameterControl();
            this.parameterValueComponent0x2C50Sub0 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x2C51Sub8 = new ParameterValueComponent(this.components);
            this.parValComp_2DDF_6 = new ParameterValueComponent(this.components);
            this.toolTipBtnSelectEncoder = new ToolTip(this.components);
            this.toolTipBtnSelectResolver = new ToolTip(this.components);
            this.toolTipForDisabledButtons = new ToolTip(this.components);
            this.expandablePanelSinCosHiperface.SuspendLayout();
            this.panel0x2C50Sub0Eq5.SuspendLayout();
            ((ISupportInitialize)this.pictureBox9).BeginInit();
            ((ISupportInitialize)this.pictureBox8).BeginInit();
            ((ISupportInitialize)this.pictureBox6).BeginInit();
            ((ISupportInitialize)this.pictureBox5).BeginInit();
            this.panel0x2C50Sub0Eq2.SuspendLayout();
            ((ISupportInitialize)this.pictureBox4).BeginInit();
            this.panel0x2C50Sub0Eq1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            this.expandablePanelResolver.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.panelTop.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // expandablePanelSinCosHiperface
            // 
            this.expandablePanelSinCosHiperface.Controls.Add(this.panel0x2C50Sub0Eq5);
            this.expandablePanelSinCosHiperface.Controls.Add(this.panel0x2C50Sub0Eq2);
            this.expandablePanelSinCosHiperface.Controls.Add(this.panel0x2C50Sub0Eq1);
            this.expandablePanelSinCosHiperface.Controls.Add(this.buttonEncoder);
            this.expandablePanelSinCosHiperface.Controls.Add(this.parameterControl0x2C56Sub0a);
            this.expandablePanelSinCosHiperface.Controls.Add(this.parameterControl0x2C52Sub1);
            this.expandablePanelSinCosHiperface.Controls.Add(this.parameterControl0x2C52Sub2);
            this.expandablePanelSinCosHiperface.Controls.Add(this.parameterControl0x2C50Sub0);
            resources.ApplyResources(this.expandablePanelSinCosHiperface, "expandablePanelSinCosHiperface");
            this.expandablePanelSinCosHiperface.ExpandedHeight = 385;
            this.expandablePanelSinCosHiperface.Name = "expandablePanelSinCosHiperface";
            this.expandablePanelSinCosHiperface.MouseMove += new MouseEventHandler(this.expandablePanel_MouseMove);
            // 
            // panel0x2C50Sub0Eq5
            // 
            this.panel0x2C50Sub0Eq5.Controls.Add(this.pictureBox9);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.pictureBox8);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label13);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label15);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub13);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub12);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub8);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label12);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label11);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label18);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label17);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label16);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.label14);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub5);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub9);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub2);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.pictureBox6);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.pictureBox5);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub4);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub3);
            this.panel0x2C50Sub0Eq5.Controls.Add(this.parameterControl0x2C5ASub1);
            resources.ApplyResources(this.panel0x2C50Sub0Eq5, "panel0x2C50Sub0Eq5");
            this.panel0x2C50Sub0Eq5.Name = "panel0x2C50Sub0Eq5";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = Resource.reference_B_16x16;
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = Resource.reference_A_16x16;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // parameterControl0x2C5ASub13
            // 
            this.parameterControl0x2C5ASub13.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2C5ASub13, "parameterControl0x2C5ASub13");
            this.parameterControl0x2C5ASub13.Name = "parameterControl0x2C5ASub13";
            this.parameterControl0x2C5ASub13.ParameterId = "I2C5A:13";
            this.parameterControl0x2C5ASub13.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C5ASub12
            // 
            this.parameterControl0x2C5ASub12.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2C5ASub12, "parameterControl0x2C5ASub12");
            this.parameterControl0x2C5ASub12.Name = "parameterControl0x2C5ASub12";
            this.parameterControl0x2C5ASub12.ParameterId = "I2C5A:12";
            this.parameterControl0x2C5ASub12.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C5ASub8
            // 
            this.parameterControl0x2C5ASub8.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C5ASub8, "parameterControl0x2C5ASub8");
            this.parameterControl0x2C5ASub8.Name = "parameterControl0x2C5ASub8";
            this.parameterControl0x2C5ASub8.ParameterId = "I2C5A:8";
            this.parameterControl0x2C5ASub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // parameterControl0x2C5ASub5
            // 
            this.parameterControl0x2C5ASub5.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C5ASub5, "parameterControl0x2C5ASub5");
            this.parameterControl0x2C5ASub5.Name = "parameterControl0x2C5ASub5";
            this.parameterControl0x2C5ASub5.ParameterId = "I2C5A:5";
            this.parameterControl0x2C5ASub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C5ASub9
            // 
            this.parameterControl0x2C5ASub9.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C5ASub9, "parameterControl0x2C5ASub9");
            this.parameterControl0x2C5ASub9.Name = "parameterControl0x2C5ASub9";
            this.parameterControl0x2C5ASub9.ParameterId = "I2C5A:9";
            this.parameterControl0x2C5ASub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C5ASub2
            // 
            this.parameterControl0x2C5ASub2.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C5ASub2, "parameterControl0x2C5ASub2");
            this.parameterControl0x2C5ASub2.Name = "parameterControl0x2C5ASub2";
            this.parameterControl0x2C5ASub2.ParameterId = "I2C5A:2";
            this.parameterControl0x2C5ASub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Resource.SSI_EncoderSubD15_175x150;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Resource.SSI_telegram_350x75;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // parameterControl0x2C5ASub4
            // 
            this.parameterControl0x2C5ASub4.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C5ASub4, "parameterControl0x2C5ASub4");
            this.parameterControl0x2C5ASub4.Name = "parameterControl0x2C5ASub4";
            this.parameterControl0x2C5ASub4.ParameterId = "I2C5A:4";
            this.parameterControl0x2C5ASub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C5ASub3
            // 
            this.parameterControl0x2C5ASub3.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C5ASub3, "parameterControl0x2C5ASub3");
            this.parameterControl0x2C5ASub3.Name = "parameterControl0x2C5ASub3";
            this.parameterControl0x2C5ASub3.ParameterId = "I2C5A:3";
            this.parameterControl0x2C5ASub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C5ASub1
            // 
            this.parameterControl0x2C5ASub1.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C5ASub1, "parameterControl0x2C5ASub1");
            this.parameterControl0x2C5ASub1.Name = "parameterControl0x2C5ASub1";
            this.parameterControl0x2C5ASub1.ParameterId = "I2C5A:1";
            this.parameterControl0x2C5ASub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panel0x2C50Sub0Eq2
            // 
            this.panel0x2C50Sub0Eq2.Controls.Add(this.ledControl0x2C51Sub8);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.parameterControl0x2C51Sub3);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.parameterControl0x2C51Sub2);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.parameterControl0x2C51Sub1);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.parameterControl0x2C51Sub7);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.parameterControl0x2C51Sub5);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.label8);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.label9);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.label10);
            this.panel0x2C50Sub0Eq2.Controls.Add(this.pictureBox4);
            resources.ApplyResources(this.panel0x2C50Sub0Eq2, "panel0x2C50Sub0Eq2");
            this.panel0x2C50Sub0Eq2.Name = "panel0x2C50Sub0Eq2";
            // 
            // ledControl0x2C51Sub8
            // 
            this.ledControl0x2C51Sub8.BitExpression = null;
            resources.ApplyResources(this.ledControl0x2C51Sub8, "ledControl0x2C51Sub8");
            this.ledControl0x2C51Sub8.Name = "ledControl0x2C51Sub8";
            this.ledControl0x2C51Sub8.ParameterId = null;
            // 
            // parameterControl0x2C51Sub3
            // 
            this.parameterControl0x2C51Sub3.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C51Sub3, "parameterControl0x2C51Sub3");
            this.parameterControl0x2C51Sub3.Name = "parameterControl0x2C51Sub3";
            this.parameterControl0x2C51Sub3.ParameterId = "I2C51:3";
            this.parameterControl0x2C51Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C51Sub2
            // 
            this.parameterControl0x2C51Sub2.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C51Sub2, "parameterControl0x2C51Sub2");
            this.parameterControl0x2C51Sub2.Name = "parameterControl0x2C51Sub2";
            this.parameterControl0x2C51Sub2.ParameterId = "I2C51:2";
            this.parameterControl0x2C51Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C51Sub1
            // 
            this.parameterControl0x2C51Sub1.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C51Sub1, "parameterControl0x2C51Sub1");
            this.parameterControl0x2C51Sub1.Name = "parameterControl0x2C51Sub1";
            this.parameterControl0x2C51Sub1.ParameterId = "I2C51:1";
            this.parameterControl0x2C51Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C51Sub7
            // 
            this.parameterControl0x2C51Sub7.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2C51Sub7, "parameterControl0x2C51Sub7");
            this.parameterControl0x2C51Sub7.Name = "parameterControl0x2C51Sub7";
            this.parameterControl0x2C51Sub7.ParameterId = "I2C51:7";
            this.parameterControl0x2C51Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C51Sub5
            // 
            this.parameterControl0x2C51Sub5.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2C51Sub5, "parameterControl0x2C51Sub5");
            this.parameterControl0x2C51Sub5.Name = "parameterControl0x2C51Sub5";
            this.parameterControl0x2C51Sub5.ParameterId = "I2C51:5";
            this.parameterControl0x2C51Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resource.Hiperface_absolute_value_EncoderSubD15_175x150;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // panel0x2C50Sub0Eq1
            // 
            this.panel0x2C50Sub0Eq1.Controls.Add(this.label4);
            this.panel0x2C50Sub0Eq1.Controls.Add(this.label7);
            this.panel0x2C50Sub0Eq1.Controls.Add(this.label6);
            this.panel0x2C50Sub0Eq1.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.panel0x2C50Sub0Eq1, "panel0x2C50Sub0Eq1");
            this.panel0x2C50Sub0Eq1.Name = "panel0x2C50Sub0Eq1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resource.SinCos_EncoderSubD15_175x150;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // buttonEncoder
            // 
            resources.ApplyResources(this.buttonEncoder, "buttonEncoder");
            this.buttonEncoder.Name = "buttonEncoder";
            this.buttonEncoder.UseVisualStyleBackColor = true;
            this.buttonEncoder.Click += new EventHandler(this.buttonEncoder_Click);
            // 
            // parameterControl0x2C56Sub0a
            // 
            this.parameterControl0x2C56Sub0a.LanrovelLayout = 5;
            resources.ApplyResources(this.parameterControl0x2C56Sub0a, "parameterControl0x2C56Sub0a");
            this.parameterControl0x2C56Sub0a.Name = "parameterControl0x2C56Sub0a";
            this.parameterControl0x2C56Sub0a.ParameterId = "I2C56:0";
            this.parameterControl0x2C56Sub0a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C52Sub1
            // 
            this.parameterControl0x2C52Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2C52Sub1, "parameterControl0x2C52Sub1");
            this.parameterControl0x2C52Sub1.Name = "parameterControl0x2C52Sub1";
            this.parameterControl0x2C52Sub1.ParameterId = "I2C52:1";
            this.parameterControl0x2C52Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C52Sub2
            // 
            this.parameterControl0x2C52Sub2.LanrovelLayout = 7;
            resources.ApplyResources(this.parameterControl0x2C52Sub2, "parameterControl0x2C52Sub2");
            this.parameterControl0x2C52Sub2.Name = "parameterControl0x2C52Sub2";
            this.parameterControl0x2C52Sub2.ParameterId = "I2C52:2";
            this.parameterControl0x2C52Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C50Sub0
            // 
            this.parameterControl0x2C50Sub0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2C50Sub0, "parameterControl0x2C50Sub0");
            this.parameterControl0x2C50Sub0.Name = "parameterControl0x2C50Sub0";
            this.parameterControl0x2C50Sub0.ParameterId = "I2C50:0";
            this.parameterControl0x2C50Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelResolver
            // 
            this.expandablePanelResolver.Controls.Add(this.buttonResolver);
            this.expandablePanelResolver.Controls.Add(this.label3);
            this.expandablePanelResolver.Controls.Add(this.label2);
            this.expandablePanelResolver.Controls.Add(this.pictureBox2);
            this.expandablePanelResolver.Controls.Add(this.parameterControl0x2C56Sub0);
            this.expandablePanelResolver.Controls.Add(this.parameterControl0x2C53Sub0);
            this.expandablePanelResolver.Controls.Add(this.label1);
            resources.ApplyResources(this.expandablePanelResolver, "expandablePanelResolver");
            this.expandablePanelResolver.Name = "expandablePanelResolver";
            this.expandablePanelResolver.MouseMove += new MouseEventHandler(this.expandablePanel_MouseMove);
            // 
            // buttonResolver
            // 
            resources.ApplyResources(this.buttonResolver, "buttonResolver");
            this.buttonResolver.Name = "buttonResolver";
            this.buttonResolver.UseVisualStyleBackColor = true;
            this.buttonResolver.Click += new EventHandler(this.buttonResolver_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.ResolverSubD9_175x100;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // parameterControl0x2C56Sub0
            // 
            this.parameterControl0x2C56Sub0.LanrovelLayout = 5;
            resources.ApplyResources(this.parameterControl0x2C56Sub0, "parameterControl0x2C56Sub0");
            this.parameterControl0x2C56Sub0.Name = "parameterControl0x2C56Sub0";
            this.parameterControl0x2C56Sub0.ParameterId = "I2C56:0";
            this.parameterControl0x2C56Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C53Sub0
            // 
            this.parameterControl0x2C53Sub0.LanrovelLayout = 5;
            resources.ApplyResources(this.parameterControl0x2C53Sub0, "parameterControl0x2C53Sub0");
            this.parameterControl0x2C53Sub0.Name = "parameterControl0x2C53Sub0";
            this.parameterControl0x2C53Sub0.ParameterId = "I2C53:0";
            this.parameterControl0x2C53Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.parameterControl0x60E5Sub1);
            this.panelTop.Controls.Add(this.parameterControl0x60E4Sub1);
            this.panelTop.Controls.Add(this.pictureBox1);
            this.panelTop.Controls.Add(this.label5);
            this.panelTop.Controls.Add(this.parameterControl0x2C55Sub0);
            this.panelTop.Controls.Add(this.parameterControl0x2DDFSub6);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // parameterControl0x60E5Sub1
            // 
            resources.ApplyResources(this.parameterControl0x60E5Sub1, "parameterControl0x60E5Sub1");
            this.parameterControl0x60E5Sub1.Name = "parameterControl0x60E5Sub1";
            this.parameterControl0x60E5Sub1.ParameterId = "I60E5:1";
            this.parameterControl0x60E5Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x60E4Sub1
            // 
            resources.ApplyResources(this.parameterControl0x60E4Sub1, "parameterControl0x60E4Sub1");
            this.parameterControl0x60E4Sub1.Name = "parameterControl0x60E4Sub1";
            this.parameterControl0x60E4Sub1.ParameterId = "I60E4:1";
            this.parameterControl0x60E4Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.inverter_i900_B_125x175;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // parameterControl0x2C55Sub0
            // 
            this.parameterControl0x2C55Sub0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2C55Sub0, "parameterControl0x2C55Sub0");
            this.parameterControl0x2C55Sub0.Name = "parameterControl0x2C55Sub0";
            this.parameterControl0x2C55Sub0.ParameterId = "I2C55:0";
            this.parameterControl0x2C55Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2DDFSub6
            // 
            this.parameterControl0x2DDFSub6.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2DDFSub6, "parameterControl0x2DDFSub6");
            this.parameterControl0x2DDFSub6.Name = "parameterControl0x2DDFSub6";
            this.parameterControl0x2DDFSub6.ParameterId = "I2DDF:6";
            this.parameterControl0x2DDFSub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x2C50Sub0
            // 
            this.parameterValueComponent0x2C50Sub0.ParameterId = "I2C50:0";
            this.parameterValueComponent0x2C50Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C50Sub0.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x2C50Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x2C51Sub8
            // 
            this.parameterValueComponent0x2C51Sub8.ParameterId = "I2C51:8";
            this.parameterValueComponent0x2C51Sub8.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C51Sub8.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x2C51Sub8_ParameterResultNotified);
            // 
            // parValComp_2DDF_6
            // 
            this.parValComp_2DDF_6.ParameterId = "I2DDF:6";
            this.parValComp_2DDF_6.ParameterMonitor = this.parameterMonitorComponent;
            this.parValComp_2DDF_6.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parValComp_2DDF_6_ParameterResultNotified);
            // 
            // toolTipForDisabledButtons
            // 
            this.toolTipForDisabledButtons.ShowAlways = true;
            // 
            // ApplicationFeedbackControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelSinCosHiperface);
            this.Controls.Add(this.expandablePanelResolver);
            this.Controls.Add(this.panelTop);
            this.Name = "ApplicationFeedbackControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.expandablePanelResolver, 0);
            this.Controls.SetChildIndex(this.expandablePanelSinCosHiperface, 0);
            this.expandablePanelSinCosHiperface.ResumeLayout(false);
            this.panel0x2C50Sub0Eq5.ResumeLayout(false);
            this.panel0x2C50Sub0Eq5.PerformLayout();
            ((ISupportInitialize)this.pictureBox9).EndInit();
            ((ISupportInitialize)this.pictureBox8).EndInit();
            ((ISupportInitialize)this.pictureBox6).EndInit();
            ((ISupportInitialize)this.pictureBox5).EndInit();
            this.panel0x2C50Sub0Eq2.ResumeLayout(false);
            this.panel0x2C50Sub0Eq2.PerformLayout();
            ((ISupportInitialize)this.pictureBox4).EndInit();
            this.panel0x2C50Sub0Eq1.ResumeLayout(false);
            this.panel0x2C50Sub0Eq1.PerformLayout();
            ((ISupportInitialize)this.pictureBox3).EndInit();
            this.expandablePanelResolver.ResumeLayout(false);
            this.expandablePanelResolver.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
