/*
 * Shows the speed-control parameters of a device, links to related dialogs, and two switch
 * diagrams whose pictures follow live parameter values. Initialize sets up the navigation bar and
 * stores a target dialog id in the Tag of each link. The two click handlers pass that Tag to the
 * container's NavigateTo. Four value components report results for their parameters; each handler
 * caches a verified value in a uint field and calls SetSwitchState. SetSwitchState reads single
 * bits from those cached fields and picks the gearbox picture, the switch LED and the torque-limit
 * picture.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    public partial class SpeedControl : ParameterDialogBase
    {
        /// <summary>
        /// Last verified value of each monitored parameter, shared by the handlers and
        /// SetSwitchState; a parameter that has not reported yet counts as 0, so all its bits read
        /// as clear.
        /// </summary>
        private uint parameterValue0x5030Sub3 = 0;
        private uint parameterValue0x5030Sub10 = 0;
        private uint parameterValue0x5030Sub110 = 0;
        private uint parameterValue0x500ASub5 = 0;
        public SpeedControl()
        {
            this.InitializeComponent();
            // The torque-limitation panel starts collapsed every time the control is built.
            expandablePanelExternalTorqueLimitation.IsExpanded = false;
        }
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            navigationControl1.Initialize(device, container, "PdIdTechnologyApplicationSpeedControl", new Defines().GetMainDialogs(device));

            // Widen the control when the navigation bar is wider, keeping a 10 pixel margin, and
            // raise MinimumSize so it cannot shrink back; for example, a 1300 wide bar on a 1210
            // wide control gives a width of 1310.
            if (navigationControl1.Width > this.Width)
            {
                base.Width = navigationControl1.Width + 10;
                this.MinimumSize = base.Size;
            }

            // Text is the display name of a dialog id, and Tag keeps the raw id that
            // linkLabel_LinkClicked navigates to.
            this.linkLabelInterface.Text = Defines.GetDisplayName("PdIdSpeedInterface");
            this.linkLabelInterface.Tag = "PdIdSpeedInterface";

            this.linkLabelSystembus.Text = Defines.GetDisplayName("PdIdSystembus");
            this.linkLabelSystembus.Tag = "PdIdSystembus";

            this.linkLabelSignalflow.Text = Defines.GetDisplayName("PdIdSpeedSignalFlow");
            this.linkLabelSignalflow.Tag = "PdIdSpeedSignalFlow";

            this.linkLabelProfiles.Text = Defines.GetDisplayName("PdIdSpeedProfiles");
            this.linkLabelProfiles.Tag = "PdIdSpeedProfiles";

            this.linkLabelManualJog.Text = Defines.GetDisplayName("PdIdManualJog");
            this.linkLabelManualJog.Tag = "PdIdManualJog";

            // The quick-stop text comes from Resource, not Defines; the halt link gets only a Tag,
            // so its text stays as the resource file set it.
            this.linkLabelQSP.Tag = "PdIdQuickStop";
            this.linkLabelQSP.Text = Resource.PdIdQuickStop;

            this.linkLabelHalt.Tag = "PdIdBasicMotion";

            // Parameter controls with LinkEnabled navigate through parameterControl_LinkClicked
            // using these Tags.
            this.parameterControl0x500ASub128.Tag = "PdIdLimits";
            this.parameterControl0x500ASub129.Tag = "PdIdLimits";
            this.parameterControl0x5030Sub17.Tag = "PdIdLimits";

            // This assignment replaces the one above, so clicking parameterControl0x5030Sub17
            // opens PdIdSpeedInterface.
            this.parameterControl0x5030Sub17.Tag = "PdIdSpeedInterface";
            this.parameterControl0x6076Sub0.Tag = "PdIdMotor";
        }
        /// <summary>
        /// Shared by every link label; a null sender, a sender that is not a LinkLabel, or a
        /// missing Tag does nothing.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            LinkLabel linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }
            if (linkLabel.Tag == null)
            {
                return;
            }
            base.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }
        /// <summary>
        /// Same pattern for parameter controls; only the Tag decides the target dialog.
        /// </summary>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            ParameterControl parameterControl = sender as ParameterControl;
            if (parameterControl == null)
            {
                return;
            }
            if (parameterControl.Tag == null)
            {
                return;
            }
            base.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
        }
        /// <summary>
        /// Errored or unverified results return early, so the cached value and the pictures keep
        /// the last good reading.
        /// </summary>
        private void parameterValueComponent0x5030Sub3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }
            // Convert.ToUInt32 throws OverflowException for a negative number.
            uint parameterValue = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5030Sub3 = parameterValue;
            this.SetSwitchState();
        }
        private void parameterValueComponent0x5030Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }
            uint parameterValue = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5030Sub10 = parameterValue;
            this.SetSwitchState();
        }
        private void parameterValueComponent0x5030Sub110_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }
            uint parameterValue = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5030Sub110 = parameterValue;
            this.SetSwitchState();
        }
        private void parameterValueComponent0x500ASub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Only this handler checks for nulls; a missing value leaves the cache and pictures
            // unchanged.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }
            this.parameterValue0x500ASub5 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.SetSwitchState();
        }
        private void SetSwitchState()
        {
            // BitConverter gives the bytes in machine order and BitArray counts bit 0 as the
            // lowest bit of the first byte, so on little-endian machines Get(n) is bit n of the
            // value; for example, 0x2000 sets only bit 13.
            BitArray bits0x500ASub5 = new BitArray(BitConverter.GetBytes(this.parameterValue0x500ASub5));
            bool bit13 = bits0x500ASub5.Get(13);
            bool bit21 = bits0x500ASub5.Get(21);
            BitArray bits0x5030Sub110 = new BitArray(BitConverter.GetBytes(this.parameterValue0x5030Sub110));
            bool bit8 = bits0x5030Sub110.Get(8);
            BitArray bits0x5030Sub10 = new BitArray(BitConverter.GetBytes(this.parameterValue0x5030Sub10));
            bool bit31 = bits0x5030Sub10.Get(31);

            // Order sets priority: bit 13 of 500A:5, then bit 8 of 5030:110, then bit 21 of
            // 500A:5. For example, 500A:5 = 0x00202000 has bits 13 and 21 set and shows switch 3.
            // The LED is on whenever any of the three bits is set.
            if (bit13)
            {
                this.pictureBox4wayControl.Image = Resource.Gearbox_switch_3_50x55;
                ledControlSwitch.LedState = true;
            }
            else if (bit8)
            {
                this.pictureBox4wayControl.Image = Resource.Gearbox_switch_2_50x55;
                ledControlSwitch.LedState = true;
            }
            else if (bit21)
            {
                this.pictureBox4wayControl.Image = Resource.Gearbox_switch_1_50x55;
                ledControlSwitch.LedState = true;
            }
            else
            {
                this.pictureBox4wayControl.Image = Resource.Gearbox_switch_0_50x55;
                ledControlSwitch.LedState = false;
            }

            // The picture is chosen by 5030:3 (0, 1 or 2) and bit 31 of 5030:10; for example, 1
            // and 0x80000000 give Torque_limit_switch_1_1. A value of 3 or more matches no branch
            // and leaves the current picture.
            if (this.parameterValue0x5030Sub3 == 0 && bit31 == false)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_0_0_105x105;
            }
            else if (this.parameterValue0x5030Sub3 == 0 && bit31 == true)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_0_1_105x105;
            }
            else if (this.parameterValue0x5030Sub3 == 1 && bit31 == false)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_1_0_105x105;
            }
            else if (this.parameterValue0x5030Sub3 == 1 && bit31 == true)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_1_1_105x105;
            }
            else if (this.parameterValue0x5030Sub3 == 2 && bit31 == false)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_2_0_105x105;
            }
            else if (this.parameterValue0x5030Sub3 == 2 && bit31 == true)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_2_1_105x105;
            }
        }
    }
}
