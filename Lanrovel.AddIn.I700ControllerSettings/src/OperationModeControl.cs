/*
 * Shows two parameter controls, one for motor control and one for operation mode, that both read
 * through one shared ParameterMonitorComponent. Initialize hands the monitor an index offset and
 * the device. StartOnlineCommunication and StopOnlineCommunication then switch online reading for
 * both controls together, because they act only on the monitor.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Gui.SignalflowToolbox;
using Lanrovel.Engineering;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Parameter;


namespace Lanrovel.AddIn.I700ControllerSettings
{
    /// <summary>
    /// Class OperationModeControl.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.UserControl" />
    public class OperationModeControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Bound in InitializeComponent to parameter ID I2C00 and to the shared monitor.
        /// </summary>
        private ParameterControl pcMotorControl;

        private ParameterControl pcOperationMode;

        /// <summary>
        /// Created with the components container and assigned as ParameterMonitor of both parameter
        /// controls.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationModeControl" /> class.
        /// </summary>
        public OperationModeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the specified actual device.
        /// </summary>
        /// <param name="actualDevice">The actual device.</param>
        /// <param name="offset">The offset.</param>
        public void Initialize(IDevice actualDevice, int offset)
        {
            // The offset is handed to the monitor before the device; the double-axis dialog uses 0
            // for its first axis and 2048 for its second.
            this.parameterMonitorControl.Offset = offset;

            parameterMonitorControl.Initialize(actualDevice);
        }

        /// <summary>
        /// Starts the online communication.
        /// </summary>
        public void StartOnlineCommunication()
        {
            // Starting the monitor covers both parameter controls, since neither has a monitor of
            // its own.
            this.parameterMonitorControl.Start();
        }

        /// <summary>
        /// Stops the online communication.
        /// </summary>
        public void StopOnlineCommunication()
        {
            parameterMonitorControl.Stop();
        }

        #region Component Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the container the monitor was created with, so it is disposed here
            // along with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationModeControl));
            this.pcMotorControl = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorControl = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pcOperationMode = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.SuspendLayout();
            // 
            // pcMotorControl
            // 
            this.pcMotorControl.LanrovelLayout = Lanrovel.Gui.Common.LanrovelStandardLayout.Pure; 
            resources.ApplyResources(this.pcMotorControl, "pcMotorControl");
            this.pcMotorControl.Name = "pcMotorControl";
            this.pcMotorControl.ParameterId = "I2C00";
            this.pcMotorControl.ParameterMonitor = this.parameterMonitorControl;
            // 
            // pcOperationMode
            // 
            this.pcOperationMode.LanrovelLayout = Lanrovel.Gui.Common.LanrovelStandardLayout.Pure; 
            resources.ApplyResources(this.pcOperationMode, "pcOperationMode");
            this.pcOperationMode.Name = "pcOperationMode";
            this.pcOperationMode.ParameterId = "I6060";
            this.pcOperationMode.ParameterMonitor = this.parameterMonitorControl;
            // 
            // OperationModeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pcMotorControl);
            this.Controls.Add(this.pcOperationMode);
            this.Name = "OperationModeControl";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
