/*
 * Exposes a command that opens the controller's privacy policy URL through Process.Start, enabled
 * only while that URL is non-blank.
 */
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Gui.Content.PrivacyLink;
using Prism.Commands;
using Prism.Mvvm;
using System.Diagnostics;
using System.Windows.Input;

namespace Lanrovel.Setup.Frame.Gui.Content.PrivacyLink
{
    public class PrivacyLinkViewModel : BindableBase
    {
        private readonly ISetupController controller;

        public PrivacyLinkViewModel(ISetupController controller)
        {
            this.controller = controller;
            this.ShowCommand = new DelegateCommand(this.OnShowPrivacyPolicy, this.CanExecuteShow);
        }

        public ICommand ShowCommand { get; }

        /// <summary>
        /// A missing controller, missing messages or blank URL all disable the command.
        /// </summary>
        private bool CanExecuteShow() => !string.IsNullOrWhiteSpace(this.controller?.Messages?.PrivacyLinkUrl);

        private void OnShowPrivacyPolicy()
        {
            Process.Start(this.controller.Messages.PrivacyLinkUrl);
        }
    }
}
