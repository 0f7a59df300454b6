using Lanrovel.Strategies.Device;

using System.Threading;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint
{
    /// <summary>
    /// Defines the base methods for setpoint strategies
    /// </summary>
    public interface ISetpointBase : IManualMovementBase, ISetpointInfo
    {
        /// <summary>
        /// Gets a value indicating whether the setpoint is supported.
        /// </summary>
        /// <returns><code>true</code> if supported, <code>false</code> otherwise</returns>
        bool IsSupported();

        /// <summary>
        /// Gets the value of the ramp setting.
        /// </summary>
        /// <param name="axisNumber">The axis.</param>
        /// <returns>Ramp value of the given axis in device unit.</returns>
        double GetRampValue(int axisNumber);

        /// <summary>
        /// Gets the value of the target velocity setting.
        /// </summary>
        /// <param name="axisNumber">The axis.</param>
        /// <returns>Target velocity value of the given axis in device unit.</returns>
        double GetTargetSetpoint(int axisNumber);

        /// <summary>
        /// Runs the given axis with the given setpoint value.
        /// </summary>
        /// <param name="axisNumber">The axis.</param>
        /// <param name="setpoint">The setpoint value.</param>
        /// <param name="cancelToken">The stopToken.</param>
        void Run(int axisNumber, double setpoint, CancellationToken cancelToken);

        /// <summary>
        /// Sets the ramp value.
        /// </summary>
        /// <param name="axisNumber">The axis.</param>
        /// <param name="value">The ramp value.</param>
        /// <param name="cancelToken">The stopToken.</param>
        void SetRampValue(int axisNumber, double value, CancellationToken cancelToken);

        /// <summary>
        /// Sets the target velocity for the given axis.
        /// </summary>
        /// <param name="axisNumber">The axis.</param>
        /// <param name="setpoint">The  target velocity.</param>
        /// <param name="cancelToken">The stopToken.</param>
        void SetTargetSetpoint(int axisNumber, double setpoint, CancellationToken cancelToken);
    }
}
