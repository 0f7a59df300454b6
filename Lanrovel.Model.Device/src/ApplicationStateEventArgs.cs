/*
 * Event arguments that pair a device with an application state; the state is fixed at
 * construction, since its field is readonly and only a getter exposes it.
 */
namespace Lanrovel.Model.Device
{
    public class ApplicationStateEventArgs : DeviceEventArgs
    {
        private readonly ApplicationState applicationState;

        public ApplicationStateEventArgs(IDevice device, ApplicationState applicationState)
            : base(device)
        {
            this.applicationState = applicationState;
        }

        public ApplicationState ApplicationState
        {
            get
            {
                return this.applicationState;
            }
        }
    }
}
