/*
 * Shows device parameters over a background diagram and adds two computed indicators. Bit 3 of the
 * I6041:0 value chooses one of two switch images. The I60C2:1 and I60C2:2 handlers each cache
 * their own latest value, error flag and data source. Whichever handler runs recomputes the
 * read-only text box from both cached values as value1 × 10^value2 × 1000, then recolours it. A
 * subindex that has not reported yet counts as value 0 with its flags false.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    public partial class InterpolationVelocityControl : OptimizingBaseControl
    {
        //---------------------------------------------------------------------

        #region constructor & DialogId

        /// <summary>
        /// initializes a new instance of the <see cref="InterpolationVelocityControl"/> class.
        /// </summary>
        public InterpolationVelocityControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets Dialog ID.
        /// </summary>
        internal override string DialogId
        {
            // Overrides the empty base value; the base class passes this string to
            // ActiveSignalflow.IsActive when it refreshes its active-in-device LED.
            get { return "PdIdInterpolationVelocity"; }
        }
        #endregion

        #region private members

        //---------------------------------------------------------------------
        int Index60c2_1;
        int Index60c2_2;
        /// <summary>
        /// Each error flag is rewritten on every notification of its own subindex, and an error in
        /// either one blanks the text box.
        /// </summary>
        bool Index60c2_1HasError;
        bool Index60c2_2HasError;
        bool Index60c2_1IsOnline;
        bool Index60c2_2IsOnline;
        #endregion

        #region public event methods
        private void parameterValueComponent0x6041Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Missing, failed or unverified results return early, so the image keeps showing the
            // last verified state.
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
            // On little-endian platforms, BitArray index 3 is the bit worth 8 in the lowest byte:
            // 12 sets it and 7 does not.
            var bytes = BitConverter.GetBytes(Convert.ToUInt32(e.ParameterResult.ParameterValue.Value));
            BitArray bits = new BitArray(bytes);
            if (bits.Get(3))
            {
                pictureBoxSwitch.Image = Resource.Signal_flow_switch_Lb_70x55;
            }
            else
            {
                pictureBoxSwitch.Image = Resource.Signal_flow_switch_La_70x55;
            }
        }

        private void parameterValueComponent0C60C2Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The flag is set before the check, so a new error blanks the text at once and a later
            // good result clears it again.
            Index60c2_1HasError = e.ParameterResult != null && e.ParameterResult.HasError;
            if (e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || Index60c2_1HasError || Index60c2_2HasError)
            {
                textBox1.Text = string.Empty;
            }
            else
            {
                Index60c2_1IsOnline = e.ParameterResult.DataSource == ParameterValueDataSource.Device ;
                Index60c2_1 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                ChangeTextboxContent();
            }

            // Runs on both paths, so an error gets the read-error colour even though the text was
            // cleared.
            SetTextBox1Color();

        }
        private void parameterValueComponent0x60C2Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            Index60c2_2HasError = e.ParameterResult != null && e.ParameterResult.HasError;
            if (e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || Index60c2_1HasError || Index60c2_2HasError)
            {
                textBox1.Text = string.Empty;
            }
            else
            {
                Index60c2_2IsOnline = e.ParameterResult.DataSource == ParameterValueDataSource.Device;
                Index60c2_2 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                ChangeTextboxContent();
            }

            SetTextBox1Color();
        }

        #endregion
        //---------------------------------------------------------------------

        #region private methods
        private void ChangeTextboxContent()
        {
            try
            {
                // Example: Index60c2_1 = 5 and Index60c2_2 = -3 give 5 × 0.001 × 1000 = 5, shown
                // as "5.000" with a locale-independent decimal point.
                textBox1.Text = (Index60c2_1 *Math.Pow(10, Index60c2_2)*1000).ToString("0.000", CultureInfo.InvariantCulture);
            }
            catch (Exception exp)
            {
                // Any failure while calculating or formatting is traced and leaves the box blank.
                SystemManager.GetTracing(this).Exception(exp);
                textBox1.Text = string.Empty;
            }
        }
        private void SetTextBox1Color()
        {
            // Errors win; the device colour needs both subindexes last read from the device.
            if (Index60c2_1HasError || Index60c2_2HasError)
            {
                textBox1.BackColor = Colors.ReadError;
            }
            else if (Index60c2_1IsOnline && Index60c2_2IsOnline)
            {
                textBox1.BackColor = Colors.DeviceReadOnlyValue;
            }
            else
            {
                textBox1.BackColor = Colors.OfflineReadOnlyValue;
            }
        }
        #endregion
    }
}
