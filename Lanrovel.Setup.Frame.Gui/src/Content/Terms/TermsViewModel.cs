/*
 * Binds license-terms acceptance to the setup controller and provides a command that shows the
 * license text in a dialog. Acceptance is read from and written to the controller only; this view
 * model keeps no copy.
 */
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Gui.Content.Terms
{
    public class TermsViewModel : BindableBase
    {
        private readonly ISetupController       controller;
        private readonly IDialogService         dialogService;

        private readonly DelegateCommand        showTermsCommand;


        public TermsViewModel(ISetupController controller, IDialogService dialogService)
        {
            this.controller = controller;
            this.dialogService = dialogService;

            // The command has no CanExecute predicate, so it always stays enabled.
            showTermsCommand = new DelegateCommand(OnShowTerms);
        }


        public ICommand ShowTermsCommand => showTermsCommand;

        /// <summary>
        /// Gets or sets a value indicating whether the license terms are accepted.
        /// </summary>
        public bool IsAccepted
        {
            // A null controller reads as not accepted.
            get => controller?.LicenseTermsAccepted ?? false;
            set
            {
                // Without a controller, or when the value is unchanged, the write does nothing and
                // raises no notification.
                if (controller == null || value == this.IsAccepted) return;
                controller.SetLicenseTermsAccepted(value);
                RaisePropertyChanged(nameof(IsAccepted));
            }
        }

        #region methods for commands
        /// <summary>
        /// Uses async void so it fits the command's Action delegate; the dialog result is awaited
        /// but not used, so closing the dialog does not change IsAccepted.
        /// </summary>
        private async void OnShowTerms()
        {
            if (dialogService == null) return;

            // Only dialogService is checked for null, so controller must be set when the command
            // runs.
            await dialogService.ShowConfirmationAsync(TextData.CaptionLicense, controller.Messages.LicenseTerms, DialogIcon.None,
                                                      DialogButtons.Yes | DialogButtons.No);
        }

        #endregion
    }
}
