using System;
using System.Collections;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.ElectronicGearbox
{
    /// <summary>
    /// Implements the parameter dialog for signalflow
    /// </summary>
    public partial class Signalflow : ParameterDialogBase
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public Signalflow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the parameter dialog
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The parameter dialog description</param>
        /// <param name="container">The parent parameter dialog container</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            //initialize tags
            parameterControl0x5041Sub54.Tag = "PdIdElectronicGearboxTrimming_VelOffset";
            parameterControl0x5040Sub13.Tag = "PdIdElectronicGearboxInterface";
            parameterControl0x2DA4Sub5.Tag = "PdIdIoTerminals";
            parameterControl0x500BSub11.Tag = "PdIdApplicationFeedback";
            parameterControl0x5040Sub016.Tag = "PdIdElectronicGearboxInterface";
            parameterControl0x5021Sub152.Tag = "PdIdElectronicGearboxInterface";
            parameterControl0x5020Sub9.Tag = "PdIdIoTerminals";
            linkLabelVelocityOffset.Tag = "PdIdElectronicGearboxTrimming_VelOffset";
            // Only the clutching and virtual master links take their text from the display name of
            // their target. The other link labels keep their resource text.
            linkLabelClutching.Text = Defines.GetDisplayName("PdIdElectronicGearboxClutching");
            linkLabelClutching.Tag = "PdIdElectronicGearboxClutching";
            linkLabelVirtualMaster.Text = Defines.GetDisplayName("PdIdElectronicGearboxVirtualMaster");
            linkLabelVirtualMaster.Tag = "PdIdElectronicGearboxVirtualMaster";
            linkLabelTrimming.Tag = "PdIdElectronicGearboxTrimming_VelOffset";
            linkLabelAnalogInput1.Tag = "PdIdIoTerminals";

            // The lamp caption is the name of bit 31 of 0x5045:110, the same bit that
            // SetSwitchState uses to light the lamp.
            ledControlExtMaster.LabelText = Defines.GetParameterBitValueName(device, new IndexId(0x5045, 110), 31);

            ledControlExtMaster.SetToolTipText(Resource.TaElectronicGearboxLed0x5045Sub10Bit31);
        }

        /// <summary>
        /// Handles the LinkClicked event of the parameter controls.
        /// </summary>
        /// <param name="sender">The parameter control.</param>
        /// <param name="e">Event arguments.</param>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null) { return; }

            var parameterControl = sender as ParameterControl;

            if (parameterControl == null) { return; }
            if (parameterControl.Tag == null) { return; }

            // The Tag holds the id of the dialog to open, and a control without a Tag does nothing
            // when clicked. Several controls share a target; for example, three of them point at
            // PdIdElectronicGearboxInterface.
            ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
        }

        /// <summary>
        /// Handles the LinkClicked event of the link label.
        /// </summary>
        /// <param name="sender">The parameter control.</param>
        /// <param name="e">Event arguments.</param>
        private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null) { return; }

            var linkLabel = sender as System.Windows.Forms.LinkLabel;

            if (linkLabel == null) { return; }
            if (linkLabel.Tag == null) { return; }

            // The rule for the parameter controls applies here too: without a Tag there is no
            // navigation.
            ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        #region Parameter handling

        /// <summary>
        /// These hold the last verified raw values. SetSwitchState reads all three together, so
        /// each handler must store its value before it redraws.
        /// </summary>
        private uint parameterValue0x5040Sub10;

        private uint parameterValue0x603FSub0;

        private uint parameterValue0x5045Sub110;

        /// <summary>
        /// Redraws both switches, both clutches and the external master lamp from the three stored
        /// fields. Each field stays 0 until its first verified notification. Until then every bit
        /// reads false, pictureBox3 shows engaged_1 and pictureBox4 shows engaged_2.
        /// </summary>
        private void SetSwitchState()
        {
            // Logic AND gate 5040/10 Bit 24
            var bit32ArrayParameterValue0x5040Sub10 = new BitArray(BitConverter.GetBytes(parameterValue0x5040Sub10));
            // BitConverter.GetBytes gives the bytes in machine order, which is little-endian on
            // the Windows targets of .NET Framework. BitArray index 0 is the low bit of the first
            // byte, so Get(n) reads bit n of the value. Example: 0x01000000 sets only bit 24.
            var parameterValue0x5040Sub10Bit24 = bit32ArrayParameterValue0x5040Sub10.Get(24);

            // Switch position 5040/10 Bit 23
            var parameterValue0x5040Sub10Bit23 = bit32ArrayParameterValue0x5040Sub10.Get(23);

            // Switch position 5040/10 Bit 16
            var parameterValue0x5040Sub10Bit16 = bit32ArrayParameterValue0x5040Sub10.Get(16);

            // Clutch pos2/3
            var bit32ArrayParameterValue0x5045Sub110 = new BitArray(BitConverter.GetBytes(parameterValue0x5045Sub110));
            var parameterValue0x5045Sub110Bit31 = bit32ArrayParameterValue0x5045Sub110.Get(31);


            if (parameterValue0x5040Sub10Bit23)
            {
                pictureBoxSwitch1.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
            else
            {
                pictureBoxSwitch1.Image = Resource.Signal_flow_switch_La_70x55;
            }

            // Either condition selects the second clutch picture: bit 31 of 0x5045:110 set, or
            // 0x603F:0 exactly equal to 0x7304. The lamp has no ParameterId, so this is the only
            // place its state is set.
            if (parameterValue0x5045Sub110Bit31 || parameterValue0x603FSub0 == 0x7304)
            {
                pictureBox3.Image = Resource.Clutch_engaged_2_50x70;
                ledControlExtMaster.LedState = true;
            }
            else
            {
                pictureBox3.Image = Resource.Clutch_engaged_1_50x70;
                ledControlExtMaster.LedState = false;
            }


            if (parameterValue0x5040Sub10Bit24)
            {
                pictureBoxSwitch3.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
            else
            {
                pictureBoxSwitch3.Image = Resource.Signal_flow_switch_La_70x55;
            }

            // This check runs the other way round from the others: a set bit 16 shows engaged_1
            // and a clear bit shows engaged_2.
            if (parameterValue0x5040Sub10Bit16)
            {
                pictureBox4.Image = Resource.Clutch_engaged_1_50x70;
            }
            else
            {
                pictureBox4.Image = Resource.Clutch_engaged_2_50x70;
            }

        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent0x5040Sub10 control.
        /// </summary>
        /// <param name="sender">The control that raised the event.</param>
        /// <param name="e">The event data.</param>
        private void parameterValueComponent0x5040Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null) { return; }
            if (e.ParameterResult == null) { return; }
            if (e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }

            // If the parameter result has errors, do not update value and return immediatly.
            if (e.ParameterResult.HasError) { return; }

            // If the value is no current we must do nothing. Parameter is about to be updated.
            if (!e.ParameterResult.ParameterValue.IsVerified) { return; }

            // Convert.ToUInt32 throws for negative numbers, numbers above uint.MaxValue and
            // non-numeric strings. Such a value ends the handler with an exception and does not
            // skip quietly. The same holds for the other conversions below.
            var value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            // The value is stored before the redraw, so SetSwitchState already sees the new bits.
            parameterValue0x5040Sub10 = value;
            
            SetSwitchState();
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent0x5020Sub14 control.
        /// </summary>
        /// <param name="sender">The control that raised the event.</param>
        /// <param name="e">The event data.</param>
        private void parameterValueComponent0x5020Sub14_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null) { return; }
            if (e.ParameterResult == null) { return; }
            if (e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }

            // If the parameter result has errors, do not update value and return immediatly.
            if (e.ParameterResult.HasError) { return; }

            // If the value is no current we must do nothing. Parameter is about to be updated.
            if (!e.ParameterResult.ParameterValue.IsVerified) { return; }

            var value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            // Only the values 0 to 3 have a picture. Any other value leaves the previous image in
            // place. The value is not stored, because SetSwitchState does not use it.
            if (value == 0x00000000)
            {
                pictureBoxSwitch2.Image = Resource.Gearbox_switch_0_50x55;
            }
            else if (value == 0x00000001)
            {
                pictureBoxSwitch2.Image = Resource.Gearbox_switch_1_50x55;
            }
            else if (value == 0x00000002)
            {
                pictureBoxSwitch2.Image = Resource.Gearbox_switch_2_50x55;
            }
            else if (value == 0x00000003)
            {
                pictureBoxSwitch2.Image = Resource.Gearbox_switch_3_50x55;
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent0x5045Sub10 control.
        /// </summary>
        /// <param name="sender">The control that raised the event.</param>
        /// <param name="e">The event data.</param>
        private void parameterValueComponent0x5045Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null) { return; }
            if (e.ParameterResult == null) { return; }
            if (e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }

            // If the parameter result has errors, do not update value and return immediatly.
            if (e.ParameterResult.HasError) { return; }

            // If the value is no current we must do nothing. Parameter is about to be updated.
            if (!e.ParameterResult.ParameterValue.IsVerified) { return; }

            // This handler keeps no value of its own. It only redraws from the fields stored by
            // the other handlers.
            SetSwitchState();
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent0x603FSub0 control.
        /// </summary>
        /// <param name="sender">The control that raised the event.</param>
        /// <param name="e">The event data.</param>
        private void parameterValueComponent0x603FSub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null) { return; }
            if (e.ParameterResult == null) { return; }
            if (e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }

            // If the parameter result has errors, do not update value and return immediatly.
            if (e.ParameterResult.HasError) { return; }

            // If the value is no current we must do nothing. Parameter is about to be updated.
            if (!e.ParameterResult.ParameterValue.IsVerified) { return; }

            var value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            parameterValue0x603FSub0 = value;
            SetSwitchState();
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent0x5045Sub110 control.
        /// </summary>
        /// <param name="sender">The control that raised the event.</param>
        /// <param name="e">The event data.</param>
        private void parameterValueComponent0x5045Sub110_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null) { return; }
            if (e.ParameterResult == null) { return; }
            if (e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }

            // If the parameter result has errors, do not update value and return immediatly.
            if (e.ParameterResult.HasError) { return; }

            // If the value is no current we must do nothing. Parameter is about to be updated.
            if (!e.ParameterResult.ParameterValue.IsVerified) { return; }

            var value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            parameterValue0x5045Sub110 = value;

            SetSwitchState();
        }
        #endregion Parameter handling
    }
}
