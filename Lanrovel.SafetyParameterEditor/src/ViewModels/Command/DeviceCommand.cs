/*
 * Base for commands that act on the device connection: a command is enabled only while the
 * connection state is Connected, unless a subclass overrides that rule.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Services;

namespace Lanrovel.SafetyParameterEditor.ViewModels.Command
{
    public class DeviceCommand : CommandBase
    {
        public DeviceCommand(IDeviceCommunication deviceCommunication)
        {
            DeviceCommunication = deviceCommunication;
        }

        protected IDeviceCommunication DeviceCommunication { get; }

        protected bool IsConnected
        {
            get { return DeviceCommunication.ConnectionState == ConnectionState.Connected; }
        }

        protected override bool CanExecute()
        {
            return IsConnected;
        }
    }
}
