using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// The device strategy that reads and sets the controller state of its device.
    /// </summary>
    [Strategy]
    public interface IControllerState : IDeviceStrategy
    {
        bool HasControllerState { get; }

        IControllerStateResult ReadControllerState();

        IControllerStateResult SetControllerState(ControllerState controllerState);
    }
}
