/*
 * Shows the position controller parameters and switches which of them are visible from the
 * monitored value of I500D:90. The designer part subscribes the handler to
 * parameterValueComponent0x500DSub90. For every verified, error-free result, a value of 1 shows
 * the I500D:93/94 controls and hides I2980/2981/2982. Any other value does the reverse.
 */
using System;
using Lanrovel.Gui.ParameterToolbox;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    public partial class PositionControllerControl : OptimizingBaseControl
    {
        public PositionControllerControl()
            : base()
        {
            InitializeComponent();
            //During first init, the parametere 0x500D.93 is not 1 (inactive) at the Controller
            parameterControl0x500DSub93.Visible = false;
            // Both controls of the pair are hidden so the dialog starts in the same state as a
            // non-1 result until the first notification arrives.
            parameterControl0x500DSub94.Visible = false;
        }

        #region DialogId
        /// <summary>
        /// Returns the fixed identifier that OptimizingBaseControl consumers use for this dialog.
        /// </summary>
        internal override string DialogId
        {
            get
            {
                return "PdIdPositionController";
            }
        }
        #endregion

        private void parameterValueComponent0x500DSub90_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            // Missing, erroneous or unverified results return early and leave the visibility as it
            // was.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null)
                return;
            if (e.ParameterResult.HasError == true)
                return;
            if (e.ParameterResult.ParameterValue.IsVerified == false)
                return;
            // Convert.ToInt32 can throw on a non-numeric or out-of-range value. The empty catch
            // then keeps the current visibility.
            try//just for the case value is null
            {
                //PST
                if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 1)
                {
                    // The two groups are always toggled together, so exactly one set of controls
                    // is shown.
                    parameterControl0x2981Sub0.Visible = false;
                    parameterControl0x2980Sub0.Visible = false;
                    parameterControl0x2982Sub0.Visible = false;
                    parameterControl0x500DSub93.Visible = true;
                    parameterControl0x500DSub94.Visible = true;
                }
                else
                {
                    parameterControl0x2981Sub0.Visible = true;
                    parameterControl0x2980Sub0.Visible = true;
                    parameterControl0x2982Sub0.Visible = true;
                    parameterControl0x500DSub93.Visible = false;
                    parameterControl0x500DSub94.Visible = false;
                }
            }
            catch
            {}
            
        }
    }
}
