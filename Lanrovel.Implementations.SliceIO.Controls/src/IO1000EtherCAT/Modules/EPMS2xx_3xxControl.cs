namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using Lanrovel.Model.Device;

    /// <summary>
    /// The control of the digital modules EPM-S200 to S206 and S300 to S310, told their type: a plain
    /// control on the module base (the module grid, <see cref="TabPages.ModuleGridControl"/>, shows the
    /// module's parameters).
    /// </summary>
    public class EPMS2xx_3xxControl : ModuleBaseControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EPMS2xx_3xxControl"/> class.
        /// </summary>
        /// <param name="context">The module.</param>
        /// <param name="moduleType">The module's type.</param>
        public EPMS2xx_3xxControl(IDeviceModule context, ModuleType moduleType)
            : base(context)
        {
        }
    }
}
