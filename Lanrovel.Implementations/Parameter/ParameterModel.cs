using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Implementations.Parameter
{
    /// <summary>
    /// Gives the text of a parameter's value, read through the parameter manager; null when the
    /// device has no such parameter or the read fails.
    /// </summary>
    [Component]
    internal class ParameterModel : IParameterModel
    {
        private static IParameterManager ParameterManager => SystemManager.GetService<IParameterManager>();

        public string GetParameterValueText(IDevice device, ParameterId parameterId)
        {
            var parameter = ParameterManager.GetParameter(device, parameterId);
            var result = parameter == null ? null : ParameterManager.Read(parameter);
            return result == null || result.HasError ? null : result.ParameterValue?.ValueText;
        }
    }
}
