using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Reads and sets a device's controller state (inhibit) through its strategy.
    /// </summary>
    [Service]
    public interface IControllerState
    {
        bool HasControllerState(IDevice device);

        IControllerStateResult GetControllerState(IDevice device, bool useCache = false);

        IControllerStateResult SetControllerState(IDevice device, ControllerState controllerState);

        event EventHandler<ControllerStateEventArgs> ControllerStateChanged;
    }
}
