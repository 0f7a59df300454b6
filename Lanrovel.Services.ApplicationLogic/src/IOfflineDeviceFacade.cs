namespace Lanrovel.Services.ApplicationLogic
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Service providing offline device specific data.
    /// </summary>
    [Service]
    public interface IOfflineDeviceFacade
    {

        /// <summary>
        /// Determines whether given <paramref name="device"/> supports offline device specific properties.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        /// <c>true</c> if given <paramref name="device"/> supports offline device specific properties; otherwise, <c>false</c>.
        /// </returns>
        bool SupportsProperties(IDevice device);

        /// <summary>
        /// Gets the device password.
        /// </summary>
        /// <param name="device">The device whose setting should be retrieved.</param>
        /// <returns>
        /// The device password.
        /// </returns>
        string GetDevicePassword(IDevice device);

        /// <summary>
        /// Sets the device password.
        /// </summary>
        /// <param name="device">The device whose setting should be changed.</param>
        /// <param name="devicePassword">The device password.</param>
        void SetDevicePassword(IDevice device, string devicePassword);

        /// <summary>
        /// Gets the save all parameter flag.
        /// </summary>
        /// <param name="device">The device whose setting should be retrieved.</param>
        /// <returns>The save all parameter flag set for the device.</returns>
        bool GetSaveAllParameter(IDevice device);

        /// <summary>
        /// Sets the save all parameter flag.
        /// </summary>
        /// <param name="device">The device whose setting should be changed.</param>
        /// <param name="value">The value to set.</param>
        void SetSaveAllParameter(IDevice device, bool value);

        /// <summary>
        /// Gets the excluded parameter groups setting.
        /// </summary>
        /// <param name="device">The device whose setting should be retrieved.</param>
        /// <returns>The excluded parameter groups setting for the device.</returns>
        ParameterGroups GetExcludedParameterGroups(IDevice device);

        /// <summary>
        /// Sets the excluded parameter groups setting.
        /// </summary>
        /// <param name="device">The device whose setting should be changed.</param>
        /// <param name="excludedParameterGroups">The excluded parameter groups setting.</param>
        void SetExcludedParameterGroups(IDevice device, ParameterGroups excludedParameterGroups);
    }
}
