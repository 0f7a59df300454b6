/*
 * Looks up device driver strategies through the device strategy manager and turns them into what
 * the manual control engine consumes: axis lists, controller state access and movement functions.
 * Movement functions receive the request callback given at construction, so their control requests
 * flow back to the owner of this instance. A null device or a null manager yields empty results or
 * null instead of a lookup.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.Main.Implementations.Engine.Provider
{
    using System;
    using System.Collections.Generic;

    using Model.Device;

    using Services;
    using Services.Contracts;
    using Services.EventArguments;

    using ManualDeviceControl.Strategies.Contracts;
    using ManualDeviceControl.Strategies.Contracts.RotationIndication;

    using Strategies.Contracts.Setpoint;

    using Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Process;
    using Functions.ConstantSetpoint.Process;

    using Lanrovel.Strategies.Device;

    using Lanrovel.Services.Device;
    using IControllerState = Lanrovel.Strategies.Device.IControllerState;

    /// <summary>
    /// Provides access to the device driver strategies.
    /// </summary>
    /// <seealso cref="IStrategyAccess" />
    internal class StrategyAccess : IStrategyAccess
    {
        /// <summary>
        /// May be null; every lookup uses a null-conditional call, so a null manager behaves as if
        /// the device had no strategies.
        /// </summary>
        private readonly IDeviceStrategyManager deviceStrategyManager;

        /// <summary> The request callback </summary>
        private readonly Action<RequestControlEventArguments> requestCallback;

        /// <summary>
        /// Initializes a new instance of the <see cref="StrategyAccess"/> class.
        /// </summary>
        /// <param name="requestCallback">The request callback.</param>
        /// <param name="deviceStrategyManager">device strategy manager access</param>
        public StrategyAccess(Action<RequestControlEventArguments> requestCallback, IDeviceStrategyManager deviceStrategyManager)
        {
            this.deviceStrategyManager = deviceStrategyManager;
            this.requestCallback = requestCallback;
        }

        #region IStrategyAccess Members

        public IEnumerable<AxisInfo> GetAxes(IDevice device)
        {
            if (device == null)
            {
                return new AxisInfo[0];
            }

            var manAxis = this.deviceStrategyManager?.GetStrategy<IAxisDetector>(device);

            // An axis detector takes precedence, and the axes are read from the manual control
            // strategy only when there is no detector. A null list at either level becomes an
            // empty array.
            if (manAxis != null)
            {
                return manAxis.Axes ?? new AxisInfo[0];
            }

            var manualControl = this.deviceStrategyManager?.GetStrategy<IManualControl>(device);

            return manualControl?.Axes?.Axes ?? new AxisInfo[0];
        }

        /// <summary>
        /// Gets the controller state access.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>IControllerState</returns>
        public IControllerState GetControllerStateAccess(IDevice device)
        {
            return device == null ? null : this.deviceStrategyManager?.GetStrategy<IControllerState>(device);
        }

        /// <summary>
        /// Gets the possible functions for a device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Movement functions</returns>
        public IEnumerable<IDeviceFunction> GetMovements(IDeviceInformation device)
        {
            // This is an iterator, so no strategy is queried until the result is enumerated, and
            // each enumeration queries again; DeviceInformation copies it to an array once.
            var manualControl = this.deviceStrategyManager?.GetStrategy<IManualControl>(device.Device);

            if (manualControl != null)
            {
                // Each available strategy adds one function in a fixed order: rotation indication,
                // then frequency, torque and PID setpoints. A device with manual control and a
                // torque setpoint therefore yields two functions, in that order.
                yield return new RotationIndicationMovement(device, manualControl, this.requestCallback);
            }

            var setpointFrequency = this.deviceStrategyManager?.GetStrategy<IManualSetFrequency>(device.Device);

            if (setpointFrequency != null)
            {
                // The three setpoint kinds all produce a SetpointFunction and differ only in the
                // strategy passed in.
                yield return new SetpointFunction(device, setpointFrequency, this.requestCallback);
            }

            var setpointTorque = this.deviceStrategyManager?.GetStrategy<IManualSetTorque>(device.Device);

            if (setpointTorque != null)
            {
                yield return new SetpointFunction(device, setpointTorque, this.requestCallback);
            }

            var setpointPid = this.deviceStrategyManager?.GetStrategy<IManualPIDSetpoint>(device.Device);

            if (setpointPid != null)
            {
                yield return new SetpointFunction(device, setpointPid, this.requestCallback);
            }
        }

        #endregion
    }
}
