namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT
{
    using Lanrovel.Gui.EditControls;
    using Lanrovel.Model.Device;

    /// <summary>
    /// The fieldbus diagnosis of the EtherCAT station: its sync manager objects 0x1C32 (outputs) and
    /// 0x1C33 (inputs) as its description gives them (synchronisation mode, cycle times, missed
    /// events, sync errors), read while the dialog is open.
    /// </summary>
    public class FieldbusControl : ParameterMonitorForm
    {
        public FieldbusControl(IDevice device)
            : base(device, "FieldbusControl", Resources.tsFieldBusToolTipText, ObjectParameterIds(device, id => id.Index == 0x1C32 || id.Index == 0x1C33))
        {
        }
    }
}
