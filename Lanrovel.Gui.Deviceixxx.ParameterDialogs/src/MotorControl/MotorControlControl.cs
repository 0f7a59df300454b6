/*
 * Builds the motor control parameter page and changes which text panels and links it shows from
 * the device's reported value. Initialize labels the navigation links and stores each link's
 * target id in its Tag. The designer sends every link click to linkLabelClicked, which passes that
 * Tag to the dialog container. The value component bound to I2C00:0 reports results to
 * parValueComp_2C00_0_ParameterResultNotified, which switches panel and link visibility on the
 * reported value. The handler reads encoderSetupSupported, which Initialize sets, so a result that
 * arrives before Initialize sees the field's default of true.
 */
using System;
using Lanrovel.Common.Resources;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorControl
{
    /// <summary>
    /// User control holding all content parameters from paragraph "MotorControl".
    /// </summary>
    public partial class MotorControlControl : ParameterDialogBase
    {
        /// <summary>
        /// False when the device firmware does not offer the encoder page.
        /// </summary>
        private bool encoderSetupSupported = true;

        #region Constructor / Destructor

        /// <summary>
        /// Initialises a new instance of the <see cref="MotorControlControl"/> class.
        /// </summary>
        public MotorControlControl()
        {
            // Creates the child controls and subscribes each navigation link's LinkClicked to
            // linkLabelClicked and parValueComp_2C00_0's ParameterResultNotified to the result
            // handler, so these handlers only fire after this call.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Initializes the device depend on parameters.
        /// </summary>
        /// <param name="device">Device.</param>
        /// <param name="description">Description.</param>
        /// <param name="container">Container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description,
            IParameterDialogContainer container)
        {
            // The base setup runs before any label here is touched; the navigation below depends
            // on the container given to it.
            base.Initialize(device, description, container);

            // Tag holds the navigation id that linkLabelClicked hands to NavigateTo, and Text
            // shows the display name for that same id, so each pair must use one string.
            // linkLabel_TorqueControl is not set here; it gets its Tag and Text only in the result
            // handler.
            linkLabel_VfShape.Tag = "PdIdVfShapeSelectionAndSetup";
            linkLabel_VfShape.Text = Defines.GetDisplayName("PdIdVfShapeSelectionAndSetup");

            linkLabel_MotorRotationalDirection.Tag = "PdIdRotationalDirectionSetup";
            linkLabel_MotorRotationalDirection.Text = Defines.GetDisplayName("PdIdRotationalDirectionSetup");

            linkLabel_SwitchingFrequency.Tag = "PdIdSwitchingFrequencySetup";
            linkLabel_SwitchingFrequency.Text = Defines.GetDisplayName("PdIdSwitchingFrequencySetup");

            linkLabel_AdvancedMotorSetupControl.Tag = "PdIdAdvancedMotorSetup";
            linkLabel_AdvancedMotorSetupControl.Text = Defines.GetDisplayName("PdIdAdvancedMotorSetup");

            linkLabel_MotorProtection.Tag = "PdIdMotorProtection";
            linkLabel_MotorProtection.Text = Defines.GetDisplayName("PdIdMotorProtection");

            linkLabel_Boosts.Tag = "PdIdBoosts";
            linkLabel_Boosts.Text = Defines.GetDisplayName("PdIdBoosts");

            linkLabel_SkipFrequencies.Tag = "PdIdSkipFrequencies";
            linkLabel_SkipFrequencies.Text = Defines.GetDisplayName("PdIdSkipFrequencies");

            linkLabel_SlipCompensation.Tag = "PdIdSlipCompensation";
            linkLabel_SlipCompensation.Text = Defines.GetDisplayName("PdIdSlipCompensation");

            linkLabel_OscillationDamping.Tag = "PdIdOscillationDamping";
            linkLabel_OscillationDamping.Text = Defines.GetDisplayName("PdIdOscillationDamping");

            linkLabel_OverridePointOfFieldWeakening.Tag = "PdIdOverridePointOfFieldWeakening";
            linkLabel_OverridePointOfFieldWeakening.Text = Defines.GetDisplayName("PdIdOverridePointOfFieldWeakening");

            linkLabel_EncoderSetup.Tag = "PdIdEncoderSetup";
            linkLabel_EncoderSetup.Text = Defines.GetDisplayName("PdIdEncoderSetup");

            // If the service or the device description is missing, nothing is hidden and
            // encoderSetupSupported stays true.
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager != null)
            {
                IDeviceDescription deviceDescription = descriptionManager.GetDescription(device);
                // Only the major version counts: a device reporting 1.x loses the encoder link,
                // while 2.0 or higher keeps it.
                if (deviceDescription != null && deviceDescription.Identity.Version.Major < 2)
                {
                    linkLabel_EncoderSetup.Visible = false;
                    // Recording this stops the result handler from showing the encoder link again
                    // in the cases that would otherwise show it.
                    encoderSetupSupported = false;
                }
            }
        }

        #region Link Labels for navigation

        /// <summary>
        /// Handles the LinkClicked event of the linklabels.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">
        /// A <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event
        /// data.
        /// </param>
        private void linkLabelClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Only LinkLabel senders can navigate; any other sender is ignored.
            System.Windows.Forms.LinkLabel linkLabel = sender as System.Windows.Forms.LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            // A label whose Tag is not a non-empty string does nothing when clicked, so a link
            // only navigates after its Tag has been assigned.
            string destinationTag = linkLabel.Tag as string;
            if (string.IsNullOrEmpty(destinationTag))
            {
                return;
            }

            // Navigation is delegated to the container; this control keeps no record of where it
            // went.
            base.ParameterDialogContainer.NavigateTo(destinationTag);
        }
        #endregion

        /// <summary>
        /// Runs when parValueComp_2C00_0, which watches I2C00:0, reports a result, and shows only
        /// the explanatory panel and links that match the reported value.
        /// </summary>
        private void parValueComp_2C00_0_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // On an error result or any missing part of the value, the handler returns early, so
            // all panels and links keep their current visibility rather than being reset.
            if (e == null || e.ParameterResult == null || e.ParameterResult.HasError || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.DeviceValue == null)
            {
                return;
            }

            // The comparison is made on the value's string form, so a device value of 6 becomes
            // "6" and selects that case. Values with no case of their own, such as 5, fall to
            // default.
            switch (e.ParameterResult.ParameterValue.DeviceValue.ToString())
            {
                // Every case assigns the same ten visibilities, so switching from one value to
                // another never leaves a panel from the earlier value showing. A newly added panel
                // has to be set in each case and in default.
                case "1":
                    panelTextServoAsm.Visible = false;
                    panelTextSLPSM.Visible = false;
                    panelTextSlvc.Visible = false;
                    panelTextVfcOpenLoop.Visible = false;
                    panelTextVfcClosedLoop.Visible = false;
                    panelTextSlsmPsm.Visible = false;
                    panelVf.Visible = false;
                    // In cases 1, 2 and 7 the encoder link follows encoderSetupSupported instead
                    // of being forced on, so a device below major version 2 still hides it.
                    linkLabel_EncoderSetup.Visible = encoderSetupSupported;
                    linkLabel_Boosts.Visible = false;
                    linkLabel_TorqueControl.Visible = false;
                    break;

                case "2":
                    panelTextServoAsm.Visible = true;
                    panelTextSLPSM.Visible = false;
                    panelTextSlvc.Visible = false;
                    panelTextVfcOpenLoop.Visible = false;
                    panelTextVfcClosedLoop.Visible = false;
                    panelTextSlsmPsm.Visible = false;
                    panelVf.Visible = false;
                    linkLabel_EncoderSetup.Visible = encoderSetupSupported;
                    linkLabel_Boosts.Visible = false;
                    linkLabel_TorqueControl.Visible = false;
                    break;

                // Cases 3, 4 and 8 are the only ones that show the torque control link, and each
                // one sets its Tag and Text again before it becomes clickable.
                case "3":
                    panelTextServoAsm.Visible = false;
                    panelTextSLPSM.Visible = true;
                    panelTextSlvc.Visible = false;
                    panelTextVfcOpenLoop.Visible = false;
                    panelTextVfcClosedLoop.Visible = false;
                    panelTextSlsmPsm.Visible = false;
                    panelVf.Visible = false;
                    linkLabel_EncoderSetup.Visible = false;
                    linkLabel_Boosts.Visible = false;
                    linkLabel_TorqueControl.Visible = true;
                    linkLabel_TorqueControl.Tag = "PdIdTorqueCtrlFreqLim";
                    linkLabel_TorqueControl.Text = Defines.GetDisplayName("PdIdTorqueCtrlFreqLim");
                    break;

                case "4":
                    panelTextServoAsm.Visible = false;
                    panelTextSLPSM.Visible = false;
                    panelTextSlvc.Visible = true;
                    panelTextVfcOpenLoop.Visible = false;
                    panelTextVfcClosedLoop.Visible = false;
                    panelTextSlsmPsm.Visible = false;
                    panelVf.Visible = false;
                    linkLabel_EncoderSetup.Visible = false;
                    linkLabel_Boosts.Visible = false;
                    linkLabel_TorqueControl.Visible = true;
                    linkLabel_TorqueControl.Tag = "PdIdTorqueCtrlFreqLim";
                    linkLabel_TorqueControl.Text = Defines.GetDisplayName("PdIdTorqueCtrlFreqLim");
                    break;

                // Cases 6 and 7 are the only ones that show panelVf and the boosts link. Case 6
                // hides the encoder link, while case 7 can show it.
                case "6":
                    panelTextServoAsm.Visible = false;
                    panelTextSLPSM.Visible = false;
                    panelTextSlvc.Visible = false;
                    panelTextVfcOpenLoop.Visible = true;
                    panelTextVfcClosedLoop.Visible = false;
                    panelTextSlsmPsm.Visible = false;
                    panelVf.Visible = true;
                    linkLabel_EncoderSetup.Visible = false;
                    linkLabel_Boosts.Visible = true;
                    linkLabel_TorqueControl.Visible = false;
                    break;

                case "7":
                    panelTextServoAsm.Visible = false;
                    panelTextSLPSM.Visible = false;
                    panelTextSlvc.Visible = false;
                    panelTextVfcOpenLoop.Visible = false;
                    panelTextVfcClosedLoop.Visible = true;
                    panelTextSlsmPsm.Visible = false;
                    panelVf.Visible = true;
                    linkLabel_EncoderSetup.Visible = encoderSetupSupported;
                    linkLabel_Boosts.Visible = true;
                    linkLabel_TorqueControl.Visible = false;
                    break;

                case "8":
                    panelTextServoAsm.Visible = false;
                    panelTextSLPSM.Visible = false;
                    panelTextSlvc.Visible = false;
                    panelTextVfcOpenLoop.Visible = false;
                    panelTextVfcClosedLoop.Visible = false;
                    panelTextSlsmPsm.Visible = true;
                    panelVf.Visible = false;
                    linkLabel_EncoderSetup.Visible = false;
                    linkLabel_Boosts.Visible = false;
                    linkLabel_TorqueControl.Visible = true;
                    linkLabel_TorqueControl.Tag = "PdIdTorqueCtrlFreqLim";
                    linkLabel_TorqueControl.Text = Defines.GetDisplayName("PdIdTorqueCtrlFreqLim");
                    break;

                // Any other value hides every switched panel and link, including the encoder link,
                // leaving only the controls that this handler never touches.
                default:
                    panelTextServoAsm.Visible = false;
                    panelTextSLPSM.Visible = false;
                    panelTextSlvc.Visible = false;
                    panelTextVfcOpenLoop.Visible = false;
                    panelTextVfcClosedLoop.Visible = false;
                    panelTextSlsmPsm.Visible = false;
                    panelVf.Visible = false;
                    linkLabel_EncoderSetup.Visible = false;
                    linkLabel_Boosts.Visible = false;
                    linkLabel_TorqueControl.Visible = false;
                    break;
            }
        }
    }
}
