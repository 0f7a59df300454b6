using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.FunctionStrategies.DeviceApplication
{
    /// <summary>
    /// A device family's strategy for the download of device applications: whether a device holds
    /// safety data, and whether the safety data of a parameter set fits the device.
    /// </summary>
    public interface IDeviceApplicationTransfer : IFunctionStrategy
    {
        bool ContainsSafetyData(IDevice device);

        IResult<bool> VerifySafetyData(IDevice device, IEnumerable<IParameterValue> parameterValues);
    }
}
