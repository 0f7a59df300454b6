/*
 * Shows position controller parameters over a background picture and hides the internal encoder
 * panel depending on parameter I500D:90. A value component monitoring that parameter raises
 * results into a handler that sets the panel's visibility, while the panel's link label navigates
 * to the motor control dialog through the dialog container.
 */
#region Imports

using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;

using Lanrovel.Model.Parameter;

#endregion

namespace Lanrovel.ParameterDialogs.Devicei900.MotionCiAAdvanced
{
    /// <summary>
    /// This class represents the PD-Dialog for the external encoder
    /// </summary>
    public partial class PositionControllerControl : ParameterDialogBase
    {
        #region construction

        /// <summary>
        /// Constructor
        /// </summary>
        public PositionControllerControl()
        {
            InitializeComponent();

            // Set after InitializeComponent because the label exists only from then; the Tag is
            // the id the click handler navigates to.
            linkLabelMotorControl.Tag = "PdIdMotorControl";
            linkLabelMotorControl.Text = Defines.GetDisplayName("PdIdMotorControl");
        }

        #endregion construction

        void parameterValueComponent_0x500DSub90_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }
            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            // Only verified values change the panel: a device value of 1 hides it, and any other
            // value, such as 0, shows it; unverified, errored or incomplete results leave it as it
            // was.
            if (e.ParameterResult.ParameterValue.IsVerified == true)
            {
                this.panelInternalEncoder.Visible = !(Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 1);
            }
        }

        private void linkLabelMotorControl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null) return;

            LinkLabel linklabel = sender as LinkLabel;
            if (linklabel == null) return;
            if (linklabel.Tag == null) return;

            this.ParameterDialogContainer.NavigateTo(linklabel.Tag.ToString());
        }



    }
}
