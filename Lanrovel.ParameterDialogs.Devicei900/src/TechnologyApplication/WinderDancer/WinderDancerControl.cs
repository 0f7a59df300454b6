/*
 * Shows the winder dancer page of parameter and status controls and lets the user jump from it to
 * related dialogs. Two parameter notifications feed a status picture and two LEDs. Initialize sets
 * up the navigator and gives each link label a navigation id in its Tag and a display text, and
 * the shared click handler passes that Tag to the dialog container. Each notification handler
 * caches the verified value in its own field and then calls SetSwitchState, which reads both
 * cached fields, so whichever value arrives last triggers a redraw from the latest pair.
 */
using System;
using System.Collections;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer
{
    /// <summary>
    /// ParameterDialog for WinderDancer
    /// </summary>
    public partial class WinderDancerControl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        /// <summary>
        /// Last verified value of I5050:110, read bit by bit in SetSwitchState; it stays 0 until
        /// the first good notification arrives.
        /// </summary>
        private uint parameterValue0x5050Sub110;
        /// <summary>
        /// Last verified value of I5051:1, which SetSwitchState compares against 80; it stays 0
        /// until the first good notification.
        /// </summary>
        private uint parameterValue0x5051Sub1;

        /// <summary>
        /// Initializes a new instance of the <see cref="WinderDancerControl"/> class. 
        /// </summary>
        public WinderDancerControl()
        {
            // Creates the child controls and subscribes the notification and link handlers, so it
            // must run before Initialize touches any of these controls.
            InitializeComponent();
        }

        /// <summary> 
        /// Initializes dialog.
        /// </summary>
        /// <param name="device">Device for which dialog is initialized</param>
        /// <param name="description">describerfile for this dialog</param>
        /// <param name="container">dialog container in which dialog is displayed</param>
        public override void Initialize(Model.Device.IDevice device, Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description, Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            
            //initialize devicespecific navigator
            this.navigationControl1.Initialize(device, container, "PdIdTechnologyApplicationWinderDancer", new Defines().GetMainDialogs(device));
            
            //set the dialog width
            if (this.navigationControl1.Width > this.Width)
            {
                // Widens the dialog to the navigator width plus a 10 pixel margin and fixes that
                // as the minimum size; for example, a 700 wide dialog with an 800 wide navigator
                // becomes 810.
                this.Width = this.navigationControl1.Width + 10;
                this.MinimumSize = this.Size;
            }
            
            this.linkLabelInterface.Text = Defines.GetDisplayName("PdIdWinderInterface");
            // The Tag holds the navigation id that linkLabel_LinkClicked passes on, and the Text
            // holds its display name.
            this.linkLabelInterface.Tag = "PdIdWinderInterface";
            
            this.linkLabelSystembus.Text = Defines.GetDisplayName("PdIdSystembus");
            this.linkLabelSystembus.Tag = "PdIdSystembus";
            
            this.linkLabelSignalflow.Text = Defines.GetDisplayName("PdIdWinderDancerSignalFlow");
            this.linkLabelSignalflow.Tag = "PdIdWinderDancerSignalFlow";
            
            this.linkLabelManualJog.Text = Defines.GetDisplayName("PdIdWinderJog");
            this.linkLabelManualJog.Tag = "PdIdWinderJog";
            
            this.linkLabelQSP.Tag = "PdIdQuickStop";
            // Unlike the other labels, this text comes from the resource string rather than
            // Defines.GetDisplayName.
            this.linkLabelQSP.Text = Lanrovel.ParameterDialogs.Devicei900.Resource.PdIdQuickStop;
            
            // Only the Tag is set here, so the label keeps the text applied from resources in
            // InitializeComponent.
            this.linkLabelHalt.Tag = "PdIdBasicMotion";
            
            //control commissioning
            this.linkLabelDancerPos.Tag = "PdIdWinderDancerPosition";
            this.linkLabelDancerPos.Text = Defines.GetDisplayName("PdIdWinderDancerPosition");
            
            this.linkLabelDancerCtrl.Tag = "PdIdWinderDancerClosedLoopControl";
            this.linkLabelDancerCtrl.Text = Defines.GetDisplayName("PdIdWinderDancerClosedLoopControl");
            
            this.linkLabelDiameterCalc.Tag = "PdIdWinderDancerDiameterCalculation";
            this.linkLabelDiameterCalc.Text = Defines.GetDisplayName("PdIdWinderDancerDiameterCalculation");
            
            //Setup
            this.linkLabelAccCompensation.Tag = "PdIdWinderAcceleration";
            this.linkLabelAccCompensation.Text = Defines.GetDisplayName("PdIdWinderAcceleration");
            // The inertia and diameter labels also receive only a Tag, so their resource text
            // stays.
            this.linkLabelInertia.Tag = "PdIdWinderInertia";
            this.linkLabelDiameter.Tag = "PdIdWinderDancerDiameterIdentification";
            
            this.linkLabelMonitoring.Text = Defines.GetDisplayName("PdIdWinderDancerMonitoring");
            this.linkLabelMonitoring.Tag = "PdIdWinderDancerMonitoring";
            
            this.linkLabelVelGain.Tag = "PdIdWinderSpeedControl";
            this.linkLabelVelGain.Text = Defines.GetDisplayName("PdIdWinderSpeedControl");
            
            //set dynamsic tooltip text
            ledControl0x5051Sub1.TooltipText = Lanrovel.ParameterDialogs.Devicei900.Resource.TooltipIdentMInertia;
        }

        #region Subroutine

        private void parameterValueComponent0x5050Sub110_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            // Errored or unverified results return early, so the cached field keeps its last good
            // value and the display is left unchanged.
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }
            // Convert.ToUInt32 throws if the value is negative or too large for a uint.
            uint state = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5050Sub110 = state;

            SetSwitchState();
        }

        private void SetSwitchState()
        {
            // BitConverter.GetBytes produces the four bytes in machine byte order, so on
            // little-endian hardware BitArray index n is bit n of the value.
            BitArray b = new BitArray(BitConverter.GetBytes(this.parameterValue0x5050Sub110));
            bool bitIs5 = b.Get(5);
            bool bitIs6 = b.Get(6);
            bool bitIs8 = b.Get(8);
            // The checks run in priority order: bit 5, then bit 8, then bit 6, then I5051:1 equal
            // to 80. For example, 0x120 sets bits 5 and 8, and bit 5 wins. The switch LED is off
            // only when none of these holds.
            if (bitIs5 == true)
            {
                this.pictureBox1.Image = Resource.Table_positioning_switch_3_50x55;
                this.ledControlSwitch.LedState = true;
            }
            else if (bitIs8 == true)
            {
                this.pictureBox1.Image = Resource.Table_positioning_switch_2_50x55;
                this.ledControlSwitch.LedState = true;
            }
            else if (bitIs6 == true)
            {
                this.pictureBox1.Image = Resource.Table_positioning_switch_0_50x55;
                this.ledControlSwitch.LedState = true;
            }
            else if (this.parameterValue0x5051Sub1 == 80)
            {
                this.pictureBox1.Image = Resource.Table_positioning_switch_4_50x55;
                this.ledControlSwitch.LedState = true;
            }
            else
            {
                this.pictureBox1.Image = Resource.Table_positioning_switch_1_50x55;
                this.ledControlSwitch.LedState = false;
            }
            // This LED follows only I5051:1 and ignores the status bits.
            if (this.parameterValue0x5051Sub1 == 80)
            {
                this.ledControl0x5051Sub1.LedState = true;
            }
            else
            {
                this.ledControl0x5051Sub1.LedState = false;
            }
        }

        /// <summary>
        /// One handler serves every link label. Labels without a Tag, or senders that are not
        /// LinkLabels, are ignored silently.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            System.Windows.Forms.LinkLabel lnkLable = sender as System.Windows.Forms.LinkLabel;
            if (lnkLable == null)
            {
                return;
            }

            if (lnkLable.Tag == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(lnkLable.Tag.ToString());
        }

        #endregion

        /// <summary>
        /// Works the same way as the I5050:110 handler but caches I5051:1. Because SetSwitchState
        /// reads both fields, the picture is recomputed here too.
        /// </summary>
        private void parameterValueComponent0x5051Sub1_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }
            uint state = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5051Sub1 = state;

            SetSwitchState();
        }
    }
}
