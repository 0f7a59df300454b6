namespace Lanrovel.Setup.Frame.Gui.Content.Finish
{
    using System;

    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Lanrovel.Setup.Frame.Contracts;
    using Lanrovel.Setup.Frame.Contracts.EventArguments;
    using Lanrovel.Setup.Frame.Contracts.Gui;
    using Lanrovel.Setup.Frame.Gui.Common.Events;

    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;

    /// <summary>
    /// The finish view model.
    /// </summary>
    public class FinishViewModel : BindableBase
    {
        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether has errors.
        /// </summary>
        public bool HasErrors => this.health.HasFlag(ProgressHealth.ErrorsOccurrred);

        /// <summary>
        /// Gets a value indicating whether has errors or warnings.
        /// </summary>
        public bool HasErrorsOrWarnings => this.HasErrors || this.HasWarnings;

        /// <summary>
        /// Gets a value indicating whether has warnings.
        /// </summary>
        public bool HasWarnings => this.health.HasFlag(ProgressHealth.WarningsOccurrred);

        /// <summary>
        /// Gets the health.
        /// </summary>
        public ProgressHealth Health
        {
            // Setting Health raises only its own change; the flag properties derived from it are
            // raised separately in OnLoaded.
            get => this.health;

            protected set => this.SetProperty(ref this.health, value);
        }

        #endregion

        #region Fields

        /// <summary>
        /// The controller.
        /// </summary>
        private readonly ISetupController controller;

        /// <summary>
        /// The dialog service.
        /// </summary>
        private readonly IDialogService dialogService;

        /// <summary>
        /// The event aggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// The show log file command.
        /// </summary>
        private readonly DelegateCommand showLogFileCommand;

        /// <summary>
        /// The health.
        /// </summary>
        private ProgressHealth health;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FinishViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="dialogService">
        /// The dialog service.
        /// </param>
        public FinishViewModel(IEventAggregator eventAggregator, ISetupController controller, IDialogService dialogService)
        {
            // Any of these may be null, as the design-time mockup passes null for all three; the
            // members below guard against that to different degrees.
            this.controller = controller;
            this.dialogService = dialogService;
            this.eventAggregator = eventAggregator;
            // The command has no CanExecute predicate, so it is always enabled; OnShowLogFile
            // checks for a folder itself.
            this.showLogFileCommand = new DelegateCommand(this.OnShowLogFile);
        }

        #endregion

        /// <summary>
        /// Gets the go bye message.
        /// </summary>
        public virtual string GoodByeMessage => this.controller.Messages.GoodByeMessage;

        /// <summary>
        /// Gets the log entries.
        /// </summary>
        public virtual LogEntry[] LogEntries => this.controller?.GetLogs(ProgressHealth.ErrorsOccurrred | ProgressHealth.WarningsOccurrred).OrderBy(c => c.Timestamp).ToArray();
        
        /// <summary>
        /// Gets a value indicating whether show log links.
        /// </summary>
        public virtual bool ShowLogLinks => !this.controller.SuppressUiFlags.HasFlag(ViewCompositionOptions.HideProcessTools);

        /// <summary>
        /// Gets a value indicating whether show good bye.
        /// </summary>
        public virtual bool ShowGoodBye => !this.health.HasFlag(ProgressHealth.RollbackOccurred) && !this.health.HasFlag(ProgressHealth.ErrorsOccurrred) && this.controller.Content.Packages.Where(c => c.IsMainPackage()).Any(c => c.RequestedState == RequestStateType.Present);

        #region Public Properties

        /// <summary>
        /// Gets the show log file command.
        /// </summary>
        public ICommand ShowLogFileCommand => this.showLogFileCommand;

        #endregion

        /// <summary>
        /// The on loaded.
        /// </summary>
        public void OnLoaded()
        {
            // Without a controller there is nothing to read, so the page keeps whatever health was
            // set before.
            if (this.controller == null) return;


            // Health is read once per load; the flag properties, log list and good-bye visibility
            // depend on it and get no notification of their own, so each is raised by hand.
            this.Health = this.controller.GetHealth();
            this.RaisePropertyChanged(nameof(this.HasErrors));
            this.RaisePropertyChanged(nameof(this.HasWarnings));
            this.RaisePropertyChanged(nameof(this.HasErrorsOrWarnings));
            this.RaisePropertyChanged(nameof(this.LogEntries));
            this.RaisePropertyChanged(nameof(this.ShowGoodBye));


            // Without a pending reboot the page just shows the outcome and waits for the user.
            if (!this.controller.IsRebootRequired)
            {
                return;
            }

            // close set either immediately after reboot was approved
            if (this.controller.IsRebootApproved)
            {
                // An already approved reboot closes the installer at once, without a prompt.
                this.eventAggregator?.GetEvent<GuiClosingEvent>()?.Publish();
                return;
            }

            // or show popup to prompt user for reboot confirmation.
           
            this.ShowRebootPopup();


        }

        #region Methods

        #region Methods

        /// <summary>
        /// The on show log file.
        /// </summary>
        private void OnShowLogFile()
        {
            // A null controller or a blank folder path would make explorer open a default
            // location, so both are skipped.
            if (string.IsNullOrWhiteSpace(this.controller?.TempFolder))
            {
                return;
            }

            System.Diagnostics.Process.Start("explorer.exe", this.controller.TempFolder);
        }

        /// <summary>
        /// The show reboot popup.
        /// </summary>
        private async void ShowRebootPopup()
        {
            // async void: exceptions from the dialog are not observed by OnLoaded and surface on
            // the dispatcher.
            if (this.dialogService == null) return;

            var res = await this.dialogService.ShowConfirmationAsync(TextData.PopupTitleReboot, TextData.PopupQuestionReboot);
            // Any answer other than Yes leaves the reboot unapproved and the page open.
            if (res != DialogResult.Yes) return;
            // Approval is recorded before the closing event, so whatever handles the close sees
            // the reboot as approved.
            this.controller?.ApproveReboot(true);
            this.eventAggregator?.GetEvent<GuiClosingEvent>()?.Publish();
        }
        #endregion

        #endregion
    }
}
