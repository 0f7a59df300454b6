using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// The parameter manager for devices whose parameters are indexes.
    /// </summary>
    [Service]
    public interface IIndexParameterManager : IParameterManager
    {
        IIndexParameter GetIndexParameter(IDevice device, int index, int subIndex);

        ReadOnlyCollection<IIndexParameter> GetIndexParameters(IDevice device);
    }
}
