using System;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    /// <summary>
    /// Shows the identification objects of a safety device (device name, hardware and software
    /// version, identity object 0x1018), read while the form is open.
    /// </summary>
    public class DeviceIdentificationForm : Form
    {
        private readonly IDevice device;
        private readonly ParameterMonitorComponent parameterMonitor = new ParameterMonitorComponent();

        public DeviceIdentificationForm(IDevice device)
        {
            this.device = device;
            Name = "DeviceIdentificationForm";
            Text = CommonResources.DiagnosisInfo;
            ClientSize = new System.Drawing.Size(300, 260);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            foreach (var parameterId in new[] { "I0x1008", "I0x1009", "I0x100A", "I0x1018:1", "I0x1018:2", "I0x1018:3", "I0x1018:4" })
            {
                panel.Controls.Add(new ParameterControl { Name = "parameter" + parameterId, ParameterId = parameterId, ParameterMonitor = parameterMonitor, AllowEdit = false, Width = 280 });
            }

            Controls.Add(panel);
            FormLayout.InitializeCloseDialog(this);
            Load += (sender, e) =>
            {
                parameterMonitor.Initialize(this.device);
                parameterMonitor.Start();
            };
            FormClosing += (sender, e) => parameterMonitor.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                parameterMonitor.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
