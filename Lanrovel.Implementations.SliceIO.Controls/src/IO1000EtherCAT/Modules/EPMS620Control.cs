namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using Lanrovel.Model.Device;

    /// <summary>
    /// The control of the PWM module EPM-S620: a plain control on the module base (the module grid,
    /// <see cref="TabPages.ModuleGridControl"/>, shows the module's parameters).
    /// </summary>
    public class EPMS620Control : ModuleBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EPMS620Control"/> class.
        /// </summary>
        /// <param name="context">The module.</param>
        public EPMS620Control(IDeviceModule context)
            : base(context)
        {
        }
    }
}
