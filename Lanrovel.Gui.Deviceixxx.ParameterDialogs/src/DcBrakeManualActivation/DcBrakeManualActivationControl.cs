namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DcBrakeManualActivation
{
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>
    /// The ParameterDialog for the page "DC Brake Manual Activation".
    /// </summary>
    public partial class DcBrakeManualActivationControl : ParameterDialogBase
    {
        /// <summary>
        /// Static so every dialog instance shares the same IDs; 0x2634:2 supplies the value names
        /// for the signal labels, 0x2DDD the frequency-output label.
        /// </summary>
        private static readonly IndexId ParameterId2634Sub2 = new IndexId(0x2634, 2);
        private static readonly IndexId ParameterId2DDD = new IndexId(0x2DDD, 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="DcBrakeManualActivationControl"/> class.
        /// </summary>
        public DcBrakeManualActivationControl()
        {
            this.InitializeComponent();
        }
        #region Methods

        /// <summary>
        /// Initializes the ParameterDialog.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The description.</param>
        /// <param name="container">The container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // Base initialization runs before the labels are filled from the device.
            base.Initialize(device, description, container);
            // The label text comes from the device's own parameter name, not from the resources.
            this.parameterDialogLabelFrequencyOutput.Text = Defines.GetParameterDisplayName(device, ParameterId2DDD);
            // Values 50, 53 and 67 are value names of 0x2634:2. Changing a number changes which
            // name the label shows.
            this.parameterDialogLabelRunning.Text = Defines.GetParameterValueName(device, ParameterId2634Sub2, 50);
            this.parameterDialogLabelStopActive.Text = Defines.GetParameterValueName(device, ParameterId2634Sub2, 53);
            this.parameterDialogLabelDcBrakeOn.Text = Defines.GetParameterValueName(device, ParameterId2634Sub2, 67);
        }

        /// <summary>
        /// Method for the event LinkClicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void parameterControl_2B84_000_LinkClicked(object sender, System.EventArgs e)
        {
            // Wired to the I2B84:1 control despite the 000 in the name. Renaming it means updating
            // the designer hookup.
            this.ParameterDialogContainer.NavigateTo("PdIdDcBrakingSetup");
        }

        /// <summary>
        /// Method for the event LinkClicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void parameterControl_2631_001_LinkClicked(object sender, System.EventArgs e)
        {
            // Both 0x2631 links (sub 1 and sub 5) lead to the same page.
            this.ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        /// <summary>
        /// Method for the event LinkClicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void parameterControl_2631_005_LinkClicked(object sender, System.EventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        /// <summary>
        /// Method for the event LinkClicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An EventArgs that contains the event data.</param>
        private void parameterControl_6075_000_LinkClicked(object sender, System.EventArgs e)
        {
            // Page IDs are plain strings, so a misspelt ID compiles.
            this.ParameterDialogContainer.NavigateTo("PdIdAdvancedMotorSetup");
        }
        #endregion
    }
}
