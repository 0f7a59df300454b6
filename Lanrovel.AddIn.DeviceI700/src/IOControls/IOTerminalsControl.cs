using System.Windows.Forms;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceI700.IOControls
{
    /// <summary>
    /// The i700's I/O terminal monitor (written for the build: the part names it only): the digital
    /// inputs (0x60FD) and outputs (0x60FE:1) as the device reports them while the monitor runs.
    /// </summary>
    public class IOTerminalsControl : UserControl, IDiagnosisMonitorControl
    {
        private readonly ParameterMonitorComponent parameterMonitorComponent = new ParameterMonitorComponent();

        public IOTerminalsControl()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            foreach (var parameterId in new[] { "I0x60FD", "I0x60FE:1" })
            {
                panel.Controls.Add(new ParameterControl { ParameterId = parameterId, ParameterMonitor = this.parameterMonitorComponent, Width = 400, Name = "parameterControl" + parameterId });
            }

            this.Controls.Add(panel);
        }

        public Control DiagnosisMonitorControl => this;

        public void Initialize(IDevice device)
        {
            this.parameterMonitorComponent.Initialize(device);
        }

        public void StartControl()
        {
            this.parameterMonitorComponent.Start();
        }

        public void StopControl()
        {
            this.parameterMonitorComponent.Stop();
        }
    }
}
