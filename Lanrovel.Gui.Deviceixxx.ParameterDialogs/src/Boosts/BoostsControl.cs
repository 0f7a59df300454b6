using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Boosts;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Boosts
{
    /// <summary>
    /// Main dialog for 'Boosts'
    /// </summary>
    public partial class BoostsControl : ParameterDialogBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BoostsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The description of the parameter dialog.</param>
        /// <param name="container">The container of the parameter dialog.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Everything starts hidden. Neither panel shows until a valid I2C00:0 result arrives.
            // The picture and acceleration labels stay hidden until a valid I2B00 result with a
            // value from 0 to 3 arrives.
            pictureBox_Boost.Visible = false;
            this.label_DuringAcc.Visible = false;
            this.label_WithAcc.Visible = false;

            this.panel_BoostMode.Visible = false;
            this.panel_NoBoost.Visible = false;

            // Operating mode
            this.linkLabel_OperatingMode.Tag = "PdIdMotorControl";
            // linkLabel_OperatingMode_LinkClicked navigates to this id as a literal instead of
            // reading the Tag, so the two must be changed together.
            this.linkLabel_OperatingMode.Text = Defines.GetDisplayName("PdIdMotorControl");

            // These are the targets for parameterControl_LinkClicked. Only controls with
            // LinkEnabled need one, and the three V/f shape controls share a single target.
            this.parCtrl_2540_1.Tag = "PdIdLineVoltageSetup";
            this.parCtrl_2916_0.Tag = "PdIdAccelerationDecelerationAndFrequencyLimits";
            this.parCtrl_2B00_0.Tag = "PdIdVfShapeSelectionAndSetup";
            this.parCtrl_2B01_1.Tag = "PdIdVfShapeSelectionAndSetup";
            this.parCtrl_2B01_2.Tag = "PdIdVfShapeSelectionAndSetup";
            this.parCtrl_6075_0.Tag = "PdIdAdvancedMotorSetup";
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parValueComp_2C00_0 control.
        /// Check if Vec Servo is active, then show Vec Servo settings, otherwise show links to Operating mode.
        /// 
        /// I2C00:0 --> Value = 6 --> "Vec Servo-move" is active
        /// 
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parValueComp_2C00_0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A failed or empty result is ignored, so the current panel stays as it is. Before the
            // first valid result, both panels remain hidden.
            if (e == null || e.ParameterResult == null || e.ParameterResult.HasError || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.DeviceValue == null)
            {
                return;
            }

            // The value is compared as text, so only a device value that prints as "6" selects the
            // boost settings. Every other value shows the link to mode selection instead.
            if (e.ParameterResult.ParameterValue.DeviceValue.ToString() == "6")
            {
                this.panel_BoostMode.Visible = true;
                this.panel_NoBoost.Visible = false;

                // The monitor runs only while the boost settings are visible and is stopped in
                // every other mode.
                this.parameterMonitorComponent.Start();
            }
            else
            {
                this.panel_BoostMode.Visible = false;
                this.panel_NoBoost.Visible = true;

                this.parameterMonitorComponent.Stop();
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parValueComp_2B00_0 control.
        /// Check if Vec Servo mode is selected, then show graphic depending on selected value.
        /// 
        /// I2C00:0 -->              Value = 6 --> "Vec Servo-move" is active
        /// 
        /// I2B00 'V/f-shaping' -->  Value = 0 --> Linear Boost
        ///                          Value = 1 --> quadratic Boost
        ///                          Value = 2 --> Multi-point Characteristic
        ///                          Value = 3 --> Linear Boost + automatic mains voltage compensation
        ///                          
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parValComp_2B00_0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.HasError || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.DeviceValue == null)
            {
                return;
            }

            // Values 0 to 3 each pick one curve picture and show the acceleration labels with it.
            // Any other value hides all three, so the labels never show without a picture.
            switch (e.ParameterResult.ParameterValue.DeviceValue.ToString())
            {
                case "0" :
                    this.pictureBox_Boost.Visible = true;
                    this.pictureBox_Boost.Image = Resource.Linear_boost_300x225;
                    this.label_DuringAcc.Visible = true;
                    this.label_WithAcc.Visible = true;
                    break;

                case "1":
                    this.pictureBox_Boost.Visible = true;
                    this.pictureBox_Boost.Image = Resource.Quadratic_Boost_300x225;
                    this.label_DuringAcc.Visible = true;
                    this.label_WithAcc.Visible = true;
                    break;

                case "2":
                    this.pictureBox_Boost.Visible = true;
                    this.pictureBox_Boost.Image = Resource.Multi_point_boost_300x225;
                    this.label_DuringAcc.Visible = true;
                    this.label_WithAcc.Visible = true;
                    break;
                
                case "3":
                    this.pictureBox_Boost.Visible = true;
                    this.pictureBox_Boost.Image = Resource.eco_mode_boost_300x225;
                    this.label_DuringAcc.Visible = true;
                    this.label_WithAcc.Visible = true;
                    break;

                default:
                    this.pictureBox_Boost.Visible = false;
                    this.label_DuringAcc.Visible = false;
                    this.label_WithAcc.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Linklabel for Operating mode clicked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabel_OperatingMode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This fixed id matches the Tag set in Initialize; the Tag itself is not read here.
            this.ParameterDialogContainer.NavigateTo("PdIdMotorControl");
        }

        /// <summary>
        /// Called when active link label of parameter control was clicked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void parameterControl_LinkClicked(object sender, System.EventArgs e)
        {
            // This handler is shared by every parameter control with LinkEnabled. The target
            // dialog is the sender's Tag, and a control without a string Tag is ignored.
            Control control = sender as Control;
            if (control == null)
            {
                return;
            }

            System.String tag = control.Tag as System.String;
            if (tag == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(tag);
        }
    }
}
