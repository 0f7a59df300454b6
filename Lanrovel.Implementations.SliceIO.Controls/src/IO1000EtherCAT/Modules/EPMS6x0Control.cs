namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using Lanrovel.Model.Device;

    /// <summary>
    /// The control of the serial modules EPM-S640 (RS232) and S650 (RS485), told their type: a plain
    /// control on the module base (the module grid, <see cref="TabPages.ModuleGridControl"/>, shows the
    /// module's parameters).
    /// </summary>
    public class EPMS6x0Control : ModuleBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EPMS6x0Control"/> class.
        /// </summary>
        /// <param name="context">The module.</param>
        /// <param name="moduleType">The module's type.</param>
        public EPMS6x0Control(IDeviceModule context, ModuleType moduleType)
            : base(context)
        {
        }
    }
}
