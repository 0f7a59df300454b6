using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;
using System.IO;
using System.Windows.Forms;

namespace Lanrovel.Gui.FunctionExtensions
{
    /// <summary>
    /// The IExportDataFunctionExtension interface provides the functionality to export parameter sets and all data of a device.
    /// </summary>
    public interface IExportDataFunctionExtension : IFunctionStrategy
    {
        /// <summary>
        /// Gets a value indicating whether the device supports exporting a parameter set.
        /// </summary>
        bool SupportsExportParameterset(IDevice device);

        /// <summary>
        /// Gets a value indicating whether the device supports exporting all data.
        /// </summary>
        bool SupportsExportAllData(IDevice device);

        /// <summary>
        /// Exports all data of the device to an lfl file.
        /// </summary>
        /// <returns>The exported file.</returns>
        FileInfo ExportAllDataToLfl(IWin32Window owner, IDevice device);
    }
}
