/*
 * Event arguments carrying a device and a controller state; the constructor sets the state once,
 * and a getter-only property reads it.
 */
namespace Lanrovel.Model.Device
{
    public class ControllerStateEventArgs : DeviceEventArgs
    {
        private readonly ControllerState controllerState;

        public ControllerStateEventArgs(IDevice device, ControllerState controllerState)
            : base(device)
        {
            this.controllerState = controllerState;
        }

        public ControllerState ControllerState
        {
            get
            {
                return this.controllerState;
            }
        }
    }
}
