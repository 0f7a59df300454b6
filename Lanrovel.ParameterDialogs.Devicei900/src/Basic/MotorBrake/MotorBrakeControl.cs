/*
 * Drives a motor brake parameter page whose controls and value components are declared and wired
 * in the designer part of this class. Initialize looks up the connection service, resets panels
 * and images to defaults, fills labels from device parameter names, and reveals the SBC panel only
 * when parameter 10468:0 exists on the device. Verified parameter results then arrive through the
 * ParameterResultNotified handlers, which swap brake images, choose LED bits and cache values in
 * fields. Two helpers combine those cached values to show or hide the safety error panel and the
 * digital output warning panel. While the page is shown, connection state changes decide whether
 * the checkbox bound to I2820:20 can be used.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.ApplicationDialogs;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Parameter;


namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorBrake
{
    public partial class MotorBrakeControl : ParameterDialogBase
    {
        #region field
        /// <summary>
        /// Held from Initialize onward; OnShow and OnHide attach and detach its
        /// ConnectionStateChanged event.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached state read by RefreshControls, updated in Initialize, OnShow and on every state
        /// change event.
        /// </summary>
        private ConnectionState connectionState;
        private IParameterManager parameterManager;
        /// <summary>
        /// Last verified value of I28E4:0; stays null until the first good result, which
        /// safetyErrorMessageVisibility treats as not yet known.
        /// </summary>
        private IParameterValue parameterValue0x28E4Sub0 = null;
        private IParameterValue parameterValue0x28E5Sub0 = null;
        /// <summary>
        /// Last verified value of I2820:5; while null the safety error panel always stays hidden.
        /// </summary>
        private IParameterValue parameterValue0x2820Sub5 = null;
        /// <summary>
        /// This and the next field hold the last verified values of I2820:23 and I2634:2; the
        /// digital output warning needs both to be non-null.
        /// </summary>
        private IParameterValue parameterValue0x2820Sub23 = null;
        private IParameterValue parameterValue0x2634Sub2 = null;
        /// <summary>
        /// Kept so the I2870:2 handler can check whether parameter 10468:0 exists on this device.
        /// </summary>
        private IDevice device;
        #endregion


        public MotorBrakeControl()
            :base()
        {
            // Builds the child controls and subscribes the value component handlers that the rest
            // of this class relies on.
            InitializeComponent();
        }

        #region overrides

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base call must run first, because Device and ParameterDialogContainer used later
            // come from the base class.
            base.Initialize(device, description, container);
            this.device = device;

            // Connection management
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            // Takes the state once here so RefreshControls has a value before OnShow runs.
            this.connectionState = this.connectionManager.GetConnectionState(device);

            parameterManager = SystemManager.GetService<IParameterManager>();

            //default value
            setDefaultUIControlProperty();

            // labels
            parameterDialogLabelOperationEnable.Text = Defines.GetParameterBitValueName(device, new IndexId(24641, 0), 2);
            // 24640 and 24641 are 0x6040 and 0x6041 in decimal, the same objects the LEDs bind as
            // I6040:0 and I6041:0, and the bit numbers 14 and 2 match those LEDs' BitIndex.
            parameterDialogLabelControlword.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(24640, 0));
            parameterDialogLabelReleaseBrake.Text = Defines.GetParameterBitValueName(device, new IndexId(24640, 0), 14);

            // 10272 is 0x2820, so these two LEDs take their captions from value names 1 and 2 of
            // I2820:11.
            ledControl0x2820Sub11Text1.LabelText = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(10272, 11), 1);
            ledControl0x2820Sub11Text1.SetToolTipText(Resource.False);
            ledControl0x2820Sub11Text2.LabelText = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(10272, 11), 2);
            ledControl0x2820Sub11Text2.SetToolTipText(Resource.True);

            // Runs after setDefaultUIControlProperty on purpose: the defaults hide the SBC panel
            // and set the no-switch image, and only this branch turns them back on when 10468:0
            // exists.
            if(Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, new IndexId(10468, 0)))
            {
                pnlSBC.Visible = true;
                pictureBox2.Image = Resource.Motor_brake_switch_R2b_70x30;
            }

            // Sets the checkbox enable state from the state read above.
            RefreshControls();
        }

        /// <summary>
        /// Resets every conditional control to hidden or its default image, so panels appear only
        /// when later checks or parameter results ask for them.
        /// </summary>
        private void setDefaultUIControlProperty()
        {
            //4.8.6	Motor brake
            //SBC
            pnlSBC.Visible = false;
            pictureBox2.Image = Resource.Motor_brake_no_switch_70x30;

            //Safety error message
            pnlSafetyErrMsg.Visible = false;

            ledControl0x2870Sub3.Visible = false;
            ledControl0x2874Sub0.Visible = false;
            // 10352 is 0x2870, so the tooltip shows the id string of I2870:3, the parameter this
            // LED is bound to.
            ledControl0x2870Sub3.SetToolTipText(new IndexId(10352, 3).IdString);
            ledControl0x2874Sub0.SetToolTipText(Resource.ToolTipLedControl0x2874Sub0);
            // The Tag carries the target page id that linkLabel_LinkClicked passes to NavigateTo.
            linkLabelIOTerminal.Tag = "PdIdIoTerminals";
            linkLabelIOTerminal.Text = Defines.GetDisplayName("PdIdIoTerminals");
        }

        public override void OnShow()
        {
            base.OnShow();
            // Subscribed only while visible; OnHide removes the handler, so hidden pages do not
            // react to connection changes.
            connectionManager.ConnectionStateChanged += connectionManager_ConnectionStateChanged;
            // Read again because changes that happened while the page was hidden were not
            // delivered.
            connectionState = connectionManager.GetConnectionState(Device);
            RefreshControls();
        }

        public override void OnHide()
        {
            base.OnHide();
            connectionManager.ConnectionStateChanged -= connectionManager_ConnectionStateChanged;
        }

        /// <summary>
        /// Raised for connection changes; the state is read again for this page's Device rather
        /// than taken from the event arguments.
        /// </summary>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            connectionState = connectionManager.GetConnectionState(Device);
            RefreshControls();
        }

        private void RefreshControls()
        {
            // The I2820:20 checkbox is enabled only in Online state; every other state disables
            // it.
            if (connectionState == ConnectionState.Online)
                bitCheckboxControl0x2820Sub20Bit0.Enabled = true;
            else
                bitCheckboxControl0x2820Sub20Bit0.Enabled = false;
        }
        #endregion

        #region value component event

        /// <summary>
        /// Each handler here first drops null, erroneous and unverified results, so the page keeps
        /// showing the last good state instead of reverting.
        /// </summary>
        void parameterValueComponent0x2820Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null)
                return;
            if ((e.ParameterResult == null)
                || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            // Maps I2820:1 to the mode switch picture and both brake pictures; for example 2
            // selects mode switch 2 and brake image 2, while any value outside 0 to 2 looks the
            // same as 0.
            switch (value)
            {
                case 0:
                    pictureBox4.Image = Resource.Motor_brake_mode_switch_0_50x55;
                    pictureBox6.Image = Resource.Motor_brake_1_70x30;
                    pictureBox7.Image = Resource.Motor_brake_1_70x30;
                    break;
                case 1:
                    pictureBox4.Image = Resource.Motor_brake_mode_switch_1_50x55;
                    pictureBox6.Image = Resource.Motor_brake_1_70x30;
                    pictureBox7.Image = Resource.Motor_brake_1_70x30;
                    break;
                case 2:
                    pictureBox4.Image = Resource.Motor_brake_mode_switch_2_50x55;
                    pictureBox6.Image = Resource.Motor_brake_2_70x30;
                    pictureBox7.Image = Resource.Motor_brake_2_70x30;
                    break;
                default:
                    pictureBox4.Image = Resource.Motor_brake_mode_switch_0_50x55;
                    pictureBox6.Image = Resource.Motor_brake_1_70x30;
                    pictureBox7.Image = Resource.Motor_brake_1_70x30;
                    break;
            }
        }

        void parameterValueComponent0x2820Sub11_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null)
                return;
            if ((e.ParameterResult == null)
                || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            // Maps I2820:11 values 0 to 3 to the matching control switch picture; anything else
            // falls back to the picture for 0.
            switch (value)
            {
                case 0:
                    pictureBox5.Image = Resource.Motor_brake_control_switch_0_50x55;
                    break;
                case 1:
                    pictureBox5.Image = Resource.Motor_brake_control_switch_1_50x55;
                    break;
                case 2:
                    pictureBox5.Image = Resource.Motor_brake_control_switch_2_50x55;
                    break;
                case 3:
                    pictureBox5.Image = Resource.Motor_brake_control_switch_3_50x55;
                    break;
                default:
                    pictureBox5.Image = Resource.Motor_brake_control_switch_0_50x55;
                    break;
            }
        }

        void parameterValueComponent0x2870Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null)
                return;
            if ((e.ParameterResult == null)
                || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            //SBC
            if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(this.device, new IndexId(10468, 0)))
                return;

            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            // BitArray takes bits byte by byte from the least significant bit of each byte, so on
            // a little-endian machine index 19 is bit 19 of the value; 0x00080000 sets it and
            // selects the R2a image, otherwise R2b.
            BitArray ba = new BitArray(BitConverter.GetBytes(value));
            if (ba.Get(19) == true)
                pictureBox2.Image = Resource.Motor_brake_switch_R2a_70x30;
            else
                pictureBox2.Image = Resource.Motor_brake_switch_R2b_70x30;
        }

        private void parameterValueComponent0x28E4Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null)
                return;
            if ((e.ParameterResult == null)
                || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            //get value
            parameterValue0x28E4Sub0 = e.ParameterResult.ParameterValue;
            // Cached before the switch so safetyErrorMessageVisibility sees the new value.
            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);

            ledControl0x2870Sub3.Visible = true;
            // Values 1 to 4 choose bits 0 to 3 of I2870:3 for the LED; for example 3 shows bit 2,
            // and 0 or any other value hides the LED.
            switch(value)
            {
                case 1:
                    ledControl0x2870Sub3.BitIndex = 0;
                    break;
                case 2:
                    ledControl0x2870Sub3.BitIndex = 1;
                    break;
                case 3:
                    ledControl0x2870Sub3.BitIndex = 2;
                    break;
                case 4:
                    ledControl0x2870Sub3.BitIndex = 3;
                    break;
                default:
                    ledControl0x2870Sub3.Visible = false;
                    break;
            }
            safetyErrorMessageVisibility();
        }

        private void parameterValueComponent0x28E5Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            if (e == null)
                return;
            if ((e.ParameterResult == null)
                || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            //get  value
            parameterValue0x28E5Sub0 = e.ParameterResult.ParameterValue;
            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            // Only value 1 shows the LED, set to bit 25 of I2874:0 inverted; every other value
            // hides it.
            if (value == 1)
            {
                ledControl0x2874Sub0.Visible = true;
                ledControl0x2874Sub0.BitIndex = 25;
                ledControl0x2874Sub0.BitInverted = true;
            }
            else
            {
                ledControl0x2874Sub0.Visible = false;
            }
            safetyErrorMessageVisibility();

        }

        private void parameterValueComponent0x2820Sub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            if (e == null)
                return;
            if ((e.ParameterResult == null)
                || (e.ParameterResult.ParameterValue == null)
                || (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            //get  value
            parameterValue0x2820Sub5 = e.ParameterResult.ParameterValue;

            // I2820:5 has no control of its own to update here; its only effect is through the
            // safety error check.
            safetyErrorMessageVisibility();

        }

        void safetyErrorMessageVisibility()
        {
            // Hidden first, so every early return below leaves the panel hidden.
            pnlSafetyErrMsg.Visible = false;

            if (parameterValue0x2820Sub5 == null)
                return;

            // The panel shows only when I2820:5 is 1 and at least one of I28E4:0 and I28E5:0 is
            // known and nonzero; for example 1, 0 and 2 shows it, while 0, 3 and 3 keeps it
            // hidden.
            if (Convert.ToInt32(parameterValue0x2820Sub5.Value) == 1)
            {
                if (parameterValue0x28E4Sub0 != null)
                {
                    if (Convert.ToInt32(parameterValue0x28E4Sub0.Value) != 0)
                    {
                        //I28E4:0
                        pnlSafetyErrMsg.Visible = true;
                        return;
                    }
                }

                if (parameterValue0x28E5Sub0 != null)
                {
                    if (Convert.ToInt32(parameterValue0x28E5Sub0.Value) != 0)
                    {
                        //I28E5:0
                        pnlSafetyErrMsg.Visible = true;
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Navigates to the page id stored in the sender's Tag; a null sender, a sender that is not
        /// a LinkLabel, or a missing Tag does nothing.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
                return;
            LinkLabel linkLabel = sender as LinkLabel;
            if (linkLabel == null)
                return;
            if (linkLabel.Tag == null)
                return;
            this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }
        #endregion

        #region Check Digital Output Warning message
        private void digitalOutputWarningPanleVisibility()
        {
            // Hidden by default so it shows only after both cached values are known.
            panelDigitalOutputWarning.Visible = false;

            if (parameterValue0x2820Sub23 == null || parameterValue0x2634Sub2 == null)
                return;

            // Shown only for I2820:23 equal to 2 together with I2634:2 other than 115; for example
            // 2 and 0 shows it, 2 and 115 or 1 and 0 keep it hidden.
            if ((Convert.ToInt32(parameterValue0x2820Sub23.Value) == 2) && (Convert.ToInt32(parameterValue0x2634Sub2.Value) != 115))
                panelDigitalOutputWarning.Visible = true;            
        }

        private void parameterValueComponent0x2820Sub23_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null)
                return;
            // The null-conditional chain covers the same three null checks that the older handlers
            // above write out one by one.
            if (e.ParameterResult?.ParameterValue?.Value == null)
                return;
            if (e.ParameterResult.HasError || e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            // Stored before recomputing, so the warning reflects the newest value of this
            // parameter and the last cached value of I2634:2.
            parameterValue0x2820Sub23 = e.ParameterResult.ParameterValue;
            digitalOutputWarningPanleVisibility();
        }

        private void parameterValueComponent0x2634Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            if (e == null)
                return;
            if (e.ParameterResult?.ParameterValue?.Value == null)
                return;
            if (e.ParameterResult.HasError || e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            // Either handler may arrive first; the warning stays hidden until the other value has
            // also been cached.
            parameterValue0x2634Sub2 = e.ParameterResult.ParameterValue;
            digitalOutputWarningPanleVisibility();
        }


        #endregion
    }
}
