using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// The values of a device's parameters as the user reads them.
    /// </summary>
    [Service]
    public interface IParameterModel
    {
        string GetParameterValueText(IDevice device, ParameterId parameterId);
    }
}
