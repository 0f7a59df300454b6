using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Reads and sets a device's controller state (enabled or inhibited).
    /// </summary>
    [Service]
    public interface IControllerState
    {
        bool HasControllerState(IDevice device);

        IControllerStateResult GetControllerState(IDevice device, bool useCache);

        IControllerStateResult SetControllerState(IDevice device, ControllerState controllerState);
    }
}
