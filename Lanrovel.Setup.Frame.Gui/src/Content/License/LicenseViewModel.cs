using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts.License;
using Lanrovel.Setup.Frame.Gui.Common.Events;
using Lanrovel.Setup.Frame.Gui.Content.LicenseDialog;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System;
using System.Windows.Input;

namespace Lanrovel.Setup.Frame.Gui.Content.License
{
    /// <summary>
    /// Main viewmodel for the LicenseControl
    /// </summary>
    public class LicenseViewModel : BindableBase
    {
        private readonly ISetupController controller;
        private readonly IDialogService dialogService;
        private readonly DelegateCommand showDialogCommand;
        private string licenseCompanyText;
        private string licenseTypeText;
        private string licenseUserText;

        public LicenseViewModel(IDialogService dialogService, ISetupController controller, IEventAggregator eventAggregator)
        {
            this.dialogService = dialogService;
            this.controller = controller;

            showDialogCommand = new DelegateCommand(OnShowDialog);

            // Register for changes from outside that are done through SetupController
            var threadOption = eventAggregator.GetValidThreadOption();
            // The handler ignores the event payload and re-reads the license from the controller,
            // so the page shows the controller's current license whatever the sender passes.
            eventAggregator?.GetEvent<SetupControllerLicenseEvent>().Subscribe(l => OnLoaded(), threadOption);
        }

        /// <summary>
        /// Bindable property used to determine if the installation can be run based on
        /// specified license information
        /// </summary>
        public bool IsValidLicense => 
            controller?.License?.State.HasFlag(LicenseState.Valid) ?? false;

        /// <summary>
        /// Get/Set the currently displayed license comapny name
        /// </summary>
        public string LicenseCompanyText
        {
            get => licenseCompanyText;
            protected set => SetProperty(ref licenseCompanyText, value);
        }

        /// <summary>
        /// Get/Set the currently displayed license type
        /// </summary>
        public string LicenseTypeText
        {
            get => licenseTypeText;
            protected set => SetProperty(ref licenseTypeText, value);
        }

        /// <summary>
        /// Get/Set the currently displayed user name
        /// </summary>
        public string LicenseUserText
        {
            get => licenseUserText;
            protected set => SetProperty(ref licenseUserText, value);
        }

        /// <summary>
        /// Get the command used to display the license page
        /// </summary>
        public ICommand ShowDialogCommand => showDialogCommand;

        /// <summary>
        /// Load and refresh the current setup license text
        /// </summary>
        public void OnLoaded()
        {
            // Design-time and mockup instances have no controller, so the texts stay as set
            // elsewhere.
            if (controller == null)
                return;

            var desc = controller.LicenseManager?.GetLicenseDescription(controller.License);
            LicenseCompanyText = desc?.CompanyName ?? "";
            LicenseUserText = desc?.UserName ?? "";
            // A null description or null UI text falls back to the resource default type text;
            // company and user fall back to an empty string.
            var licType = desc?.GetUiText();
            if (licType == null)
            {
                licType = TextData.LicenceDefaultType;
            }
            LicenseTypeText = licType;

            // IsValidLicense is computed and has no setter, so bindings learn of a new license
            // state only through this raise.
            RaisePropertyChanged(nameof(IsValidLicense));
        }

        /// <summary>
        /// Async void is the form a command handler needs; an exception thrown by the dialog
        /// service is not caught here.
        /// </summary>
        private async void OnShowDialog()
        {
            if (dialogService == null)
                return;
            await dialogService.ShowDialogAsync<LicenseDialogControl>();
        }
    }
}
