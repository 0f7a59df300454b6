namespace Lanrovel.Setup.Frame.Gui.Content.CloseProcess
{
    using System;

    using System.Diagnostics;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Lanrovel.Setup.Frame.Contracts;
    using Lanrovel.Setup.Frame.Gui.Common.Events;

    using Prism.Commands;
    using Prism.Events;
    using Prism.Mvvm;

    /// <summary>
    /// The close process view model.
    /// </summary>
    public class CloseProcessModel : BindableBase
    {
        #region Public Properties

        /// <summary>
        /// Gets the forbidden process names.
        /// </summary>
        public virtual string[] ForbiddenProcessNames
        {
            get
            {
                try
                {
                    // Each binding read queries the controller again; the tick raises this
                    // property once per second.
                    var names = this.setupController?.GetForbiddenProcessNames();
                    // A successful read clears an earlier detection error, so the error panel
                    // hides on the next good poll.
                    this.ProcessNameDetectionError = false;
                    return names;
                }
                catch (Exception ex)
                {
                    // On failure the page shows an empty list plus the error text rather than
                    // letting the binding throw.
                    this.ProcessNameDetectionErrorMessage = GlobalExtensions.GetFullErrorMessage(ex);
                    this.ProcessNameDetectionError = true;
                    return new string[0];
                }
            }
        }

        /// <summary>
        /// Gets the kill command.
        /// </summary>
        public ICommand KillCommand { get; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public virtual string Message => this.setupController?.Messages?.ForbiddenProcessMessage;

        /// <summary>
        /// Gets or sets a value indicating whether process name detection error.
        /// </summary>
        public virtual bool ProcessNameDetectionError
        {
            get => this.processNameDetectionError;
            protected set
            {
                // ProcessNameDetectionOk is derived, so it is raised only when the stored value
                // actually changes.
                if (this.SetProperty(ref this.processNameDetectionError, value))
                {
                    this.RaisePropertyChanged(nameof(this.ProcessNameDetectionOk));
                }
            }
        }

        /// <summary>
        /// Gets the process name detection error message.
        /// </summary>
        public string ProcessNameDetectionErrorMessage
        {
            get => this.processNameDetectionErrorMessage;
            protected set => this.SetProperty(ref this.processNameDetectionErrorMessage, value);
        }

        /// <summary>
        /// Gets a value indicating whether process name detection ok.
        /// </summary>
        public virtual bool ProcessNameDetectionOk => !this.ProcessNameDetectionError;

        #endregion

        #region Fields

        /// <summary>
        /// The event aggregator.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// The setup controller.
        /// </summary>
        private readonly ISetupController setupController;

        /// <summary>
        /// The timer.
        /// </summary>
        private readonly DispatcherTimer timer;

        /// <summary>
        /// The process name detection error.
        /// </summary>
        private bool processNameDetectionError;

        /// <summary>
        /// The process name detection error message.
        /// </summary>
        private string processNameDetectionErrorMessage;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CloseProcessModel"/> class.
        /// </summary>
        /// <param name="setupController">
        /// The setup controller.
        /// </param>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        public CloseProcessModel(ISetupController setupController, IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            this.setupController = setupController;
            // The parameter is the process name as bound from the list row.
            this.KillCommand = new DelegateCommand<string>(this.OnEndProcess);


            // One-second polling: the list and the redirect request refresh once per tick.
            this.timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            this.timer.Tick += this.OnTimerTick;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The on loaded.
        /// </summary>
        public void OnLoaded()
        {
            this.timer.Start();
        }

        /// <summary>
        /// The on unloaded.
        /// </summary>
        public void OnUnloaded()
        {
            this.timer.Stop();
        }

        /// <summary>
        /// The on end process.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        private void OnEndProcess(string name)
        {

            // Every process with that name is ended, not just one instance.
            var pr = System.Diagnostics.Process.GetProcessesByName(name);
            foreach (var process in pr)
            {
                try
                {
                    // A graceful close is tried first; Kill is used only when no main window took
                    // the close message.
                    var success = process.CloseMainWindow();
                    if (!success) process.Kill();
                    // Close frees the handle of this Process object whether or not the process has
                    // ended yet.
                    process.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The on timer tick.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnTimerTick(object sender, EventArgs e)
        {
            this.Redirect();
        }

        /// <summary>
        /// The redirect.
        /// </summary>
        private void Redirect()
        {
            // Re-querying the list happens through the property getter when the binding reacts to
            // this notification.
            this.RaisePropertyChanged(nameof(this.ForbiddenProcessNames));

            // Published every tick, so the start view can move on once no forbidden process is
            // left; eventAggregator must be set here, unlike on the finish page.
            this.eventAggregator.GetEvent<GuiStartViewRequestEvent>().Publish();
        }

        #endregion

    }
}
