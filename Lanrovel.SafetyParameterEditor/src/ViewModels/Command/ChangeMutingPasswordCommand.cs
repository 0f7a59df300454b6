/*
 * Opens the set-muting-password dialog control through the dialog factory. The command is enabled
 * only while its own flag is set and the connection state is not SafetyDevice. Each
 * ToggleDeviceFunctionsOnMutingEvent flips that flag and raises CanExecuteChanged so bound
 * controls re-query it.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Services;

using Microsoft.Practices.Prism.Events;

namespace Lanrovel.SafetyParameterEditor.ViewModels.Command
{
    internal class ChangeMutingPasswordCommand : DeviceCommand
    {
        private readonly IDialogFactory dialogFactory;
        private bool canExecute;
        private readonly IEventAggregator eventsAggregator;

        public ChangeMutingPasswordCommand(
              IDeviceCommunication deviceCommunication, IEventAggregator eventAggregator, IDialogFactory dialogFactory, bool canExecute)
            : base(deviceCommunication)
        {
            // With no dialog factory the constructor stops here, leaving the flag false and no
            // subscription, so CanExecute returns false.
            if (dialogFactory == null)
            {
                // empty test constructor
                return;
            }

            this.dialogFactory = dialogFactory;
            this.eventsAggregator = eventAggregator;
            this.canExecute = canExecute;
            // MutingViewModel publishes this event when its dialog closes.
            this.eventsAggregator?.GetEvent<ToggleDeviceFunctionsOnMutingEvent>()?.Subscribe(this.OnToggleDeviceFunctionsEvent);
        }

        /// <summary>
        /// Sets the mute password of the safety device
        /// </summary>
        protected override void Execute()
        {
            var setMutingPasswordControl = dialogFactory.GetDialogControl(DialogType.SetMutingPassword);
            if (setMutingPasswordControl == null)
            {
                return;
            }

            setMutingPasswordControl.ShowControl();
        }

        protected override bool CanExecute()
        {
            var isConnectedToDevice = DeviceCommunication.ConnectionState == ConnectionState.SafetyDevice;
            // Replaces the base Connected rule: only the flag and a state other than SafetyDevice
            // count.
            return this.canExecute && !isConnectedToDevice;
        }

        private void OnToggleDeviceFunctionsEvent(System.EventArgs obj)
        {
            // Toggles rather than sets, so two publications restore the starting value.
            this.canExecute = !this.canExecute;
            InvokeCanExecuteChanged();
        }
    }
}
