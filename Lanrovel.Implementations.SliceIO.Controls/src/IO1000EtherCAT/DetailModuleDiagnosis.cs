namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT
{
    using Lanrovel.Gui.EditControls;
    using Lanrovel.Model.Device;

    /// <summary>
    /// The detail diagnosis of the module whose slot the diagnosis tab has written to 0x5005 sub 1:
    /// the station's other subindices of 0x5005 (the data of that slot), read while the dialog is open.
    /// </summary>
    public class DetailModuleDiagnosis : ParameterMonitorForm
    {
        public DetailModuleDiagnosis(IDevice device, ModuleType? moduleType)
            : base(device, "DetailModuleDiagnosis", moduleType.ToString(), ObjectParameterIds(device, id => id.Index == 0x5005 && id.SubIndex > 1))
        {
        }
    }
}
