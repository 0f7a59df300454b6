namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderDancer
{
    using System;
    using Lanrovel.Model.Device;
    using Lanrovel.Gui.ParameterDialogs;

    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// Dialog for the monitoring configuration of the dancer.
    /// </summary>
    public partial class MonitoringConfigurationDancer : ParameterDialogBase
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitoringConfigurationDancer"/> class.
        /// </summary>
        public MonitoringConfigurationDancer()
        {
            this.InitializeComponent();
        }

        #region ParameterDialog functions

        /// <summary>
        /// Initializes this instance for the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The parameter dialog description.</param>
        /// <param name="container">The parameter dialog container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            // The tag holds the id of the dialog the link handler opens. Only controls with
            // LinkEnabled and a LinkClicked subscription use it, and Sub12 and Sub38 open the same
            // dialog.
            this.parameterControl0x5051Sub12.Tag = "PdIdTechnologyApplicationWinderDancer";
            this.parameterControl0x5051Sub96.Tag = "PdIdWinderDancerDiameterCalculation";
            this.parameterControl0x5051Sub38.Tag = "PdIdTechnologyApplicationWinderDancer";
        }

        #endregion

        #region private elements

        /// <summary>
        /// Navigates to the dialog stored in the tag of the clicked parameter control.
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">event</param>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            // This handler is shared by all linked controls, so the target is read from the
            // sender.
            ParameterControl pc = sender as ParameterControl;
            if (pc == null)
            {
                return;
            }
            // A linked control without a tag is ignored instead of failing on ToString.
            if (pc.Tag == null)
            {
                return;
            }
            this.ParameterDialogContainer.NavigateTo(pc.Tag.ToString());
        }
        #endregion
    }
}
