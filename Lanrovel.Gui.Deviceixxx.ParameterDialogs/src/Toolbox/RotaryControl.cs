/*
 * Shows one hexadecimal digit as a rotary switch image. SwitchValue accepts 0 to 15 and swaps the
 * picture box image to the matching resource. RotarySwitchControl places two of these side by side
 * and feeds them the high and low four bits of a value; e.g. 0x3C shows 3 and C.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox
{
    /// <summary>
    /// A rotary switch UI component.
    /// </summary>
    public partial class RotaryControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RotaryControl"/> class.
        /// </summary>
        public RotaryControl()
        {
            // InitializeComponent already loads the position 0 image, which matches the
            // switchValue of 0 set next.
            InitializeComponent();

            // set default value
            switchValue = 0;
        }

        /// <summary>
        /// Backing value for SwitchValue; it stays within 0 to 15 because the setter rejects
        /// anything else.
        /// </summary>
        private int switchValue;
        
        /// <summary>
        /// Gets or sets the displayed switch value of the rotary switches.
        /// </summary>
        [Browsable(false)]
        public int SwitchValue
        {
            get { return switchValue; }
            set
            {
                // Out-of-range values are ignored without an error, so e.g. 16 or -1 leaves both
                // the stored value and the image unchanged.
                if (value >= 0 && value < 16)
                {
                    switchValue = value;

                    switch (switchValue)
                    {
                        case 0:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_0_100x100;
                            break;
                        case 1:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_1_100x100;
                            break;
                        case 2:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_2_100x100;
                            break;
                        case 3:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_3_100x100;
                            break;
                        case 4:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_4_100x100;
                            break;
                        case 5:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_5_100x100;
                            break;
                        case 6:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_6_100x100;
                            break;
                        case 7:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_7_100x100;
                            break;
                        case 8:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_8_100x100;
                            break;
                        case 9:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_9_100x100;
                            break;
                        case 10:
                            // Values 10 to 15 use the letter images A to F, so the dial reads as a
                            // hex digit; e.g. 12 shows C.
                            pictureBoxSwitch.Image = Resource.Rotary_switch_A_100x100;
                            break;
                        case 11:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_B_100x100;
                            break;
                        case 12:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_C_100x100;
                            break;
                        case 13:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_D_100x100;
                            break;
                        case 14:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_E_100x100;
                            break;
                        case 15:
                            pictureBoxSwitch.Image = Resource.Rotary_switch_F_100x100;
                            break;
                    }
                }
            }
        }
    }
}
