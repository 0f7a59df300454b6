/*
 * Shows the electronic gearbox page of a device parameter dialog and keeps its images and computed
 * text in step with live parameter values. Each value component set up by the designer raises a
 * result event; its handler drops results that are null, failed or unverified, stores the value in
 * a field, then calls SetSwitchState or Calculation. Those two methods redraw from all stored
 * fields together, so one new value is combined with the last known values of the others, which
 * stay at zero until their first verified result. Link labels and linkable parameter controls
 * carry a dialog id in Tag, set by Initialize, which the click handlers hand to the container's
 * NavigateTo.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.ElectronicGearbox
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
    using Lanrovel.Gui.Common;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    public partial class ElectronicGearboxControl : ParameterDialogBase
    {
        /// <summary>
        /// Raw bits of parameter 5040:110; SetSwitchState reads only bit 8 of it.
        /// </summary>
        private uint parameterValue0x5040Sub110;
        /// <summary>
        /// Raw bits of parameter 500A:5; SetSwitchState reads bits 13 and 21 of it.
        /// </summary>
        private uint parameterValue0x500ASub5;

        /// <summary>
        /// Dividend and divisor of the unit coupling stretch factor (5041:20 / 5041:21).
        /// </summary>
        private double parameterValue0x5041Sub20;
        private double parameterValue0x5041Sub21;
        /// <summary>
        /// Dividend and divisor of the over cycle length stretch factor (500A:31 / 500C:31).
        /// </summary>
        private double parameterValue0x500ASub31;
        private double parameterValue0x500CSub31;

        /// <summary>
        /// Picks the torque limit image in Calculation; only 0, 1 and 2 have an image.
        /// </summary>
        private int parameterValue0x5040Sub3;
        /// <summary>
        /// Signed copy of 5040:10; Calculation reinterprets it as unsigned and reads bit 22.
        /// </summary>
        private int parameterValue0x5040Sub10;

        /// <summary>
        /// Starts as Unknown, the enum's first member, so Calculation hides the stretch factor box
        /// until 5041:30 reports 0 or 1.
        /// </summary>
        private StretchFactorTypes stretchFactorType;

        #region Ctor

        public ElectronicGearboxControl()
        {
            this.InitializeComponent();
            // The torque limitation panel opens collapsed; the user expands it to its
            // ExpandedHeight.
            this.expandablePanelExternalTorqueLimitation.IsExpanded = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must run before any link is clicked, since the click handlers ignore controls whose Tag
        /// is still null.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base call runs first; the navigation control below reads the container it was
            // given.
            base.Initialize(device, description, container);

            this.navigationControl1.Initialize(device, container, "PdIdTechnologyApplicationElectronicGearbox", new Defines().GetMainDialogs(device));
            // Grows the page so the navigation bar fits: a bar 900 wide on a page 800 wide gives
            // width 910, and MinimumSize then stops the page shrinking below that.
            if (this.navigationControl1.Width > this.Width)
            {
                this.Width = this.navigationControl1.Width + 10;
                this.MinimumSize = this.Size;
            }

            // Text is the display name of the target dialog and Tag is its id, which
            // linkLabel1_LinkClicked passes to NavigateTo.
            this.linkLabelSystembus.Text = Defines.GetDisplayName("PdIdSystembus");
            this.linkLabelSystembus.Tag = "PdIdSystembus";

            // Both system bus links lead to the same dialog.
            this.linkLabelSystembus2.Text = Defines.GetDisplayName("PdIdSystembus");
            this.linkLabelSystembus2.Tag = "PdIdSystembus";

            this.linkLabelFeedback.Text = Defines.GetDisplayName("PdIdApplicationFeedback");
            this.linkLabelFeedback.Tag = "PdIdApplicationFeedback";

            this.linkLabelVirtualMaster.Text = Defines.GetDisplayName("PdIdElectronicGearboxVirtualMaster");
            this.linkLabelVirtualMaster.Tag = "PdIdElectronicGearboxVirtualMaster";

            // Only Tag is set here, so this link keeps the text given by the designer resources;
            // the same holds for the analog input and halt links.
            this.linkLabelOffset.Tag = "PdIdElectronicGearboxTrimming_VelOffset";

            this.linkLabelAnalogInput1.Tag = "PdIdIoTerminals";

            this.linkLabelManualJog.Text = Defines.GetDisplayName("PdIdManualJog");
            this.linkLabelManualJog.Tag = "PdIdManualJog";

            this.linkLabelInterface.Text = Defines.GetDisplayName("PdIdElectronicGearboxInterface");
            this.linkLabelInterface.Tag = "PdIdElectronicGearboxInterface";

            this.linkLabelStop.Tag = "PdIdQuickStop";
            // The label text comes from this assembly's resources instead of
            // Defines.GetDisplayName.
            this.linkLabelStop.Text = Resource.PdIdQuickStop;

            this.linkLabelHalt.Tag = "PdIdBasicMotion";

            this.linkLabelSignalFlow.Text = Defines.GetDisplayName("PdIdElectronicGearboxSignalFlow");
            this.linkLabelSignalFlow.Tag = "PdIdElectronicGearboxSignalFlow";

            this.linkLabelCluching.Text = Defines.GetDisplayName("PdIdElectronicGearboxClutching");
            this.linkLabelCluching.Tag = "PdIdElectronicGearboxClutching";

            // Tags for the parameter controls with LinkEnabled, read by
            // parameterControl_LinkClicked.
            this.parameterControl0x2DA4Sub5.Tag = "PdIdIoTerminals";

            this.parameterControl0x5040Sub17.Tag = "PdIdElectronicGearboxClutching";

            this.parameterControl0x500ASub128.Tag = "PdIdLimits";
            this.parameterControl0x500ASub129.Tag = "PdIdLimits";
        }

        #endregion

        #region EventHandling

        /// <summary>
        /// Turns the value of 5020:14 into the gearbox switch image in pictureBox2.
        /// </summary>
        private void parameterValueComponent0x5020Sub2_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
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

            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

            // Values 0 to 3 each pick one image; any other value leaves the current image in
            // place.
            if (value == 0)
            {
                this.pictureBox2.Image = Resource.Gearbox_switch_0_50x55;
                return;
            }

            if (value == 1)
            {
                this.pictureBox2.Image = Resource.Gearbox_switch_1_50x55;
                return;
            }

            if (value == 2)
            {
                this.pictureBox2.Image = Resource.Gearbox_switch_2_50x55;
                return;
            }

            if (value == 3)
            {
                this.pictureBox2.Image = Resource.Gearbox_switch_3_50x55;
                return;
            }
        }

        /// <summary>
        /// Shows which gearbox switch is active from the stored 5040:110 and 500A:5 values and
        /// lights ledControlSwitch when any is.
        /// </summary>
        private void SetSwitchState()
        {
            // BitConverter yields the bytes low byte first on little-endian hosts, so BitArray
            // index n is bit n of the value, e.g. 0x100 sets index 8.
            BitArray ba110 = new BitArray(BitConverter.GetBytes(this.parameterValue0x5040Sub110));
            bool switch2Active = ba110.Get(8);

            BitArray ba26 = new BitArray(BitConverter.GetBytes(this.parameterValue0x500ASub5));
            bool switch3Active = ba26.Get(13);
            bool switch1Active = ba26.Get(21);

            // Priority is switch 3, then 2, then 1: with 5040:110 = 0x100 and 500A:5 = 0x2000 both
            // bits 8 and 13 are set, and image 3 wins.
            if (switch3Active)
            {
                this.pictureBox3.Image = Resource.Gearbox_switch_3_50x55;
                this.ledControlSwitch.LedState = true;
            }
            else if (switch2Active)
            {
                this.pictureBox3.Image = Resource.Gearbox_switch_2_50x55;
                this.ledControlSwitch.LedState = true;
            }
            else if (switch1Active)
            {
                this.pictureBox3.Image = Resource.Gearbox_switch_1_50x55;
                this.ledControlSwitch.LedState = true;
            }
            else
            {
                // No bit set gives switch 0 and turns the LED off.
                this.pictureBox3.Image = Resource.Gearbox_switch_0_50x55;
                this.ledControlSwitch.LedState = false;
            }
        }

        /// <summary>
        /// Stores 5040:110 and redraws the switch together with the last stored 500A:5.
        /// </summary>
        private void parameterValueComponent0x5040Sub110_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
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

            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5040Sub110 = value;

            this.SetSwitchState();
        }

        /// <summary>
        /// Shared by all link labels; each label's Tag holds the dialog id to open, and a label
        /// without Tag does nothing.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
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
            this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        /// <summary>
        /// Shared by the linkable parameter controls, with the same Tag rule as
        /// linkLabel1_LinkClicked.
        /// </summary>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ParameterControl paramControl = sender as ParameterControl;
            if (paramControl == null)
            {
                return;
            }
            if (paramControl.Tag == null)
            {
                return;
            }
            this.ParameterDialogContainer.NavigateTo(paramControl.Tag.ToString());
        }

        /// <summary>
        /// Stores 500A:5 and redraws the switch together with the last stored 5040:110.
        /// </summary>
        private void parameterValueComponent0x500ASub5_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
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

            uint value = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x500ASub5 = value;

            this.SetSwitchState();
        }

        /// <summary>
        /// Takes the stretch factor mode from 5041:30 and colours the stretch factor box by the
        /// result's data source.
        /// </summary>
        private void parameterValueComponent0x5041Sub30_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
        {
            // Colour and text are reset on every notification that carries a result, before the
            // value checks below. A read error or a non-read-only value clears the text. A device
            // read-only value keeps the previous text until Calculation rewrites it.
            if (e == null || e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                this.textBoxStretchFactor.BackColor = Colors.ReadError;
                this.textBoxStretchFactor.Text = string.Empty;
            }
            else
            {
                if (e.ParameterResult.DataSource == ParameterValueDataSource.DeviceReadOnlyValue)
                {
                    this.textBoxStretchFactor.BackColor = Colors.DeviceReadOnlyValue;
                }
                else
                {
                    this.textBoxStretchFactor.BackColor = SystemColors.Control;
                    this.textBoxStretchFactor.Text = string.Empty;
                }
            }

            // After the colour step, only a present, error free and verified value goes on to
            // change the mode.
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

            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            // 0 selects unit coupling, 1 over cycle length; any other value gives Unknown, which
            // hides the box.
            switch (value)
            {
                case 0:
                    {
                        this.stretchFactorType = StretchFactorTypes.UnitCoupling;
                        break;
                    }

                case 1:
                    {
                        this.stretchFactorType = StretchFactorTypes.OverCycleLength;
                        break;
                    }

                default:
                    {
                        this.stretchFactorType = StretchFactorTypes.Unknown;
                        break;
                    }
            }

            // Recomputes at once so the box shows the ratio of the newly chosen mode.
            this.Calculation();
        }

        /// <summary>
        /// Stores the unit coupling dividend and recomputes.
        /// </summary>
        private void parameterValueComponent0x5041Sub20_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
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

            double value = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5041Sub20 = value;

            this.Calculation();
        }

        /// <summary>
        /// Stores the unit coupling divisor and recomputes.
        /// </summary>
        private void parameterValueComponent0x5041Sub21_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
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

            double value = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5041Sub21 = value;

            this.Calculation();
        }

        /// <summary>
        /// Stores the over cycle length dividend and recomputes.
        /// </summary>
        private void parameterValueComponent0x500ASub31_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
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

            double value = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x500ASub31 = value;

            this.Calculation();
        }
        
        /// <summary>
        /// Wired to the 500C:31 component; stores the over cycle length divisor and recomputes.
        /// </summary>
        private void parameterValueComponent0x5100Sub31_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e)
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

            double value = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x500CSub31 = value;

            this.Calculation();
        }

        #region Calculations

        /// <summary>
        /// Redraws the torque limit image and the stretch factor text from the stored fields; every
        /// value handler except those for the switch ends here.
        /// </summary>
        private void Calculation()
        {
            // The unchecked cast keeps the bit pattern of a negative value, so -1 becomes
            // 0xFFFFFFFF and bit 22 reads as set.
            BitArray ba = new BitArray(BitConverter.GetBytes(unchecked((uint)this.parameterValue0x5040Sub10)));
            var analogOffsetActive = ba.Get(22);

            // Six cases cover 5040:3 in 0 to 2 with the bit off or on; any other value leaves the
            // last image shown.
            if (this.parameterValue0x5040Sub3 == 0 && !analogOffsetActive)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_0_0_105x105;
            }

            if (this.parameterValue0x5040Sub3 == 0 && analogOffsetActive)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_0_1_105x105;
            }

            if (this.parameterValue0x5040Sub3 == 1 && !analogOffsetActive)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_1_0_105x105;
            }

            if (this.parameterValue0x5040Sub3 == 1 && analogOffsetActive)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_1_1_105x105;
            }

            if (this.parameterValue0x5040Sub3 == 2 && !analogOffsetActive)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_2_0_105x105;
            }

            if (this.parameterValue0x5040Sub3 == 2 && analogOffsetActive)
            {
                this.pictureBoxExternalTorque.Image = Resource.Torque_limit_switch_2_1_105x105;
            }

            // The box is shown, and its text rewritten, only for a known mode.
            switch (this.stretchFactorType)
            {
                case StretchFactorTypes.UnitCoupling:
                    {
                        this.textBoxStretchFactor.Visible = true;
                        this.CalculationUnitCoupling();
                        break;
                    }

                case StretchFactorTypes.OverCycleLength:
                    {
                        this.textBoxStretchFactor.Visible = true;
                        this.CalculationOverCycleLength();
                        break;
                    }

                default:
                    {
                        this.textBoxStretchFactor.Visible = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Shows 5041:20 / 5041:21 rounded to two places: 3 and 2 give 1.5, 1 and 3 give 0.33, and
        /// a divisor of 0 gives 0.
        /// </summary>
        private void CalculationUnitCoupling()
        {
            double val = 0;
            if (this.parameterValue0x5041Sub21 != 0)
            {
                val = (this.parameterValue0x5041Sub20 / this.parameterValue0x5041Sub21);
            }

            // The number is formatted with the UI culture, so the decimal separator follows the
            // user's language.
            this.textBoxStretchFactor.Text = Math.Round(val, 2).ToString(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Shows 500A:31 / 500C:31 rounded to two places, with 0 shown when the divisor is 0.
        /// </summary>
        private void CalculationOverCycleLength()
        {
            double val = 0;
            if (this.parameterValue0x500CSub31 != 0)
            {
                val = (this.parameterValue0x500ASub31 / this.parameterValue0x500CSub31);
            }

            this.textBoxStretchFactor.Text = Math.Round(val, 2).ToString(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Stores 5040:3, which picks the torque limit image, and recomputes.
        /// </summary>
        private void parameterValueComponent0x5040Sub3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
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

            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5040Sub3 = value;

            this.Calculation();
        }

        /// <summary>
        /// Stores 5040:10, whose bit 22 picks the torque limit image variant, and recomputes.
        /// </summary>
        private void parameterValueComponent0x5040Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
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

            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            this.parameterValue0x5040Sub10 = value;

            this.Calculation();
        }

        #endregion

        #endregion

        /// <summary>
        /// Stretch factor mode chosen from 5041:30; Unknown hides the stretch factor box.
        /// </summary>
        private enum StretchFactorTypes
        {
            Unknown,
            UnitCoupling,
            OverCycleLength
        }
    }
}
