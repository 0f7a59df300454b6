/*
 * Shows live device parameters on a diameter calculation diagram and redraws its signal-flow
 * switch pictures from the values the device reports. Initialize sets the link label texts and
 * puts a navigation id in the Tag of the link labels and four parameter controls; the two click
 * handlers pass that Tag string to the dialog container's NavigateTo. The value-component handlers
 * drop results that are null, report an error or are not verified. Three of them map 0 or 1
 * straight to a picture, while the 5050:10 and 5050:110 handlers store their value in a field and
 * call SetSwitchState, which redraws three pictures from bits of both stored values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer
{
    public partial class DiameterCalculationDancer : ParameterDialogBase
    {

        #region private Attributes
        /// <summary>
        /// Last accepted value of 5050:10, kept so SetSwitchState can combine it with 5050:110; it
        /// stays 0 until the first accepted notification, so all its bits read false until then.
        /// </summary>
        uint parameterValue0x5050Sub10;
        uint parameterValue0x5050Sub110;
        #endregion

        public DiameterCalculationDancer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Base initialization runs first, so the ParameterDialogContainer used by the click
        /// handlers is in place before any navigation.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            linkLabelInterface.Text = Defines.GetDisplayName("PdIdWinderInterface");
            linkLabelInterface.Tag = "PdIdWinderInterface";
            linkLabelAdaptationCurve.Text = Defines.GetDisplayName("PdIdWinderDiameterAdaptation");
            linkLabelAdaptationCurve.Tag = "PdIdWinderDiameterAdaptation";

            // These Tags are the navigation targets for the controls whose LinkClicked the
            // designer wires to parameterControl_LinkClicked.
            this.parameterControl0x2DA4Sub5.Tag = "PdIdIoTerminals";
            this.parameterControl0x500BSub11.Tag = "PdIdApplicationFeedback";
            this.parameterControl0x5051Sub33.Tag = "PdIdWinderDancerSignalFlow";
            this.parameterControl0x5052Sub200.Tag = "PdIdWinderDancerPosition";
        }
        //Navigation
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Shared by both link labels; a click leads nowhere if the sender is not a LinkLabel
            // or has no Tag.
            if (sender == null)
                return;

            LinkLabel linkLabel = sender as LinkLabel;
            if (linkLabel == null)
                return;

            if (linkLabel.Tag == null)
                return;

            base.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
                return;

            ParameterControl parameterControl = sender as ParameterControl;
            if (parameterControl == null)
                return;

            if (parameterControl.Tag == null)
                return;

            base.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
        }
        //Graphic
        private void parameterValueComponent0x5051Sub65_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            // Only a value that is present, error-free and verified may change the picture.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;

            if (e.ParameterResult.HasError)
                return;

            if (!e.ParameterResult.ParameterValue.IsVerified)
                return;
            
            // Convert.ToUInt32 throws for a value that is negative or too large for a uint.
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            // Values other than 0 and 1 leave the current picture as it is.
            if (value == 0)
            {
                this.pictureBox5.Image = Resource.Signal_flow_switch_La_70x55;  
            }
            else if (value == 1)
            {
                this.pictureBox5.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
        }

        private void parameterValueComponent0x5020Sub22_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;

            if (e.ParameterResult.HasError)
                return;

            if (!e.ParameterResult.ParameterValue.IsVerified)
                return;
            
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            if (value == 0)
            {
                this.pictureBox4.Image = Resource.Signal_flow_switch_La_70x55;  
            }
            else if (value == 1)
            {
                this.pictureBox4.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
        }

        /// <summary>
        /// Same checks as the other handlers, but the mapping is reversed: 0 shows Lb and 1 shows
        /// La.
        /// </summary>
        private void parameterValueComponent0x5051Sub69_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;

            if (e.ParameterResult.HasError)
                return;

            if (!e.ParameterResult.ParameterValue.IsVerified)
                return;
            
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            if (value == 0)
            {
                this.pictureBox3.Image = Resource.Signal_flow_switch_Lb_70x55;  
            }
            else if (value == 1)
            {
                this.pictureBox3.Image = Resource.Signal_flow_switch_La_70x55;
            }
        }

        /// <summary>
        /// Called after either bit-field value changes, so a redraw always uses the latest stored
        /// value of both parameters.
        /// </summary>
        private void SetSwitchState()
        {
            // BitConverter.GetBytes yields four bytes in machine byte order; on a little-endian
            // machine BitArray index n is numeric bit n, so 0x00400000 gives Get(22) true.
            BitArray BaValue0x5050Sub10 = new BitArray(BitConverter.GetBytes(parameterValue0x5050Sub10));

            BitArray BaValue0x5050Sub110 = new BitArray(BitConverter.GetBytes(parameterValue0x5050Sub110));
  
            //pictures to 5050:10.22  -->  Switch S1
            bool value0x5050Sub10Bit22 = BaValue0x5050Sub10.Get(22);
            //pictures to 5050:110.21 and 17 -->  Switch S2.a and S2.b
            bool value0x5050Sub110Bit17 = BaValue0x5050Sub110.Get(17);
            bool value0x5050Sub110Bit21 = BaValue0x5050Sub110.Get(21);

            // Bit 22 of 5050:10 set shows La in pictureBox2, clear shows Lb.
            if (!value0x5050Sub10Bit22)
            {
                this.pictureBox2.Image = Resource.Signal_flow_switch_Lb_70x55;  
            }
            else if (value0x5050Sub10Bit22)
            {
                this.pictureBox2.Image = Resource.Signal_flow_switch_La_70x55;
            }

            // Bit 17 of 5050:110 chooses pictureBox7 the same way: set is La, clear is Lb.
            if (!value0x5050Sub110Bit17)
            {
                this.pictureBox7.Image = Resource.Signal_flow_switch_Lb_70x55;  
            }
            else if (value0x5050Sub110Bit17)
            {
                this.pictureBox7.Image = Resource.Signal_flow_switch_La_70x55;
            }

            // Bit 21 of 5050:110 chooses between the two 70x30 pictures, R2a when set and R2b when
            // clear.
            if (!value0x5050Sub110Bit21)
            {
                this.pictureBox6.Image = Resource.Signal_flow_switch_R2b_70x30;  
            }
            else if (value0x5050Sub110Bit21)
            {
                this.pictureBox6.Image = Resource.Signal_flow_switch_R2a_70x30;
            }
        }

        private void parameterValueComponent0x5050Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;

            if (e.ParameterResult.HasError)
                return;

            if (!e.ParameterResult.ParameterValue.IsVerified)
                return;
            
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            // The value is stored before the redraw because SetSwitchState reads only the fields;
            // if 5050:110 has not arrived yet, its bits still read as 0.
            parameterValue0x5050Sub10 = value;

            SetSwitchState();
        }

        private void parameterValueComponent0x5050Sub110_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {

            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;

            if (e.ParameterResult.HasError)
                return;

            if (!e.ParameterResult.ParameterValue.IsVerified)
                return;
            
            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            // Stored for the same reason as 5050:10; bits 17 and 21 of this value feed the
            // pictures.
            parameterValue0x5050Sub110 = value;

            SetSwitchState();
        }
    }
}
