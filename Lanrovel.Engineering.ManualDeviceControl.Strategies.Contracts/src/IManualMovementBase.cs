using Lanrovel.Strategies.Device;

using System;
using System.Collections.Generic;
using System.Threading;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    /// <summary>
    /// Common base interface for all manual control and setpoint run strategies.
    /// </summary>
    public interface IManualMovementBase : IDeviceStrategy
    {
        /// <summary>
        /// Occurs when the IsRunning state changes.
        /// </summary>
        event EventHandler<IsRunningChangedEventArguments> IsRunningChanged;

        /// <summary>
        /// Occurs when preconditions change.
        /// </summary>
        event EventHandler<PreconditionChangedEventArgs> PreconditionChanged;

        /// <summary>
        /// Gets the axis detector.
        /// </summary>
        IAxisDetector Axes { get; }

        /// <summary>
        /// Callers use this interval to pace KeepAlive calls for the given axis while control is
        /// held.
        /// </summary>
        TimeSpan GetKeepAliveInterval(int axisnumber);

        /// <summary>
        /// Returns the preconditions of one axis; each one reports its own axis number and type.
        /// </summary>
        IEnumerable<IPrecondition> GetPreconditions(int axis);

        void Initialize(int axis);

        void KeepAlive(int axisNumber);

        void OnUnexpectedStop(int axisNumber);

        /// <summary>
        /// Takes no axis number, so it releases control as a whole rather than per axis.
        /// </summary>
        void ReleaseControl();

        void Stop(int axisNumber);

        /// <summary>
        /// Takes control of one axis; the token lets the caller abandon a pending take-over.
        /// </summary>
        void TakeControl(int axis, CancellationToken cancelToken);
    }
}
