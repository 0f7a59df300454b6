/*
 * Shows a fixed-size picture of the device whose module images follow live parameter values.
 * Initialize binds the shared parameterMonitorComponent to a device, starts it and picks the
 * safety image once. The three ParameterValueComponents created in InitializeComponent watch
 * I231F:2, I2DDF:5 and I2DDF:6 through that monitor and raise the handlers below, each of which
 * swaps one PictureBox image. OnShow and OnHide restart and stop the same monitor, so images only
 * update while it runs.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Engineering;

namespace Lanrovel.ParameterDialogs.Devicei900.Common
{
    public partial class Devicei900VisualizationControl : UserControl
    {
        /// <summary>
        /// Backing field for the ParameterManager property; stays null until that property is first
        /// read.
        /// </summary>
        private IParameterManager parameterManager;

        private IDevice Device { get; set; }

        public Devicei900VisualizationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets Device before any lookup, because the safety check below reads the parameter
        /// through Device.
        /// </summary>
        public void Initialize(IDevice device)
        {
            Device = device;

            parameterMonitorComponent.Initialize(device);
            parameterMonitorComponent.Start();

            // The safety image is chosen only here, by whether the device has parameter 0x2123 sub
            // 0; it is not watched afterwards.
            if (ParameterManager.GetParameter(Device, new IndexId(0x2123, 0)) != null)
            {
                pictureBoxSafety.Image = Resource.i900_safety_SOC_70x140;
            }
            else
            {
                pictureBoxSafety.Image = Resource.i900_safety_STO_70x140;
            }
        }

        /// <summary>
        /// Restarts the monitor that OnHide stopped, so the three handlers are raised again.
        /// </summary>
        public void OnShow()
        {
            parameterMonitorComponent.Start();
        }

        public void OnHide()
        {
            parameterMonitorComponent.Stop();
        }

        /// <summary>
        /// Looks the service up on first use and caches it; if GetService returns null, the lookup
        /// runs again on the next read.
        /// </summary>
        IParameterManager ParameterManager
        {
            get
            {
                if (parameterManager == null)
                {
                    parameterManager = SystemManager.GetService<IParameterManager>();
                }
                return parameterManager;
            }
        }

        /// <summary>
        /// Maps the value of I231F:2 to the fieldbus module image.
        /// </summary>
        private void parameterValueComponent0x231FSub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Notifications without a value are ignored, leaving the current image in place.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // An error result also keeps the last image, unlike an unverified value, which resets
            // to the blindplate image below.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                pictureBoxFieldbusMobule.Image = Resource.i900FieldbusModulBlindplate_70x75;
                return;
            }

            // Values are matched as integers, so 82 and 84 give the same Profinet image, and any
            // unlisted value, such as 50, shows the unknown-module image.
            switch ( Convert.ToInt32(e.ParameterResult.ParameterValue.Value) )
            {
                case 48:
                    //Blindplate
                    pictureBoxFieldbusMobule.Image = Resource.i900FieldbusModulBlindplate_70x75;
                    break;
                case 71:
                    //EtherNET/IP
                    pictureBoxFieldbusMobule.Image = Resource.i900FieldbusModulEtherNet_IP_70x75;
                    break;
                case 82:
                case 84:
                    //Profinet
                    pictureBoxFieldbusMobule.Image = Resource.i900FieldbusModulProfinet_70x75;
                    break;
                default:
                    pictureBoxFieldbusMobule.Image = Resource.i900FieldbusModulUnknown_70x75;
                    break;
            }
        }

        /// <summary>
        /// Same guard order as the fieldbus handler, applied to I2DDF:5 and the A-side feedback
        /// module images.
        /// </summary>
        private void parameterValueComponent0x2DDFSub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                pictureBoxFeedbackModule1.Image = Resource.i900FeedbackModulBlindplate_A_25x85;
                return;
            }

            // Example: 3 and 5 both select the SubD15 A image, 4 falls to the unknown A image, and
            // 1 matches the unverified fallback.
            switch ( Convert.ToInt32(e.ParameterResult.ParameterValue.Value) )
            {
                case 0:
                    //Digital IO
                    pictureBoxFeedbackModule1.Image = Resource.i900_IO_extension_A_25x85;
                    break;
                case 1:
                    //Blindplate
                    pictureBoxFeedbackModule1.Image = Resource.i900FeedbackModulBlindplate_A_25x85;
                    break;
                case 2:
                    //SUBD9
                    pictureBoxFeedbackModule1.Image = Resource.i900FeedbackModulSubD9_A_25x85;
                    break;
                case 3:
                case 5:
                    //SUBD15
                    pictureBoxFeedbackModule1.Image = Resource.i900FeedbackModulSubD15_A_25x85;
                    break;
                default:
                    pictureBoxFeedbackModule1.Image = Resource.i900FeedbackModulUnknown_A_25x85;
                    break;
            }
        }

        /// <summary>
        /// Mirror of the I2DDF:5 handler for I2DDF:6, using the B-side images in the second
        /// feedback slot.
        /// </summary>
        private void parameterValueComponent0x2DDFSub6_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                pictureBoxFeedbackModule2.Image = Resource.i900FeedbackModulBlindplate_B_25x85;
                return;
            }
            
            // Case values are identical to the A-side switch; only the target PictureBox and image
            // set differ.
            switch ( Convert.ToInt32(e.ParameterResult.ParameterValue.Value) )
            {
                case 0:
                    //Digital IO
                    pictureBoxFeedbackModule2.Image = Resource.i900_IO_extension_B_25x85;
                    break;
                case 1:
                    //Blindplate
                    pictureBoxFeedbackModule2.Image = Resource.i900FeedbackModulBlindplate_B_25x85;
                    break;
                case 2:
                    //SUBD9
                    pictureBoxFeedbackModule2.Image = Resource.i900FeedbackModulSubD9_B_25x85;
                    break;
                case 3:
                case 5:
                    //SUBD15
                    pictureBoxFeedbackModule2.Image = Resource.i900FeedbackModulSubD15_B_25x85;
                    break;
                default:
                    pictureBoxFeedbackModule2.Image = Resource.i900FeedbackModulUnknown_B_25x85;
                    break;
            }
        }
    }
}
