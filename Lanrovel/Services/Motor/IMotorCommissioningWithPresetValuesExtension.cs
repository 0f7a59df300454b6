using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Motor
{
    /// <summary>
    /// The function extension of a device family that revises a motor's preset value for it.
    /// </summary>
    public interface IMotorCommissioningWithPresetValuesExtension : IFunctionStrategy
    {
        IParameterValue ReviseParameterPresetValue(IParameterValue parameterValue, IDevice device, IMotorDescription motorDescription);
    }
}
