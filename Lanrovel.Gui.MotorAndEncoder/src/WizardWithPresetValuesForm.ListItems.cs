/*
 * Nested data holders for the form's lists: motor and encoder records each pair a model entry with
 * its grid row, and thermal sensor options pair a stored value with display text.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;

namespace Lanrovel.Gui.MotorAndEncoder
{
    public partial class WizardWithPresetValuesForm : Form
    {
        /// <summary>
        /// The false argument turns off user overrides, so formatting does not follow the machine's
        /// regional settings.
        /// </summary>
        private static readonly CultureInfo CiEnUs = new CultureInfo("en-US", false);

        internal class MotorDataForDataGridView
        {
            internal int C86Code;
            internal string MotorName;
            internal double RatedPowerValue;
            internal IMotorDescriptionIndexEntry MotorDescriptionIndexEntry;
            internal DataGridViewRow DataGridViewRow;
        }

        internal class ThermalSensorOptionItem
        {
            internal string InternalOptionValue;
            internal string GuiText;
            /// <summary>
            /// List controls show ToString when no display member is set, so only GuiText appears.
            /// </summary>
            public override string ToString()
            {
                return GuiText;
            }
        }

        internal class EncoderDataForDataGridView
        {
            internal string Type;
            internal string EncoderInterface;
            internal uint IncrementsPerRevolution;
            internal ushort AbsoluteRevolutions;
            internal IEncoderDescription EncoderDescription;
            internal DataGridViewRow DataGridViewRow;
        }
    }
}
