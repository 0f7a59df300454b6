/*
 * Wraps the controller's reboot approval as a bindable flag that reads false when there is no
 * controller.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.RebootSelection
{
    using Lanrovel.Setup.Frame.Contracts;

    using Prism.Mvvm;

    public class RebootSelectionViewModel : BindableBase
    {
        private readonly ISetupController controller;

        public RebootSelectionViewModel(ISetupController controller)
        {
            this.controller = controller;
        }

        public bool DoAutoReboot
        {
            get => this.controller?.IsRebootApproved ?? false;
            set
            {
                // Unchanged values and a missing controller are ignored, so neither ApproveReboot
                // nor a change notification happens.
                if (this.DoAutoReboot == value || this.controller == null)
                {
                    return;
                }

                this.controller.ApproveReboot(value);
                this.RaisePropertyChanged();
            }
        }
    }
}
