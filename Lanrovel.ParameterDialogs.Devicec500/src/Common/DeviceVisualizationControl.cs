using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicec500.Common
{
    /// <summary>
    /// This control displays an image of the base device and the fieldbus module currently connected. It should be initialized once and then restarted in OnShow.
    /// </summary>
    public partial class DeviceVisualizationControl : UserControl
    {
        private IParameterManager parameterManager = null;

        /// <summary>
        /// Fetched from SystemManager on first read and cached; a null result is looked up again on
        /// the next read.
        /// </summary>
        private Lanrovel.Services.Parameter.IParameterManager ParameterManager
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


        private IDevice Device { get; set; }

        public DeviceVisualizationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigns the device and starts monitoring its parameters.
        /// </summary>
        /// <param name="device"></param>
        public void Initialize(Model.Device.IDevice device)
        {
            // Monitoring starts right away, so the module image can update before the first
            // OnShow.
            Device = device;
            parameterMonitorComponent.Initialize(device);
            parameterMonitorComponent.Start();
        }


        /// <summary>
        /// Should not be called in the parameter dialog, but has to be called from the parent control. 
        /// </summary>
        public void OnShow()
        {
            this.parameterMonitorComponent.Start();
        }


        /// <summary>
        /// Should not be called in the parameter dialog, but has to be called from the parent control. 
        /// </summary>
        public void OnHide()
        {
            // Stops the monitor; OnShow restarts it without a new Initialize.
            this.parameterMonitorComponent.Stop();
        }


        /// <summary>
        /// Wired to I231F:1 and sets the upper module slot only; pictureBoxModul2 keeps its
        /// designer image.
        /// </summary>
        private void parameterValueComponent0x231FSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region contracts
            // Null values and errors return early and leave the last image in place.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null) { return; }
            if (e.ParameterResult.ParameterValue.Value == null) { return; }
            #endregion

            // Exit on error.
            if (e.ParameterResult.HasError) { return; }

            // An unverified value is shown as no module.
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                this.pictureBoxModul1.Image = Lanrovel.ParameterDialogs.Devicec500.Resources.cxxx_NoModul_1;
                return;
            }

            // Convert.ToInt32 throws if the value cannot be converted to an int.
            switch (Convert.ToInt32(e.ParameterResult.ParameterValue.Value))
            {
                case 48:
                    // Module ID 48 - No module
                    this.pictureBoxModul1.Image = Lanrovel.ParameterDialogs.Devicec500.Resources.cxxx_NoModul_1;
                    break;
                case 82:
                    // Module ID 82 - PROFINET module
                    this.pictureBoxModul1.Image = Lanrovel.ParameterDialogs.Devicec500.Resources.cxxx_PROFINET_1_40x70;
                    break;
                default:
                    this.pictureBoxModul1.Image = Lanrovel.ParameterDialogs.Devicec500.Resources.cxxx_UnkownModul_1;
                    break;
            }

        }
    }
}
