using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.SystemFacade.Device
{
    /// <summary>
    /// Lets the strategies that observe a device report a change, which the state service caches and raises.
    /// </summary>
    [Service]
    public interface IApplicationStateNotification
    {
        void NotifyApplicationStateChanged(IDevice device, ApplicationState newApplicationState);
    }
}
