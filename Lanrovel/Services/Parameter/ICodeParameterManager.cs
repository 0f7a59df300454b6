using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// The parameter manager for devices whose parameters are codes.
    /// </summary>
    [Service]
    public interface ICodeParameterManager : IParameterManager
    {
        ICodeParameter GetCodeParameter(IDevice device, int code, int subCode);

        ReadOnlyCollection<ICodeParameter> GetCodeParameters(IDevice device);
    }
}
