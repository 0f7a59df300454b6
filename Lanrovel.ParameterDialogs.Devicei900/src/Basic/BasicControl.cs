/*
 * Shows the basic setup page of an i900 device: read-only parameter controls and bit LEDs, links
 * to the detail pages, a picture of the active technology application and a button to change it.
 * Initialize must run before OnShow, because it fetches the connection manager that OnShow
 * subscribes to and OnHide leaves. Value components report results for 2012:1, 2012:2, 2013:2 and
 * 4000:0 to handlers that set the ledControlSdCardAvailable LED, the credit warning, the
 * application picture and text, and which stop panel is visible. Connection changes keep the
 * change button enabled only while connected, and a confirmed change removes the device and adds
 * it again through RefreshDevice.
 */
#pragma warning disable 108,114

namespace Lanrovel.ParameterDialogs.Devicei900.Basic
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.WriteAccessProtection;
    using Lanrovel.ParameterDialogs.Devicei900.Common;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.WriteAccessProtection;
    using Lanrovel.Services.Device;

    using Lanrovel.Services.Navigator;

    /// <summary>
    /// The overrides below pass through to ParameterDialogBase; OnShow does so only when the page
    /// was not yet visible, and Dispose always ends with the base call.
    /// </summary>
    public class BasicControl : ParameterDialogBase
    {
        /// <summary>
        /// Parameters visualized
        /// </summary>
        private int val0x2012Sub2 = -1;
        /// <summary>
        /// -1 marks the value as unknown. Both fields start at -1, so the credit warning keeps its
        /// initial visibility until 2012:2 and 2013:2 have each delivered a verified value.
        /// </summary>
        private int val0x2013Sub2 = -1;

        /// <summary>
        /// Last known connection state of the page's device. Initialize sets it, the connection
        /// handler refreshes it while the page is shown, and the mouse handler reads it to decide
        /// whether the hint for the disabled change button applies.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// True from OnShow until OnHide; only those two methods change it.
        /// </summary>
        private bool isVisible;
        /// <summary>
        /// Set when the hint for the disabled change button has been shown, and cleared on the
        /// first mouse move that no longer qualifies.
        /// </summary>
        private bool tooltipShown;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initialized with the device in Initialize, and shown and hidden together with the page.
        /// </summary>
        private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl;
        private PictureBox pictureBoxPowerSupply;
        private PictureBox pictureBoxMotorWithBrake;
        private LinkLabel linkLabelPowerSupply;
        /// <summary>
        /// Every ParameterControl here has AllowEdit false, so the page only displays values; each
        /// one is bound to a single parameter id, such as "I2540:1", through
        /// parameterMonitorComponent.
        /// </summary>
        private ParameterControl parameterControl0x2540Sub1;
        private ParameterControl parameterControl0x2001Sub0;
        private LinkLabel linkLabelEquipment;
        private ParameterControl parameterControl0x231FSub2;
        private LinkLabel linkLabelIoTerminals;
        /// <summary>
        /// The LedControls that set a BitIndex show that bit of their parameter: bits 16 to 19 of
        /// 60FD:0 and bit 14 of 6041:0.
        /// </summary>
        private LedControl ledControl0x60FDSub0Bit16;
        private Label label0x60FDSub0Bit16;
        private Label label0x60FDSub0Bit18;
        private LedControl ledControl0x60FDSub0Bit18;
        private Label label0x4016Sub5Bit0;
        private LedControl ledControl0x4016Sub5Bit0;
        private Label label0x60FDSub0Bit19;
        private LedControl ledControl0x60FDSub0Bit19;
        private Label label0x60FDSub0Bit17;
        private LedControl ledControl0x60FDSub0Bit17;
        private ParameterControl parameterControl0x2DA4Sub1;
        private Label label0x2DA4Sub1;
        private LinkLabel linkLabelMotorFeedback;
        private ParameterControl parameterControl0x2DDFSub5;
        private ParameterControl parameterControl0x2550Sub2;
        private LinkLabel linkLabelBrakeResistor;
        private ParameterControl parameterControl0x2550Sub3;
        private ParameterControl parameterControl0x2C01Sub6;
        private ParameterControl parameterControl0x2C01Sub10;
        private LinkLabel linkLabelMotor;
        private ParameterControl parameterControl0x2C01Sub4;
        private ParameterControl parameterControl0x6085Sub0;
        private LinkLabel linkLabelQuickStop;
        private ParameterControl parameterControl0x2DDFSub6;
        private LinkLabel linkLabelApplicationFeedback;
        private LinkLabel linkLabelMotorBrake;
        /// <summary>
        /// 2013:2 and 2012:2 also have value components that feed the credit warning; these two
        /// controls only display the values.
        /// </summary>
        private ParameterControl parameterControl0x2013Sub2;
        private ParameterControl parameterControl0x2012Sub2;
        /// <summary>
        /// Bound to 2012:1 in InitializeComponent; Initialize sets its caption and the 2012:1
        /// handler sets LedState.
        /// </summary>
        private LedControl ledControlSdCardAvailable;
        private ParameterControl parameterControl0x2013Sub1;
        private ParameterControl parameterControl0x2820Sub15;
        private LedControl ledControl0x6041Sub0;
        /// <summary>
        /// The value components are not added to Controls and show nothing themselves; each only
        /// raises ParameterResultNotified for its parameter id, and the handlers below turn those
        /// results into visible state.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2012Sub2;
        private ParameterValueComponent parameterValueComponent0x2013Sub2;
        /// <summary>
        /// Its width after Initialize can widen this page.
        /// </summary>
        private NavigationControl navigationControl1;
        private ParameterControl parameterControl0x2C00Sub0;
        private LinkLabel linkLabelMotorControl;
        /// <summary>
        /// Holds linkLabelQuickStop and the 6085:0 control; panelFastStop holds linkLabelFastStop
        /// and the 500A:48 control.
        /// </summary>
        private Panel panelQuickStop;
        private ParameterControl parameterControl0x4000Sub0;
        /// <summary>
        /// Image and visibility are set only by the 4000:0 handler, as is the text of
        /// labelActiveTaDescription.
        /// </summary>
        private PictureBox pictureBoxActiveTa;
        private Label labelActiveTaDescription;
        /// <summary>
        /// Feeds the 4000:0 handler, while parameterControl0x4000Sub0 displays the same value.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x4000Sub0;
        private Panel panelFastStop;
        private LinkLabel linkLabelFastStop;
        private ParameterControl parameterControl0x500ASub48;
        private LinkLabel linkLabelSystemTime;
        private ParameterControl parameterControl0x245BSub2;
        private Button buttonApplicationChange;
        /// <summary>
        /// Carries the tooltips of the LED and the warning picture, and the hint that the mouse
        /// handler shows over the disabled change button.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// RefreshLedState shows it when 2012:2 is below 2013:2 and hides it when it is not.
        /// </summary>
        private PictureBox pictureBoxWarningCredit;
        /// <summary>
        /// Feeds the 2012:1 handler that switches ledControlSdCardAvailable.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2012Sub1;

        /// <summary>
        /// Stays null when the system manager is not initialized, which is the case the null check
        /// in Initialize tests for.
        /// </summary>
        private IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Set in Initialize and used by OnShow, OnHide and the connection handler, so those must
        /// not run before Initialize.
        /// </summary>
        private IConnectionManager ConnectionManager { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="BasicControl"/> class.
        /// </summary>
        public BasicControl()
        {
            // InitializeComponent creates every child control and wires its handlers, so it has to
            // come before the panel positions are read below.
            this.InitializeComponent();
            // The quick stop and fast stop panels share one spot. The active technology
            // application handler always makes exactly one of them visible.
            this.panelFastStop.Location = this.panelQuickStop.Location;
        }


        /// <summary>
        /// Binds the page to a device: sets up navigation and visualization, caches the connection
        /// state, hides labels of parameters the device lacks, tags the link labels and decides
        /// whether the change button is shown and enabled.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // get service
            if (Engineering.SystemManager.IsInitialized)
            {
                // When the system manager is not initialized, the parameter manager stays null and
                // the whole block below is skipped. Labels then stay visible, link tags stay null
                // so clicks do nothing, and the button visibility keeps its designer setting.
                this.ParameterManager = Engineering.SystemManager.GetService<IParameterManager>();
            }

            // PdIdBasicSetup identifies this page in the navigation bar, whose entries come from
            // the main dialog list for this device.
            this.navigationControl1.Initialize(device, container, "PdIdBasicSetup", new Defines().GetMainDialogs(device));

            // resize this UserControl, if necessary
            if (navigationControl1.Width > this.Width)
            {
                // The extra 10 pixels leave a margin. Setting MinimumSize keeps the control from
                // shrinking below the navigation bar.
                this.Width = navigationControl1.Width + 10;
                this.MinimumSize = this.Size;
            }

            // end navigation control setup

            this.devicei900VisualizationControl.Initialize(base.Device);

            // Replaces the image that InitializeComponent set with the warning image of the
            // controller platform resources.
            this.pictureBoxWarningCredit.Image = Engineering.Device.ControllerPlatform.Gui.Resources.message_warning_40x40;

            this.ConnectionManager = Engineering.SystemManager.GetService<IConnectionManager>();
            // Cached here once; afterwards only the connection handler updates it, and only while
            // the page is shown.
            this.connectionState = this.ConnectionManager.GetConnectionState(device);
            // The button is re-enabled by the connection state handler once the device connects,
            // unless the ChangeTechApplicationNotAllowed switch is set.
            if (this.connectionState != ConnectionState.Connected)
            {
                this.buttonApplicationChange.Enabled = false;
            }

            // 60FD:0 is not available on every device
            if (this.ParameterManager != null)
            {
                // A null result means the device lacks the parameter. Only the four bit labels are
                // hidden; their LED controls are left as they are.
                if (this.ParameterManager.GetParameter(device, new IndexId(0x60FD, 0)) == null)
                {
                    this.label0x60FDSub0Bit16.Visible = false;
                    this.label0x60FDSub0Bit17.Visible = false;
                    this.label0x60FDSub0Bit18.Visible = false;
                    this.label0x60FDSub0Bit19.Visible = false;
                }

                // 4016:5 is not available on every device
                var map = this.ParameterManager.GetParameter(device, new IndexId(0x4016, 5)); 

                // As above, only the label goes; ledControl0x4016Sub5Bit0 is not touched.
                if (map == null)
                {
                    this.label0x4016Sub5Bit0.Visible = false;
                }

                // 2DA4:1 is only available for the CiA402-advanced TA
                if (this.ParameterManager.GetParameter(device, new IndexId(0x2DA4, 1)) == null)
                {
                    // Only the label is hidden; parameterControl0x2DA4Sub1 is left as it is.
                    this.label0x2DA4Sub1.Visible = false;
                }

                // Each tag is the dialog id that a click passes to NavigateTo. The power supply
                // and brake resistor links open the same page, and so do the quick stop and fast
                // stop links.
                this.linkLabelApplicationFeedback.Tag = "PdIdApplicationFeedback";
                this.linkLabelBrakeResistor.Tag = "PdIdPowerSupply";
                this.linkLabelEquipment.Tag = "PdIdEquipment";
                this.linkLabelIoTerminals.Tag = "PdIdIoTerminals";
                this.linkLabelMotorControl.Tag = "PdIdMotorControl";
                this.linkLabelMotor.Tag = "PdIdMotor";
                this.linkLabelMotorBrake.Tag = "PdIdMotorBrake";
                this.linkLabelMotorFeedback.Tag = "PdIdMotorFeedback";
                this.linkLabelPowerSupply.Tag = "PdIdPowerSupply";
                this.linkLabelQuickStop.Tag = "PdIdQuickStop";
                this.linkLabelFastStop.Tag = "PdIdQuickStop";
                this.linkLabelSystemTime.Tag = "PdIdSystemTime";

                var param500A48Id = new IndexId(0x500A, 48);
                // The fast stop link is shown only when 500A:48 exists on the device, and it uses
                // the quick stop text.
                if (Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, param500A48Id))
                {
                    this.linkLabelFastStop.Text = Resource.PdIdQuickStop;
                    this.linkLabelFastStop.Visible = true;
                }
                else
                {
                    // Hidden here, while panelFastStop, which contains it, is still made visible
                    // by the 4000:0 handler for every number except 0 and 1.
                    this.linkLabelFastStop.Visible = false;
                }

                var appCtrl = Engineering.SystemManager.GetService<IApplicationController>();
                // The controller decides visibility; the connection state checked above only
                // affects Enabled, so a visible button can still be disabled.
                if (appCtrl != null)
                {
                    // The change button is offered only in the control frame. The
                    // ChangeTechApplicationNotAllowed switch leaves it visible but disabled.
                    if (appCtrl.ApplicationFrame == ApplicationFrames.Control)
                    {
                        this.buttonApplicationChange.Visible = true;
                        if (appCtrl.Switches.HasFlag(ApplicationSwitches.ChangeTechApplicationNotAllowed))
                        {
                            this.buttonApplicationChange.Enabled = false;
                        }
                    }
                    else
                    {
                        // Outside the control frame the button is hidden, whatever the switches
                        // say.
                        this.buttonApplicationChange.Visible = false;
                    }
                }
                else
                {
                    this.buttonApplicationChange.Visible = false; // can not work without application controller
                }

                // The LED caption is the value name of 2012:1 for value 1, the same value that
                // switches the LED on.
                this.ledControlSdCardAvailable.LabelText = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x2012, 1), 1);
            }
        }

        /// <summary>
        /// Subscribes to connection changes, then starts the visualization control and the base
        /// page; OnHide undoes them in the same order.
        /// </summary>
        public override void OnShow()
        {
            // This guard stops a repeated OnShow from subscribing the handler twice. OnHide always
            // unsubscribes, and removing a handler that is not attached has no effect.
            if (!this.isVisible)
            {
                this.isVisible = true;
                this.ConnectionManager.ConnectionStateChanged += this.ConnectionManager_ConnectionStateChanged;
                this.devicei900VisualizationControl.OnShow();
                base.OnShow();
            }
        }

        /// <summary>
        /// Runs every step on each call. Resetting isVisible lets the next OnShow subscribe again.
        /// </summary>
        public override void OnHide()
        {
            this.isVisible = false;
            this.ConnectionManager.ConnectionStateChanged -= this.ConnectionManager_ConnectionStateChanged;
            this.devicei900VisualizationControl.OnHide();
            base.OnHide();
        }

        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Without a bound device there is no state to read, and the button is left as it is.
            if (base.Device == null)
            {
                return;
            }

            // The event argument is not looked at. Any connection change re-reads the state of
            // this page's device.
            this.connectionState = this.ConnectionManager.GetConnectionState(base.Device);
            if (this.connectionState == ConnectionState.Connected)
            {
                var appCtrl = Engineering.SystemManager.GetService<IApplicationController>();
                // With no application controller the button is enabled; otherwise the
                // ChangeTechApplicationNotAllowed switch keeps it disabled. Visibility is not
                // touched, so a button hidden by Initialize stays hidden.
                this.buttonApplicationChange.Enabled = appCtrl == null || !appCtrl.Switches.HasFlag(ApplicationSwitches.ChangeTechApplicationNotAllowed);
            }
            else
            {
                this.buttonApplicationChange.Enabled = false;
            }
        }

        /// <summary>
        /// Shared click handler for all link labels. A link without a string tag does nothing.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            var linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            if (linkLabel.Tag == null)
            {
                return;
            }

            // The tag is the dialog id set in Initialize, for example "PdIdMotor" for
            // linkLabelMotor, and the container switches to that page.
            base.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        /// <summary>
        /// Wired to the 2012:2 value component. It feeds the credit warning.
        /// </summary>
        private void parameterValueComponent0x2812Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // A result flagged as an error is dropped even when it carries a value.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // A null, missing or failed result returns before this point and keeps the
                // previous value. Only an unverified result resets it to -1.
                this.val0x2012Sub2 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            }
            else
            {
                this.val0x2012Sub2 = -1;
            }

            // Called after every accepted result, also after a reset to -1, in which case the
            // warning stays as it was.
            this.RefreshLedState();
        }

        /// <summary>
        /// Wired to the 2013:2 value component. It feeds the credit warning.
        /// </summary>
        private void parameterValueComponent0x2813Sub3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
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
                // Convert.ToInt32 takes the boxed value of any numeric type; a value outside the
                // Int32 range throws OverflowException.
                this.val0x2013Sub2 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            }
            else
            {
                // Mirrors the 2012:2 handler: an unverified read marks 2013:2 as unknown.
                this.val0x2013Sub2 = -1;
            }

            this.RefreshLedState();
        }


        /// <summary>
        /// render the LED state
        /// </summary>
        private void RefreshLedState()
        {
            // The warning changes only when both values are known (not -1). Otherwise it keeps its
            // last state. Example: 2012:2 = 3 and 2013:2 = 5 shows the warning, while 5 and 5
            // hides it, so equal values do not warn.
            if (this.val0x2012Sub2 >= 0 && this.val0x2013Sub2 >= 0)
            {
                if (this.val0x2012Sub2 < this.val0x2013Sub2)
                {
                    this.pictureBoxWarningCredit.Visible = true;
                    return;
                }

                this.pictureBoxWarningCredit.Visible = false;
            }
        }

        /// <summary>
        /// Tracks the active technology application from 4000:0 and switches picture, description
        /// and stop panel to match.
        /// </summary>
        private void parameterValueComponent0x4000Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Unlike the credit handlers, an unverified read is ignored here instead of resetting
            // anything, so the page keeps showing the last verified application.
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Example: 10 selects the speed control image and text, hides panelQuickStop and shows
            // panelFastStop.
            var val0x4000Sub0 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            // The raw application number is kept on the button and handed to the change dialog as
            // a string. Unverified or failed reads return earlier and leave the last verified
            // number in place, or null before the first one.
            this.buttonApplicationChange.Tag = val0x4000Sub0;
            // Each known application number selects an image, a description and the stop panel.
            // Only 0 and 1 show the quick stop panel. Every other number, including unknown ones,
            // shows the fast stop panel.
            switch (val0x4000Sub0)
            {
                case 0: // ic_ta_cia402
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_cia402_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_cia402;
                    this.panelQuickStop.Visible = true;
                    this.panelFastStop.Visible = false;
                    break;
                case 1: // ic_ta_cia402_advanced
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_cia402_advanced_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_cia402_advanced;
                    this.panelQuickStop.Visible = true;
                    this.panelFastStop.Visible = false;
                    break;
                case 10: // ic_ta_speed_controlled
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_speed_control_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_speed_control;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                case 20: // ic_ta_table_positioning
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_table_positioning_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_table_positioning;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                case 40: // ic_ta_electronic_gear
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_electronic_gear_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_electronic_gear;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                case 41: // ic_ta_synchronisation
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_syncronisation_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_syncronisation;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                case 42: // ic_cross_cutter
                    this.pictureBoxActiveTa.Image = Resource.ic_cross_cutter_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_cross_cutter;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                case 50: // ic_ta_winder
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_winder_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_winder_speed_controlled;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                // 50 and 51 share the winder image and differ only in the description text.
                case 51: // ic_ta_winder
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_winder_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_winder_torque_controlled;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                case 10000: // ic_ta_user
                    this.pictureBoxActiveTa.Image = Resource.ic_ta_user_100x100;
                    this.pictureBoxActiveTa.Visible = true;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_user;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
                // An unknown number hides the picture but still shows a description text.
                default: // ic_no_ta_100x100 or device not available
                    // Clearing the image means no picture of an earlier application remains.
                    this.pictureBoxActiveTa.Image = null;
                    this.pictureBoxActiveTa.Visible = false;
                    this.labelActiveTaDescription.Text = Resource.ic_ta_unknown;
                    this.panelQuickStop.Visible = false;
                    this.panelFastStop.Visible = true;
                    break;
            }
        }

        private void buttonApplicationChange_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult;
            // The dialog result is kept outside the using block, so the dialog is disposed before
            // the device is refreshed.
            using (var dialog = new ChangeTechnologyApplicationForm())
            {
                // Tag?.ToString() gives null before any verified 4000:0 value has arrived;
                // otherwise the number as text, for example "20".
                dialog.Initialize(base.Device, buttonApplicationChange.Tag?.ToString());
                // The form containing this page becomes the owner of the modal dialog.
                dialogResult = dialog.ShowDialog(this.FindForm());
            }

            // Only a confirmed change re-adds the device. Cancel leaves it untouched.
            if (dialogResult == DialogResult.OK)
            {
                RefreshDevice(base.Device);
            }
        }

        /// <summary>
        /// Removes the device and adds it again from its old connection, restoring a link to a
        /// partner device if there was one. The connection and the link partner are read first,
        /// while the device still exists, because both are needed after it is deleted.
        /// </summary>
        internal static void RefreshDevice(IDevice device)
        {
            // Needs the connection manager, device links, device manager, application logic and
            // navigator services to be registered; each is fetched from the system manager.
            var connectionManager = Engineering.SystemManager.GetService<IConnectionManager>();
            var connection = connectionManager.GetConnection(device);
            // Stays null when the device has no link partner.
            IDevice linkDevice = null;
            var deviceLinks = Engineering.SystemManager.GetService<IDeviceLinks>();
            if (deviceLinks.HasLink(device))
            {
                linkDevice = deviceLinks.GetLinkedDevice(device);
            }

            // The connection read above is kept as an object, and AddDevice later builds the new
            // device from it.
            connectionManager.Disconnect(device);
            var deviceManager = Engineering.SystemManager.GetService<IDeviceManager>();
            // DeleteDevice runs before the pause, so the device is gone when the re-add starts.
            deviceManager.DeleteDevice(device);

            // Set after the deletion, so the wait cursor covers the pause and the re-add.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // wait a moment - otherwise finding the new applicationLogic can fail
                System.Threading.Thread.Sleep(3000);

                // The link and the selection below use the returned device, not the deleted one.
                IDevice newDevice = Engineering.SystemManager.GetService<IApplicationLogic>().AddDevice(connection);
                // AddDevice can return null. The link is then not restored.
                if (linkDevice != null && newDevice != null)
                {
                    deviceLinks.AddDeviceLink(linkDevice, newDevice);
                }

                // Moves the navigator selection to the re-added device.
                Engineering.SystemManager.GetService<INavigator>().SelectElement(newDevice);
            }
            finally
            {
                // Runs even if adding the device throws, so the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }
        }

        private void BasicControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Disabled controls get no mouse events in Windows Forms, so hover over the disabled
            // change button is detected here on the parent instead.
            var childControl = this.GetChildAtPoint(e.Location);

            // The hint needs both the pointer on the change button and no connection. A button
            // disabled only by the ChangeTechApplicationNotAllowed switch while connected gets no
            // hint.
            if (childControl != null && childControl == this.buttonApplicationChange && this.connectionState != ConnectionState.Connected)
            {
                // Without this flag the tooltip would be shown again on every mouse move while the
                // pointer stays on the button.
                if (this.tooltipShown)
                {
                    // don't flicker!
                    return;
                }

                // ShowAlways lets the tooltip appear even when the form holding this page is not
                // the active window.
                this.toolTip1.ShowAlways = true;
                // The hint is anchored at the centre of the button, for example at (60, 12) for a
                // 120 by 24 button.
                this.toolTip1.Show(Resource.OnlineConnectionNecessary, childControl, childControl.Width / 2, childControl.Height / 2);
                this.tooltipShown = true;
            }
            else
            {
                // Any move off the button, or any move once the device is connected, hides the
                // hint and allows it to be shown again.
                toolTip1.Hide(this.buttonApplicationChange);
                this.tooltipShown = false;
            }
        }

        /// <summary>
        /// Drives the memory card LED from 2012:1.
        /// </summary>
        private void parameterValueComponent0x2012Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Only the value 1 lights the LED. Any other value turns it off.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 1)
            {
                // Example: 1 lights the LED, while 0 or 2 turn it off; unverified or failed reads
                // leave it as it was.
                this.ledControlSdCardAvailable.LedState = true;
            }
            else
            {
                this.ledControlSdCardAvailable.LedState = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise False.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the value components and the tooltip created in InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicControl));
            this.pictureBoxPowerSupply = new System.Windows.Forms.PictureBox();
            this.pictureBoxMotorWithBrake = new System.Windows.Forms.PictureBox();
            this.linkLabelPowerSupply = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2540Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2001Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelEquipment = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x231FSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelIoTerminals = new System.Windows.Forms.LinkLabel();
            this.ledControl0x60FDSub0Bit16 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label0x60FDSub0Bit16 = new System.Windows.Forms.Label();
            this.label0x60FDSub0Bit18 = new System.Windows.Forms.Label();
            this.ledControl0x60FDSub0Bit18 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label0x4016Sub5Bit0 = new System.Windows.Forms.Label();
            this.ledControl0x4016Sub5Bit0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label0x60FDSub0Bit19 = new System.Windows.Forms.Label();
            this.ledControl0x60FDSub0Bit19 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label0x60FDSub0Bit17 = new System.Windows.Forms.Label();
            this.ledControl0x60FDSub0Bit17 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2DA4Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label0x2DA4Sub1 = new System.Windows.Forms.Label();
            this.linkLabelMotorFeedback = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2DDFSub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2550Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelBrakeResistor = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2550Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C01Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C01Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelMotor = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2C01Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6085Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelQuickStop = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2DDFSub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelApplicationFeedback = new System.Windows.Forms.LinkLabel();
            this.linkLabelMotorBrake = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2013Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2012Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControlSdCardAvailable = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2013Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub15 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x6041Sub0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponent0x2012Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2013Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x2C00Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelMotorControl = new System.Windows.Forms.LinkLabel();
            this.panelQuickStop = new System.Windows.Forms.Panel();
            this.parameterControl0x4000Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxActiveTa = new System.Windows.Forms.PictureBox();
            this.labelActiveTaDescription = new System.Windows.Forms.Label();
            this.parameterValueComponent0x4000Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelFastStop = new System.Windows.Forms.Panel();
            this.linkLabelFastStop = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x500ASub48 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelSystemTime = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x245BSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonApplicationChange = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxWarningCredit = new System.Windows.Forms.PictureBox();
            this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.parameterValueComponent0x2012Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPowerSupply)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMotorWithBrake)).BeginInit();
            this.panelQuickStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActiveTa)).BeginInit();
            this.panelFastStop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningCredit)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxPowerSupply
            // 
            this.pictureBoxPowerSupply.Image = Resource.i900_power_supply_and_line_70x75;
            resources.ApplyResources(this.pictureBoxPowerSupply, "pictureBoxPowerSupply");
            this.pictureBoxPowerSupply.Name = "pictureBoxPowerSupply";
            this.pictureBoxPowerSupply.TabStop = false;
            // 
            // pictureBoxMotorWithBrake
            // 
            this.pictureBoxMotorWithBrake.Image = Resource.i900_Resistor_motor_brake_and_line_100x125;
            resources.ApplyResources(this.pictureBoxMotorWithBrake, "pictureBoxMotorWithBrake");
            this.pictureBoxMotorWithBrake.Name = "pictureBoxMotorWithBrake";
            this.pictureBoxMotorWithBrake.TabStop = false;
            // 
            // linkLabelPowerSupply
            // 
            resources.ApplyResources(this.linkLabelPowerSupply, "linkLabelPowerSupply");
            this.linkLabelPowerSupply.Name = "linkLabelPowerSupply";
            this.linkLabelPowerSupply.TabStop = true;
            this.linkLabelPowerSupply.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2540Sub1
            // 
            this.parameterControl0x2540Sub1.AllowEdit = false;
            this.parameterControl0x2540Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2540Sub1, "parameterControl0x2540Sub1");
            this.parameterControl0x2540Sub1.Name = "parameterControl0x2540Sub1";
            this.parameterControl0x2540Sub1.ParameterId = "I2540:1";
            this.parameterControl0x2540Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2001Sub0
            // 
            this.parameterControl0x2001Sub0.AllowEdit = false;
            this.parameterControl0x2001Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2001Sub0, "parameterControl0x2001Sub0");
            this.parameterControl0x2001Sub0.Name = "parameterControl0x2001Sub0";
            this.parameterControl0x2001Sub0.ParameterId = "I2001:0";
            this.parameterControl0x2001Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelEquipment
            // 
            resources.ApplyResources(this.linkLabelEquipment, "linkLabelEquipment");
            this.linkLabelEquipment.Name = "linkLabelEquipment";
            this.linkLabelEquipment.TabStop = true;
            this.linkLabelEquipment.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x231FSub2
            // 
            this.parameterControl0x231FSub2.AllowEdit = false;
            this.parameterControl0x231FSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x231FSub2, "parameterControl0x231FSub2");
            this.parameterControl0x231FSub2.Name = "parameterControl0x231FSub2";
            this.parameterControl0x231FSub2.ParameterId = "I231F:2";
            this.parameterControl0x231FSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelIoTerminals
            // 
            resources.ApplyResources(this.linkLabelIoTerminals, "linkLabelIoTerminals");
            this.linkLabelIoTerminals.Name = "linkLabelIoTerminals";
            this.linkLabelIoTerminals.TabStop = true;
            this.linkLabelIoTerminals.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // ledControl0x60FDSub0Bit16
            // 
            this.ledControl0x60FDSub0Bit16.BitExpression = null;
            this.ledControl0x60FDSub0Bit16.BitIndex = 16;
            resources.ApplyResources(this.ledControl0x60FDSub0Bit16, "ledControl0x60FDSub0Bit16");
            this.ledControl0x60FDSub0Bit16.Name = "ledControl0x60FDSub0Bit16";
            this.ledControl0x60FDSub0Bit16.ParameterId = "I60FD:0";
            this.ledControl0x60FDSub0Bit16.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x60FDSub0Bit16.TextRequired = false;
            // 
            // label0x60FDSub0Bit16
            // 
            resources.ApplyResources(this.label0x60FDSub0Bit16, "label0x60FDSub0Bit16");
            this.label0x60FDSub0Bit16.Name = "label0x60FDSub0Bit16";
            // 
            // label0x60FDSub0Bit18
            // 
            resources.ApplyResources(this.label0x60FDSub0Bit18, "label0x60FDSub0Bit18");
            this.label0x60FDSub0Bit18.Name = "label0x60FDSub0Bit18";
            // 
            // ledControl0x60FDSub0Bit18
            // 
            this.ledControl0x60FDSub0Bit18.BitExpression = null;
            this.ledControl0x60FDSub0Bit18.BitIndex = 18;
            resources.ApplyResources(this.ledControl0x60FDSub0Bit18, "ledControl0x60FDSub0Bit18");
            this.ledControl0x60FDSub0Bit18.Name = "ledControl0x60FDSub0Bit18";
            this.ledControl0x60FDSub0Bit18.ParameterId = "I60FD:0";
            this.ledControl0x60FDSub0Bit18.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x60FDSub0Bit18.TextRequired = false;
            // 
            // label0x4016Sub5Bit0
            // 
            resources.ApplyResources(this.label0x4016Sub5Bit0, "label0x4016Sub5Bit0");
            this.label0x4016Sub5Bit0.Name = "label0x4016Sub5Bit0";
            // 
            // ledControl0x4016Sub5Bit0
            // 
            this.ledControl0x4016Sub5Bit0.BitExpression = null;
            resources.ApplyResources(this.ledControl0x4016Sub5Bit0, "ledControl0x4016Sub5Bit0");
            this.ledControl0x4016Sub5Bit0.Name = "ledControl0x4016Sub5Bit0";
            this.ledControl0x4016Sub5Bit0.ParameterId = "I4016:5";
            this.ledControl0x4016Sub5Bit0.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x4016Sub5Bit0.TextRequired = false;
            // 
            // label0x60FDSub0Bit19
            // 
            resources.ApplyResources(this.label0x60FDSub0Bit19, "label0x60FDSub0Bit19");
            this.label0x60FDSub0Bit19.Name = "label0x60FDSub0Bit19";
            // 
            // ledControl0x60FDSub0Bit19
            // 
            this.ledControl0x60FDSub0Bit19.BitExpression = null;
            this.ledControl0x60FDSub0Bit19.BitIndex = 19;
            resources.ApplyResources(this.ledControl0x60FDSub0Bit19, "ledControl0x60FDSub0Bit19");
            this.ledControl0x60FDSub0Bit19.Name = "ledControl0x60FDSub0Bit19";
            this.ledControl0x60FDSub0Bit19.ParameterId = "I60FD:0";
            this.ledControl0x60FDSub0Bit19.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x60FDSub0Bit19.TextRequired = false;
            // 
            // label0x60FDSub0Bit17
            // 
            resources.ApplyResources(this.label0x60FDSub0Bit17, "label0x60FDSub0Bit17");
            this.label0x60FDSub0Bit17.Name = "label0x60FDSub0Bit17";
            // 
            // ledControl0x60FDSub0Bit17
            // 
            this.ledControl0x60FDSub0Bit17.BitExpression = null;
            this.ledControl0x60FDSub0Bit17.BitIndex = 17;
            resources.ApplyResources(this.ledControl0x60FDSub0Bit17, "ledControl0x60FDSub0Bit17");
            this.ledControl0x60FDSub0Bit17.Name = "ledControl0x60FDSub0Bit17";
            this.ledControl0x60FDSub0Bit17.ParameterId = "I60FD:0";
            this.ledControl0x60FDSub0Bit17.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x60FDSub0Bit17.TextRequired = false;
            // 
            // parameterControl0x2DA4Sub1
            // 
            this.parameterControl0x2DA4Sub1.AllowEdit = false;
            this.parameterControl0x2DA4Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.LabelToRight;
            resources.ApplyResources(this.parameterControl0x2DA4Sub1, "parameterControl0x2DA4Sub1");
            this.parameterControl0x2DA4Sub1.Name = "parameterControl0x2DA4Sub1";
            this.parameterControl0x2DA4Sub1.ParameterId = "I2DA4:1";
            this.parameterControl0x2DA4Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label0x2DA4Sub1
            // 
            resources.ApplyResources(this.label0x2DA4Sub1, "label0x2DA4Sub1");
            this.label0x2DA4Sub1.Name = "label0x2DA4Sub1";
            // 
            // linkLabelMotorFeedback
            // 
            resources.ApplyResources(this.linkLabelMotorFeedback, "linkLabelMotorFeedback");
            this.linkLabelMotorFeedback.Name = "linkLabelMotorFeedback";
            this.linkLabelMotorFeedback.TabStop = true;
            this.linkLabelMotorFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2DDFSub5
            // 
            this.parameterControl0x2DDFSub5.AllowEdit = false;
            this.parameterControl0x2DDFSub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2DDFSub5, "parameterControl0x2DDFSub5");
            this.parameterControl0x2DDFSub5.Name = "parameterControl0x2DDFSub5";
            this.parameterControl0x2DDFSub5.ParameterId = "I2DDF:5";
            this.parameterControl0x2DDFSub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2550Sub2
            // 
            this.parameterControl0x2550Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2550Sub2, "parameterControl0x2550Sub2");
            this.parameterControl0x2550Sub2.Name = "parameterControl0x2550Sub2";
            this.parameterControl0x2550Sub2.ParameterId = "I2550:2";
            this.parameterControl0x2550Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelBrakeResistor
            // 
            resources.ApplyResources(this.linkLabelBrakeResistor, "linkLabelBrakeResistor");
            this.linkLabelBrakeResistor.Name = "linkLabelBrakeResistor";
            this.linkLabelBrakeResistor.TabStop = true;
            this.linkLabelBrakeResistor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2550Sub3
            // 
            this.parameterControl0x2550Sub3.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2550Sub3, "parameterControl0x2550Sub3");
            this.parameterControl0x2550Sub3.Name = "parameterControl0x2550Sub3";
            this.parameterControl0x2550Sub3.ParameterId = "I2550:3";
            this.parameterControl0x2550Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C01Sub6
            // 
            this.parameterControl0x2C01Sub6.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2C01Sub6, "parameterControl0x2C01Sub6");
            this.parameterControl0x2C01Sub6.Name = "parameterControl0x2C01Sub6";
            this.parameterControl0x2C01Sub6.ParameterId = "I2C01:6";
            this.parameterControl0x2C01Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C01Sub10
            // 
            this.parameterControl0x2C01Sub10.AllowEdit = false;
            this.parameterControl0x2C01Sub10.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2C01Sub10, "parameterControl0x2C01Sub10");
            this.parameterControl0x2C01Sub10.Name = "parameterControl0x2C01Sub10";
            this.parameterControl0x2C01Sub10.ParameterId = "I2C01:10";
            this.parameterControl0x2C01Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelMotor
            // 
            resources.ApplyResources(this.linkLabelMotor, "linkLabelMotor");
            this.linkLabelMotor.Name = "linkLabelMotor";
            this.linkLabelMotor.TabStop = true;
            this.linkLabelMotor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2C01Sub4
            // 
            this.parameterControl0x2C01Sub4.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2C01Sub4, "parameterControl0x2C01Sub4");
            this.parameterControl0x2C01Sub4.Name = "parameterControl0x2C01Sub4";
            this.parameterControl0x2C01Sub4.ParameterId = "I2C01:4";
            this.parameterControl0x2C01Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6085Sub0
            // 
            this.parameterControl0x6085Sub0.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x6085Sub0, "parameterControl0x6085Sub0");
            this.parameterControl0x6085Sub0.Name = "parameterControl0x6085Sub0";
            this.parameterControl0x6085Sub0.ParameterId = "I6085:0";
            this.parameterControl0x6085Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelQuickStop
            // 
            resources.ApplyResources(this.linkLabelQuickStop, "linkLabelQuickStop");
            this.linkLabelQuickStop.Name = "linkLabelQuickStop";
            this.linkLabelQuickStop.TabStop = true;
            this.linkLabelQuickStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2DDFSub6
            // 
            this.parameterControl0x2DDFSub6.AllowEdit = false;
            this.parameterControl0x2DDFSub6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2DDFSub6, "parameterControl0x2DDFSub6");
            this.parameterControl0x2DDFSub6.Name = "parameterControl0x2DDFSub6";
            this.parameterControl0x2DDFSub6.ParameterId = "I2DDF:6";
            this.parameterControl0x2DDFSub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelApplicationFeedback
            // 
            resources.ApplyResources(this.linkLabelApplicationFeedback, "linkLabelApplicationFeedback");
            this.linkLabelApplicationFeedback.Name = "linkLabelApplicationFeedback";
            this.linkLabelApplicationFeedback.TabStop = true;
            this.linkLabelApplicationFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelMotorBrake
            // 
            resources.ApplyResources(this.linkLabelMotorBrake, "linkLabelMotorBrake");
            this.linkLabelMotorBrake.Name = "linkLabelMotorBrake";
            this.linkLabelMotorBrake.TabStop = true;
            this.linkLabelMotorBrake.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2013Sub2
            // 
            this.parameterControl0x2013Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2013Sub2, "parameterControl0x2013Sub2");
            this.parameterControl0x2013Sub2.Name = "parameterControl0x2013Sub2";
            this.parameterControl0x2013Sub2.ParameterId = "I2013:2";
            this.parameterControl0x2013Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2012Sub2
            // 
            this.parameterControl0x2012Sub2.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2012Sub2, "parameterControl0x2012Sub2");
            this.parameterControl0x2012Sub2.Name = "parameterControl0x2012Sub2";
            this.parameterControl0x2012Sub2.ParameterId = "I2012:2";
            this.parameterControl0x2012Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlSdCardAvailable
            // 
            this.ledControlSdCardAvailable.BitExpression = null;
            resources.ApplyResources(this.ledControlSdCardAvailable, "ledControlSdCardAvailable");
            this.ledControlSdCardAvailable.Name = "ledControlSdCardAvailable";
            this.ledControlSdCardAvailable.ParameterId = "I2012:1";
            this.ledControlSdCardAvailable.ParameterMonitor = this.parameterMonitorComponent;
            this.toolTip1.SetToolTip(this.ledControlSdCardAvailable, resources.GetString("ledControlSdCardAvailable.ToolTip"));
            // 
            // parameterControl0x2013Sub1
            // 
            this.parameterControl0x2013Sub1.AllowEdit = false;
            this.parameterControl0x2013Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2013Sub1, "parameterControl0x2013Sub1");
            this.parameterControl0x2013Sub1.Name = "parameterControl0x2013Sub1";
            this.parameterControl0x2013Sub1.ParameterId = "I2013:1";
            this.parameterControl0x2013Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub15
            // 
            this.parameterControl0x2820Sub15.AllowEdit = false;
            this.parameterControl0x2820Sub15.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2820Sub15, "parameterControl0x2820Sub15");
            this.parameterControl0x2820Sub15.Name = "parameterControl0x2820Sub15";
            this.parameterControl0x2820Sub15.ParameterId = "I2820:15";
            this.parameterControl0x2820Sub15.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x6041Sub0
            // 
            this.ledControl0x6041Sub0.BitExpression = null;
            this.ledControl0x6041Sub0.BitIndex = 14;
            resources.ApplyResources(this.ledControl0x6041Sub0, "ledControl0x6041Sub0");
            this.ledControl0x6041Sub0.Name = "ledControl0x6041Sub0";
            this.ledControl0x6041Sub0.ParameterId = "I6041:0";
            this.ledControl0x6041Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x2012Sub2
            // 
            this.parameterValueComponent0x2012Sub2.ParameterId = "I2012:2";
            this.parameterValueComponent0x2012Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2012Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2812Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2013Sub2
            // 
            this.parameterValueComponent0x2013Sub2.ParameterId = "I2013:2";
            this.parameterValueComponent0x2013Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2013Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2813Sub3_ParameterResultNotified);
            // 
            // parameterControl0x2C00Sub0
            // 
            this.parameterControl0x2C00Sub0.AllowEdit = false;
            this.parameterControl0x2C00Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x2C00Sub0, "parameterControl0x2C00Sub0");
            this.parameterControl0x2C00Sub0.Name = "parameterControl0x2C00Sub0";
            this.parameterControl0x2C00Sub0.ParameterId = "I2C00:0";
            this.parameterControl0x2C00Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelMotorControl
            // 
            resources.ApplyResources(this.linkLabelMotorControl, "linkLabelMotorControl");
            this.linkLabelMotorControl.Name = "linkLabelMotorControl";
            this.linkLabelMotorControl.TabStop = true;
            this.linkLabelMotorControl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // panelQuickStop
            // 
            this.panelQuickStop.Controls.Add(this.linkLabelQuickStop);
            this.panelQuickStop.Controls.Add(this.parameterControl0x6085Sub0);
            resources.ApplyResources(this.panelQuickStop, "panelQuickStop");
            this.panelQuickStop.Name = "panelQuickStop";
            // 
            // parameterControl0x4000Sub0
            // 
            this.parameterControl0x4000Sub0.AllowEdit = false;
            this.parameterControl0x4000Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x4000Sub0, "parameterControl0x4000Sub0");
            this.parameterControl0x4000Sub0.Name = "parameterControl0x4000Sub0";
            this.parameterControl0x4000Sub0.ParameterId = "I4000:0";
            this.parameterControl0x4000Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBoxActiveTa
            // 
            resources.ApplyResources(this.pictureBoxActiveTa, "pictureBoxActiveTa");
            this.pictureBoxActiveTa.Name = "pictureBoxActiveTa";
            this.pictureBoxActiveTa.TabStop = false;
            // 
            // labelActiveTaDescription
            // 
            resources.ApplyResources(this.labelActiveTaDescription, "labelActiveTaDescription");
            this.labelActiveTaDescription.Name = "labelActiveTaDescription";
            // 
            // parameterValueComponent0x4000Sub0
            // 
            this.parameterValueComponent0x4000Sub0.ParameterId = "I4000:0";
            this.parameterValueComponent0x4000Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x4000Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x4000Sub0_ParameterResultNotified);
            // 
            // panelFastStop
            // 
            this.panelFastStop.Controls.Add(this.linkLabelFastStop);
            this.panelFastStop.Controls.Add(this.parameterControl0x500ASub48);
            resources.ApplyResources(this.panelFastStop, "panelFastStop");
            this.panelFastStop.Name = "panelFastStop";
            // 
            // linkLabelFastStop
            // 
            resources.ApplyResources(this.linkLabelFastStop, "linkLabelFastStop");
            this.linkLabelFastStop.Name = "linkLabelFastStop";
            this.linkLabelFastStop.TabStop = true;
            this.linkLabelFastStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x500ASub48
            // 
            this.parameterControl0x500ASub48.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x500ASub48, "parameterControl0x500ASub48");
            this.parameterControl0x500ASub48.Name = "parameterControl0x500ASub48";
            this.parameterControl0x500ASub48.ParameterId = "I500A:48";
            this.parameterControl0x500ASub48.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelSystemTime
            // 
            resources.ApplyResources(this.linkLabelSystemTime, "linkLabelSystemTime");
            this.linkLabelSystemTime.Name = "linkLabelSystemTime";
            this.linkLabelSystemTime.TabStop = true;
            this.linkLabelSystemTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x245BSub2
            // 
            this.parameterControl0x245BSub2.AllowEdit = false;
            this.parameterControl0x245BSub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.Layout.RightToLabel;
            resources.ApplyResources(this.parameterControl0x245BSub2, "parameterControl0x245BSub2");
            this.parameterControl0x245BSub2.Name = "parameterControl0x245BSub2";
            this.parameterControl0x245BSub2.ParameterId = "I245B:2";
            this.parameterControl0x245BSub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // buttonApplicationChange
            // 
            resources.ApplyResources(this.buttonApplicationChange, "buttonApplicationChange");
            this.buttonApplicationChange.Name = "buttonApplicationChange";
            this.buttonApplicationChange.UseVisualStyleBackColor = true;
            this.buttonApplicationChange.Click += new System.EventHandler(this.buttonApplicationChange_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // pictureBoxWarningCredit
            // 
            this.pictureBoxWarningCredit.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarningCredit, "pictureBoxWarningCredit");
            this.pictureBoxWarningCredit.Name = "pictureBoxWarningCredit";
            this.pictureBoxWarningCredit.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxWarningCredit, resources.GetString("pictureBoxWarningCredit.ToolTip"));
            // 
            // navigationControl1
            // 
            resources.ApplyResources(this.navigationControl1, "navigationControl1");
            this.navigationControl1.Name = "navigationControl1";
            // 
            // devicei900VisualizationControl
            // 
            resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            // 
            // parameterValueComponent0x2012Sub1
            // 
            this.parameterValueComponent0x2012Sub1.ParameterId = "I2012:1";
            this.parameterValueComponent0x2012Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2012Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2012Sub1_ParameterResultNotified);
            // 
            // BasicControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxWarningCredit);
            this.Controls.Add(this.buttonApplicationChange);
            this.Controls.Add(this.parameterControl0x245BSub2);
            this.Controls.Add(this.linkLabelSystemTime);
            this.Controls.Add(this.panelFastStop);
            this.Controls.Add(this.labelActiveTaDescription);
            this.Controls.Add(this.pictureBoxActiveTa);
            this.Controls.Add(this.parameterControl0x4000Sub0);
            this.Controls.Add(this.panelQuickStop);
            this.Controls.Add(this.parameterControl0x2C00Sub0);
            this.Controls.Add(this.navigationControl1);
            this.Controls.Add(this.ledControl0x6041Sub0);
            this.Controls.Add(this.parameterControl0x2820Sub15);
            this.Controls.Add(this.parameterControl0x2013Sub1);
            this.Controls.Add(this.ledControlSdCardAvailable);
            this.Controls.Add(this.parameterControl0x2013Sub2);
            this.Controls.Add(this.parameterControl0x2012Sub2);
            this.Controls.Add(this.linkLabelMotorBrake);
            this.Controls.Add(this.parameterControl0x2DDFSub6);
            this.Controls.Add(this.linkLabelApplicationFeedback);
            this.Controls.Add(this.linkLabelMotorControl);
            this.Controls.Add(this.parameterControl0x2C01Sub4);
            this.Controls.Add(this.parameterControl0x2C01Sub6);
            this.Controls.Add(this.parameterControl0x2C01Sub10);
            this.Controls.Add(this.linkLabelMotor);
            this.Controls.Add(this.parameterControl0x2550Sub3);
            this.Controls.Add(this.parameterControl0x2550Sub2);
            this.Controls.Add(this.linkLabelBrakeResistor);
            this.Controls.Add(this.parameterControl0x2DDFSub5);
            this.Controls.Add(this.linkLabelMotorFeedback);
            this.Controls.Add(this.label0x2DA4Sub1);
            this.Controls.Add(this.parameterControl0x2DA4Sub1);
            this.Controls.Add(this.label0x60FDSub0Bit19);
            this.Controls.Add(this.ledControl0x60FDSub0Bit19);
            this.Controls.Add(this.label0x60FDSub0Bit17);
            this.Controls.Add(this.ledControl0x60FDSub0Bit17);
            this.Controls.Add(this.label0x4016Sub5Bit0);
            this.Controls.Add(this.ledControl0x4016Sub5Bit0);
            this.Controls.Add(this.label0x60FDSub0Bit18);
            this.Controls.Add(this.ledControl0x60FDSub0Bit18);
            this.Controls.Add(this.label0x60FDSub0Bit16);
            this.Controls.Add(this.ledControl0x60FDSub0Bit16);
            this.Controls.Add(this.linkLabelIoTerminals);
            this.Controls.Add(this.parameterControl0x231FSub2);
            this.Controls.Add(this.linkLabelEquipment);
            this.Controls.Add(this.parameterControl0x2001Sub0);
            this.Controls.Add(this.parameterControl0x2540Sub1);
            this.Controls.Add(this.linkLabelPowerSupply);
            this.Controls.Add(this.pictureBoxMotorWithBrake);
            this.Controls.Add(this.pictureBoxPowerSupply);
            this.Controls.Add(this.devicei900VisualizationControl);
            this.Name = "BasicControl";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BasicControl_MouseMove);
            this.Controls.SetChildIndex(this.devicei900VisualizationControl, 0);
            this.Controls.SetChildIndex(this.pictureBoxPowerSupply, 0);
            this.Controls.SetChildIndex(this.pictureBoxMotorWithBrake, 0);
            this.Controls.SetChildIndex(this.linkLabelPowerSupply, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2540Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2001Sub0, 0);
            this.Controls.SetChildIndex(this.linkLabelEquipment, 0);
            this.Controls.SetChildIndex(this.parameterControl0x231FSub2, 0);
            this.Controls.SetChildIndex(this.linkLabelIoTerminals, 0);
            this.Controls.SetChildIndex(this.ledControl0x60FDSub0Bit16, 0);
            this.Controls.SetChildIndex(this.label0x60FDSub0Bit16, 0);
            this.Controls.SetChildIndex(this.ledControl0x60FDSub0Bit18, 0);
            this.Controls.SetChildIndex(this.label0x60FDSub0Bit18, 0);
            this.Controls.SetChildIndex(this.ledControl0x4016Sub5Bit0, 0);
            this.Controls.SetChildIndex(this.label0x4016Sub5Bit0, 0);
            this.Controls.SetChildIndex(this.ledControl0x60FDSub0Bit17, 0);
            this.Controls.SetChildIndex(this.label0x60FDSub0Bit17, 0);
            this.Controls.SetChildIndex(this.ledControl0x60FDSub0Bit19, 0);
            this.Controls.SetChildIndex(this.label0x60FDSub0Bit19, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2DA4Sub1, 0);
            this.Controls.SetChildIndex(this.label0x2DA4Sub1, 0);
            this.Controls.SetChildIndex(this.linkLabelMotorFeedback, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2DDFSub5, 0);
            this.Controls.SetChildIndex(this.linkLabelBrakeResistor, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2550Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2550Sub3, 0);
            this.Controls.SetChildIndex(this.linkLabelMotor, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2C01Sub10, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2C01Sub6, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2C01Sub4, 0);
            this.Controls.SetChildIndex(this.linkLabelMotorControl, 0);
            this.Controls.SetChildIndex(this.linkLabelApplicationFeedback, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2DDFSub6, 0);
            this.Controls.SetChildIndex(this.linkLabelMotorBrake, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2012Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2013Sub2, 0);
            this.Controls.SetChildIndex(this.ledControlSdCardAvailable, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2013Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2820Sub15, 0);
            this.Controls.SetChildIndex(this.ledControl0x6041Sub0, 0);
            this.Controls.SetChildIndex(this.navigationControl1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2C00Sub0, 0);
            this.Controls.SetChildIndex(this.panelQuickStop, 0);
            this.Controls.SetChildIndex(this.parameterControl0x4000Sub0, 0);
            this.Controls.SetChildIndex(this.pictureBoxActiveTa, 0);
            this.Controls.SetChildIndex(this.labelActiveTaDescription, 0);
            this.Controls.SetChildIndex(this.panelFastStop, 0);
            this.Controls.SetChildIndex(this.linkLabelSystemTime, 0);
            this.Controls.SetChildIndex(this.parameterControl0x245BSub2, 0);
            this.Controls.SetChildIndex(this.buttonApplicationChange, 0);
            this.Controls.SetChildIndex(this.pictureBoxWarningCredit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPowerSupply)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMotorWithBrake)).EndInit();
            this.panelQuickStop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActiveTa)).EndInit();
            this.panelFastStop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningCredit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
