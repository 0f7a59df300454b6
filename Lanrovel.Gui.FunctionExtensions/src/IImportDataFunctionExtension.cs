using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;
using System.Windows.Forms;

namespace Lanrovel.Gui.FunctionExtensions
{
    /// <summary>
    /// The IImportDataFunctionExtension interface provides the functionality to import parameter sets and all data into a device.
    /// </summary>
    public interface IImportDataFunctionExtension : IFunctionStrategy
    {
        /// <summary>
        /// Gets a value indicating whether the device supports importing a parameter set.
        /// </summary>
        bool SupportsImportParameterset(IDevice device);

        /// <summary>
        /// Gets a value indicating whether the device supports importing all data.
        /// </summary>
        bool SupportsImportAllData(IDevice device);

        /// <summary>
        /// Imports all data into the device.
        /// </summary>
        void ImportAllData(IWin32Window owner, IDevice device);
    }
}
