/* EmPlanSIMDC_Source propertyId= device="DECL-C6EA4469EC3A0675"
*/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Controls;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Movement;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;
using Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Gui.MovementExecution.UserControls;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services;
using Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Process.Resources;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Process {
    // Functional Block: Functions.ConstantSetpoint.Process.SetpointFunction
    public class SetpointFunction : DeviceFunctionBase, ISetpointFunction {
        private readonly Dictionary<Guid, IConditionResult> cachedRunConditionResults;
        /// <summary>
        /// Holds the latest TakeControl-type precondition results. It follows the same rebuild,
        /// update and locking rules as the Run cache above.
        /// </summary>
        private readonly Dictionary<Guid, IConditionResult> cachedTakeControlConditionResults;
        /// <summary>
        /// Every device operation of this function goes through this strategy, nearly always for
        /// SelectedAxisNumber. Its two events are subscribed in the constructor and unsubscribed in
        /// Dispose.
        /// </summary>
        private readonly ISetpointBase strategy;
        /// <summary>
        /// Set by StartAsync before Run is called. OnIsRunningChanged reads it and passes it to
        /// SetIsRunning. Until the first StartAsync it stays TimeSpan's default of zero.
        /// </summary>
        private TimeSpan keepAliveInterval;
        /// <summary>
        /// Holds the latest Run-type precondition results, keyed by condition Id.
        /// ReadConditionResults rebuilds it, OnPreconditionChanged only overwrites keys already in
        /// it, and both lock on the dictionary itself.
        /// </summary>
        public SetpointFunction(IDeviceInformation deviceInfo, ISetpointBase strategy, Action<RequestControlEventArguments> requestCallback) : base(deviceInfo, requestCallback) {
            cachedTakeControlConditionResults = new Dictionary<Guid, IConditionResult>();
            cachedRunConditionResults = new Dictionary<Guid, IConditionResult>();
            this.strategy = strategy;
            // Both caches exist before these subscriptions, so an event raised right away finds
            // the dictionaries ready.
            strategy.PreconditionChanged += OnPreconditionChanged;
            strategy.IsRunningChanged += OnIsRunningChanged;
        }
        public override String DisplayName {
            get {
                // Only Frequency, Torque and PidCascade get their own title. Any other mode falls
                // through to MovementTitleNone.
                switch (strategy.Mode) {
                case SetpointMode.Frequency:
                    return TextData.MovementTitleFrequency;
                case SetpointMode.Torque:
                    return TextData.MovementTitleTorque;
                case SetpointMode.PidCascade:
                    return TextData.MovementTitlePid;
                default:
                    return TextData.MovementTitleNone;
                }
            }
        }
        /// <summary>
        /// Exposes the same strategy instance through the narrower ISetpointInfo interface.
        /// </summary>
        public ISetpointInfo Strategy => strategy;
        public override void Dispose() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            base.Dispose();
            // Removing the handlers stops the strategy's events from reaching this instance after
            // it is disposed.
            strategy.PreconditionChanged -= OnPreconditionChanged;
            strategy.IsRunningChanged -= OnIsRunningChanged;
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        public override Boolean GetIsAvailable() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            return strategy.IsSupported();
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        public Double GetRampValue() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            return strategy.GetRampValue(SelectedAxisNumber);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        public Double GetTargetSetpoint() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            return strategy.GetTargetSetpoint(SelectedAxisNumber);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        public void SetRampTime(Double value) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            try {
                // A failure is reported through FireErrorAndBusy instead of being thrown to the
                // caller. DisposeCancelToken lets disposal cancel a pending write.
                strategy.SetRampValue(SelectedAxisNumber, value, DisposeCancelToken);
            }
            catch (Exception ex) {
                FireErrorAndBusy(ex, false);
            }
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        public void SetTargetSetpointValue(Double value) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            try {
                // As in SetRampTime, an exception becomes an error report and is not passed on to
                // the caller.
                strategy.SetTargetSetpoint(SelectedAxisNumber, value, DisposeCancelToken);
            }
            catch (Exception ex) {
                FireErrorAndBusy(ex, false);
            }
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        public void StartAsync(Double setpointValue, Action successCallback) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            Boolean started = false;
            // The work runs through RunInThread with EnterThreadTimeout and
            // CancellationToken.None. The only cancellation checks inside are the explicit
            // DisposeCancelToken tests below.
            RunInThread(() => {
                // Disposal before the thread starts leaves everything untouched, including IsBusy
                // and the start message.
                if (DisposeCancelToken.IsCancellationRequested) {
                    return;
                }
                // Starting is allowed only while controlling. In any other mode Validate throws
                // before IsBusy is set.
                Validate(DeviceOperationMode.Controlling);
                IsBusy = true;
                // The axis is read once, so the interval query and Run target the same axis even
                // if the selection changes in between.
                Int32 current = SelectedAxisNumber;
                SendMessage(TextData.InfoStarting, StatusMessageType.Info);
                // The interval is stored before Run, so an IsRunningChanged event raised during
                // Run already sees it.
                keepAliveInterval = strategy.GetKeepAliveInterval(current);
                // A disposal between the interval query and Run returns here with IsBusy already
                // true and started still false.
                if (DisposeCancelToken.IsCancellationRequested) {
                    return;
                }
                strategy.Run(current, setpointValue, DisposeCancelToken);
                started = true;
            }, error => {
                // The started message is sent only when Run returned (not on an error, a wrong
                // mode or a cancelled start), and FireErrorAndBusy follows. The interval is shown
                // with one decimal, e.g. 2.5 s as "2.5 seconds".
                if (started) {
                    SendMessage(String.Format(TextData.InfoStarted, keepAliveInterval.TotalSeconds), StatusMessageType.Info);
                }
                // Runs for success and failure alike, with error null on success.
                FireErrorAndBusy(error, false);
                if (error is null) {
                    // The success callback runs only after FireErrorAndBusy and only when no error
                    // is passed.
                    successCallback?.Invoke();
                }
            }, CancellationToken.None, EnterThreadTimeout);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override IFunctionGuiProvider GetGuiProvider() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            return new UiProvider<ManualSetpointControl>(this);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override void KeepAliveAction() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            Validate(DeviceOperationMode.Running);
            strategy.KeepAlive(SelectedAxisNumber);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override IConditionResult[] ReadConditionResults(PreconditionType type) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            Dictionary<Guid, IConditionResult> dictionary = type == PreconditionType.TakeControl ? cachedTakeControlConditionResults : cachedRunConditionResults;
            // This is the same lock OnPreconditionChanged takes, so an event cannot write into the
            // cache halfway through a rebuild.
            lock (dictionary) {
                // Clearing drops conditions that the strategy no longer reports for this axis or
                // type.
                dictionary.Clear();
                var conditions = strategy.GetPreconditions(SelectedAxisNumber).Where(c => c.Type == type).ToArray();
                foreach (var condition in conditions) {
                    // A condition that throws is recorded as false together with its exception,
                    // and the loop goes on. For example, A returning true and B throwing yields
                    // two results: A true, and B false with B's exception.
                    try {
                        var result = condition.GetResult();
                        var conditionResult = new ConditionResult(condition.DisplayTitle, result);
                        AddToDic(dictionary, condition.Id, conditionResult);
                    }
                    catch (Exception ex) {
                        var conditionResult = new ConditionResult(condition.DisplayTitle, false, ex);
                        AddToDic(dictionary, condition.Id, conditionResult);
                    }
                }
                // The array is copied while the lock is held, in the dictionary's enumeration
                // order.
                return dictionary.Values.ToArray();
            }
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override void ReleaseAction() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            strategy.ReleaseControl();
            // If DeviceInfo is null, a null argument goes to String.Format, which formats it as
            // empty text.
            SendMessage(string.Format(TextData.InfoReleaseControl, DeviceInfo?.DeviceDisplayName), StatusMessageType.Info);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override void SelectAction() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            strategy.Initialize(SelectedAxisNumber);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override void StopAction() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            Validate(DeviceOperationMode.Running, DeviceOperationMode.Controlling);
            // Only a stop from Running produces the stopping and stopped texts. A stop from
            // Controlling still fires a status with null text and the current mode.
            Boolean verbose = OperationMode == DeviceOperationMode.Running;
            DeviceInfo?.Control?.FireStatus(new StatusMessageEventArguments(verbose ? TextData.InfoStopping : null, OperationMode, StatusMessageType.Info));
            strategy.Stop(SelectedAxisNumber);
            if (verbose) {
                SendMessage(TextData.InfoStopped, StatusMessageType.Info);
            }
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override void TakeControlAction() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            Validate(DeviceOperationMode.Online, DeviceOperationMode.Scanning);
            strategy.TakeControl(SelectedAxisNumber, DisposeCancelToken);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        protected override void UnexpectedStopAction() {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            strategy.OnUnexpectedStop(SelectedAxisNumber);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        /// <summary>
        /// Inserts a new key or overwrites an existing one. When two conditions share an Id, the
        /// one read later wins.
        /// </summary>
        private void AddToDic(Dictionary<Guid, IConditionResult> dic, Guid key, IConditionResult res) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            if (!dic.ContainsKey(key)) {
                dic.Add(key, res);
            }
            else {
                dic[key] = res;
            }
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        private void OnIsRunningChanged(Object sender, IsRunningChangedEventArguments e) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            SetIsRunning(e.IsRunning, e.Axis.Number, keepAliveInterval);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        private void OnPreconditionChanged(Object sender, PreconditionChangedEventArgs e) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            if (e.Identifier == Guid.Empty && e.Error != null) {
                DeviceInfo?.Control?.FireStatus(new StatusMessageEventArguments(e.Error.GetFullExceptionText(), OperationMode, StatusMessageType.Error, e.Error));
                return;
            }
            Dictionary<Guid, IConditionResult> dictionary = e.Type == PreconditionType.TakeControl ? cachedTakeControlConditionResults : cachedRunConditionResults;
            IConditionResult[] r;
            lock (dictionary) {
                // Ids that are not in the cache are ignored. So changes arriving before
                // ReadConditionResults has filled this cache raise nothing.
                if (!dictionary.ContainsKey(e.Identifier)) {
                    return;
                }
                dictionary[e.Identifier] = new ConditionResult(e.ChangedPrecondition.DisplayTitle, e.Result, e.Error);
                // The snapshot is taken under the lock, and listeners are then notified after the
                // lock is released.
                r = dictionary.Values.ToArray();
            }
            FirePreconditionsChanged(e.Type, r);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }
        /// <summary>
        /// Returns silently when no modes are given or the current mode is one of them. Otherwise
        /// it lists the allowed modes separated by commas, e.g. "Running, Controlling". It then
        /// throws InvalidOperationModeException carrying that text, the allowed modes and the
        /// current mode.
        /// </summary>
        private void Validate(params DeviceOperationMode[] modes) {
            // Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
            if (modes is null || modes.Length == 0 || modes.Contains(OperationMode)) {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (var mode in modes) {
                if (sb.Length > 0) {
                    sb.Append(", ");
                }
                sb.Append(mode);
            }
            throw new InvalidOperationModeException(String.Format(TextData.ErrorInvalidOperationMode, sb.ToString(), OperationMode), modes, OperationMode);
            // End Section: Functions.ConstantSetpoint.Process.SetpointFunction.InternCs
        }

    }
} // namespace Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Process
