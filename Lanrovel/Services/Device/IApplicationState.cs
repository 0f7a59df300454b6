using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Reads and sets the state of a device's application (running or stopped).
    /// </summary>
    [Service]
    public interface IApplicationState
    {
        ApplicationStateAccess HasApplicationState(IDevice device);

        IApplicationStateResult GetApplicationState(IDevice device, bool useCache);

        IApplicationStateResult SetApplicationState(IDevice device, ApplicationState applicationState);
    }
}
