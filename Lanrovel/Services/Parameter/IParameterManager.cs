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
    }
}
