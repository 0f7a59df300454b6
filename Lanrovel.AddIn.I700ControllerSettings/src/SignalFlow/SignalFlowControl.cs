using System.Windows.Forms;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.I700ControllerSettings.SignalFlow
{
    /// <summary>
    /// The signal flow of one operation mode (written: the part's diagrams are missing, their picture is
    /// left blank): the axis' motor control and operation mode (<see cref="OperationModeControl"/>), read
    /// while the flow's communication runs.
    /// </summary>
    public class SignalFlowControl : UserControl, II700Control
    {
        private readonly OperationModeControl operationModeControl = new OperationModeControl();

        protected SignalFlowControl(string controlName)
        {
            this.ControlName = controlName;
            this.Name = this.GetType().Name;
            this.Size = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.operationModeControl);
        }

        public string ControlName { get; }

        public void Initialize(IDevice device, int offset, int motorControlMode)
        {
            this.operationModeControl.Initialize(device, offset);
        }

        public void StartOnlineCommunication()
        {
            this.operationModeControl.StartOnlineCommunication();
        }

        public void StopOnlineCommunication()
        {
            this.operationModeControl.StopOnlineCommunication();
        }
    }
}
