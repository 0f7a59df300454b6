using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The device strategy that reads and sets the application state of its device.
    /// </summary>
    [Strategy]
    public interface IApplicationState : IDeviceStrategy
    {
        ApplicationStateAccess HasApplicationState { get; }

        IApplicationStateResult ReadApplicationState();

        IApplicationStateResult SetApplicationState(ApplicationState applicationState);
    }
}
