namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using Lanrovel.Model.Device;

    /// <summary>
    /// The control of the analog input modules EPM-S406 and S408, told their type: a plain control on
    /// the module base (the module grid, <see cref="TabPages.ModuleGridControl"/>, shows the module's
    /// parameters).
    /// </summary>
    public class EPMS40yControl : ModuleBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EPMS40yControl"/> class.
        /// </summary>
        /// <param name="context">The module.</param>
        /// <param name="moduleType">The module's type.</param>
        public EPMS40yControl(IDeviceModule context, ModuleType moduleType)
            : base(context)
        {
        }
    }
}
