using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.RotationIndication;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary
{
    /// <summary>
    /// This base class provides an interface for manual control / movement according to the speed setpoint
    /// </summary>
    /// <seealso cref="IManualControl" />
    /// <seealso cref="RemoteBaseStrategy" />
    public abstract class ManualControlBaseStrategy : RemoteBaseStrategy, IManualControl
    {
        /// <summary>
        /// Gets the unit of the value the method <see cref="GetElectricalCurrent"/> returns
        /// </summary>
        /// <value>The electrical unit.</value>
        public abstract string ElectricalUnit { get; }

        /// <summary>
        /// Gets the maximum speed in <see cref="SpeedUnit"/>
        /// </summary>
        /// <value>The maximum speed.</value>
        public abstract double MaxSpeed { get; }

        /// <summary>
        /// Gets the minimum speed in <see cref="SpeedUnit"/>
        /// </summary>
        /// <value>The minimum speed.</value>
        public abstract double MinSpeed { get; }

        /// <summary>
        /// Gets the unit of the speed values.
        /// </summary>
        /// <value>The speed unit.</value>
        public abstract string SpeedUnit { get; }

        /// <summary>
        /// Gets the list of target setpoints that should be displayed in a combobox in the client application
        /// </summary>
        /// <value>The speed target values.</value>
        public abstract IEnumerable<double> SpeedValues { get; }

        /// <summary>
        /// Gets a value indicating whether this controller strategy supports electrical current setpoints.
        /// </summary>
        /// <value>
        ///   <c>true</c> if supported; otherwise, <c>false</c>.
        /// </value>
        public abstract bool SupportsElectricalCurrent { get; }

        /// <summary>
        /// Gets the electrical current of the motor flux [0-100%]
        /// </summary>
        /// <param name="axis">Number of the axis</param>
        /// <returns>Current in [0-100%]</returns>
        public abstract double GetElectricalCurrent(int axis);

        /// <summary>
        /// Gets the electrical maximum current value for the provided axis.
        /// </summary>
        /// <param name="axis">Number of the axis</param>
        /// <returns>Maximum current value for the provided axis.</returns>
        public abstract double GetElectricalMaxCurrent(int axis);

        /// <summary>
        /// Runs the motor while wait parameter changedif wait is set.
        /// </summary>
        /// <param name="axisNumber">Axis where the action should be performed</param>
        /// <param name="speed">The speed to be set</param>
        /// <param name="token">Cancel object if the process is canceled</param>
        protected abstract void RunAction(int axisNumber, double speed, CancellationToken token);

        /// <summary>
        /// Sets the electrical current setpoint.
        /// </summary>
        /// <param name="axisNumber">The axis number of the device</param>
        /// <param name="current"> The electrical current in [%] of the unit max current</param>
        /// <param name="cancelToken">Abort condition</param>
        protected abstract void SetCurrentAction(int axisNumber, double current, CancellationToken cancelToken);

        /// <summary>
        /// Sets the speed setpoint
        /// </summary>
        /// <param name="axisNumber">Axis where the action should be performed</param>
        /// <param name="current">Rotational speed</param>
        /// <param name="cancelToken">Abort condition</param>
        protected abstract void SetSpeedAction(int axisNumber, double current, CancellationToken cancelToken);

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ManualControlBaseStrategy"/> class.
        /// </summary>
        /// <param name="pm">The parameter manager.</param>
        /// <param name="axes">The axes.</param>
        protected ManualControlBaseStrategy(IParameterManager pm, IAxisDetector axes) : base(pm, axes)
        {
        }

        #endregion Ctor

        #region Methods

        /// <summary>
        /// Runs the motor with the provided rotation speed.
        /// This method blocks until the setpoint is matched or the cancellation token is canceled (from outside).
        /// The parameter change notification function is used to detect the speed setpoint and aborts if the value matches (setpoint arrived).
        /// </summary>
        /// <param name="axisNumber">Axis where the action should be performed</param>
        /// <param name="speed">The rotation speed</param>
        /// <param name="cancelToken">The cancel token is canceled from outside or if the run action has ended.</param>
        public void Run(int axisNumber, double speed, CancellationToken cancelToken)
        {
            // A new run source replaces the previous one, so a Stop or ReleaseControl issued after
            // this point cancels only this run.
            var recreateToken = RecreateRunCancelSource();
            // The linked token ends the run when either the caller cancels or Stop or
            // ReleaseControl cancels the run source.
            var combinedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(recreateToken, cancelToken);
            var ct = combinedTokenSource.Token;

            // The token is created outside the lock so that Stop can cancel it while RunAction
            // holds ActionLock; Stop then waits for the lock until RunAction returns.
            lock (ActionLock)
            {
                CheckAxisNumber(axisNumber);
                RunAction(axisNumber, speed, ct);
                // The wait predicate is cleared after the run so later notifications no longer set
                // the run event for this finished run.
                ResetWaitForValueFunction();
            }
        }

        /// <summary>
        /// Sets the electrical current setpoint.
        /// </summary>
        /// <param name="axisNumber">Number of the axis</param>
        /// <param name="current">Current in [%]</param>
        /// <param name="cancelToken"></param>
        public void SetCurrent(int axisNumber, double current, CancellationToken cancelToken)
        {
            // Unlike Run, the axis check happens before taking the lock, so an invalid axis fails
            // without waiting for a running action.
            CheckAxisNumber(axisNumber);
            lock (ActionLock)
            {
                SetCurrentAction(axisNumber, current, cancelToken);
            }
        }

        /// <summary>
        /// Sets the speed setpoint
        /// </summary>
        /// <param name="axisNumber">Axis where the action should be performed</param>
        /// <param name="current">Rotational speed</param>
        /// <param name="cancelToken">Abort condition</param>
        public void SetSpeed(int axisNumber, double current, CancellationToken cancelToken)
        {
            // Uses the caller's token only; Stop does not cancel a speed setpoint write, because
            // no run source is linked here.
            CheckAxisNumber(axisNumber);
            lock (ActionLock)
            {
                SetSpeedAction(axisNumber, current, cancelToken);
            }
        }

        #endregion Methods
    }
}
