/*
 * Offers a command that shows the product title, display version and welcome message in an
 * information dialog with only a close button.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.Readme
{
    using System.Windows.Input;

    using Lanrovel.Setup.Frame.Contracts;
    using Lanrovel.Setup.Frame.Contracts.Gui;

    using Prism.Commands;
    using Prism.Mvvm;

    public class ReadmeViewModel : BindableBase
    {
        private readonly ISetupController controller;
        private readonly IDialogService dialogService;
        private readonly DelegateCommand openReadmeCommand;
        private readonly IVersionHelper versionHelper;

        public ReadmeViewModel(ISetupController controller, IDialogService dialogService, IVersionHelper versionHelper)
        {
            this.controller = controller;
            this.dialogService = dialogService;
            this.versionHelper = versionHelper;
            this.openReadmeCommand = new DelegateCommand(this.OnShowReadme);
        }

        public ICommand OpenReadmeCommand => this.openReadmeCommand;

        /// <summary>
        /// Declared async void so it fits the synchronous action DelegateCommand expects; the
        /// dialog result is awaited but not used.
        /// </summary>
        private async void OnShowReadme()
        {
            // Null-conditional access turns a missing controller, messages or version helper into
            // empty text, so a title "Setup" with no helper gives "Setup ".
            await this.dialogService.ShowConfirmationAsync(
                $"{this.controller?.Messages?.ProductTitle} {this.versionHelper?.GetDisplayVersion(this.controller)}",
                this.controller?.Messages?.WelcomeMessage,
                DialogIcon.Information,
                DialogButtons.Close);
        }
    }
}
