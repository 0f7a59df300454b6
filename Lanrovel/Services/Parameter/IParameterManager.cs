using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// The parameters of the project's devices.
    /// </summary>
    [Service]
    public interface IParameterManager
    {
        IDevice GetDevice(IParameter parameter);

        IDeviceModule GetDeviceModule(IParameter parameter);

        IParameter GetParameter(IDevice device, ParameterId parameterId);

        IParameterResult Read(IParameter parameter);

        IParameterResult Write(IParameterValue parameterValue);

        IParameterValue CreateParameterValue(IParameter parameter, object value, object rawValue);
    }
}
