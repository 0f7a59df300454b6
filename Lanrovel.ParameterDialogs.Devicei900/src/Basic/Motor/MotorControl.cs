/*
 * Presents a motor commissioning page whose edit rights and buttons follow the device's
 * method-of-setting parameter 2C08:0. Initialize looks up the services, the parameters and the
 * commissioning strategy, and OnShow and OnHide attach and detach the connection-state handler.
 * Each 2C08:0 notification sets methodOfSetting, checks one of four radio buttons and switches the
 * edit rights of the parameter groups. Choosing a radio button writes the value back, and
 * methodOfSettingWasChangedByDevice keeps these two paths from triggering each other.
 * RefreshButtons then combines methodOfSetting, connectionState and the action manager's execution
 * level into the state of the Select Motor, Estimate and Identify buttons, each of which opens a
 * modal form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;
using Lanrovel.Services.Motor;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Gui.Common;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Encoder;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
    /// <summary>
    /// Settings page for motor commissioning. Edit rights of the motor data follow the method of
    /// setting 2C08:0 as notified by the device, and choosing a radio button writes 2C08:0.
    /// </summary>
    public class MotorControl: Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        /// <summary>
        /// The tracing object representing this class.
        /// </summary>
        private ITracing tracing;

        /// <summary>
        /// The parameter manager service interface which can be used for access to the parameter model.
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// The connection manager service interface.
        /// </summary>
        private IConnectionManager connectionManager;

        /// <summary>
        /// Variable for connection state.
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// A flag variable to better control the updates.
        /// </summary>
        private bool updateButtonsLocked;

        /// <summary>
        /// A reference to this device instance.
        /// </summary>
        private IDevice myDevice;

        /// <summary>
        /// A reference to parameter 2C08:0 (method of setting).
        /// </summary>
        private IIndexParameter methodOfSettingParameter;

        /// <summary>
        /// The actual method of setting.
        /// </summary>
        private byte methodOfSetting;

        /// <summary>
        /// If the methodOfSetting was changed by device set this true. User MUST NOT be able to write back!
        /// </summary>
        private bool methodOfSettingWasChangedByDevice = false;

        /// <summary>
        /// A reference to parameter 6041:0 (drive status word).
        /// </summary>
        private IIndexParameter driveStatusWordParameter;

        /// <summary>
        /// The actual drive status word.
        /// </summary>
        private UInt16 driveStatusWord;

        /// <summary>
        /// A reference to parameter 2825:0 (drive mode selection).
        /// </summary>
        private IIndexParameter driveModeSelectionParameter;

        /// <summary>
        /// The actual drive mode selection (2825:0).
        /// </summary>
        private byte driveModeSelection;

        /// <summary>
        /// A reference to parameter 2832:0 (identification status word).
        /// </summary>
        private IIndexParameter identificationStatusWordParameter;

        /// <summary>
        /// The actual identification status word.
        /// </summary>
        private UInt16 identificationStatusWord;

        /// <summary>
        /// A reference to parameter 2C01:10.
        /// </summary>
        private IIndexParameter motorDesignationParameter;

        /// <summary>
        /// A refrence to the strategy for commissioning.
        /// </summary>
        private IMotorCommissioning myMotorCommissioningStrategy;

        /// <summary>
        /// The action manager.
        /// </summary>
        private IActionManager actionManager;

        /// <summary>
        /// Set while the disabled-button tooltip is showing, so repeated mouse moves over the same
        /// button do not show it again; cleared once the pointer is off every visible button.
        /// </summary>
        private bool isShown;

        /// <summary>
        /// Owns the ParameterValueComponents and ToolTips created with it in InitializeComponent;
        /// Dispose releases them through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelMain;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelMethodOfSetting;
        /// <summary>
        /// The four radio buttons stand for 2C08:0 values 4, 2, 3 and 1; device notifications set
        /// their Checked state and user clicks write the matching value.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtn2C08Equals4;
        private System.Windows.Forms.RadioButton rbtn2C08Equals2;
        private System.Windows.Forms.RadioButton rbtn2C08Equals3;
        private System.Windows.Forms.RadioButton rbtn2C08Equals1;
        private Lanrovel.Gui.ParameterToolbox.ParameterPanel parameterPanelCommissioningProcedure;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl0x2C01Sub10;
        private System.Windows.Forms.Button btnSelectMotor;
        /// <summary>
        /// Watches 2C08:0 and raises the notification that drives the radio buttons, the edit
        /// rights and the button states.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parValComp0x2C08Sub0;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelRatedValues;
        /// <summary>
        /// The rated-value controls; all of them except 2D49:1 and 2C00:0 have their edit right
        /// switched by RatedValuesAllowEdit.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2910_1_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2D49_1_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2C01_9_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2C01_8_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2C01_7_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2C00_0_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_6075_0_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2C01_4_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2C01_6_MotSel;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_2C01_5_MotSel;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelDerivedMotor;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6076Sub0;
        private System.Windows.Forms.PictureBox pictureBoxCircuit;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D4CSub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D4CSub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C01Sub1;
        private System.Windows.Forms.Button buttonIdentify;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D4CSub3;
        /// <summary>
        /// panelAsmCircuit and panelSmCircuit are shown one at a time, chosen by the 2C00:0
        /// notification.
        /// </summary>
        private System.Windows.Forms.Panel panelAsmCircuit;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C02Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C02Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C02Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C01Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C01Sub2;
        private System.Windows.Forms.Button buttonEstimate;
        private System.Windows.Forms.Panel panelSmCircuit;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C01Sub3a;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C01Sub2a;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelMonitoringSettings;
        private System.Windows.Forms.Button buttonInitialize;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D49Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D49Sub3;
        private System.Windows.Forms.Label labelMotorTemperaturSensor;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D46Sub1;
        private System.Windows.Forms.Label labelOvercurrentMonitoring;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D44Sub1;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Watches 2C00:0 only to choose between the ASM and SM circuit panels.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_0x2C00Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControlI0x2C03Sub1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxKe;
        /// <summary>
        /// Watches 2C03:1 so the read-only Ke box can be recomputed from it.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentI0x2C03Sub1;
        private System.Windows.Forms.Label labelKeUnit;
        /// <summary>
        /// Holds the 2C03:1 control and the Ke box; Initialize hides it for good when the device
        /// has no 2C03:1.
        /// </summary>
        private System.Windows.Forms.Panel panelKell;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6073Sub0;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6075Sub0;
        /// <summary>
        /// Shown by hand from the panels' MouseMove handler for disabled buttons; ShowAlways is set
        /// on it in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipForDisabledButtons;
        /// <summary>
        /// These four carry the ordinary per-button tooltips set in the constructor, using the same
        /// resource texts as the disabled-button path.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTipBtnEstimate;
        private System.Windows.Forms.ToolTip toolTipBtnIdentify;
        private System.Windows.Forms.ToolTip toolTipBtnSelectMotor;
        private System.Windows.Forms.ToolTip toolTipBtnInitializeMonSet;

        /// <summary>
        /// The motor description of the motor selected in SelectMotorForm.
        /// </summary>
        internal IMotorDescription RecentlySelectedMotor { get; private set; }

        /// <summary>
        /// These tooltips are assigned in code with texts from Resource.
        /// </summary>
        public MotorControl()
        {
            // Creates every control and tooltip, so it must run before the SetToolTip calls below
            // use them.
            this.InitializeComponent();

            toolTipBtnSelectMotor.SetToolTip(btnSelectMotor, Resource.ToolTipBtnSelectMotor);
            toolTipBtnEstimate.SetToolTip(buttonEstimate, Resource.ToolTipBtnEstimate);
            toolTipBtnIdentify.SetToolTip(buttonIdentify, Resource.ToolTipBtnIdentifyMotor);
            toolTipBtnInitializeMonSet.SetToolTip(buttonInitialize, Resource.ToolTipBtnInitializeMonSet);

        }

        /// <summary>
        /// Services and parameters are looked up here rather than in the constructor; the
        /// connection state is only read in OnShow.
        /// </summary>
        public override void Initialize(IDevice device, Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description, Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            this.tracing = SystemManager.GetTracing(this);
            // Kept for every later parameter lookup, for the connection-state query and for the
            // worker inputs.
            this.myDevice = device;

            // Kept for the life of the control: every read, parse and write here goes through the
            // parameter manager, and the connection manager is used from OnShow on.
            this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            this.connectionManager = SystemManager.GetService<IConnectionManager>();

            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (null != deviceStrategyManager)
            {
                // Without a strategy manager or a matching strategy this stays null. Select Motor
                // and Estimate then stay disabled, Identify does not depend on it, and the
                // Initialize worker receives null.
                this.myMotorCommissioningStrategy = deviceStrategyManager.GetStrategy<IMotorCommissioning>(this.myDevice);
            }

            IApplicationController applicationController = SystemManager.GetService<IApplicationController>();
            if (null != applicationController)
            {
                // RefreshButtons never touches buttonInitialize, so in demo mode it stays disabled
                // for the life of the control.
                if (applicationController.Switches.HasFlag(ApplicationSwitches.Demomode))
                {
                    this.buttonInitialize.Enabled = false;
                }
            }

            // 11267:1 is 0x2C03:1, the parameter Ke is derived from.
            this.labelKeUnit.Text = Defines.GetParameterUnit(base.Device,new Model.Parameter.IndexId(11267, 1));
            
            // 11272 is 0x2C08. The value read here only sets methodOfSetting; radio buttons and
            // edit rights follow once the 2C08:0 notification arrives.
            this.methodOfSettingParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 11272, 0); // Method of setting (2C08:0)
            // The read returns its result directly. An error or an unreadable value leaves
            // methodOfSetting at 0, which later refreshes treat like any value outside 1 to 4.
            IParameterResult parameterResult = this.indexParameterManager.Read(this.methodOfSettingParameter);
            this.GetMethodOfSetting(parameterResult);

            // 10277, 10290 and 24641 are 0x2825, 0x2832 and 0x6041; they are read only when Select
            // Motor is clicked while online.
            this.driveModeSelectionParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 10277, 0);
            this.identificationStatusWordParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 10290, 0);
            this.driveStatusWordParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 24641, 0);

            // 11265 is 0x2C01, sub 10, the same parameter shown by parCtrl0x2C01Sub10.
            this.motorDesignationParameter = this.indexParameterManager.GetIndexParameter(this.myDevice, 11265, 10);

            double kE = 0;
            // With "#.##" zero formats as an empty string, so the box stays blank until 2C03:1 is
            // notified.
            this.textBoxKe.Text = kE.ToString("#.##");

            // 11267 is 0x2C03; if sub 1 does not exist on this device the whole Ke panel is
            // hidden.
            IIndexParameter ke = this.indexParameterManager.GetIndexParameter(this.myDevice, 11267, 1); // To decide whether Ke exists in device.
            if (null == ke)
            {
                panelKell.Visible = false;
            }

            // The monitoring settings start collapsed.
            expandablePanelMonitoringSettings.IsExpanded = false;

            // 11590 and 11593 are 0x2D46 and 0x2D49, matching the controls 2D46:1 and 2D49:3
            // placed beside these labels.
            this.labelOvercurrentMonitoring.Text = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(11590, 1));
            this.labelMotorTemperaturSensor.Text = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(11593, 3));

        }

        #region GUI
        /// <summary>
        /// Raised by parValComp0x2C08Sub0 whenever a 2C08:0 result arrives.
        /// </summary>
        private void parValComp2C08_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A call without arguments changes nothing, including the flag.
            if(e == null)
                return;

            // Set before the switch because the ReactOn methods set Checked on a radio button,
            // which raises its CheckedChanged handler; while this flag is true those handlers
            // return instead of writing the device's own value back to 2C08:0. It is cleared only
            // after RefreshButtons.
            this.methodOfSettingWasChangedByDevice = true;

            // If the notified result is null, has an error or does not convert to a byte,
            // methodOfSetting keeps its previous value and the switch below acts on that.
            this.GetMethodOfSetting(e.ParameterResult);

            // React on changed method of setting.
            switch (this.methodOfSetting)
            {
                // Example: a notified value of 2 checks rbtn2C08Equals2, opens the rated, derived
                // and DerivedMotor1 values, and keeps DerivedMotor2 and DerivedMotor3 read-only.
                case 1:
                    this.ReactOnMethodOfSettingEquals1();
                    break;

                case 2:
                    this.ReactOnMethodOfSettingEquals2();
                    break;

                case 3:
                    this.ReactOnMethodOfSettingEquals3();
                    break;

                case 4:
                    this.ReactOnMethodOfSettingEquals4();
                    break;

                default:
                    // Any value other than 1 to 4 clears all four radio buttons and opens every
                    // group for editing; parCtrl0x2C01Sub10 keeps whatever edit state it last had.
                    this.ReactOnMethodOfSettingIsUnkwnown();
                    break;
            }

            // Runs after the edit rights are set, so the button states use the value just
            // notified.
            this.RefreshButtons();

            this.methodOfSettingWasChangedByDevice = false;
        }

        /// <summary>
        /// Mode 1: all motor data read-only; Select Motor can be enabled only in this mode.
        /// </summary>
        private void ReactOnMethodOfSettingEquals1()
        {
            // Setting Checked to true also makes Windows Forms clear the other radio buttons in
            // the same panel, and each of them raises CheckedChanged while the flag is set.
            rbtn2C08Equals1.Checked = true;

            // In mode 1 the motor designation 2C01:10 is read-only, along with every motor data
            // group.
            this.parCtrl0x2C01Sub10.AllowEdit = false;


            // The five calls touch separate sets of controls, so their order does not matter.
            this.RatedValuesAllowEdit(false);
            this.DerivedMotorAllowEdit(false);
            this.DerivedMotor1AllowEdit(false);
            this.DerivedMotor2AllowEdit(false);
            this.DerivedMotor3AllowEdit(false);
        }

        /// <summary>
        /// Mode 2: rated, derived and DerivedMotor1 values editable, DerivedMotor2 and
        /// DerivedMotor3 read-only; Estimate can be enabled only in this mode.
        /// </summary>
        private void ReactOnMethodOfSettingEquals2()
        {
            rbtn2C08Equals2.Checked = true;

            this.parCtrl0x2C01Sub10.AllowEdit = true;

            this.RatedValuesAllowEdit(true);
            this.DerivedMotorAllowEdit(true);
            this.DerivedMotor1AllowEdit(true);
            this.DerivedMotor2AllowEdit(false);
            this.DerivedMotor3AllowEdit(false);
        }

        /// <summary>
        /// Mode 3: every group editable; Estimate is visible but disabled and Identify is hidden.
        /// </summary>
        private void ReactOnMethodOfSettingEquals3()
        {
            rbtn2C08Equals3.Checked = true;

            this.parCtrl0x2C01Sub10.AllowEdit = true;

            this.RatedValuesAllowEdit(true);
            this.DerivedMotorAllowEdit(true);
            this.DerivedMotor1AllowEdit(true);
            this.DerivedMotor2AllowEdit(true);
            this.DerivedMotor3AllowEdit(true);
        }

        /// <summary>
        /// Mode 4: of the derived sub-groups only DerivedMotor2 (2C03:1) is editable; Identify is
        /// shown and Estimate hidden.
        /// </summary>
        private void ReactOnMethodOfSettingEquals4()
        {
            rbtn2C08Equals4.Checked = true;

            this.parCtrl0x2C01Sub10.AllowEdit = true;

            this.RatedValuesAllowEdit(true);
            this.DerivedMotorAllowEdit(true);
            this.DerivedMotor1AllowEdit(false);
            this.DerivedMotor2AllowEdit(true);
            this.DerivedMotor3AllowEdit(false);
        }

       

        private void ReactOnMethodOfSettingIsUnkwnown()
        {
            // Clearing the buttons raises CheckedChanged only on the one that was checked, and its
            // handler returns because the flag is set.
            this.rbtn2C08Equals1.Checked = false;
            this.rbtn2C08Equals2.Checked = false;
            this.rbtn2C08Equals3.Checked = false;
            this.rbtn2C08Equals4.Checked = false;

            this.RatedValuesAllowEdit(true);
            this.DerivedMotorAllowEdit(true);
            this.DerivedMotor1AllowEdit(true);
            this.DerivedMotor2AllowEdit(true);
            this.DerivedMotor3AllowEdit(true);
        }

        /// <summary>
        /// Turns a 2C08:0 result into methodOfSetting; it serves both the initial read in
        /// Initialize and each later notification.
        /// </summary>
        private void GetMethodOfSetting(IParameterResult parameterResult)
        {
            // On a null, empty or erroneous result methodOfSetting keeps its previous value; it
            // starts at 0, which the switch treats as unknown.
            if (null == parameterResult || null == parameterResult.ParameterValue || null == parameterResult.ParameterValue.Value || parameterResult.HasError)
            {
                return;
            }

            // A value outside 0 to 255 or not convertible to a number is dropped the same way,
            // leaving the previous value.
            try
            {
                // The conversion does not depend on culture: a value of 3 or the string "3" gives
                // 3, while 256 or a non-numeric string throws and is swallowed below.
                this.methodOfSetting = Convert.ToByte(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Refresh the Select Motor button state according to the predefined conditions.
        /// </summary>
        private void RefreshSelectMotorButton()
        {
            // Starts disabled, so any condition below that fails leaves the button off.
            bool isEnabled = false;

            // Enabled only in mode 1 with a commissioning strategy, while offline or online, at
            // normal execution level; any other connection state disables it.
            if (1 == this.methodOfSetting)
            {
                if (null != myMotorCommissioningStrategy)
                {
                    if (this.connectionState == ConnectionState.Offline || this.connectionState == ConnectionState.Online)
                    {
                        // ActionManager looks the service up on first use.
                        if (this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Normal))
                        {
                            isEnabled = true;
                        }
                    }
                }
            }

            // Runs on every refresh, so a mode other than 1 disables a button enabled earlier.
            // Example: mode 1, Offline, normal level enables it; mode 1 in any other connection
            // state disables it.
            this.btnSelectMotor.Enabled = isEnabled;
        }

        /// <summary>
        /// Refresh the estimate button state according to predefined conditions.
        /// </summary>
        private void RefreshEstimateButtons()
        {
            // Visible in every mode except 4, but enabled only in mode 2 under the same strategy,
            // connection and execution-level rules as Select Motor.
            if (this.methodOfSetting != 4)
            {
                // Example: mode 0, left by a failed read, keeps Estimate visible but disabled.
                this.buttonEstimate.Visible = true;

            }
            else
            {
                this.buttonEstimate.Visible = false;
            }
            bool isEnabled = false;
            if (methodOfSetting == 2)
            {
                if (null != myMotorCommissioningStrategy)
                {
                    if (this.connectionState == ConnectionState.Offline || this.connectionState == ConnectionState.Online)
                    {
                        if (this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Normal))
                        {
                            isEnabled = true;
                        }
                    }
                }
            }

            this.buttonEstimate.Enabled = isEnabled;
        }

        /// <summary>
        /// Refresh the identify button state according to predefined conditions.
        /// </summary>
        private void RefreshIdentificationRelatedControls()
        {
            // Identify is shown only in mode 4, the reverse of Estimate, so after each refresh
            // exactly one of the two buttons is visible.
            if (this.methodOfSetting == 4)
            {
                this.buttonIdentify.Visible = true;
            }
            else
            {
                this.buttonIdentify.Visible = false;
            }

            // Unlike Select Motor and Estimate, this needs an online connection and does not check
            // for a commissioning strategy.
            bool isEnabled = methodOfSetting == 4 && this.connectionState == ConnectionState.Online &&
                this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Normal);

            // Example: mode 4 while Offline leaves Identify visible but disabled.
            this.buttonIdentify.Enabled = isEnabled;
        }

        private void rbtn2C08Equals1_CheckedChanged(object sender, EventArgs e)
        {
            // If user MUST NOT be able to write back when changed by device.
            if (this.methodOfSettingWasChangedByDevice == true)
                return;

            // A click raises CheckedChanged on both the button losing the check and the one
            // gaining it; only the gaining one passes this test, so one click writes 2C08:0
            // exactly once.
            if (!this.rbtn2C08Equals1.Checked)
            {
                return;
            }


            // The write result is discarded; edit rights change only in
            // parValComp2C08_ParameterResultNotified, not here.
            this.WriteParameterValue(this.methodOfSettingParameter, "1");
        }

        /// <summary>
        /// Same two guards as the mode 1 handler, then writes 2.
        /// </summary>
        private void rbtn2C08Equals2_CheckedChanged(object sender, EventArgs e)
        {
            // If user MUST NOT be able to write back when changed by device.
            if (this.methodOfSettingWasChangedByDevice == true)
                return;

            if (!this.rbtn2C08Equals2.Checked)
            {
                return;
            }

            this.WriteParameterValue(this.methodOfSettingParameter, "2");
        }

        /// <summary>
        /// Same two guards as the mode 1 handler, then writes 3.
        /// </summary>
        private void rbtn2C08Equals3_CheckedChanged(object sender, EventArgs e)
        {
            // If user MUST NOT be able to write back when changed by device.
            if (this.methodOfSettingWasChangedByDevice == true)
                return;

            if (!this.rbtn2C08Equals3.Checked)
            {
                return;
            }

            this.WriteParameterValue(this.methodOfSettingParameter, "3");
        }

        /// <summary>
        /// Same two guards as the mode 1 handler, then writes 4.
        /// </summary>
        private void rbtn2C08Equals4_CheckedChanged(object sender, EventArgs e)
        {
            // If user MUST NOT be able to write back when changed by device.
            if (this.methodOfSettingWasChangedByDevice == true)
                return;

            if (!this.rbtn2C08Equals4.Checked)
            {
                return;
            }

            this.WriteParameterValue(this.methodOfSettingParameter, "4");
        }

        // Method for refreshing buttons.
        private void RefreshButtons()
        {
            // adapt the button enable state by the action manager executionlevel
            if (updateButtonsLocked)
                return;

            // The Ke box colour is updated only at normal execution level; otherwise it keeps its
            // last colour.
            if (!this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Normal))
            {
                // Away from the normal execution level the user cannot pick a method of setting,
                // so 2C08:0 cannot be written from the radio buttons.
                this.rbtn2C08Equals1.Enabled = false;
                this.rbtn2C08Equals2.Enabled = false;
                this.rbtn2C08Equals3.Enabled = false;
                this.rbtn2C08Equals4.Enabled = false;
            }
            else
            {
                // At the normal level all four buttons are enabled, whatever the mode or
                // connection state.
                this.rbtn2C08Equals1.Enabled = true;
                this.rbtn2C08Equals2.Enabled = true;
                this.rbtn2C08Equals3.Enabled = true;
                this.rbtn2C08Equals4.Enabled = true;

                // Only Online gives the device colour; Offline and every other state give the
                // offline colour.
                if (this.connectionState == ConnectionState.Online)
                {
                    this.textBoxKe.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                }
                else
                {
                    this.textBoxKe.BackColor = Lanrovel.Gui.Common.Colors.OfflineReadOnlyValue;
                }
            }

            // These run at every execution level and apply the execution-level rule themselves.
            RefreshSelectMotorButton();
            // RefreshButtons is called only from the 2C08:0 notification and from connection-state
            // changes, so the button states are recomputed only on those events.
            RefreshEstimateButtons();
            RefreshIdentificationRelatedControls();
        }

        /// <summary>
        /// Parses with the invariant culture, then writes; a missing parameter, a parse failure or
        /// a write error comes back as a result with a null value and a message instead of an
        /// exception.
        /// </summary>
        private IResult<IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            // Each failure returns early with a null value and its message, so a failed parse
            // never reaches Write.
            if (null == parameter)
            {
                return new Result<IParameterValue>(null, "Parameter not found.");
            }

            // The invariant culture makes strings such as "2" parse the same under any user
            // locale.
            IParseResult parseResult = this.indexParameterManager.Parse(parameter, valueString, CultureInfo.InvariantCulture);
            if (!parseResult.Successful)
            {
                return new Result<IParameterValue>(null, parseResult.Message);
            }

            IParameterResult parameterResult = this.indexParameterManager.Write(parseResult.Value);
            if (parameterResult.HasError)
            {
                // A failed write comes back as its error text with a null value; the callers here
                // do not look at the result.
                return new Result<IParameterValue>(null, parameterResult.Error);
            }

            // On success the written value is returned together with whatever Error text the
            // result carries.
            return new Result<IParameterValue>(parameterResult.ParameterValue, parameterResult.Error);
        }


        /// <summary>
        /// Not looked up until a refresh or a button check first needs it.
        /// </summary>
        private IActionManager ActionManager
        {
            get
            {
                // Looked up on first use and cached; if the lookup yields null, the next access
                // looks it up again.
                return this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>());
            }
        }

        /// <summary>
        /// Raised by parameterValueComponent_0x2C00Sub0 for results of 2C00:0.
        /// </summary>
        private void parameterValueComponent_0x2C00Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A missing or failed result leaves whichever circuit panel is showing unchanged.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // The device value, not the display value, picks the circuit: codes 1 and 3 show
                // the SM panel, any other code the ASM panel. An unverified value also shows the
                // ASM panel.
                int code = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
                // Example: device value 3 shows the SM panel with its Ke box; device value 2 shows
                // the ASM panel.
                if (code == 1 || code == 3) //SM current model or voltage model
                {
                    panelAsmCircuit.Visible = false;
                    panelSmCircuit.Visible = true;
                }
                else //other model
                {
                    panelAsmCircuit.Visible = true;
                    panelSmCircuit.Visible = false;
                }
            }

            else
            {
                panelAsmCircuit.Visible = true;
                panelSmCircuit.Visible = false;
            }
        }


        /// <summary>
        /// Called each time the page is shown; base.OnShow runs first.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // Subscribing before reading the state means a change in between still reaches the
            // handler. OnHide removes the handler with a new delegate instance, which still
            // matches because delegate removal compares target and method.
            this.connectionManager.ConnectionStateChanged +=
                new System.EventHandler<DeviceEventArgs>(connectionManager_ConnectionStateChanged);
            // The stored state is used by the next RefreshButtons call; OnShow itself does not
            // refresh the buttons.
            this.connectionState = connectionManager.GetConnectionState(myDevice);
        }

        /// <summary>
        /// Once the handler is detached, connectionState keeps its last value until the next OnShow
        /// reads it again.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            this.connectionManager.ConnectionStateChanged -=
                new System.EventHandler<DeviceEventArgs>(connectionManager_ConnectionStateChanged);
        }

        /// <summary>
        /// Enabling or disabling all the controls related to Rated values.
        /// </summary>
        /// <param name="allowEdit"> Enable or disbale </param>
        private void RatedValuesAllowEdit(bool allowEdit)
        {
            // parCtrl_2D49_1_MotSel and parCtrl_2C00_0_MotSel are not in this list, so the method
            // of setting never changes their edit state.
            this.parCtrl_2C01_6_MotSel.AllowEdit = allowEdit;
            this.parCtrl_2C01_4_MotSel.AllowEdit = allowEdit;
            // parameterControl0x6075Sub0 in the monitoring group shows the same 6075:0 but is in
            // none of these lists, so its designer setting AllowEdit false stays while this
            // control follows the mode.
            this.parCtrl_6075_0_MotSel.AllowEdit = allowEdit;
            this.parCtrl_2910_1_MotSel.AllowEdit = allowEdit;
            this.parCtrl_2C01_7_MotSel.AllowEdit = allowEdit;
            this.parCtrl_2C01_5_MotSel.AllowEdit = allowEdit;
            this.parCtrl_2C01_8_MotSel.AllowEdit = allowEdit;
            this.parCtrl_2C01_9_MotSel.AllowEdit = allowEdit;
        }

        /// <summary>
        /// Enabling or disabling all the controls related to derived Motor.
        /// </summary>
        /// <param name="allowEdit"> Enable or disbale </param>
        private void DerivedMotorAllowEdit(bool allowEdit)
        {
            this.parameterControl0x6076Sub0.AllowEdit = allowEdit;
            // The designer starts this control with AllowEdit false, and the first 2C08:0
            // notification overrides that like the others.
            this.parameterControl0x2C01Sub1.AllowEdit = allowEdit;
            this.parameterControl0x2D4CSub1.AllowEdit = allowEdit;
            this.parameterControl0x2D4CSub2.AllowEdit = allowEdit;
            this.parameterControl0x2D4CSub3.AllowEdit = allowEdit;
        }

        /// <summary>
        /// Enabling or disabling all the controls related to derived Motor_1.
        /// </summary>
        /// <param name="allowEdit"> Enable or disbale </param>
        private void DerivedMotor1AllowEdit(bool allowEdit)
        {
            // Sub2a/Sub3a in the SM panel and Sub2/Sub3 in the ASM panel show the same parameters,
            // so both pairs switch together.
            this.parameterControl0x2C01Sub2a.AllowEdit = allowEdit;
            this.parameterControl0x2C01Sub3a.AllowEdit = allowEdit;
            this.parameterControl0x2C01Sub2.AllowEdit = allowEdit;
            this.parameterControl0x2C01Sub3.AllowEdit = allowEdit;
        }

        /// <summary>
        /// Enabling or disabling all the controls related to derived Motor_2.
        /// </summary>
        /// <param name="allowEdit"> Enable or disbale </param>
        private void DerivedMotor2AllowEdit(bool allowEdit)
        {
            // In mode 4 this is the only derived sub-group opened. It sits in panelKell, so it is
            // not visible when the device has no 2C03:1.
            this.parameterControlI0x2C03Sub1.AllowEdit = allowEdit;
        }

        /// <summary>
        /// Enabling or disabling all the controls related to derived Motor_3.
        /// </summary>
        /// <param name="allowEdit"> Enable or disbale </param>
        private void DerivedMotor3AllowEdit(bool allowEdit)
        {
            // The 2C02 controls sit in the ASM panel and are opened only in mode 3 or when the
            // mode is unknown.
            this.parameterControl0x2C02Sub1.AllowEdit = allowEdit;
            this.parameterControl0x2C02Sub3.AllowEdit = allowEdit;
            this.parameterControl0x2C02Sub2.AllowEdit = allowEdit;
        }

        private void btnSelectMotor_Click(object sender, EventArgs e)
        {
            // Every exit path below calls LeaveMethod before it returns.
            tracing.EnterMethod(sender, e);

            // Disabled to block a second click while the dialogs run; every return path below
            // enables it again.
            this.btnSelectMotor.Enabled = false;
            // Stays null unless one of the online checks finds a reason to stop.
            String abortReasonString = null;

            try
            {
                // The finally block below restores the cursor on every path out of this try,
                // including the early returns.
                this.Cursor = Cursors.WaitCursor;

                // The three status parameters are read only while online; offline the selection
                // dialog opens without these checks.
                if (ConnectionState.Online.Equals(this.connectionState)) // if connected, check preconditions
                {
                    tracing.Info("Connection state Ok.");

                    // The three reads run one after another, and their results are checked only
                    // after all three have returned.
                    IParameterResult driveStatusWordResult = this.indexParameterManager.Read(this.driveStatusWordParameter);
                    IParameterResult identificationStatusWordResult = this.indexParameterManager.Read(this.identificationStatusWordParameter);
                    IParameterResult driveModeSelectionResult = this.indexParameterManager.Read(this.driveModeSelectionParameter);

                    // A read error on any of the three ends the click with the button enabled
                    // again and no message shown.
                    if (driveStatusWordResult.HasError || identificationStatusWordResult.HasError || driveModeSelectionResult.HasError)
                    {
                        tracing.Error("Error while reading drive status word, identification status word or drive mode selection.");
                        btnSelectMotor.Enabled = true;
                        tracing.LeaveMethod();
                        return;
                    }

                    try
                    {
                        // A value outside 0 to 65535 for the status words or 0 to 255 for the
                        // drive mode, or a value that is not numeric, throws and lands in the
                        // catch below.
                        this.driveStatusWord = Convert.ToUInt16(driveStatusWordResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                        this.identificationStatusWord = Convert.ToUInt16(identificationStatusWordResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                        this.driveModeSelection = Convert.ToByte(driveModeSelectionResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    }
                    catch (Exception ex)
                    {
                        tracing.Exception("Exception while interpreting drive status word, identification status word or drive mode selection.", ex);
                        btnSelectMotor.Enabled = true;
                        tracing.LeaveMethod();
                        return;
                    }

                    // Aborts only when all three low bits are set: 0x0037 & 7 = 7 aborts, 0x0033 &
                    // 7 = 3 does not.
                    if ((this.driveStatusWord & 7) == 7)
                    {
                        abortReasonString = Resource.AbortReasonDriveStatus;
                    }
                    else if ((this.identificationStatusWord & 2) == 2)
                    {
                        abortReasonString = Resource.AbortReasonIdentificationRunning;
                    }
                    else if (this.driveModeSelection == 5 ||
                        this.driveModeSelection == 6 ||
                        this.driveModeSelection == 7 ||
                        this.driveModeSelection == 8 ||
                        this.driveModeSelection == 9 ||
                        this.driveModeSelection == 10)
                    {
                        // 10277 formatted with "X4" gives "2825", so the message names "0x2825".
                        int parameterId = 10277; // drive mode selection (2825:0)
                        abortReasonString =
                            string.Format(CultureInfo.InvariantCulture, Resource.PdIdWinderDancerInertia,
                                "0x" + parameterId.ToString("X4", CultureInfo.InvariantCulture)); // parameter 2825:0
                    }

                    if (null != abortReasonString)
                    {
                        // The abort form is modal and is disposed right after it closes.
                        AbortMessageForm abortMessageForm = new AbortMessageForm();
                        abortMessageForm.SetMessage(Resource.CurrentlyParameterizationCanNotBeDone + "\n\n" + abortReasonString);
                        abortMessageForm.ShowDialog();
                        abortMessageForm.Dispose();
                        tracing.Info("Abort with reason: {0}", abortReasonString);
                        btnSelectMotor.Enabled = true;
                        tracing.LeaveMethod();
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                // An unexpected exception during the checks is only traced; the method still goes
                // on to the selection dialog.
                tracing.Exception("Exception while checking preconditions for motor selection.", ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Cleared first so that a cancelled dialog, a null index entry or a failed load all
            // end in the null check below and abort the assignment.
            this.RecentlySelectedMotor = null;
            ThermalSensorSettings thermalSettings = null;

            string motorDesignation = null;

            // Read again on every click and handed to the selection form.
            motorDesignation = this.GetCurrentMotorDesignation();

            SelectMotorFromIndexForm selectMotorFromIndexForm = new SelectMotorFromIndexForm();
            // Offset 0 and the current motor designation, which is null when 2C01:10 cannot be
            // read or is not verified.
            selectMotorFromIndexForm.Initialize(this.myDevice, 0, motorDesignation);
            // Any result other than OK leaves RecentlySelectedMotor null, which ends the click
            // below.
            if (DialogResult.OK == selectMotorFromIndexForm.ShowDialog())
            {
                IMotorDescriptionIndexEntry indexEntry = selectMotorFromIndexForm.SelectedMotorDescriptionIndexEntry;
                // Taken before the entry check, but used only when a motor description is then
                // loaded.
                thermalSettings = selectMotorFromIndexForm.ThermalSensorSettings;
                if (null != indexEntry)
                {
                    IMotorDescriptionManager motorDescriptionManager = SystemManager.GetService<IMotorDescriptionManager>();
                    // Without the description manager service no motor is loaded, and the click
                    // ends below without a message.
                    if (null != motorDescriptionManager)
                    {
                        this.RecentlySelectedMotor = motorDescriptionManager.GetMotorDescription(indexEntry);
                        if (this.RecentlySelectedMotor == null)
                        {
                            // This box appears only when the manager returns null for a chosen
                            // entry; a cancelled dialog shows nothing.
                            System.Windows.Forms.MessageBox.Show("The motor description could not be loaded completely.\n\n" +
                                "Close your application, check & update your data in EASY Package Manager and try again!", 
                                "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                    }
                }
            }

            // Disposed only after the selected entry and thermal settings have been taken from it.
            selectMotorFromIndexForm.Dispose();

            if (null == this.RecentlySelectedMotor)
            {
                tracing.Error("Selected motor description is null.");
                this.btnSelectMotor.Enabled = true;
                tracing.LeaveMethod();
                return;
            }

            // Only the assign use case passes thermal sensor settings. Estimate and Initialize
            // pass whatever RecentlySelectedMotor holds from the last selection on this control,
            // which may be null.
            ReportWithProgressForm reportWithProgressForm = new ReportWithProgressForm();

            // ThermalSensorSettings carries what the selection form returned and may be null.
            WorkerInput workerInput = new WorkerInput
            {
                UseCase = UseCase.AssignMotor,
                Device = this.myDevice,
                Offset = 0,
                IndexParameterManager = this.indexParameterManager,
                MotorCommissioningStrategy = this.myMotorCommissioningStrategy,
                RecentlySelectedMotor = this.RecentlySelectedMotor,
                ThermalSensorSettings = thermalSettings,
            };

            reportWithProgressForm.Initialize(workerInput);

            // Blocks until the worker dialog is closed; its outcome is not inspected here.
            reportWithProgressForm.ShowDialog();
            reportWithProgressForm.Dispose();

            // Enabled again whatever the outcome; the next RefreshButtons decides its state from
            // the mode, the connection and the execution level.
            btnSelectMotor.Enabled = true;

            tracing.LeaveMethod();
        }

        private string GetCurrentMotorDesignation()
        {
            // Null when Initialize found no 2C01:10 for this device.
            if (null == this.motorDesignationParameter)
            {
                return null;
            }

            // The read returns its result directly, so the click waits for it.
            IParameterResult parameterResult = this.indexParameterManager.Read(this.motorDesignationParameter);
            // Any error, or a value that is invalid or not verified, gives null instead of a
            // designation.
            if (null == parameterResult || parameterResult.HasError || null != parameterResult.Error || null == parameterResult.ParameterValue)
            {
                return null;
            }

            if (!parameterResult.ParameterValue.IsValid || !parameterResult.ParameterValue.IsVerified)
            {
                return null;
            }

            // ValueText is the text form of the value, not the raw device value.
            return parameterResult.ParameterValue.ValueText;
        }

        /// <summary>
        /// The state is read again from the connection manager rather than taken from the event
        /// arguments.
        /// </summary>
        void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // The event arguments are not examined, so a change reported for any device rereads
            // the state of this page's device.
            this.connectionState = this.connectionManager.GetConnectionState(this.myDevice);

            this.RefreshButtons();
        }

        private void buttonIdentify_Click(object sender, EventArgs e)
        {
            tracing.EnterMethod(sender, e);

            // Disabled while the modal wizard is open and enabled again when it closes.
            this.buttonIdentify.Enabled = false;

            // Uses offset 0, the same as the other commissioning calls on this page.
            IdentifyMotorParameterWizardForm myform = new IdentifyMotorParameterWizardForm();
            myform.Initialize(this.myDevice, 0);
            myform.ShowDialog();
            myform.Dispose();

            // Enabled again without checking the mode or the connection; the next RefreshButtons
            // call recomputes it.
            this.buttonIdentify.Enabled = true;
            tracing.LeaveMethod();
        }

        private void buttonEstimate_Click(object sender, EventArgs e)
        {

            // The button stays enabled, but the modal dialog blocks further clicks until it
            // closes.
            ReportWithProgressForm reportWithProgressForm = new ReportWithProgressForm();

            // RecentlySelectedMotor holds whatever the last successful selection left, and no
            // ThermalSensorSettings are set.
            WorkerInput workerInput = new WorkerInput
            {
                UseCase = UseCase.EstimateMotorParameters,
                Device = this.myDevice,
                Offset = 0,
                IndexParameterManager = this.indexParameterManager,
                MotorCommissioningStrategy = this.myMotorCommissioningStrategy,
                RecentlySelectedMotor = this.RecentlySelectedMotor,              
            };

            reportWithProgressForm.Initialize(workerInput);

            reportWithProgressForm.ShowDialog();
            reportWithProgressForm.Dispose();

        }

        private void buttonInitialize_Click(object sender, EventArgs e)
        {

            // In demo mode Initialize disabled buttonInitialize, so this runs only outside demo
            // mode.
            ReportWithProgressForm reportWithProgressForm = new ReportWithProgressForm();

            WorkerInput workerInput = new WorkerInput
            {
                UseCase = UseCase.InitializeMonitoringSettings,
                Device = this.myDevice,
                Offset = 0,
                IndexParameterManager = this.indexParameterManager,
                MotorCommissioningStrategy = this.myMotorCommissioningStrategy,
                RecentlySelectedMotor = this.RecentlySelectedMotor,
            };

            reportWithProgressForm.Initialize(workerInput);

            reportWithProgressForm.ShowDialog();
            reportWithProgressForm.Dispose();
        }

        private void parameterValueComponentI0x2C03Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Stays 0 unless the value is verified, and the format below turns 0 into an empty
            // box.
            double kE = 0;

            // A missing or failed result returns before the box is written, so the box keeps its
            // last text; only an unverified result clears it.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // Ke is the 2C03:1 value divided by √3; for example 100 gives 57.735, shown as
                // "57.74".
                kE = (Convert.ToDouble(e.ParameterResult.ParameterValue.Value)) / Math.Sqrt(3);
            }

            // The "#.##" format turns 0 into an empty string, so an unverified value clears the
            // box.
            this.textBoxKe.Text = kE.ToString("#.##");
        }


        /// <summary>
        /// Disabled buttons get no mouse events, so the tooltip is driven from the parent panel's
        /// MouseMove and the button found under the cursor. isShown stops the tip from being shown
        /// again on every move; it resets once the pointer is off a visible button.
        /// </summary>
        private void HandleMouseMoveForDisabledButtonsToolTip(object sender, MouseEventArgs e)
        {
            // A sender that is not a Panel is ignored.
            Panel parentPanel = sender as Panel;
            if (null == parentPanel)
                return;
            // GetChildAtPoint finds only direct children of the panel.
            Button button = parentPanel.GetChildAtPoint(e.Location) as Button;
            // A hidden button counts as empty space, so the tip is hidden.
            if (null != button && button.Visible == true)
            {
                if (!isShown)
                {
                    string toolTip = null;

                    // The tip text is the same resource string the button's own tooltip uses.
                    if (button == btnSelectMotor)
                    {
                        toolTip = Resource.ToolTipBtnSelectMotor;
                    }
                    else if (button == buttonEstimate)
                    {
                        toolTip = Resource.ToolTipBtnEstimate;
                    }
                    else if (button == buttonIdentify)
                    {
                        toolTip = Resource.ToolTipBtnIdentifyMotor;
                    }
                    else if (button == buttonInitialize)
                    {
                        toolTip = Resource.ToolTipBtnInitializeMonSet;
                    }
                    // A visible button that is not in this list gets no tip and leaves isShown
                    // false.
                    if (null != toolTip)
                    {
                        // The 18 pixel offset puts the tip below the cursor.
                        toolTipForDisabledButtons.Show(toolTip, parentPanel, e.Location.X, e.Location.Y + 18);
                        // Set only after a tip has actually been shown.
                        isShown = true;
                    }
                }
            }
            else
            {
                // Hide runs on every move over empty space, not just once.
                toolTipForDisabledButtons.Hide(parentPanel);
                isShown = false;
            }
        }

        /// <summary>
        /// Wired to the Method of setting panel, where Select Motor sits.
        /// </summary>
        private void expandablePanelMethodOfSetting_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        /// <summary>
        /// Wired to the Derived motor panel, where Estimate and Identify sit.
        /// </summary>
        private void expandablePanelDerivedMotor_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        #endregion GUI

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Runs only on explicit disposal; the container releases the value components and
            // tooltips it owns.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Control disposal also disposes the child controls.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the four expandable groups and binds each parameter control and value component
        /// to its parameter through a ParameterId string such as "I2C01:10" and the shared
        /// ParameterMonitor. It also wires every event handler above, so none of them fires before
        /// this runs. Texts, positions and sizes come from the resources through ApplyResources,
        /// while the expanded heights and the initial AllowEdit values are set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.expandablePanelMonitoringSettings = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label9 = new System.Windows.Forms.Label();
            this.parameterControl0x6075Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6073Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonInitialize = new System.Windows.Forms.Button();
            this.parameterControl0x2D49Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2D49Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelMotorTemperaturSensor = new System.Windows.Forms.Label();
            this.parameterControl0x2D46Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelOvercurrentMonitoring = new System.Windows.Forms.Label();
            this.parameterControl0x2D44Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label5 = new System.Windows.Forms.Label();
            this.expandablePanelDerivedMotor = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelSmCircuit = new System.Windows.Forms.Panel();
            this.panelKell = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.labelKeUnit = new System.Windows.Forms.Label();
            this.parameterControlI0x2C03Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.textBoxKe = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.parameterControl0x2C01Sub3a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C01Sub2a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonEstimate = new System.Windows.Forms.Button();
            this.buttonIdentify = new System.Windows.Forms.Button();
            this.parameterControl0x2D4CSub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelAsmCircuit = new System.Windows.Forms.Panel();
            this.parameterControl0x2C02Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C02Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C02Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C01Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C01Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxCircuit = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2D4CSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2D4CSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C01Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6076Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelRatedValues = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parCtrl_2910_1_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2D49_1_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2C01_9_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2C01_8_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2C01_7_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2C00_0_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_6075_0_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2C01_4_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2C01_6_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_2C01_5_MotSel = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelMethodOfSetting = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.rbtn2C08Equals4 = new System.Windows.Forms.RadioButton();
            this.rbtn2C08Equals2 = new System.Windows.Forms.RadioButton();
            this.rbtn2C08Equals3 = new System.Windows.Forms.RadioButton();
            this.rbtn2C08Equals1 = new System.Windows.Forms.RadioButton();
            this.parameterPanelCommissioningProcedure = new Lanrovel.Gui.ParameterToolbox.ParameterPanel();
            this.parCtrl0x2C01Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.btnSelectMotor = new System.Windows.Forms.Button();
            this.parValComp0x2C08Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_0x2C00Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentI0x2C03Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTipForDisabledButtons = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipBtnEstimate = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipBtnIdentify = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipBtnSelectMotor = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipBtnInitializeMonSet = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain.SuspendLayout();
            this.expandablePanelMonitoringSettings.SuspendLayout();
            this.expandablePanelDerivedMotor.SuspendLayout();
            this.panelSmCircuit.SuspendLayout();
            this.panelKell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelAsmCircuit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCircuit)).BeginInit();
            this.expandablePanelRatedValues.SuspendLayout();
            this.expandablePanelMethodOfSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.expandablePanelMonitoringSettings);
            this.panelMain.Controls.Add(this.expandablePanelDerivedMotor);
            this.panelMain.Controls.Add(this.expandablePanelRatedValues);
            this.panelMain.Controls.Add(this.expandablePanelMethodOfSetting);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // expandablePanelMonitoringSettings
            // 
            this.expandablePanelMonitoringSettings.Controls.Add(this.label9);
            this.expandablePanelMonitoringSettings.Controls.Add(this.parameterControl0x6075Sub0);
            this.expandablePanelMonitoringSettings.Controls.Add(this.parameterControl0x6073Sub0);
            this.expandablePanelMonitoringSettings.Controls.Add(this.label8);
            this.expandablePanelMonitoringSettings.Controls.Add(this.buttonInitialize);
            this.expandablePanelMonitoringSettings.Controls.Add(this.parameterControl0x2D49Sub4);
            this.expandablePanelMonitoringSettings.Controls.Add(this.parameterControl0x2D49Sub3);
            this.expandablePanelMonitoringSettings.Controls.Add(this.labelMotorTemperaturSensor);
            this.expandablePanelMonitoringSettings.Controls.Add(this.parameterControl0x2D46Sub1);
            this.expandablePanelMonitoringSettings.Controls.Add(this.labelOvercurrentMonitoring);
            this.expandablePanelMonitoringSettings.Controls.Add(this.parameterControl0x2D44Sub1);
            this.expandablePanelMonitoringSettings.Controls.Add(this.label5);
            resources.ApplyResources(this.expandablePanelMonitoringSettings, "expandablePanelMonitoringSettings");
            this.expandablePanelMonitoringSettings.ExpandedHeight = 300;
            this.expandablePanelMonitoringSettings.Name = "expandablePanelMonitoringSettings";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // parameterControl0x6075Sub0
            // 
            this.parameterControl0x6075Sub0.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x6075Sub0, "parameterControl0x6075Sub0");
            this.parameterControl0x6075Sub0.Name = "parameterControl0x6075Sub0";
            this.parameterControl0x6075Sub0.ParameterId = "I6075:0";
            this.parameterControl0x6075Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6073Sub0
            // 
            resources.ApplyResources(this.parameterControl0x6073Sub0, "parameterControl0x6073Sub0");
            this.parameterControl0x6073Sub0.Name = "parameterControl0x6073Sub0";
            this.parameterControl0x6073Sub0.ParameterId = "I6073:0";
            this.parameterControl0x6073Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Name = "label8";
            // 
            // buttonInitialize
            // 
            resources.ApplyResources(this.buttonInitialize, "buttonInitialize");
            this.buttonInitialize.Name = "buttonInitialize";
            this.buttonInitialize.UseVisualStyleBackColor = true;
            this.buttonInitialize.Click += new System.EventHandler(this.buttonInitialize_Click);
            // 
            // parameterControl0x2D49Sub4
            // 
            resources.ApplyResources(this.parameterControl0x2D49Sub4, "parameterControl0x2D49Sub4");
            this.parameterControl0x2D49Sub4.Name = "parameterControl0x2D49Sub4";
            this.parameterControl0x2D49Sub4.ParameterId = "I2D49:4";
            this.parameterControl0x2D49Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2D49Sub3
            // 
            resources.ApplyResources(this.parameterControl0x2D49Sub3, "parameterControl0x2D49Sub3");
            this.parameterControl0x2D49Sub3.Name = "parameterControl0x2D49Sub3";
            this.parameterControl0x2D49Sub3.ParameterId = "I2D49:3";
            this.parameterControl0x2D49Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelMotorTemperaturSensor
            // 
            resources.ApplyResources(this.labelMotorTemperaturSensor, "labelMotorTemperaturSensor");
            this.labelMotorTemperaturSensor.Name = "labelMotorTemperaturSensor";
            // 
            // parameterControl0x2D46Sub1
            // 
            resources.ApplyResources(this.parameterControl0x2D46Sub1, "parameterControl0x2D46Sub1");
            this.parameterControl0x2D46Sub1.Name = "parameterControl0x2D46Sub1";
            this.parameterControl0x2D46Sub1.ParameterId = "I2D46:1";
            this.parameterControl0x2D46Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelOvercurrentMonitoring
            // 
            resources.ApplyResources(this.labelOvercurrentMonitoring, "labelOvercurrentMonitoring");
            this.labelOvercurrentMonitoring.Name = "labelOvercurrentMonitoring";
            // 
            // parameterControl0x2D44Sub1
            // 
            resources.ApplyResources(this.parameterControl0x2D44Sub1, "parameterControl0x2D44Sub1");
            this.parameterControl0x2D44Sub1.Name = "parameterControl0x2D44Sub1";
            this.parameterControl0x2D44Sub1.ParameterId = "I2D44:1";
            this.parameterControl0x2D44Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Name = "label5";
            // 
            // expandablePanelDerivedMotor
            // 
            this.expandablePanelDerivedMotor.Controls.Add(this.panelSmCircuit);
            this.expandablePanelDerivedMotor.Controls.Add(this.buttonEstimate);
            this.expandablePanelDerivedMotor.Controls.Add(this.buttonIdentify);
            this.expandablePanelDerivedMotor.Controls.Add(this.parameterControl0x2D4CSub3);
            this.expandablePanelDerivedMotor.Controls.Add(this.panelAsmCircuit);
            this.expandablePanelDerivedMotor.Controls.Add(this.parameterControl0x2D4CSub2);
            this.expandablePanelDerivedMotor.Controls.Add(this.parameterControl0x2D4CSub1);
            this.expandablePanelDerivedMotor.Controls.Add(this.parameterControl0x2C01Sub1);
            this.expandablePanelDerivedMotor.Controls.Add(this.parameterControl0x6076Sub0);
            resources.ApplyResources(this.expandablePanelDerivedMotor, "expandablePanelDerivedMotor");
            this.expandablePanelDerivedMotor.ExpandedHeight = 390;
            this.expandablePanelDerivedMotor.Name = "expandablePanelDerivedMotor";
            this.expandablePanelDerivedMotor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.expandablePanelDerivedMotor_MouseMove);
            // 
            // panelSmCircuit
            // 
            this.panelSmCircuit.Controls.Add(this.panelKell);
            this.panelSmCircuit.Controls.Add(this.parameterControl0x2C01Sub3a);
            this.panelSmCircuit.Controls.Add(this.parameterControl0x2C01Sub2a);
            this.panelSmCircuit.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.panelSmCircuit, "panelSmCircuit");
            this.panelSmCircuit.Name = "panelSmCircuit";
            // 
            // panelKell
            // 
            this.panelKell.Controls.Add(this.label3);
            this.panelKell.Controls.Add(this.labelKeUnit);
            this.panelKell.Controls.Add(this.parameterControlI0x2C03Sub1);
            this.panelKell.Controls.Add(this.textBoxKe);
            this.panelKell.Controls.Add(this.label4);
            this.panelKell.Controls.Add(this.label7);
            this.panelKell.Controls.Add(this.label6);
            resources.ApplyResources(this.panelKell, "panelKell");
            this.panelKell.Name = "panelKell";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelKeUnit
            // 
            resources.ApplyResources(this.labelKeUnit, "labelKeUnit");
            this.labelKeUnit.Name = "labelKeUnit";
            // 
            // parameterControlI0x2C03Sub1
            // 
            this.parameterControlI0x2C03Sub1.LanrovelLayout = 2;
            resources.ApplyResources(this.parameterControlI0x2C03Sub1, "parameterControlI0x2C03Sub1");
            this.parameterControlI0x2C03Sub1.Name = "parameterControlI0x2C03Sub1";
            this.parameterControlI0x2C03Sub1.ParameterId = "I2C03:1";
            this.parameterControlI0x2C03Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // textBoxKe
            // 
            resources.ApplyResources(this.textBoxKe, "textBoxKe");
            this.textBoxKe.Name = "textBoxKe";
            this.textBoxKe.ReadOnly = true;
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
            // parameterControl0x2C01Sub3a
            // 
            resources.ApplyResources(this.parameterControl0x2C01Sub3a, "parameterControl0x2C01Sub3a");
            this.parameterControl0x2C01Sub3a.Name = "parameterControl0x2C01Sub3a";
            this.parameterControl0x2C01Sub3a.ParameterId = "I2C01:3";
            this.parameterControl0x2C01Sub3a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C01Sub2a
            // 
            resources.ApplyResources(this.parameterControl0x2C01Sub2a, "parameterControl0x2C01Sub2a");
            this.parameterControl0x2C01Sub2a.Name = "parameterControl0x2C01Sub2a";
            this.parameterControl0x2C01Sub2a.ParameterId = "I2C01:2";
            this.parameterControl0x2C01Sub2a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.SM_circuit_diagram_350x175;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // buttonEstimate
            // 
            resources.ApplyResources(this.buttonEstimate, "buttonEstimate");
            this.buttonEstimate.Name = "buttonEstimate";
            this.buttonEstimate.UseVisualStyleBackColor = true;
            this.buttonEstimate.Click += new System.EventHandler(this.buttonEstimate_Click);
            // 
            // buttonIdentify
            // 
            resources.ApplyResources(this.buttonIdentify, "buttonIdentify");
            this.buttonIdentify.Name = "buttonIdentify";
            this.buttonIdentify.UseVisualStyleBackColor = true;
            this.buttonIdentify.Click += new System.EventHandler(this.buttonIdentify_Click);
            // 
            // parameterControl0x2D4CSub3
            // 
            resources.ApplyResources(this.parameterControl0x2D4CSub3, "parameterControl0x2D4CSub3");
            this.parameterControl0x2D4CSub3.Name = "parameterControl0x2D4CSub3";
            this.parameterControl0x2D4CSub3.ParameterId = "I2D4C:3";
            this.parameterControl0x2D4CSub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelAsmCircuit
            // 
            this.panelAsmCircuit.Controls.Add(this.parameterControl0x2C02Sub2);
            this.panelAsmCircuit.Controls.Add(this.parameterControl0x2C02Sub3);
            this.panelAsmCircuit.Controls.Add(this.parameterControl0x2C02Sub1);
            this.panelAsmCircuit.Controls.Add(this.parameterControl0x2C01Sub3);
            this.panelAsmCircuit.Controls.Add(this.parameterControl0x2C01Sub2);
            this.panelAsmCircuit.Controls.Add(this.pictureBoxCircuit);
            resources.ApplyResources(this.panelAsmCircuit, "panelAsmCircuit");
            this.panelAsmCircuit.Name = "panelAsmCircuit";
            // 
            // parameterControl0x2C02Sub2
            // 
            resources.ApplyResources(this.parameterControl0x2C02Sub2, "parameterControl0x2C02Sub2");
            this.parameterControl0x2C02Sub2.Name = "parameterControl0x2C02Sub2";
            this.parameterControl0x2C02Sub2.ParameterId = "I2C02:2";
            this.parameterControl0x2C02Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C02Sub3
            // 
            resources.ApplyResources(this.parameterControl0x2C02Sub3, "parameterControl0x2C02Sub3");
            this.parameterControl0x2C02Sub3.Name = "parameterControl0x2C02Sub3";
            this.parameterControl0x2C02Sub3.ParameterId = "I2C02:3";
            this.parameterControl0x2C02Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C02Sub1
            // 
            resources.ApplyResources(this.parameterControl0x2C02Sub1, "parameterControl0x2C02Sub1");
            this.parameterControl0x2C02Sub1.Name = "parameterControl0x2C02Sub1";
            this.parameterControl0x2C02Sub1.ParameterId = "I2C02:1";
            this.parameterControl0x2C02Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C01Sub3
            // 
            resources.ApplyResources(this.parameterControl0x2C01Sub3, "parameterControl0x2C01Sub3");
            this.parameterControl0x2C01Sub3.Name = "parameterControl0x2C01Sub3";
            this.parameterControl0x2C01Sub3.ParameterId = "I2C01:3";
            this.parameterControl0x2C01Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C01Sub2
            // 
            resources.ApplyResources(this.parameterControl0x2C01Sub2, "parameterControl0x2C01Sub2");
            this.parameterControl0x2C01Sub2.Name = "parameterControl0x2C01Sub2";
            this.parameterControl0x2C01Sub2.ParameterId = "I2C01:2";
            this.parameterControl0x2C01Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBoxCircuit
            // 
            this.pictureBoxCircuit.Image = Resource.ASM_circuit_diagram_550x175;
            resources.ApplyResources(this.pictureBoxCircuit, "pictureBoxCircuit");
            this.pictureBoxCircuit.Name = "pictureBoxCircuit";
            this.pictureBoxCircuit.TabStop = false;
            // 
            // parameterControl0x2D4CSub2
            // 
            resources.ApplyResources(this.parameterControl0x2D4CSub2, "parameterControl0x2D4CSub2");
            this.parameterControl0x2D4CSub2.Name = "parameterControl0x2D4CSub2";
            this.parameterControl0x2D4CSub2.ParameterId = "I2D4C:2";
            this.parameterControl0x2D4CSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2D4CSub1
            // 
            resources.ApplyResources(this.parameterControl0x2D4CSub1, "parameterControl0x2D4CSub1");
            this.parameterControl0x2D4CSub1.Name = "parameterControl0x2D4CSub1";
            this.parameterControl0x2D4CSub1.ParameterId = "I2D4C:1";
            this.parameterControl0x2D4CSub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C01Sub1
            // 
            this.parameterControl0x2C01Sub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2C01Sub1, "parameterControl0x2C01Sub1");
            this.parameterControl0x2C01Sub1.Name = "parameterControl0x2C01Sub1";
            this.parameterControl0x2C01Sub1.ParameterId = "I2C01:1";
            this.parameterControl0x2C01Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6076Sub0
            // 
            resources.ApplyResources(this.parameterControl0x6076Sub0, "parameterControl0x6076Sub0");
            this.parameterControl0x6076Sub0.Name = "parameterControl0x6076Sub0";
            this.parameterControl0x6076Sub0.ParameterId = "I6076:0";
            this.parameterControl0x6076Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelRatedValues
            // 
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2910_1_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2D49_1_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2C01_9_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2C01_8_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2C01_7_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2C00_0_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_6075_0_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2C01_4_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2C01_6_MotSel);
            this.expandablePanelRatedValues.Controls.Add(this.parCtrl_2C01_5_MotSel);
            resources.ApplyResources(this.expandablePanelRatedValues, "expandablePanelRatedValues");
            this.expandablePanelRatedValues.ExpandedHeight = 205;
            this.expandablePanelRatedValues.Name = "expandablePanelRatedValues";
            // 
            // parCtrl_2910_1_MotSel
            // 
            resources.ApplyResources(this.parCtrl_2910_1_MotSel, "parCtrl_2910_1_MotSel");
            this.parCtrl_2910_1_MotSel.Name = "parCtrl_2910_1_MotSel";
            this.parCtrl_2910_1_MotSel.ParameterId = "I2910:1";
            this.parCtrl_2910_1_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2D49_1_MotSel
            // 
            this.parCtrl_2D49_1_MotSel.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2D49_1_MotSel, "parCtrl_2D49_1_MotSel");
            this.parCtrl_2D49_1_MotSel.Name = "parCtrl_2D49_1_MotSel";
            this.parCtrl_2D49_1_MotSel.ParameterId = "I2D49:1";
            this.parCtrl_2D49_1_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2C01_9_MotSel
            // 
            this.parCtrl_2C01_9_MotSel.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2C01_9_MotSel, "parCtrl_2C01_9_MotSel");
            this.parCtrl_2C01_9_MotSel.Name = "parCtrl_2C01_9_MotSel";
            this.parCtrl_2C01_9_MotSel.ParameterId = "I2C01:9";
            this.parCtrl_2C01_9_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2C01_8_MotSel
            // 
            resources.ApplyResources(this.parCtrl_2C01_8_MotSel, "parCtrl_2C01_8_MotSel");
            this.parCtrl_2C01_8_MotSel.Name = "parCtrl_2C01_8_MotSel";
            this.parCtrl_2C01_8_MotSel.ParameterId = "I2C01:8";
            this.parCtrl_2C01_8_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2C01_7_MotSel
            // 
            resources.ApplyResources(this.parCtrl_2C01_7_MotSel, "parCtrl_2C01_7_MotSel");
            this.parCtrl_2C01_7_MotSel.Name = "parCtrl_2C01_7_MotSel";
            this.parCtrl_2C01_7_MotSel.ParameterId = "I2C01:7";
            this.parCtrl_2C01_7_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2C00_0_MotSel
            // 
            this.parCtrl_2C00_0_MotSel.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl_2C00_0_MotSel, "parCtrl_2C00_0_MotSel");
            this.parCtrl_2C00_0_MotSel.Name = "parCtrl_2C00_0_MotSel";
            this.parCtrl_2C00_0_MotSel.ParameterId = "I2C00:0";
            this.parCtrl_2C00_0_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_6075_0_MotSel
            // 
            resources.ApplyResources(this.parCtrl_6075_0_MotSel, "parCtrl_6075_0_MotSel");
            this.parCtrl_6075_0_MotSel.Name = "parCtrl_6075_0_MotSel";
            this.parCtrl_6075_0_MotSel.ParameterId = "I6075:0";
            this.parCtrl_6075_0_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2C01_4_MotSel
            // 
            resources.ApplyResources(this.parCtrl_2C01_4_MotSel, "parCtrl_2C01_4_MotSel");
            this.parCtrl_2C01_4_MotSel.Name = "parCtrl_2C01_4_MotSel";
            this.parCtrl_2C01_4_MotSel.ParameterId = "I2C01:4";
            this.parCtrl_2C01_4_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2C01_6_MotSel
            // 
            resources.ApplyResources(this.parCtrl_2C01_6_MotSel, "parCtrl_2C01_6_MotSel");
            this.parCtrl_2C01_6_MotSel.Name = "parCtrl_2C01_6_MotSel";
            this.parCtrl_2C01_6_MotSel.ParameterId = "I2C01:6";
            this.parCtrl_2C01_6_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_2C01_5_MotSel
            // 
            resources.ApplyResources(this.parCtrl_2C01_5_MotSel, "parCtrl_2C01_5_MotSel");
            this.parCtrl_2C01_5_MotSel.Name = "parCtrl_2C01_5_MotSel";
            this.parCtrl_2C01_5_MotSel.ParameterId = "I2C01:5";
            this.parCtrl_2C01_5_MotSel.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelMethodOfSetting
            // 
            this.expandablePanelMethodOfSetting.Controls.Add(this.rbtn2C08Equals4);
            this.expandablePanelMethodOfSetting.Controls.Add(this.rbtn2C08Equals2);
            this.expandablePanelMethodOfSetting.Controls.Add(this.rbtn2C08Equals3);
            this.expandablePanelMethodOfSetting.Controls.Add(this.rbtn2C08Equals1);
            this.expandablePanelMethodOfSetting.Controls.Add(this.parameterPanelCommissioningProcedure);
            this.expandablePanelMethodOfSetting.Controls.Add(this.parCtrl0x2C01Sub10);
            this.expandablePanelMethodOfSetting.Controls.Add(this.btnSelectMotor);
            resources.ApplyResources(this.expandablePanelMethodOfSetting, "expandablePanelMethodOfSetting");
            this.expandablePanelMethodOfSetting.ExpandedHeight = 215;
            this.expandablePanelMethodOfSetting.Name = "expandablePanelMethodOfSetting";
            this.expandablePanelMethodOfSetting.MouseMove += new System.Windows.Forms.MouseEventHandler(this.expandablePanelMethodOfSetting_MouseMove);
            // 
            // rbtn2C08Equals4
            // 
            resources.ApplyResources(this.rbtn2C08Equals4, "rbtn2C08Equals4");
            this.rbtn2C08Equals4.BackColor = System.Drawing.SystemColors.Control;
            this.rbtn2C08Equals4.Name = "rbtn2C08Equals4";
            this.rbtn2C08Equals4.TabStop = true;
            this.rbtn2C08Equals4.UseVisualStyleBackColor = false;
            this.rbtn2C08Equals4.CheckedChanged += new System.EventHandler(this.rbtn2C08Equals4_CheckedChanged);
            // 
            // rbtn2C08Equals2
            // 
            resources.ApplyResources(this.rbtn2C08Equals2, "rbtn2C08Equals2");
            this.rbtn2C08Equals2.BackColor = System.Drawing.SystemColors.Control;
            this.rbtn2C08Equals2.Name = "rbtn2C08Equals2";
            this.rbtn2C08Equals2.TabStop = true;
            this.rbtn2C08Equals2.UseVisualStyleBackColor = false;
            this.rbtn2C08Equals2.CheckedChanged += new System.EventHandler(this.rbtn2C08Equals2_CheckedChanged);
            // 
            // rbtn2C08Equals3
            // 
            resources.ApplyResources(this.rbtn2C08Equals3, "rbtn2C08Equals3");
            this.rbtn2C08Equals3.BackColor = System.Drawing.SystemColors.Control;
            this.rbtn2C08Equals3.Name = "rbtn2C08Equals3";
            this.rbtn2C08Equals3.TabStop = true;
            this.rbtn2C08Equals3.UseVisualStyleBackColor = false;
            this.rbtn2C08Equals3.CheckedChanged += new System.EventHandler(this.rbtn2C08Equals3_CheckedChanged);
            // 
            // rbtn2C08Equals1
            // 
            resources.ApplyResources(this.rbtn2C08Equals1, "rbtn2C08Equals1");
            this.rbtn2C08Equals1.BackColor = System.Drawing.SystemColors.Control;
            this.rbtn2C08Equals1.Name = "rbtn2C08Equals1";
            this.rbtn2C08Equals1.TabStop = true;
            this.rbtn2C08Equals1.UseVisualStyleBackColor = false;
            this.rbtn2C08Equals1.CheckedChanged += new System.EventHandler(this.rbtn2C08Equals1_CheckedChanged);
            // 
            // parameterPanelCommissioningProcedure
            // 
            resources.ApplyResources(this.parameterPanelCommissioningProcedure, "parameterPanelCommissioningProcedure");
            this.parameterPanelCommissioningProcedure.Name = "parameterPanelCommissioningProcedure";
            this.parameterPanelCommissioningProcedure.ParameterId = "I2C08:0";
            this.parameterPanelCommissioningProcedure.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl0x2C01Sub10
            // 
            this.parCtrl0x2C01Sub10.LanrovelLayout = 1;
            resources.ApplyResources(this.parCtrl0x2C01Sub10, "parCtrl0x2C01Sub10");
            this.parCtrl0x2C01Sub10.Name = "parCtrl0x2C01Sub10";
            this.parCtrl0x2C01Sub10.ParameterId = "I2C01:10";
            this.parCtrl0x2C01Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // btnSelectMotor
            // 
            resources.ApplyResources(this.btnSelectMotor, "btnSelectMotor");
            this.btnSelectMotor.Name = "btnSelectMotor";
            this.btnSelectMotor.UseVisualStyleBackColor = true;
            this.btnSelectMotor.Click += new System.EventHandler(this.btnSelectMotor_Click);
            // 
            // parValComp0x2C08Sub0
            // 
            this.parValComp0x2C08Sub0.ParameterId = "I2C08:0";
            this.parValComp0x2C08Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parValComp0x2C08Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValComp2C08_ParameterResultNotified);
            // 
            // parameterValueComponent_0x2C00Sub0
            // 
            this.parameterValueComponent_0x2C00Sub0.ParameterId = "I2C00:0";
            this.parameterValueComponent_0x2C00Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x2C00Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x2C00Sub0_ParameterResultNotified);
            // 
            // parameterValueComponentI0x2C03Sub1
            // 
            this.parameterValueComponentI0x2C03Sub1.ParameterId = "I2C03:1";
            this.parameterValueComponentI0x2C03Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentI0x2C03Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI0x2C03Sub1_ParameterResultNotified);
            // 
            // toolTipForDisabledButtons
            // 
            this.toolTipForDisabledButtons.ShowAlways = true;
            // 
            // MotorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "MotorControl";
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelMain.ResumeLayout(false);
            this.expandablePanelMonitoringSettings.ResumeLayout(false);
            this.expandablePanelMonitoringSettings.PerformLayout();
            this.expandablePanelDerivedMotor.ResumeLayout(false);
            this.panelSmCircuit.ResumeLayout(false);
            this.panelKell.ResumeLayout(false);
            this.panelKell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelAsmCircuit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCircuit)).EndInit();
            this.expandablePanelRatedValues.ResumeLayout(false);
            this.expandablePanelMethodOfSetting.ResumeLayout(false);
            this.expandablePanelMethodOfSetting.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
