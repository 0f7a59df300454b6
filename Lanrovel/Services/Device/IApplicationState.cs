using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Reads and sets a device's application state through its strategy.
    /// </summary>
    [Service]
    public interface IApplicationState
    {
        ApplicationStateAccess HasApplicationState(IDevice device);

        IApplicationStateResult GetApplicationState(IDevice device, bool useCache = false);

        IApplicationStateResult SetApplicationState(IDevice device, ApplicationState applicationState);

        event EventHandler<ApplicationStateEventArgs> ApplicationStateChanged;
    }
}
