using System;
using System.Threading;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary
{
    /// <summary>
    /// This base class can be used as the base for all setpoint / ramp controlled strategies like speed / frequency tasks.
    /// </summary>
    /// <seealso cref="RemoteBaseStrategy" />
    /// <seealso cref="ISetpointBase" />
    public abstract class SetpointBaseStrategy : RemoteBaseStrategy, ISetpointBase
    {
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="SetpointBaseStrategy"/> class.
        /// </summary>
        /// <param name="pm">The parameter manager.</param>
        /// <param name="axes">The axes.</param>
        protected SetpointBaseStrategy(IParameterManager pm, IAxisDetector axes) : base(pm, axes)
        {
        }

        #endregion Ctor

        #region Events

        /// <summary>
        /// Occurs when the stop method has been changed.
        /// </summary>
        public event EventHandler<StopMethodChangedEventArgs> StopMethodChanged;

        /// <summary>
        /// Occurs when the current setpoint value of the motor has been changed.
        /// </summary>
        public event EventHandler<SetpointValueChangedEventArgs> SetpointValueChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets the available setpoint values to be selected for use with <see cref="SetTargetSetpoint" />.
        /// </summary>
        /// <remarks>
        /// The property should be accessed every time the concerning combobox is displayed. The reason is that the stop method could be changed
        /// externally while the client application is still running.
        /// </remarks>
        /// <value>The available setpoint values.</value>
        public abstract double[] AvailableSetpointValues { get; }

        /// <summary>
        /// Gets the maximum ramp value.
        /// </summary>
        /// <value>The maximum ramp value.</value>
        public abstract double MaxRampValue { get; }

        /// <summary>
        /// Gets the minimum ramp value.
        /// </summary>
        /// <value>The minimum ramp value.</value>
        public abstract double MinRampValue { get; }

        /// <summary>
        /// Gets the mode of the setpoint value returned by <see cref="IsSupported" />.
        /// Also implies the method 'GetSetpointBorders' to evaluate the borders of the method <see cref="GetTargetSetpoint" />.
        /// </summary>
        /// <value>The mode.</value>
        public abstract SetpointMode Mode { get; }

        /// <summary>
        /// Gets the ramp unit, i.e. 's/MHz'
        /// </summary>
        /// <value>The ramp unit.</value>
        public abstract string RampUnit { get; }

        /// <summary>
        /// Gets a format string used for setpoint value display (speed / voltage).
        /// </summary>
        /// <value>The setpoint format.</value>
        public abstract string SetpointFormat { get; }

        /// <summary>
        /// Gets the setpoint unit, i.e. 'V/Hz'
        /// </summary>
        /// <value>The setpoint unit.</value>
        public abstract string SetpointUnit { get; }

        /// <summary>
        /// Gets the parameter of the current setpoint value, i.e. 'act. current speed setpoint'.
        /// </summary>
        /// <value>The setpoint current parameter.</value>
        protected abstract IndexId SetpointCurrentParameter { get; }

        /// <summary>
        /// Gets the value of the setpoint mode.
        /// </summary>
        /// <value>The setpoint mode value.</value>
        protected abstract byte SetpointModeValue { get; }

        /// <summary>
        /// Gets the setpoint parameter i.e. 'Torque sp' 'Frequency sp' 'speed'.
        /// </summary>
        /// <value>The setpoint target parameter.</value>
        protected abstract IndexId SetpointTargetParameter { get; }

        /// <summary>
        /// Gets the StopMethod parameter.
        /// </summary>
        /// <value>The stop method parameter.</value>
        protected abstract IndexId StopMethodParameter { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns a localized description of the stop method
        /// </summary>
        /// <returns></returns>
        public abstract string GetStopMethodDescription();

        /// <summary>
        /// Gets the value of the ramp.
        /// </summary>
        /// <param name="axisNumber">Axis NUmber to start the action</param>
        /// <returns>Value of the ramp</returns>
        public abstract double GetRampValue(int axisNumber);

        /// <summary>
        /// Gets the setpoint borders.min and max values of <see cref="M:GetTargetSetpoint" />
        /// </summary>
        /// <param name="min">Minimum value.</param>
        /// <param name="max">Maximum value.</param>
        public abstract void GetSetpointBorders(out double min, out double max);

        /// <summary>
        /// Gets the target setpoint of the speed/torque/frequency..
        /// </summary>
        /// <param name="axisNumber">Axis NUmber to start the action</param>
        /// <returns>Target setpoint</returns>
        public abstract double GetTargetSetpoint(int axisNumber);

        /// <summary>
        /// Determines whether this strategy is supported.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is supported; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool IsSupported();

        /// <summary>
        /// Sets the value of the ramp.
        /// </summary>
        /// <remarks>
        /// Valid ranges according to the device description should be readable by using the <see cref="ISetpointInfo" />
        /// property accessors.
        /// </remarks>
        /// <param name="axisNumber">Axis NUmber to start the action</param>
        /// <param name="value">Value of the ramp.</param>
        /// <param name="cancelToken"></param>
        public abstract void SetRampValue(int axisNumber, double value, CancellationToken cancelToken);

        /// <summary>
        /// Sets the target setpoint of the speed/torque/frequency..
        /// </summary>
        /// <remarks>
        /// Valid ranges according to the device description should be readable by using the <see cref="M:GetSetpointBorders" />
        /// </remarks>
        /// <param name="axisNumber">Axis NUmber to start the action</param>
        /// <param name="setpoint">Target setpoint</param>
        /// <param name="cancelToken"></param>
        public abstract void SetTargetSetpoint(int axisNumber, double setpoint, CancellationToken cancelToken);

        /// <summary>
        /// Runs the motor to achieve / set the setpoint.
        /// </summary>
        /// <param name="axisNumber">Axis where the action should be performed</param>
        /// <param name="setpoint">The target setpoint</param>
        /// <param name="token">Cancellation token for aborting the process</param>
        protected abstract void RunAction(int axisNumber, double setpoint, CancellationToken token);

        /// <summary>
        /// Called when a notification has occured.
        /// </summary>
        /// <param name="parameterResult">The result.</param>
        protected override void OnNotification(IParameterResult parameterResult)
        {
            // The stop method is reported only when the value arrives boxed as a byte; other types
            // are ignored silently.
            if (parameterResult?.Parameter?.Id == StopMethodParameter &&
                parameterResult?.ParameterValue?.Value is byte value)
            {
                // The display text comes from the device value as it arrived.
                var valueText = parameterResult.ParameterValue.ValueText;
                this.StopMethodChanged?.Invoke(this, new StopMethodChangedEventArgs(value, valueText));
            }

            // The setpoint is reported only for double values; any other type raises no event.
            if (parameterResult?.Parameter?.Id == SetpointCurrentParameter &&
                parameterResult?.ParameterValue?.Value is double number)
            {
                // The current Mode is sent with each value so listeners can format it without
                // asking again.
                this.SetpointValueChanged?.Invoke(this, new SetpointValueChangedEventArgs(number, Mode));
            }
        }

        #endregion Methods

        /// <summary>
        /// Runs to the specified setpoint, waits for it to arrive and keeps the approved value for a defined period of time.
        /// This method blocks until the setpoint is matched or the cancellation token is canceled (from outside).
        /// </summary>
        /// <param name="axisNumber">Axis where the action should be performed</param>
        /// <param name="setpoint">The target setpoint to achieve</param>
        /// <param name="cancelToken">The cancel token is canceled from outside or if the run action has ended.</param>
        public void Run(int axisNumber, double setpoint, CancellationToken cancelToken)
        {
            // The token is recreated before the lock so that Stop or ReleaseControl can cancel
            // this run while RunAction holds ActionLock.
            var recreateToken = RecreateRunCancelSource();
            var combinedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(recreateToken, cancelToken);
            var ct = combinedTokenSource.Token;

            lock (ActionLock)
            {
                CheckAxisNumber(axisNumber);
                // RunAction is expected to block until the setpoint is reached or the linked token
                // is cancelled.
                RunAction(axisNumber, setpoint, ct);
                // Cleared inside the lock so no other action can install its own predicate before
                // this one is removed.
                ResetWaitForValueFunction();
            }
        }
    }
}
