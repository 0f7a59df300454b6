using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;

namespace Lanrovel.FunctionExtensions.ParameterFileManager
{
    /// <summary>
    /// The PDB id a kind of device gives its modules.
    /// </summary>
    public interface IDeviceModulePdbIdExtension : IFunctionStrategy
    {
        string GetDeviceModulePdbId(IDeviceModule deviceModule);
    }
}
