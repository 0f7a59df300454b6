namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using Lanrovel.Model.Device;

    /// <summary>
    /// The control of the analog modules EPM-S400 to S403 and S500 to S503, told their type: a plain
    /// control on the module base (the module grid, <see cref="TabPages.ModuleGridControl"/>, shows the
    /// module's parameters).
    /// </summary>
    public class EPMS40x_50xControl : ModuleBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EPMS40x_50xControl"/> class.
        /// </summary>
        /// <param name="context">The module.</param>
        /// <param name="moduleType">The module's type.</param>
        public EPMS40x_50xControl(IDeviceModule context, ModuleType moduleType)
            : base(context)
        {
        }
    }
}
