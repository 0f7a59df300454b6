namespace Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.ViewModel
{
    using System;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.Resources;
    using Lanrovel.Engineering.ManualDeviceControl.Gui.Common;
    using Lanrovel.Engineering.ManualDeviceControl.Main.Services;
    using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
    using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
    using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions;
    using Timer = System.Timers.Timer;

    /// <summary>
    /// The view-model for the <see cref="UserControls.ManualControlStarterControl"/>.
    /// </summary>
    internal class MovementStateViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// The maximum speed value.
        /// </summary>
        private const double MaxSpeed = 10000;

        /// <summary>
        /// The minimum speed value.
        /// </summary>
        private const double MinSpeed = -10000;

        /// <summary>
        /// The animation timer.
        /// </summary>
        private readonly Timer animationTimer;

        /// <summary>
        /// The stop movement timer.
        /// </summary>
        private readonly Timer stopMovementTimer;

        /// <summary>
        /// The control.
        /// </summary>
        private IRotationIndication control;

        /// <summary>
        /// The current axis.
        /// </summary>
        private IAxisInformation currentAxis;

        /// <summary>
        /// The current execution span.
        /// </summary>
        private TimeSpan currentExecutionSpan;

        /// <summary>
        /// The display text.
        /// </summary>
        private string displayText;

        /// <summary>
        /// The electrical current unit.
        /// </summary>
        private string electricalCurrentUnit;

        /// <summary>
        /// The maximum electrical current.
        /// </summary>
        private double electricalMaxCurrent;

        /// <summary>
        /// The is busy property.
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// Value indicating whether the form is visible to the user.
        /// </summary>
        private bool isDisplayed;

        /// <summary>
        /// The run condition results.
        /// </summary>
        private IConditionResult[] runConditionResults;

        /// <summary>
        /// The selected electrical current.
        /// </summary>
        private double selectedElectricalCurrent;

        /// <summary>
        /// The selected speed.
        /// </summary>
        private double selectedSpeed;

        /// <summary>
        /// The show electrical current.
        /// </summary>
        private bool showElectricalCurrent;

        /// <summary>
        /// The show load electrical current progress.
        /// </summary>
        private bool showLoadElectricalCurrentProgress;

        /// <summary>
        /// The time movement has been started.
        /// </summary>
        private DateTime startedTimestamp;

        /// <summary>
        /// The validation error count.
        /// </summary>
        private int validationErrorCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="MovementStateViewModel"/> class.
        /// </summary>
        public MovementStateViewModel()
        {
            this.startedTimestamp = DateTime.UtcNow;
            this.StartMovementCommand = new RelayCommand(this.StartMovement);
            this.StopMovementCommand = new RelayCommand(this.StopMovement);
            this.ExitCommand = new RelayCommand(this.ExecuteExit);
            // AutoReset is off, so each Start fires Elapsed once. That single firing ends the run
            // after the chosen time.
            this.stopMovementTimer = new Timer
            {
                AutoReset = false,
                Enabled = false
            };
            this.stopMovementTimer.Elapsed += this.OnStopTimerElapsed;
            // With no Interval set, this timer uses the System.Timers default of 100 ms. The
            // elapsed-time display therefore refreshes about ten times a second while running.
            this.animationTimer = new Timer();
            this.animationTimer.Elapsed += this.OnAnimationTimerElapsed;
            // This gives the stop timer a real interval (1 s) before any Start can happen.
            this.SelectedExecutionTime = this.ExecutionTimes.First();
        }

        /// <summary>
        /// Gets the available speed values.
        /// </summary>
        public double[] AvailableSpeedValues => this.control?.GetSpeedValues()?.ToArray() ?? new double[0];

        /// <summary>
        /// Gets a value indicating whether the exit button is enabled.
        /// </summary>
        public bool ButtonExitEnable => !this.IsBusy && !this.ShowLoadElectricalCurrentProgress;

        /// <summary>
        /// Gets a value indicating whether the start button is enabled.
        /// </summary>
        public bool ButtonStartEnable
        {
            get
            {
                // Start requires valid inputs, no busy operation, a device in ReadyToRun and
                // finished current loading. A null control also disables it.
                if (!this.IsValidControlContent || this.IsBusy || this.control?.OperationMode != DeviceOperationMode.ReadyToRun)
                {
                    return false;
                }

                return !this.ShowLoadElectricalCurrentProgress;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the stop button is enabled.
        /// </summary>
        public bool ButtonStopEnable
        {
            get
            {
                // Stop is offered only while the device reports Running and nothing else is busy.
                if (this.IsBusy || this.control?.OperationMode != DeviceOperationMode.Running)
                {
                    return false;
                }

                return !this.ShowLoadElectricalCurrentProgress;
            }
        }

        /// <summary>
        /// Gets the current axis.
        /// </summary>
        public IAxisInformation CurrentAxis
        {
            get => this.currentAxis;
            protected set
            {
                if (!this.SetProperty(ref this.currentAxis, value))
                {
                    return;
                }

                // ShowAxisName depends on the axis, so its binding is refreshed together with it.
                this.OnPropertyChanged(nameof(this.ShowAxisName));
            }
        }

        /// <summary>
        /// Gets the current execution timespan.
        /// </summary>
        public TimeSpan CurrentExecutionSpan
        {
            get => this.currentExecutionSpan;
            protected set => this.SetProperty(ref this.currentExecutionSpan, value);
        }

        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        public virtual string DeviceName => this.control?.DeviceInfo?.DeviceDisplayName;

        /// <summary>
        /// Gets or sets the display text.
        /// </summary>
        public string DisplayText
        {
            get => this.displayText;
            set => this.SetProperty(ref this.displayText, value);
        }

        /// <summary>
        /// Gets the electrical current unit.
        /// </summary>
        public string ElectricalCurrentUnit
        {
            get => this.electricalCurrentUnit;
            protected set => this.SetProperty(ref this.electricalCurrentUnit, value);
        }

        /// <summary>
        /// Gets the electrical max current.
        /// </summary>
        public double ElectricalMaxCurrent
        {
            get => this.electricalMaxCurrent;
            protected set => this.SetProperty(ref this.electricalMaxCurrent, value);
        }

        /// <summary>
        /// Gets a value indicating whether changing-speed is enabled.
        /// </summary>
        public virtual bool EnableChangeSpeed => !this.ShowProgress;

        /// <summary>
        /// Gets the selectable execution timespan values.
        /// </summary>
        public TimeSpan[] ExecutionTimes =>
            new[]
                {
                    TimeSpan.FromSeconds(1),
                    TimeSpan.FromSeconds(2),
                    TimeSpan.FromSeconds(5),
                    TimeSpan.FromSeconds(10),
                    TimeSpan.FromSeconds(30)
                };

        /// <summary>
        /// Gets the exit button command.
        /// </summary>
        public ICommand ExitCommand { get; }

        /// <summary>
        /// Gets a value indicating whether the form has invalid conditions
        /// </summary>
        public virtual bool HasInvalidConditions => this.RunConditionResults?.Any(c => !c.IsOk) == true;

        /// <summary>
        /// Gets a value indicating whether the form has no invalid conditions
        /// </summary>
        public virtual bool HasNoInvalidConditions => !this.HasInvalidConditions;

        /// <summary>
        /// Gets a value indicating whether the control is busy.
        /// </summary>
        public virtual bool IsBusy
        {
            get => this.isBusy;
            private set
            {
                if (!this.SetProperty(ref this.isBusy, value))
                {
                    return;
                }

                // IsIdle and the button states depend on IsBusy, so they are refreshed only when
                // IsBusy actually changes.
                this.OnPropertyChanged(nameof(this.IsIdle));
                this.UpdateBinding();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the control is idle.
        /// </summary>
        public virtual bool IsIdle => !this.IsBusy;

        /// <summary>
        /// Gets or sets the run condition results.
        /// </summary>
        public IConditionResult[] RunConditionResults
        {
            get => this.runConditionResults;
            protected set
            {
                if (!this.SetProperty(ref this.runConditionResults, value))
                {
                    return;
                }

                this.UpdateBinding();
            }
        }

        /// <summary>
        /// Gets or sets the selected electrical current.
        /// </summary>
        public double SelectedElectricalCurrent
        {
            get => this.selectedElectricalCurrent;
            // The value is clamped to the range [0, ElectricalMaxCurrent]. With a maximum of 5, an
            // entry of 7 becomes 5 and -1 becomes 0. Until the current data arrives the maximum is
            // 0, so every entry becomes 0.
            set => this.SetProperty(ref this.selectedElectricalCurrent, Math.Max(0, Math.Min(value, this.ElectricalMaxCurrent)));
        }

        /// <summary>
        /// Gets or sets the selected execution timespan.
        /// </summary>
        public TimeSpan SelectedExecutionTime
        {
            // The chosen run time has no field of its own. It is kept as the stop timer's Interval
            // in milliseconds, so choosing 5 s sets Interval to 5000 and the timer fires after
            // that span.
            get => TimeSpan.FromMilliseconds(this.stopMovementTimer.Interval);
            set
            {
                // Comparing first avoids raising PropertyChanged when the same span is chosen
                // again.
                if (value == this.SelectedExecutionTime)
                {
                    return;
                }

                this.stopMovementTimer.Interval = value.TotalMilliseconds;
                this.OnPropertyChanged(nameof(this.SelectedExecutionTime));
            }
        }

        /// <summary>
        /// Gets or sets the selected speed.
        /// </summary>
        public double SelectedSpeed
        {
            get => this.selectedSpeed;
            set
            {
                // The device's own limits are used when a control is set. Otherwise the ±10000
                // constants apply, so with no control an entry of 12000 becomes 10000.
                double minValue = this.control?.MinSpeed ?? MinSpeed;
                double setValue = Math.Min(this.control?.MaxSpeed ?? MaxSpeed, Math.Max(minValue, value));
                // The speed is only pushed to the device while it is running. When idle, the value
                // is passed on the next StartAsync call instead.
                if (this.SetProperty(ref this.selectedSpeed, setValue) && this.ShowProgress)
                {
                    this.control?.SetSpeed(this.selectedSpeed);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the axis name is to be displayed.
        /// </summary>
        public bool ShowAxisName => !string.IsNullOrWhiteSpace(this.currentAxis?.DisplayName);

        /// <summary>
        /// Gets a value indicating whether the electrical current is to be displayed.
        /// </summary>
        public virtual bool ShowElectricalCurrent
        {
            get => this.showElectricalCurrent;
            private set => this.SetProperty(ref this.showElectricalCurrent, value);
        }

        /// <summary>
        /// Gets a value indicating whether the load electrical current progress is displayed.
        /// </summary>
        public virtual bool ShowLoadElectricalCurrentProgress
        {
            get => this.showLoadElectricalCurrentProgress;
            private set
            {
                if (this.SetProperty(ref this.showLoadElectricalCurrentProgress, value))
                {
                    this.UpdateBinding();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the progress bar should be visible.
        /// </summary>
        public virtual bool ShowProgress => this.control?.OperationMode == DeviceOperationMode.Running;

        /// <summary>
        /// Gets the speed unit.
        /// </summary>
        public virtual string SpeedUnit => this.control?.GetSpeedUnit();

        /// <summary>
        /// Gets the command to start a movement.
        /// </summary>
        public ICommand StartMovementCommand { get; }

        /// <summary>
        /// Gets the command to stop a movement.
        /// </summary>
        public ICommand StopMovementCommand { get; }

        /// <summary>
        /// Gets a value indicating whether has no validation error
        /// </summary>
        private bool IsValidControlContent => this.validationErrorCount == 0;

        /// <summary>
        /// Disposes all resources.
        /// </summary>
        public void Dispose()
        {
            this.stopMovementTimer.Stop();
            this.stopMovementTimer.Elapsed -= this.OnStopTimerElapsed;
            this.stopMovementTimer.Dispose();
            this.animationTimer.Stop();
            this.animationTimer.Elapsed -= this.OnAnimationTimerElapsed;
            this.animationTimer.Dispose();
            // With no control, no device events were subscribed, so only the timers need
            // releasing.
            if (this.control == null)
            {
                return;
            }

            this.control.PreconditionsChanged -= this.OnPreconditionsChanged;
            this.control.OperationModeChanged -= this.OnOperationModeChanged;
        }

        /// <summary>
        /// Handles changes in validation error
        /// </summary>
        /// <param name="e">
        /// the event-args
        /// </param>
        public void HandleValidationError(ValidationErrorEventArgs e)
        {
            // Each Added increments the count and each other action decrements it. Start stays
            // enabled only while the count is zero.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                this.validationErrorCount++;
            }
            else
            {
                this.validationErrorCount--;
            }

            this.OnPropertyChanged(nameof(this.ButtonStartEnable));

            // An input becoming invalid during a run stops the drive, so it does not keep running
            // on a value the user is changing.
            if (!this.IsValidControlContent && this.ShowProgress)
            {
                this.StopMovement(null);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            this.isDisplayed = true;
            this.UpdateBinding();
            this.UpdateStatusText();
            // This picks the first positive offered speed. If none is offered, FirstOrDefault
            // yields 0, which is then clamped to the speed limits.
            this.SelectedSpeed = this.AvailableSpeedValues.FirstOrDefault(c => c > 0);
            this.SelectedExecutionTime = this.ExecutionTimes.First();
            this.ShowElectricalCurrent = false;
            // While this flag is true, Start, Stop and Exit are all disabled. It is cleared only
            // in the callback, once the current data has been loaded.
            this.ShowLoadElectricalCurrentProgress = true;
            this.control?.GetElectricalCurrentData(
                e => this.Synchronize(() =>
                    {
                        this.ShowLoadElectricalCurrentProgress = false;
                        this.ShowElectricalCurrent = e.IsSupported;
                        // The maximum must be set before the last current. Otherwise LastCurrent
                        // would be clamped against the previous maximum, which starts at 0.
                        this.ElectricalMaxCurrent = e.MaxCurrent;
                        this.ElectricalCurrentUnit = e.Unit;
                        this.SelectedElectricalCurrent = e.LastCurrent;
                    }));
        }

        /// <summary>
        /// Will be called when control is no longer visible
        /// </summary>
        public void OnLeaving()
        {
            this.isDisplayed = false;
        }

        /// <summary>
        /// Sets the axis.
        /// </summary>
        /// <param name="axis">The axis.</param>
        public void SetAxis(IAxisInformation axis)
        {
            this.CurrentAxis = axis;
        }

        /// <summary>
        /// Sets the movement function.
        /// </summary>
        /// <param name="c">The  movement function.</param>
        public void SetMovementFunction(IRotationIndication c)
        {
            // The old control is unsubscribed first so events from a replaced device no longer
            // reach this view-model, and no handler is attached twice.
            if (this.control != null)
            {
                this.control.PreconditionsChanged -= this.OnPreconditionsChanged;
                this.control.OperationModeChanged -= this.OnOperationModeChanged;
            }

            this.control = c;
            if (this.control != null)
            {
                this.control.PreconditionsChanged += this.OnPreconditionsChanged;
                this.control.OperationModeChanged += this.OnOperationModeChanged;
            }
        }

        /// <summary>
        /// Exit the page
        /// </summary>
        /// <param name="param">the command-parameter</param>
        private void ExecuteExit(object param)
        {
            // Exit only asks the device to release. The screen change itself is left to the
            // device's response.
            this.control?.ReleaseAsync(null);
        }

        /// <summary>
        /// Called elapsed, when animation timer elapsed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void OnAnimationTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the bound span is updated through
            // Synchronize.
            this.Synchronize(() => { this.CurrentExecutionSpan = DateTime.UtcNow.Subtract(this.startedTimestamp); });
        }

        /// <summary>
        /// called when operation-mode is changed
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event-args</param>
        private void OnOperationModeChanged(object sender, OperationModeEventArgs e)
        {
            this.Synchronize(() =>
                {
                    // Setting IsBusy already refreshes the bindings when it changes. The explicit
                    // UpdateBinding below also covers mode changes where IsBusy stays the same.
                    this.IsBusy = e.IsBusy;
                    this.UpdateBinding();
                    this.UpdateStatusText();
                    // If the device leaves Running for any reason, both timers are halted. This
                    // prevents the stop timer from firing a late StopAsync and keeps elapsed time
                    // from counting on.
                    if (this.animationTimer.Enabled && this.control?.OperationMode != DeviceOperationMode.Running)
                    {
                        this.animationTimer.Stop();
                        this.stopMovementTimer.Stop();
                    }

                    StatusMessageType severity = StatusMessageType.Info;
                    string message = null;
                    // An InvalidOperationModeException is not shown as an error. It is reported at
                    // Info severity with no message text.
                    if (e.Error != null && !(e.Error is InvalidOperationModeException))
                    {
                        severity = StatusMessageType.Error;
                        message = e.Error.GetFullExceptionText();
                    }

                    // The status is sent with the device's current operation mode, which has
                    // already been updated above.
                    this.control?.DeviceInfo?.Control?.FireStatus(new StatusMessageEventArguments(message, this.control?.OperationMode, severity, e.Error));
                });
        }

        /// <summary>
        /// Called when preconditions changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event-args</param>
        private void OnPreconditionsChanged(object sender, PreconditionsChangedEventArguments e)
        {
            // Only run-condition results feed the start checks; any other kind of precondition is
            // ignored here.
            if (!e.IsRunCondition)
            {
                return;
            }

            this.RunConditionResults = e.Results;
        }

        /// <summary>
        /// Called elapsed, when stop timer elapsed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Timers.ElapsedEventArgs"/> instance containing the event data.</param>
        private void OnStopTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.StopMovement(null);
        }

        /// <summary>
        /// Starts a movement.
        /// </summary>
        /// <param name="p">the command-parameter</param>
        private void StartMovement(object p)
        {
            // The shown elapsed time resets at once, but the timers start only when the device
            // confirms the start.
            this.CurrentExecutionSpan = TimeSpan.Zero;
            this.control?.StartAsync(
                this.SelectedSpeed, this.SelectedElectricalCurrent, () =>
                    {
                        // The success callback can come after the view-model was disposed.
                        // Starting a disposed timer throws ObjectDisposedException, which is
                        // ignored here.
                        try
                        {
                            // Timing counts from the device's confirmation, not from the button
                            // press, so the run lasts the chosen span after the drive actually
                            // starts.
                            this.startedTimestamp = DateTime.UtcNow;
                            this.animationTimer.Start();
                            this.stopMovementTimer.Start();
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    });
        }

        /// <summary>
        /// Stops a movement.
        /// </summary>
        /// <param name="p">The command-parameter.</param>
        private void StopMovement(object p)
        {
            // StopMovement is reached from the stop timer thread, from validation and from the
            // button, possibly after Dispose. Disposed timers are therefore tolerated.
            try
            {
                this.CurrentExecutionSpan = TimeSpan.Zero;
                this.animationTimer.Stop();
                this.stopMovementTimer.Stop();
                this.control?.StopAsync();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Updates the binding.
        /// </summary>
        private void UpdateBinding()
        {
            this.OnPropertyChanged(nameof(this.SpeedUnit));
            this.OnPropertyChanged(nameof(this.AvailableSpeedValues));
            this.OnPropertyChanged(nameof(this.DeviceName));
            this.OnPropertyChanged(nameof(this.HasInvalidConditions));
            this.OnPropertyChanged(nameof(this.HasNoInvalidConditions));
            this.OnPropertyChanged(nameof(this.ButtonStartEnable));
            this.OnPropertyChanged(nameof(this.ButtonStopEnable));
            this.OnPropertyChanged(nameof(this.ButtonExitEnable));
            this.OnPropertyChanged(nameof(this.ShowProgress));
            this.OnPropertyChanged(nameof(this.EnableChangeSpeed));
        }

        /// <summary>
        /// Set display text.
        /// </summary>
        private void UpdateStatusText()
        {
            // Status messages are only raised while the screen is shown. Mode changes after
            // leaving do not overwrite other screens' status.
            if (!this.isDisplayed)
            {
                return;
            }

            string message;
            switch (this.control?.OperationMode)
            {
                case DeviceOperationMode.ReadyToRun:
                    message = TextData.StatusReadyToRun;
                    break;
                case DeviceOperationMode.Running:
                    message = TextData.StatusRunning;
                    break;
                case DeviceOperationMode.NotReadyToRun:
                    message = TextData.StatusNotReadyToRun;
                    break;
                // Any other mode, and a null control, leave the current status unchanged.
                default:
                    return;
            }

            this.control?.DeviceInfo?.Control?.FireStatus(new StatusMessageEventArguments(message, null, StatusMessageType.Info, null));
        }
    }
}
