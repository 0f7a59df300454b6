/*
 * Binds one setpoint device function to a view. Values such as setpoint, ramp time, unit and
 * mode-dependent labels are read from the function and its strategy, and input is clamped to the
 * strategy's limits before it is written back. SetMovementFunction attaches handlers to the
 * function's events; these update the busy state, run conditions, reported setpoint and stop
 * description, and raise the property changes the bindings need. The start, stop and exit commands
 * call into the function, and the button flags come from busy state, operation mode and the view's
 * validation error count. Initialize and OnLeaving gate the status messages sent to the device
 * control, and Dispose detaches the handlers.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Gui.MovementExecution.Resources;
using Lanrovel.Engineering.ManualDeviceControl.Gui.Common;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Gui.MovementExecution.ViewModel
{
    internal class SetpointViewModel : ViewModelBase, System.IDisposable
    {
        private double[] availableValues;
        private ISetpointFunction control;
        private IAxisInformation currentAxis;
        /// <summary>
        /// Holds the last setpoint reported by the strategy's SetpointValueChanged event. Only
        /// ProgressText reads it, and only while a movement runs.
        /// </summary>
        private double currentSetpointValue;
        private bool isBusy;
        /// <summary>
        /// Set by Initialize and cleared by OnLeaving; while it is false, UpdateStatusText sends
        /// nothing.
        /// </summary>
        private bool isDisplayed;
        private IConditionResult[] runConditionResults;
        private string stopMethodDescription;
        /// <summary>
        /// Net count of validation errors reported by the view: +1 for each Added and -1 otherwise.
        /// Start is enabled only when the count is zero.
        /// </summary>
        private int validationErrorCount;

        public SetpointViewModel()
        {
            StartMovementCommand = new RelayCommand(StartMovement, null);
            StopMovementCommand = new RelayCommand(StopMovement, null);
            ExitCommand = new RelayCommand(ExecuteExit, null);
        }

        public double[] AvailableValues
        {
            get { return availableValues; }
            protected set { SetProperty(ref availableValues, value); }
        }

        public bool ButtonExitEnable
        {
            get { return !IsBusy; }
        }

        public bool ButtonStartEnable
        {
            // With no function, the lifted comparison against DeviceIsReleased is false, so Start
            // stays disabled. Any validation error or a busy model also disables it.
            get { return IsValidControlContent && !IsBusy && control?.OperationMode == DeviceOperationMode.DeviceIsReleased; }
        }

        public bool ButtonStopEnable
        {
            // Stop ignores validation errors and needs a running movement.
            get { return !IsBusy && control?.OperationMode == DeviceOperationMode.MovementIsRunning; }
        }

        public IAxisInformation CurrentAxis
        {
            get { return currentAxis; }
            protected set
            {
                // ShowAxisName is derived from the axis, so it is announced only when the axis
                // actually changes.
                if (SetProperty(ref currentAxis, value))
                {
                    OnPropertyChanged("ShowAxisName");
                }
            }
        }

        public virtual string DeviceName
        {
            get { return control?.DeviceInfo?.DeviceDisplayName; }
        }

        public ICommand ExitCommand { get; }

        public virtual bool HasInvalidConditions
        {
            get
            {
                // A null array means no run-condition results yet and counts as valid; an empty
                // array also yields false.
                IConditionResult[] conditions = RunConditionResults;
                if (null == conditions) { return false; }
                return conditions.Any(c => !c.IsOk);
            }
        }

        public virtual bool HasNoInvalidConditions { get { return !HasInvalidConditions; } }

        public virtual string HeaderSetpointValue
        {
            get
            {
                // Without a function the mode falls back to None and the undefined label.
                // GetProgressTextMask uses the same mode switch to pick the progress mask.
                switch (control?.Strategy.Mode ?? SetpointMode.None)
                {
                    case SetpointMode.Frequency: return TextData.LabelSetFrequency;
                    case SetpointMode.Torque: return TextData.LabelSetTorque;
                    case SetpointMode.Pid: return TextData.LabelSetPid;
                    default: return TextData.LabelSetpointUndefined;
                }
            }
        }

        public virtual bool IsBusy
        {
            get { return isBusy; }
            private set
            {
                // An unchanged value returns before notifying. Otherwise IsIdle and every button
                // flag depend on it and are refreshed.
                if (!SetProperty(ref isBusy, value)) { return; }
                OnPropertyChanged("IsIdle");
                UpdateBinding();
            }
        }

        public virtual bool IsIdle
        {
            get { return !IsBusy; }
        }

        public virtual string ProgressText
        {
            get
            {
                if (!ShowProgress)
                {
                    return TextData.ProgressOnStopped;
                }
                // For example, with SetpointFormat "00.00" a reported 7.5 becomes "07.50" and is
                // inserted, together with Unit, into the mask chosen for the current mode.
                return string.Format(GetProgressTextMask(), currentSetpointValue.ToString(SetpointFormat), Unit);
            }
        }

        public virtual double RampTime
        {
            get { return control?.GetRampValue() ?? 0; }
            set
            {
                // Clamps into the strategy's ramp range: with bounds 1 and 60, an input of 100
                // becomes 60 and 0.5 becomes 1. Without a function both bounds are 0 and nothing
                // is sent. RampTime is raised in every case, so the view re-reads the function's
                // value.
                double checkedRampValue = System.Math.Max(control?.Strategy.MinRampValue ?? 0, System.Math.Min(value, control?.Strategy.MaxRampValue ?? 0));
                control?.SetRampTime(checkedRampValue);
                OnPropertyChanged("RampTime");
            }
        }

        public virtual string RampUnit
        {
            get { return control?.Strategy.RampUnit ?? ""; }
        }

        public IConditionResult[] RunConditionResults
        {
            get { return runConditionResults; }
            protected set
            {
                if (!SetProperty(ref runConditionResults, value)) { return; }
                UpdateBinding();
            }
        }

        public virtual string SetpointFormat { get { return control?.Strategy.SetpointFormat; } }

        public double SetpointValue
        {
            get { return control?.GetTargetSetpoint() ?? 0; }
            set
            {
                double minimum = 0;
                double maximum = 0;
                // Without a function the borders stay 0 and 0, so any input clamps to 0 and is not
                // sent. With borders -50 and 50, an input of 80 becomes 50.
                control?.Strategy.GetSetpointBorders(out minimum, out maximum);
                double checkedSetpoint = System.Math.Max(minimum, System.Math.Min(value, maximum));
                control?.SetTargetSetpointValue(checkedSetpoint);
                OnPropertyChanged("SetpointValue");
            }
        }

        public bool ShowAxisName
        {
            get { return !string.IsNullOrWhiteSpace(currentAxis?.DisplayName); }
        }

        public virtual bool ShowProgress { get { return control?.OperationMode == DeviceOperationMode.MovementIsRunning; } }
        public ICommand StartMovementCommand { get; }

        public string StopMethodDescription
        {
            get { return stopMethodDescription; }
            protected set { SetProperty(ref stopMethodDescription, value); }
        }

        public ICommand StopMovementCommand { get; }
        public virtual string Unit { get { return control?.Strategy.SetpointUnit; } }
        private bool IsValidControlContent { get { return validationErrorCount == 0; } }

        public void Dispose()
        {
            // Only the four handlers added in SetMovementFunction are detached. The function
            // itself is not disposed and its reference is kept, so a repeated call just removes
            // the handlers again.
            if (null == control) { return; }
            control.PreconditionsChanged -= OnPreconditionsChanged;
            control.OperationModeChanged -= OnOperationModeChanged;
            control.Strategy.SetpointValueChanged -= OnSetpointValueChanged;
            control.Strategy.StopMethodChanged -= OnStopMethodChanged;
        }

        public void HandleValidationError(ValidationErrorEventArgs e)
        {
            // Any action other than Added, that is Removed, decrements the count, so it relies on
            // the view reporting balanced pairs.
            if (ValidationErrorEventAction.Added == e.Action)
            {
                validationErrorCount++;
            }
            else
            {
                validationErrorCount--;
            }
            OnPropertyChanged("ButtonStartEnable");
            // Invalid input during a running movement triggers a stop. With no function,
            // ShowProgress is false and nothing happens.
            if (!IsValidControlContent && ShowProgress)
            {
                StopMovement(null);
            }
        }

        public void Initialize()
        {
            // The flag must be set first, because UpdateStatusText returns early while the view is
            // not displayed.
            isDisplayed = true;
            UpdateStatusText();
        }

        public void OnLeaving()
        {
            isDisplayed = false;
        }

        public void SetAxis(IAxisInformation axis)
        {
            CurrentAxis = axis;
        }

        public void SetMovementFunction(ISetpointFunction c)
        {
            // Handlers leave the old function before the new one is attached, so the old
            // function's events no longer reach this model. Passing null clears the function but
            // keeps the previous AvailableValues and StopMethodDescription.
            if (control != null)
            {
                control.PreconditionsChanged -= OnPreconditionsChanged;
                control.OperationModeChanged -= OnOperationModeChanged;
                control.Strategy.SetpointValueChanged -= OnSetpointValueChanged;
                control.Strategy.StopMethodChanged -= OnStopMethodChanged;
            }
            control = c;
            if (control != null)
            {
                control.PreconditionsChanged += OnPreconditionsChanged;
                control.OperationModeChanged += OnOperationModeChanged;
                control.Strategy.SetpointValueChanged += OnSetpointValueChanged;
                control.Strategy.StopMethodChanged += OnStopMethodChanged;
                AvailableValues = control.Strategy.AvailableSetpointValues;
                StopMethodDescription = control.Strategy.GetStopMethodDescription();
            }
            // These labels are computed from the strategy and are raised on every swap, including
            // a swap to null.
            OnPropertyChanged("HeaderSetpointValue");
            OnPropertyChanged("Unit");
            OnPropertyChanged("RampUnit");
            OnPropertyChanged("SetpointFormat");
        }

        private void ExecuteExit(object p)
        {
            control?.ReleaseAsync(null);
        }

        private string GetProgressTextMask()
        {
            switch (control?.Strategy.Mode ?? SetpointMode.None)
            {
                case SetpointMode.Frequency: return TextData.ProgressOnRunningFrequency;
                case SetpointMode.Torque: return TextData.ProgressOnRunningTorque;
                case SetpointMode.Pid: return TextData.ProgressOnRunningPid;
                default: return TextData.ProgressOnRunning;
            }
        }

        private void OnOperationModeChanged(object sender, OperationModeEventArgs e)
        {
            Synchronize(() =>
            {
                IsBusy = e.IsBusy;
                // IsBusy only notifies when its value flips. This call refreshes the button and
                // progress flags when only the operation mode changed.
                UpdateBinding();
                UpdateStatusText();
                StatusMessageType type = StatusMessageType.Information;
                string text = null;
                // An InvalidOperationModeException is reported as plain information with no text;
                // any other error becomes an Error message with its full exception text. A status
                // message is fired on every mode change, with or without an error.
                if (e.Error != null && !(e.Error is InvalidOperationModeException))
                {
                    type = StatusMessageType.Error;
                    text = e.Error.GetFullExceptionText();
                }
                control?.DeviceInfo?.Control?.FireStatus(new StatusMessageEventArguments(text, control?.OperationMode, type, e.Error));
            });
        }

        private void OnPreconditionsChanged(object sender, PreconditionsChangedEventArguments e)
        {
            // Only run-condition results are kept; other precondition updates are ignored.
            if (!e.IsRunCondition)
            {
                return;
            }
            RunConditionResults = e.Results;
        }

        private void OnSetpointValueChanged(object sender, SetpointValueChangedEventArgs e)
        {
            currentSetpointValue = e.SetpointValue;
            OnPropertyChanged("ProgressText");
        }

        private void OnStopMethodChanged(object sender, StopMethodChangedEventArgs e)
        {
            StopMethodDescription = e.Description;
        }

        private void StartMovement(object p)
        {
            // Starts with the target setpoint as the function currently holds it, read through
            // SetpointValue, and with an empty success callback.
            control?.StartAsync(SetpointValue, () => { });
        }

        private void StopMovement(object p)
        {
            try
            {
                // An ObjectDisposedException from a disposed function is swallowed, so Stop does
                // nothing. Other exceptions propagate to the caller, including
                // HandleValidationError.
                control?.StopAsync();
            }
            catch (System.ObjectDisposedException) { }
        }

        private void UpdateBinding()
        {
            // Raises every property derived from busy state, operation mode or condition results,
            // so a change to any of those refreshes all of them.
            OnPropertyChanged("ProgressText");
            OnPropertyChanged("HasInvalidConditions");
            OnPropertyChanged("HasNoInvalidConditions");
            OnPropertyChanged("DeviceName");
            OnPropertyChanged("ShowProgress");
            OnPropertyChanged("ButtonStartEnable");
            OnPropertyChanged("ButtonStopEnable");
            OnPropertyChanged("ButtonExitEnable");
        }

        private void UpdateStatusText()
        {
            if (!isDisplayed)
            {
                return;
            }
            string statusText;
            switch (control?.OperationMode)
            {
                case DeviceOperationMode.DeviceIsReleased:
                    statusText = TextData.StatusReadyToRun;
                    break;
                case DeviceOperationMode.MovementIsRunning:
                    statusText = TextData.StatusRunning;
                    break;
                case DeviceOperationMode.Undefined:
                    statusText = TextData.StatusNotReadyToRun;
                    break;
                // Other modes send no message. Without a function the switch value is null and
                // also lands here.
                default:
                    return;
            }
            control?.DeviceInfo?.Control?.FireStatus(new StatusMessageEventArguments(statusText, null, StatusMessageType.Information, null));
        }
    }
}
