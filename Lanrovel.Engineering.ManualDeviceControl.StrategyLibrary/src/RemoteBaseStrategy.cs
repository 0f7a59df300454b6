using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Exceptions;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary
{
    /// <summary>
    /// This base class can be used for all remote enabled strategies. It provides a few features e.g. for
    /// caching, subscribing or device command read/write events / actions.
    /// </summary>
    /// <seealso cref="IParameterSubscriber" />
    public abstract class RemoteBaseStrategy : IParameterSubscriber
    {
        /// <summary>
        /// This lock may be used for device read/write actions / desired locking of common resources e.g. within derived action methods.
        /// The user has to make sure to not lock during notification events from device.
        /// </summary>
        protected readonly object ActionLock;

        /// <summary>
        /// The parameter manager instance
        /// </summary>
        protected readonly IParameterManager ParameterManager;

        /// <summary>
        /// The is running dictionary for axis-number-depending IsRunning state management
        /// </summary>
        private readonly Dictionary<int, bool> isRunningDic = new Dictionary<int, bool>();

        /// <summary>
        /// The notification lock prevents from notification methods call while another notifications are handled.
        /// </summary>
        private readonly object notificationLock = new object();

        /// <summary>
        /// Results waiting to be handled, in arrival order.
        /// </summary>
        private readonly ConcurrentQueue<IParameterResult> pendingResults = new ConcurrentQueue<IParameterResult>();

        /// <summary>
        /// Guards cancelling and recreating the run cancel source.
        /// </summary>
        private readonly object runCancelLock = new object();

        /// <summary>
        /// The precondition list.
        /// </summary>
        private readonly List<IPrecondition> preconditions;

        /// <summary>
        /// Signalled from the notification thread when the awaited status value arrives;
        /// WaitForValue blocks on it.
        /// </summary>
        private readonly ManualResetEventSlim runResetEvent;

        /// <summary>
        /// The value cache
        /// </summary>
        private readonly Dictionary<string, IParameterValue> valueCache;

        /// <summary>
        /// Actual device instance
        /// </summary>
        private IDevice device;

        /// <summary>
        /// The run cancel source is used to create (recreate) cancellation tokens for long run items (using WaitFor. methods)
        /// </summary>
        private CancellationTokenSource runCancelSource = new CancellationTokenSource();

        /// <summary>
        /// Set only by WaitForValue and cleared by ResetWaitForValueFunction; it is read on the
        /// notification thread without a lock.
        /// </summary>
        private Func<IParameterResult, bool> startConditionFunction;

        /// <summary>
        /// Should return the keep alive interval for the specified axis number.
        /// </summary>
        /// <param name="axisnumber"></param>
        /// <returns></returns>
        public abstract TimeSpan GetKeepAliveInterval(int axisnumber);

        /// <summary>
        /// Creates the preconditions.
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<IPrecondition> CreatePreconditions();

        /// <summary>
        /// Gets all parameters.
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<ParameterId> GetAllParameters(int axis);

        /// <summary>
        /// Overrideable getIsRunning property getter.
        /// </summary>
        protected abstract bool GetIsRunning(int axis);

        /// <summary>
        /// Keeps the control of the specified axis alive.
        /// </summary>
        /// <param name="axisNumber">The axis number of the device</param>
        protected abstract void KeepAliveAction(int axisNumber);

        /// <summary>
        /// Restores the device state that was present before taking control.
        /// </summary>
        protected abstract void RestoreDeviceState();

        /// <summary>
        /// Stops the motor action.
        /// </summary>
        /// <param name="axisNumber">The axis number of the device</param>
        protected abstract void StopAction(int axisNumber);

        /// <summary>
        /// Takes the control action.
        /// </summary>
        /// <param name="axisNumber">Number of the axis</param>
        /// <param name="cancelToken">Cancellation token for aborting the process</param>
        protected abstract void TakeControlAction(int axisNumber, CancellationToken cancelToken);

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteBaseStrategy"/> class.
        /// </summary>
        /// <param name="pm">The parameter manager.</param>
        /// <param name="axes">The axes.</param>
        protected RemoteBaseStrategy(IParameterManager pm, IAxisDetector axes)
        {
            this.ActionLock = new object();
            this.Axes = axes;
            this.runResetEvent = new ManualResetEventSlim(false);
            this.valueCache = new Dictionary<string, IParameterValue>();
            // CreatePreconditions is a virtual call from the base constructor, so overrides run
            // before derived constructors and before ParameterManager is assigned.
            this.preconditions = new List<IPrecondition>(CreatePreconditions());
            this.ParameterManager = pm;
        }

        #endregion Ctor

        #region Methods

        /// <summary>
        /// Raised if one or more <see cref="IIsRunning" /> properties has been changed.
        /// </summary>
        public event EventHandler<IsRunningChangedEventArguments> IsRunningChanged;

        /// <summary>
        /// Occurs when one or more precondition states has been changed.
        /// </summary>
        /// <value>The precondition state changed.</value>
        public event EventHandler<PreconditionChangedEventArgs> PreconditionChanged;

        /// <summary>
        /// Gets the information concerning the axes.
        /// </summary>
        /// <value>The axes.</value>
        public IAxisDetector Axes { get; }

        /// <summary>
        /// Gets or sets the actual device instance.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device
        {
            get
            {
                return this.device;
            }
            set
            {
                this.device = value;
                // The axis detector follows the device so axis lists match the device currently
                // set.
                Axes.Device = value;
            }
        }

        /// <summary>
        /// Returns the preconditions (this is a static list after calling Initialize method).
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IPrecondition> GetPreconditions(int axis)
        {
            // With a single axis every precondition is returned regardless of its axis number.
            return this.preconditions.Where(p => !Axes.HasMultipleAxes || p.AxisNumber == axis);
        }

        /// <summary>
        /// Initializes this instance for usage with parameter notification interface.
        /// </summary>
        public void Initialize(int axis)
        {
            // Parameters unknown to the device description come back from GetParameter and are
            // passed to Subscribe unfiltered.
            var allIds = GetAllParameters(axis).Select(p => ParameterManager.GetParameter(Device, p)).ToArray();
            this.ParameterManager.Subscribe(this, allIds);
        }

        /// <summary>
        /// Stays the alive.
        /// </summary>
        public void KeepAlive(int axisNumber)
        {
            // After Stop or ReleaseControl keep-alives are skipped until the next Run recreates
            // the run source.
            if (this.runCancelSource.IsCancellationRequested)
            {
                return;
            }

            CheckAxisNumber(axisNumber);
            lock (this.ActionLock)
            {
                this.KeepAliveAction(axisNumber);
            }
        }

        /// <summary>
        /// Notifies the parameter results with affected parameters.
        /// </summary>
        /// <param name="parameterResult">The results.</param>
        public void Notify(IParameterResult parameterResult)
        {
            // Notifications are handled on the thread pool so the device notification thread never
            // blocks on ActionLock or on handlers.
            this.pendingResults.Enqueue(parameterResult);
            ThreadPool.QueueUserWorkItem(
                _ =>
                {
                    // Serializes notifications so cache updates, IsRunning state and events are
                    // processed one at a time; each item takes the oldest pending result, so
                    // results are handled in arrival order.
                    lock (this.notificationLock)
                    {
                        this.pendingResults.TryDequeue(out parameterResult);
                        try
                        {
                            var id = parameterResult?.Parameter?.Id?.IdString;
                            var value = parameterResult?.ParameterValue;
                            // Precondition events fire only when the cached value actually
                            // changes, which suppresses repeated notifications of the same value.
                            if (HasChanged(id, value))
                            {
                                SetValueInCache(id, value);
                                FirePreconditionEvent(parameterResult);
                            }

                            // IsRunning is re-evaluated on every notification, even when no cached
                            // value changed.
                            CheckFireIsRunning();

                            OnNotification(parameterResult);

                            // Setting the event releases a WaitForValue call blocked on it.
                            if (startConditionFunction?.Invoke(parameterResult) == true)
                            {
                                this.runResetEvent.Set();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure is reported as a precondition change with an empty id
                            // and the exception, instead of being lost on the pool thread.
                            this.PreconditionChanged?.Invoke(
                            this,
                            new PreconditionChangedEventArgs(Guid.Empty, PreconditionType.ExternalCondition, null, false, ex));
                        }
                    }
                });
        }

        /// <summary>
        /// Called when [unexpected stop]. Default implementation does nothing. Fire handler event if required.
        /// </summary>
        /// <remarks>
        /// The UnexpectedStop can be fired if e.g. the value of parameter pulses enable has been changed outside the MDC client, for example
        /// Testbench, CodeStation, ...
        /// This will lead to being no longer in update / running state. The MDC user interface should relieve the user from this event
        /// and stop the current running action. (TakeOff, GearingOnOff, ...)
        /// </remarks>
        /// <param name="axisNumber">The axis Number.</param>
        public virtual void OnUnexpectedStop(int axisNumber)
        {
        }

        /// <summary>
        /// Releases control and restores the old device state if any parameter has been changed.
        /// </summary>
        public void ReleaseControl()
        {
            // Cancelling before taking the lock makes a running action that observes the token
            // return so the lock can be acquired.
            lock (this.runCancelLock)
            {
                this.runCancelSource.Cancel();
            }
            lock (this.ActionLock)
            {
                // Unsubscribing before clearing the cache keeps new notifications from refilling
                // it during the restore.
                this.ParameterManager.Unsubscribe(this);
                lock (this.valueCache)
                {
                    this.valueCache.Clear();
                }

                RestoreDeviceState();
            }
        }

        /// <summary>
        /// Stops the motor.
        /// </summary>
        /// <param name="axisNumber">Axis where the action should be performed</param>
        public void Stop(int axisNumber)
        {
            // Cancels outside the lock so a blocking Run can leave and release ActionLock for
            // StopAction.
            lock (this.runCancelLock)
            {
                this.runCancelSource.Cancel();
            }
            lock (this.ActionLock)
            {
                CheckAxisNumber(axisNumber);
                StopAction(axisNumber);
            }
        }

        /// <summary>
        /// Takes device control / sets specific parameters to be able to drive the motor remote.
        /// </summary>
        /// <remarks>
        /// The basic implementation writes enables inverter, referencing release and pulses enable of the specified axis.
        /// the parameter update notification feature makes use of this method to register all required parameter.
        /// </remarks>
        public void TakeControl(int axis, CancellationToken cancelToken)
        {
            CheckAxisNumber(axis);
            lock (ActionLock)
            {
                TakeControlAction(axis, cancelToken);
            }
        }

        protected void CheckAxisNumber(int axis)
        {
            // A single-axis device accepts any axis number.
            if (this.Axes.HasMultipleAxes == false)
            {
                return;
            }

            if (this.Axes.Axes.All(p => p.Number != axis))
            {
                throw new InvalidOperationException(ExceptionTextData.InvalidAxisValue);
            }
        }

        /// <summary>
        /// Called when notification has been raised.
        /// </summary>
        /// <param name="parameterResult">The result.</param>
        protected virtual void OnNotification(IParameterResult parameterResult)
        {
        }

        /// <summary>
        /// Reads a value from the device.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="p">The parameter to address the device command</param>
        /// <returns></returns>
        /// <exception cref="System.ApplicationException">Device I/O error! {message}</exception>
        protected T Read<T>(IParameter p)
        {
            // Validate throws on a device error, so the cache is updated only with successfully
            // read values.
            var res = this.ParameterManager.Read(p);
            res.Validate();
            SetValueInCache(p?.Id?.IdString, res.ParameterValue);
            // A null value returns default(T); a value of another type throws an
            // InvalidCastException from the cast.
            return (T)(res.ParameterValue?.Value ?? default(T));
        }

        /// <summary>
        /// Reads a value using the cache rather than really accessing the device.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="p">The parameter.</param>
        /// <returns></returns>
        /// <exception cref="ApplicationException">{ErrorMissingParameter}</exception>
        protected Nullable<T> ReadWithCache<T>(ParameterId p) where T : struct
        {
            var cachedValue = GetValueFromCache(p?.IdString);
            if (cachedValue != null)
            {
                // A cached value of another type returns null without reading the device again.
                if (cachedValue.Value is T value)
                {
                    return value;
                }

                return null;
            }

            var param = ParameterManager.GetParameter(Device, p);
            if (param == null)
            {
                // Parameters missing from the device description are an error here, while
                // RunSingleParameterCondition checks for them first and returns false.
                throw new ApplicationException(string.Format(ExceptionTextData.ErrorMissingParameter, p));
            }

            var res = this.ParameterManager.Read(param);
            res.Validate(null, nameof(ReadWithCache));
            SetValueInCache(p?.IdString, res.ParameterValue);
            if (res.ParameterValue?.Value is T actualValue)
            {
                return actualValue;
            }

            return null;
        }

        /// <summary>
        /// Recreates the run cancel source and returns the cancellation token.
        /// </summary>
        /// <returns></returns>
        protected CancellationToken RecreateRunCancelSource()
        {
            // Disposing the old source makes any later use of tokens or links obtained from it
            // fail, so only the newest run's token is valid.
            lock (this.runCancelLock)
            {
                this.runCancelSource.Dispose();
                this.runCancelSource = new CancellationTokenSource();
                return this.runCancelSource.Token;
            }
        }

        protected void ResetWaitForValueFunction()
        {
            this.startConditionFunction = null;
        }

        /// <summary>
        /// Evaluates the condition on the (cached) value of the parameter,
        /// if the parameter exists in the device description.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="address">The address.</param>
        /// <param name="condition">The condition.</param>
        /// <returns>
        ///   <c>true</c> if [run single parameter condition]; otherwise, <c>false</c>.
        /// </returns>
        protected bool RunSingleParameterCondition<T>(ParameterId address, Func<T, bool> condition) where T : struct
        {
            // Missing parameters give false instead of the exception ReadWithCache would throw.
            if (ParameterManager.GetParameter(Device, address) == null)
            {
                return false;
            }

            var value = ReadWithCache<T>(address);

            return value.HasValue && condition(value.Value);
        }

        /// <summary>
        /// Waits for an expected value . All values can be filtered using the condition parameter.
        /// Please do not reset token outside this method
        /// </summary>
        /// <typeparam name="T">The type of the awaited value</typeparam>
        /// <param name="triggerParameter">The parameter to be set as step 1</param>
        /// <param name="statusWord">The status word generating the value reported with change states</param>
        /// <param name="trigger">The value to write aswell as for evaluating the condition statement</param>
        /// <param name="condition">One or more conditions in order to filter specific states</param>
        /// <param name="token">The token is generated per method call</param>
        protected void WaitForValue<T>(IParameter triggerParameter, ParameterId statusWord, T trigger, Func<T, bool> condition, CancellationToken token) where T : struct
        {
            // The trigger write must be answered with a matching status notification within 5
            // seconds, otherwise a TimeoutException is thrown.
            var timeOut = TimeSpan.FromSeconds(5);
            var id = statusWord.IdString;
            if (token.IsCancellationRequested)
            {
                return;
            }

            // If the cached or read status already meets the condition, nothing is written.
            var preCondition = this.ReadWithCache<T>(statusWord);
            if (preCondition.HasValue && condition(preCondition.Value))
            {
                return;
            }

            // The predicate is installed before the write so a notification arriving right after
            // the write is not missed.
            this.startConditionFunction = p =>
            {
                if (p?.Parameter?.Id?.IdString == id &&
                p?.ParameterValue?.Value != null)
                {
                    // The cast throws if the status value is not of type T; the exception is
                    // caught in Notify and reported as a precondition change.
                    return condition((T)p.ParameterValue.Value);
                }

                return false;
            };

            // Reset must precede the write; otherwise a signal left from an earlier wait would let
            // this call return at once.
            this.runResetEvent.Reset();
            this.Write(triggerParameter, trigger);
            // A cancelled token throws OperationCanceledException instead of returning false.
            if (!this.runResetEvent.Wait(timeOut, token))
            {
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Writes a value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="p">The parameter</param>
        /// <param name="value">value to write</param>
        /// <exception cref="System.ApplicationException">Device I/O error! {message}</exception>
        protected void Write<T>(IParameter p, T value, bool isRaw = false)
        {
            IParameterValue pvalue;
            if (isRaw)
            {
                // With isRaw the value is passed as the raw value; otherwise it is passed as the
                // scaled value.
                pvalue = ParameterManager.CreateParameterValue(p, null, value);
            }
            else
            {
                pvalue = ParameterManager.CreateParameterValue(p, value, null);
            }

            var res = this.ParameterManager.Write(pvalue);
            res.Validate(null, nameof(Write));
            // The written value is cached at once, so a later notification with the same value
            // counts as unchanged.
            SetValueInCache(p.Id.IdString, pvalue);
        }

        /// <summary>
        /// Calls the IsRunning property evaluation and fires the event if the actual read value differs from the last.
        /// </summary>
        private void CheckFireIsRunning()
        {
            // A single-axis device is tracked under axis number 0.
            foreach (var axis in Axes.HasMultipleAxes ? Axes.Axes.ToArray() : new AxisInfo[] { new AxisInfo(string.Empty, 0) })
            {
                var state = GetIsRunning(axis.Number);
                bool isChanged;

                if (isRunningDic.ContainsKey(axis.Number) == false)
                {
                    this.isRunningDic.Add(axis.Number, state);
                    // The first evaluation per axis always raises IsRunningChanged so listeners
                    // get an initial state.
                    isChanged = true;
                }
                else
                {
                    isChanged = this.isRunningDic[axis.Number] != state;
                    this.isRunningDic[axis.Number] = state;
                }

                if (isChanged)
                {
                    IsRunningChanged?.Invoke(this, new IsRunningChangedEventArguments(axis, state));
                }
            }
        }

        /// <summary>
        /// Fires the precondition event if the result matches a watched precondition parameter.
        /// </summary>
        /// <param name="parameterResult">The parameter result.</param>
        private void FirePreconditionEvent(IParameterResult parameterResult)
        {
            if (parameterResult?.Parameter?.Id == null)
            {
                return;
            }

            // Every precondition for a known axis is re-evaluated and reported, not only those
            // using the changed parameter.
            var axisNumbers = this.Axes.Axes.Select(p => p.Number).ToArray();
            foreach (var precondition in this.preconditions.Where(p => !Axes.HasMultipleAxes || axisNumbers.Contains(p.AxisNumber)))
            {
                Exception ex = null;
                var result = false;
                try
                {
                    result = precondition.GetResult();
                }
                catch (Exception ex2)
                {
                    // A throwing precondition is reported as false together with its exception so
                    // one failure does not hide the others.
                    ex = ex2;
                }

                this.PreconditionChanged?.Invoke(
                    this,
                    new PreconditionChangedEventArgs(precondition.Id, precondition.Type, precondition, result, ex));
            }
        }

        /// <summary>
        /// Gets a value from the cache. This makes most sense with enumerations
        /// </summary>
        /// <param name="key">The parameter id string.</param>
        /// <returns>
        /// null if there is no cached value.
        /// </returns>
        private IParameterValue GetValueFromCache(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return null;
            }

            lock (this.valueCache)
            {
                // Blank keys and unknown keys both give null.
                return this.valueCache.ContainsKey(key) == false ? null : this.valueCache[key];
            }
        }

        /// <summary>
        /// Checks that the key exists and the value differs.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="current">The current.</param>
        /// <returns></returns>
        private bool HasChanged(string key, IParameterValue current)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }

            var cached = GetValueFromCache(key);
            if (cached == null)
            {
                // A value never cached counts as changed, so the first notification of each
                // parameter fires precondition events.
                return true;
            }

            // Values are compared with object.Equals, so boxed values of different numeric types
            // count as different.
            return object.Equals(cached.Value, current?.Value) == false;
        }

        /// <summary>
        /// Sets the value in cache.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        private void SetValueInCache(string key, IParameterValue value)
        {
            // A null key makes the dictionary throw an ArgumentNullException; Notify only gets
            // here after HasChanged has rejected blank keys.
            lock (this.valueCache)
            {
                if (this.valueCache.ContainsKey(key) == false)
                {
                    this.valueCache.Add(key, value);
                }
                else
                {
                    this.valueCache[key] = value;
                }
            }
        }

        #endregion Methods
    }
}
