namespace Lanrovel.Engineering.ManualDeviceControl.Main.Implementations.Engine.Provider
{
    using System.Collections.Generic;

    using Services.Contracts;
    using Strategies.Contracts;
    using Lanrovel.Strategies.Device;

    /// <summary>
    /// Provides access to the device driver strategies.
    /// </summary>
    public interface IStrategyAccess
    {
        /// <summary>
        /// Gets the axis data.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Axis information</returns>
        IEnumerable<AxisInfo> GetAxes(Model.Device.IDevice device);

        /// <summary>
        /// Gets the controller state access.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>IControllerState</returns>
        IControllerState GetControllerStateAccess(Model.Device.IDevice device);

        /// <summary>
        /// Gets the possible functions for a device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Movement functions</returns>
        IEnumerable<IDeviceFunction> GetMovements(IDeviceInformation device);
    }
}
