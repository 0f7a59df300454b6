using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The parameters that a device description groups under a name.
    /// </summary>
    [Service]
    public interface IParameterDescriptionMediator
    {
        ReadOnlyCollection<ParameterId> GetParameterGroupMemberIds(IDeviceDescription deviceDescription, string parameterGroupName);
    }
}
