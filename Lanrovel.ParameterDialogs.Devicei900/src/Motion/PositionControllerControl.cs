/*
 * Shows the position controller parameters over a background picture and shows the external
 * encoder panel only when the device reports parameter I500A:90 as 1; a value component in the
 * designer code calls the handler below for that parameter.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Motion
{
    using System;

    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.Parameter;

    public partial class PositionControllerControl : ParameterDialogBase
    {
        #region Constructor
     /// <summary>   Initializes a new instance of the Lanrovel.ParameterDialogs.Devicei900.Motion.PositionControllerControl class. </summary>
        public PositionControllerControl()
        {
            this.InitializeComponent();
        }
#endregion
    #region Events

        private void parameterValueComponent_0x500ASub90_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // An incomplete or failed result returns early and keeps the panel's current
            // visibility, which starts hidden.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // A verified device value of 1 shows the panel; 0 or 2 hides it.
                this.panelExternalEncoder.Visible = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 1;
            }
        }
            #endregion


        }
}
