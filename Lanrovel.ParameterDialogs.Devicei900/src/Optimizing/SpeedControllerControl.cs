/*
 * Shows the speed controller parameters and swaps the signal-flow switch picture from bit 4 of the
 * monitored parameter I2830:0. The designer part loads the R2a image first. Each verified,
 * error-free result then picks R2b when the bit is set and R2a when it is clear.
 */
using System;
using Lanrovel.Gui.ParameterToolbox;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;
using System.Collections;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    public partial class SpeedControllerControl : OptimizingBaseControl
    {
        public SpeedControllerControl()
            : base()
        {
            InitializeComponent();

        }

        private void parameterValueComponent0x2830Sub0_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
                return;
            if (e.ParameterResult.HasError == true)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;

            // The value is widened to UInt32 and split into its bytes. On a little-endian host,
            // BitArray index 4 is bit 4 of the lowest byte: 0x10 sets it, 0x0F does not.
            var bitsCiA402 = new BitArray(BitConverter.GetBytes(Convert.ToUInt32(e.ParameterResult.ParameterValue.Value)));
            if (bitsCiA402.Get(4))
                //bei Openloop trifft das CiA 402 Bild zu
                pictureBoxSwitch.Image = Resource.Signal_flow_switch_R2b_70x30;//Vorsicht, beim Bildtausch: derselber Name, anderes Bild geladen!!!
            else
                //bei Closedloop trifft das Classic Bild zu
                pictureBoxSwitch.Image = Resource.Signal_flow_switch_R2a_70x30;


        }
        #region DialogId
        /// <summary>
        /// Fixed identifier for this dialog, returned to OptimizingBaseControl.
        /// </summary>
        internal override string DialogId
        {
            get
            {
                return "PdIdSpeedController";
            }
        }
        #endregion
    }
}
