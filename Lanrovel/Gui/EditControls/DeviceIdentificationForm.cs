using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;

namespace Lanrovel.Gui.EditControls
{
    /// <summary>
    /// Shows the identification objects of a device (device name, hardware and software version,
    /// identity object 0x1018), read while the form is open: the safety controller's and the
    /// EtherCAT slice-I/O station's diagnosis tabs open it.
    /// </summary>
    public class DeviceIdentificationForm : ParameterMonitorForm
    {
        public DeviceIdentificationForm(IDevice device)
            : base(device, "DeviceIdentificationForm", CommonResources.DiagnosisInfo, new[] { "I0x1008", "I0x1009", "I0x100A", "I0x1018:1", "I0x1018:2", "I0x1018:3", "I0x1018:4" })
        {
        }
    }
}
