namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorBrakeControl
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Motor;

    /// <summary>
    /// The MotorBrakeControl class.
    /// </summary>
    /// <seealso cref="Lanrovel.Gui.ParameterDialogs.ParameterDialogBase" />
    public partial class MotorBrakeControl : ParameterDialogBase
    {
        /// <summary>
        /// The parameter id of 282A/5, Time to start "reinsert" Jog1s
        /// </summary>
        private static readonly IndexId ParameterId282ASub5 = new IndexId(10282, 5);

        /// <summary>
        /// The parameter id of 2B0E/0, Ramp tfall for motor holding brake
        /// </summary>
        private static readonly IndexId ParameterId2B0ESub0 = new IndexId(11022, 0);

        /// <summary>
        /// The parameter id of 2B0B/0, Ramp tr for motor holding brake
        /// </summary>
        private static readonly IndexId ParameterId2B0BSub0 = new IndexId(11019, 0);

        /// <summary>
        /// The parameter id of 2820/8, Condition switch-off brake management  "gestoppt"
        /// </summary>
        private static readonly IndexId ParameterId2820Sub8 = new IndexId(10272, 8);

        /// <summary>
        /// The parameter id of 2820/15, Functional level brake management during quick-stop
        /// </summary>
        private static readonly IndexId ParameterId2820Sub15 = new IndexId(10272, 15);

        /// <summary>
        /// The parameter id of 6060/0, Operation Mode Selection
        /// </summary>
        private static readonly IndexId ParameterId6060Sub0 = new IndexId(24672, 0);

        /// <summary>
        /// The blockEvent
        /// </summary>
        private bool blockEvent;

        /// <summary>
        /// The parameter value of 6060/0
        /// </summary>
        private int parameterValue6060_0;

        /// <summary>
        /// The parameter value of 2820/1
        /// </summary>
        private int parameterValue2820_1;

        /// <summary>
        /// Initializes a new instance of the <see cref="MotorBrakeControl"/> class.
        /// </summary>
        public MotorBrakeControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The description.</param>
        /// <param name="container">The container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // Runs first, since this.Device is read just below.
            base.Initialize(device, description, container);

            // Suppresses saving while the stored choice is applied. Each assignment raises
            // CheckedChanged before the other button is set, which would otherwise write a
            // half-updated pair back. The diagram and panel are still updated.
            this.blockEvent = true;
            UserSettingData settingData = UserSettingData.GetInstance(this.Device);
            this.radioButtonHorizontal.Checked = settingData.Horizontal;
            this.radioButtonVertical.Checked = settingData.Vertical;
            this.blockEvent = false;

            this.parameterDialogLabel_282A_005_6.Text = Defines.GetParameterValueName(device, ParameterId282ASub5, 6);
            this.parameterDialogLabel_2B0E.Text = Defines.GetParameterDisplayName(device, ParameterId2B0ESub0);
            this.parameterDialogLabel_2B0B.Text = Defines.GetParameterDisplayName(device, ParameterId2B0BSub0);

            this.parameterDialogLabel_2820_008.Text = Defines.GetParameterDisplayNameAfterColon(device, ParameterId2820Sub8);
            this.parameterDialogLabel_2820_015_1.Text = Defines.GetParameterValueName(device, ParameterId2820Sub15, 1);

            // Uses the name of value 2 of 6060/0, the same value that RefreshOperationMode tests
            // for.
            this.labelWarning.Text = string.Format(Resource.MotorBrakeControlOperationModeWarning, Defines.GetParameterValueName(device, ParameterId6060Sub0, 2));
        }

        /// <summary>
        /// Handles the LinkClicked event of the parCtrl_2634_1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void parCtrl_2634_1_LinkClicked(object sender, EventArgs e)
        {
            // Shared by both link-enabled 2634/1 controls in the automatic and manual panels.
            this.ParameterDialogContainer.NavigateTo("PdIdDigitalOutputAndRelayOutputConfiguration");
        }

        /// <summary>
        /// Handles the CheckedChanged event of the radioButtonHorizontalVertikal control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void radioButtonHorizontalVertikal_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.blockEvent)
            {
                // Both flags are written on every call, so the stored pair always mirrors the
                // buttons. The handler fires for the button being unchecked as well as the one
                // being checked.
                UserSettingData.GetInstance(this.Device).Horizontal = this.radioButtonHorizontal.Checked;
                UserSettingData.GetInstance(this.Device).Vertical = this.radioButtonVertical.Checked;
            }

            // If neither button is checked, the diagram and panelHorizontal keep their current
            // state.
            if (this.radioButtonHorizontal.Checked)
            {
                this.pictureBoxDiagramm.Image = Resource.Horizontal___Closing_level_and_holding_load_active_900x650;
                this.panelHorizontal.Visible = true;
            }
            else if (this.radioButtonVertical.Checked)
            {
                this.pictureBoxDiagramm.Image = Resource.Vertical___Holding_load_active_900x650;
                this.panelHorizontal.Visible = false;
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_6060 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_6060_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A missing or failed result keeps the last known value, so the panels keep their
            // current state.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Write the actual value
            this.parameterValue6060_0 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);

            // Called from both result handlers, because the panels depend on the pair 6060/0 and
            // 2820/1, which arrive separately.
            this.RefreshOperationMode();
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2820_001 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2820_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Write the actual value
            this.parameterValue2820_1 = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);
            this.RefreshOperationMode();
        }

        /// <summary>
        /// Refreshes the operation mode.
        /// </summary>
        private void RefreshOperationMode()
        {
            // Any value other than 0, 1 or 2 leaves the three panels as they were. Both fields
            // start at 0, so the automatic panel shows until the first result arrives.
            if (this.parameterValue2820_1 == 0)
            {
                // Automatic Mode
                this.panelAutomatic.Visible = true;
                this.panelManual.Visible = false;
                this.panelNoBrake.Visible = false;
            }
            else if (this.parameterValue2820_1 == 1)
            {
                // Manual mode
                this.panelAutomatic.Visible = false;
                this.panelManual.Visible = true;
                this.panelNoBrake.Visible = false;
            }
            else if (this.parameterValue2820_1 == 2)
            {
                // no brake mode
                this.panelAutomatic.Visible = false;
                this.panelManual.Visible = false;
                this.panelNoBrake.Visible = true;
            }

            // Manual brake handling (2820/1 = 1) together with operation mode 2 overrides the
            // choice above. The automatic panel is forced visible because it holds both the
            // warning panel and panel_6060, so the warning can only be seen while it is shown.
            // This block must stay after the mode selection.
            if (this.parameterValue6060_0 == 2 && this.parameterValue2820_1 == 1)
            {
                this.panelAutomatic.Visible = true;
                this.panelManual.Visible = false;
                this.panelNoBrake.Visible = false;
                this.panelWarning_6060.Visible = true;
                // Hides the normal settings so that only the warning and the 6060 control remain
                // in the automatic panel.
                this.panel_6060.Visible = false;
            }
            else
            {
                this.panelWarning_6060.Visible = false;
                this.panel_6060.Visible = true;
            }
        }
    }
}
