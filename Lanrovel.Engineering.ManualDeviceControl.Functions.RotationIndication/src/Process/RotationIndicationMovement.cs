/*
 * Connects an IManualControl strategy to the DeviceFunctionBase lifecycle, so that one selected
 * axis can be started at a chosen speed and current, kept alive, stopped and released. The
 * constructor subscribes to the strategy's PreconditionChanged and IsRunningChanged events, and
 * Dispose removes both handlers. Start and electrical-current reads go through RunInThread and
 * report back by callback, while the base-driven actions run directly and call Validate first,
 * which throws InvalidOperationModeException when OperationMode is not allowed. Condition results
 * are cached in two Guid-keyed dictionaries, each locked on itself. ReadConditionResults rebuilds
 * them and OnPreconditionChanged patches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.UserControls;
using Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Process.Resources;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Controls;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Exceptions;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Movement;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.RotationIndication;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Process
{
    /// <summary>
    /// Manual control for rotation indication
    /// </summary>
    /// <seealso cref="DeviceFunctionBase" />
    /// <seealso cref="IRotationIndication" />
    public class RotationIndicationMovement : DeviceFunctionBase, IRotationIndication
    {
        /// <summary>
        /// Results for every precondition type other than Connect, keyed by precondition Id;
        /// rebuilt by ReadConditionResults and patched by OnPreconditionChanged, both under a lock
        /// on this dictionary.
        /// </summary>
        [NotNull]
        private readonly Dictionary<Guid, IConditionResult> cachedRunConditionResults;

        /// <summary>
        /// Results for Connect-type preconditions, with the same keying and locking as the run
        /// cache.
        /// </summary>
        [NotNull]
        private readonly Dictionary<Guid, IConditionResult> cachedTakeControlConditionResults;

        [NotNull]
        private readonly IManualControl manualControlStrategy;

        /// <summary>
        /// Written by StartAsync from the strategy and read by OnIsRunningChanged and the started
        /// message; it stays TimeSpan.Zero until a start gets that far.
        /// </summary>
        private TimeSpan keepAliveInterval;

        /// <summary>
        /// Initializes a new instance of the <see cref="RotationIndicationMovement" /> class.
        /// </summary>
        /// <param name="deviceInfo">Device informations</param>
        /// <param name="mc">Manual control strategy</param>
        /// <param name="requestCallback">Callback for request control</param>
        public RotationIndicationMovement([NotNull] IDeviceInformation deviceInfo, [NotNull] IManualControl mc, [CanBeNull] Action<RequestControlEventArguments> requestCallback)
            : base(deviceInfo, requestCallback)
        {
            this.cachedTakeControlConditionResults = new Dictionary<Guid, IConditionResult>();
            this.cachedRunConditionResults = new Dictionary<Guid, IConditionResult>();
            this.manualControlStrategy = mc;

            // These handlers keep this instance reachable from the strategy until Dispose detaches
            // them.
            this.manualControlStrategy.PreconditionChanged += this.OnPreconditionChanged;
            this.manualControlStrategy.IsRunningChanged += this.OnIsRunningChanged;
        }

        /// <inheritdoc />
        public override string DisplayName => TextData.MovementTitle;

        /// <inheritdoc />
        public double MaxSpeed => this.manualControlStrategy.MaxSpeed;

        /// <inheritdoc />
        public double MinSpeed => this.manualControlStrategy.MinSpeed;

        /// <inheritdoc />
        public override void Dispose()
        {
            base.Dispose();

            this.manualControlStrategy.PreconditionChanged -= this.OnPreconditionChanged;
            this.manualControlStrategy.IsRunningChanged -= this.OnIsRunningChanged;
        }

        /// <inheritdoc />
        public void GetElectricalCurrentData(Action<ElectricalCurrentInfo> callback)
        {
            // The worker lambda writes these captured locals and the completion lambda reads them,
            // so an unsupported device yields isSupported false, an empty unit and zeros for both
            // currents.
            string unit = "";
            var current = 0.0;
            var lastCurrent = 0.0;
            var isSupported = false;

            this.RunInThread(
                () =>
                {
                    isSupported = this.manualControlStrategy.SupportsElectricalCurrent;

                    if (!isSupported)
                    {
                        return;
                    }

                    unit = this.manualControlStrategy.ElectricalUnit;
                    // Both values are read for the axis selected at this moment; if
                    // GetElectricalCurrent throws, the max is already set while the last current
                    // stays 0 beside the error.
                    current = this.manualControlStrategy.GetElectricalMaxCurrent(this.SelectedAxisNumber);
                    lastCurrent = this.manualControlStrategy.GetElectricalCurrent(this.SelectedAxisNumber);
                },
                ex => callback?.Invoke(new ElectricalCurrentInfo(isSupported, unit, current, lastCurrent, ex)),
                CancellationToken.None,
                this.EnterThreadTimeout);
        }

        /// <inheritdoc />
        public override bool GetIsAvailable()
        {
            return true;
        }

        /// <inheritdoc />
        public string GetSpeedUnit()
        {
            return this.manualControlStrategy.SpeedUnit;
        }

        /// <inheritdoc />
        public IEnumerable<double> GetSpeedValues()
        {
            // ToArray materializes the strategy's sequence, so callers get a finished array
            // instead of a lazy query.
            return this.manualControlStrategy.SpeedValues.ToArray();
        }

        /// <inheritdoc />
        public void SetSpeed(double speedValue)
        {
            // Speed may change only in Run or Control mode; otherwise Validate throws before the
            // strategy is called, on the caller's thread.
            this.Validate(DeviceOperationMode.Run, DeviceOperationMode.Control);
            this.manualControlStrategy.SetSpeed(this.SelectedAxisNumber, speedValue, this.DisposeCancelToken);
        }

        /// <inheritdoc />
        public void StartAsync(double speedValue, double electricalCurrent, Action successCallback)
        {
            // Set only after Run returns; the completion reads it to decide whether to announce
            // the start.
            var started = false;
            this.RunInThread(
                () =>
                {
                    // A dispose that has already begun skips the whole start, and the completion
                    // then sees started as false.
                    if (this.DisposeCancelToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // Start requires Run mode; in any other mode Validate throws before IsBusy is
                    // set or any command is sent.
                    this.Validate(DeviceOperationMode.Run);

                    this.IsBusy = true;
                    var axisNo = this.SelectedAxisNumber;

                    this.SendMessage(TextData.InfoStarting);

                    // Fetched before running so that OnIsRunningChanged can hand it to
                    // SetIsRunning once the axis reports running.
                    this.keepAliveInterval = this.manualControlStrategy.GetKeepAliveInterval(axisNo);

                    // Checked again before any device command, so a dispose during the preceding
                    // calls sends neither SetCurrent nor Run.
                    if (this.DisposeCancelToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // Current is applied before Run, both on the axis number captured above, even
                    // if the selection changes in between.
                    this.manualControlStrategy.SetCurrent(axisNo, electricalCurrent, this.DisposeCancelToken);
                    this.manualControlStrategy.Run(axisNo, speedValue, this.DisposeCancelToken);
                    started = true;
                },
                error =>
                {
                    // The started message is sent only when Run returned (not on an error, a wrong
                    // mode or a cancelled start).
                    if (started)
                    {
                        // The interval goes into the message in seconds, for example 2.5 for a
                        // 2.5-second interval.
                        this.SendMessage(string.Format(TextData.InfoStarted, this.keepAliveInterval.TotalSeconds));
                    }

                    this.FireErrorAndBusy(error);

                    // successCallback fires only when the completion received no error.
                    if (error == null)
                    {
                        successCallback?.Invoke();
                    }
                },
                CancellationToken.None,
                this.EnterThreadTimeout);
        }

        /// <inheritdoc cref="DeviceFunctionBase" />
        protected override IFunctionGuiProvider GetGuiProvider()
        {
            return new UiProvider<ManualControlStarterControl>(this);
        }

        /// <inheritdoc />
        protected override void KeepAliveAction()
        {
            // Keep-alive is sent only in Control mode, which StopAction also treats as the running
            // state.
            this.Validate(DeviceOperationMode.Control);
            this.manualControlStrategy.KeepAlive(this.SelectedAxisNumber);
        }

        /// <inheritdoc />
        [NotNull]
        [ItemNotNull]
        protected override IConditionResult[] ReadConditionResults(PreconditionType type)
        {
            // Connect uses the take-control cache, and every other type uses the run cache.
            var dic = type == PreconditionType.Connect
                ? this.cachedTakeControlConditionResults
                : this.cachedRunConditionResults;

            lock (dic)
            {
                // Clearing first drops results for preconditions that no longer apply to the
                // selected axis.
                dic.Clear();

                // Each check is evaluated while the lock is held, so OnPreconditionChanged updates
                // for this cache wait until reading finishes.
                foreach (var p in this.manualControlStrategy.GetPreconditions(this.SelectedAxisNumber).Where(c => c.Type == type))
                {
                    try
                    {
                        var res = p.GetResult();
                        var condRes = new ConditionResult(p.DisplayTitle, res, null);
                        // A repeated Id overwrites the earlier entry, so duplicates keep the last
                        // result.
                        this.AddToDic(dic, p.Id, condRes);
                    }
                    catch (Exception ex)
                    {
                        // A check that throws counts as failed and keeps its exception, so the
                        // remaining preconditions are still evaluated.
                        var condRes = new ConditionResult(p.DisplayTitle, false, ex);
                        this.AddToDic(dic, p.Id, condRes);
                    }
                }

                // The values are copied while still locked, so callers never see later patches to
                // the cache.
                return dic.Values.ToArray();
            }
        }

        /// <inheritdoc />
        protected override void ReleaseAction()
        {
            // The release message follows the strategy call, so a throw from ReleaseControl
            // suppresses it.
            this.manualControlStrategy.ReleaseControl();
            this.SendMessage(string.Format(TextData.InfoReleaseControl, this.DeviceInfo?.DeviceDisplayName));
        }

        /// <inheritdoc />
        protected override void SelectAction()
        {
            this.manualControlStrategy.Initialize(this.SelectedAxisNumber);
        }

        /// <inheritdoc />
        protected override void StopAction()
        {
            this.Validate(DeviceOperationMode.Control, DeviceOperationMode.Run);

            // Only Control mode counts as running: it gets the stopping and stopped messages,
            // while Run mode stops with a null status text.
            var isRunning = this.OperationMode == DeviceOperationMode.Control;

            // The status fires before Stop, carrying the mode as it was before stopping.
            this.DeviceInfo?.Control?.FireStatus(
                new StatusMessageEventArguments(
                    isRunning ? TextData.InfoStopping : null,
                    this.OperationMode,
                    StatusMessageType.Info));

            this.manualControlStrategy.Stop(this.SelectedAxisNumber);

            if (isRunning)
            {
                this.SendMessage(TextData.InfoStopped);
            }
        }

        /// <inheritdoc />
        protected override void TakeControlAction()
        {
            // Taking control is allowed only from Closed or Standby.
            this.Validate(DeviceOperationMode.Closed, DeviceOperationMode.Standby);

            this.manualControlStrategy.TakeControl(this.SelectedAxisNumber, this.DisposeCancelToken);
            this.SendMessage(string.Format(TextData.InfoTakeControl, this.DeviceInfo?.DeviceDisplayName));
        }

        /// <inheritdoc />
        protected override void UnexpectedStopAction()
        {
            this.manualControlStrategy.OnUnexpectedStop(this.SelectedAxisNumber);
        }

        private void AddToDic([NotNull] Dictionary<Guid, IConditionResult> dic, Guid key, [NotNull] IConditionResult res)
        {
            // Both branches end with res stored under key, the same as a plain indexer assignment.
            if (!dic.ContainsKey(key))
            {
                dic.Add(key, res);
                return;
            }

            dic[key] = res;
        }

        private void OnIsRunningChanged(object sender, IsRunningChangedEventArguments e)
        {
            // Passes the interval from the latest StartAsync that reached GetKeepAliveInterval, or
            // zero if none did.
            this.SetIsRunning(e.IsRunning, e.Axis.Number, this.keepAliveInterval);
        }

        private void OnPreconditionChanged(object sender, PreconditionChangedEventArgs e)
        {
            // An empty identifier with an error marks a failure not tied to one precondition; it
            // is reported as an error status and neither cache changes.
            if (e.Identifier == Guid.Empty && e.Error != null)
            {
                this.DeviceInfo?.Control?.FireStatus(
                    new StatusMessageEventArguments(
                        e.Error.GetFullExceptionText(),
                        this.OperationMode,
                        StatusMessageType.Error,
                        e.Error));

                return;
            }

            var dic = e.Type == PreconditionType.Connect
                ? this.cachedTakeControlConditionResults
                : this.cachedRunConditionResults;

            IConditionResult[] res;

            lock (dic)
            {
                // Changes for Ids that the last ReadConditionResults did not store are ignored, so
                // nothing fires before results have been read once.
                if (!dic.ContainsKey(e.Identifier))
                {
                    return;
                }

                dic[e.Identifier] = new ConditionResult(e.ChangedPrecondition.DisplayTitle, e.Result, e.Error);

                // The snapshot is taken inside the lock, and the event is raised after leaving it,
                // so handlers run without the lock held.
                res = dic.Values.ToArray();
            }

            this.FirePreconditionsChanged(e.Type, res);
        }

        private void Validate([CanBeNull] params DeviceOperationMode[] modes)
        {
            // Null or empty modes skip the check, and so does a current mode found in the list.
            if (modes == null || modes.Length == 0 || modes.Contains(this.OperationMode))
            {
                return;
            }

            // Builds a comma-separated list for the message, for example Run and Control give
            // "Run, Control", shown alongside the current mode.
            var text = new System.Text.StringBuilder();

            foreach (var m in modes)
            {
                if (text.Length > 0)
                {
                    text.Append(", ");
                }

                text.Append(m);
            }

            throw new InvalidOperationModeException(
                string.Format(
                    TextData.ErrorInvalidOperationMode,
                    text,
                    this.OperationMode),
                modes,
                this.OperationMode);
        }
    }
}
