using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint
{
    /// <summary>
    /// The interface for setpoint management.
    /// </summary>
    public interface ISetpointFunction : IDeviceFunction, System.IDisposable
    {
        /// <summary>
        /// Gets the underlying setpoint strategy.
        /// </summary>
        ISetpointInfo Strategy { get; }

        /// <summary>
        /// Gets the current ramp value.
        /// </summary>
        /// <returns>Ramp value from the device.</returns>
        double GetRampValue();

        /// <summary>
        /// Gets the setpoint
        /// </summary>
        /// <returns>Setpoint from the device.</returns>
        double GetTargetSetpoint();

        /// <summary>
        /// Sets a new ramp value. The value is handled according to the underlying Strategy.
        /// If indicated values are invalid, a best match will be set.
        /// </summary>
        /// <param name="value">Ramp value in Strategy.<see cref="ISetpointInfo.RampUnit"/>.</param>
        void SetRampTime(double value);

        /// <summary>
        /// Sets a new target setpoint value. The value is handled according to the underlying Strategy.
        /// If indicated values are invalid, a best match will be set.
        /// </summary>
        /// <param name="value">Setpoint value in Strategy.<see cref="ISetpointInfo.SetpointUnit"/>.</param>
        void SetTargetSetpointValue(double value);

        /// <summary>
        /// Starts execution with a new target setpoint.
        /// In case of an error, the associated event and its property are triggered and updated asynchronously.
        /// </summary>
        /// <param name="setpointValue">Target setpoint.</param>
        /// <param name="successCallback">Callback to be executed after successfull start.</param>
        void StartAsync(double setpointValue, System.Action successCallback);
    }
}
