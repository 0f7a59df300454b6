namespace Lanrovel.Services.ApplicationLogic
{
    using System.Collections.Generic;

    using Lanrovel.Engineering;
    using Lanrovel.Model.ApplicationLogic;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Service providing <see cref="DeviceDisplayInfo" />s regarding <see cref="IDevice" />.
    /// </summary>
    [Service]
    public interface IDeviceDisplayInfoProvider
    {
        /// <summary>
        /// Gets or sets the current <see cref="DeviceDisplayMode" />.
        /// </summary>
        DeviceDisplayMode CurrentDeviceDisplayMode { get; set; }

        /// <summary>
        /// Gets a list of all <see cref="DeviceDisplayMode" />s this implementation supports.
        /// </summary>
        /// <value>
        /// The available <see cref="DeviceDisplayMode" />s.
        /// </value>
        IEnumerable<DeviceDisplayMode> AvailableDeviceDisplayModes { get; }

        /// <summary>
        /// Tries to convert the value of a specified string that represents the name of
        /// an enumerated constant to an equivalent device display mode object.
        /// </summary>
        /// <param name="value">
        /// A string that contains the name of a device display mode.
        /// </param>
        /// <param name="deviceDisplayMode">
        /// When the method returns, contains a device display mode whose is equivalent
        /// to the name specified in value parameter if the operation succeeds, or the
        /// current <see cref="CurrentDeviceDisplayMode"/> if the operation failed.
        /// </param>
        /// <returns>
        /// true if the value parameter was converted successfully; otherwise, false.
        /// </returns>
        bool TryParse(string value, out DeviceDisplayMode deviceDisplayMode);

        /// <summary>
        /// Occurs when the device display mode changed.
        /// </summary>
        event System.EventHandler DeviceDisplayModeChanged;

        /// <summary>
        /// Gets the display text of the specified device display mode.
        /// </summary>
        /// <param name="deviceDisplayMode">
        /// The device display mode whose text should be retrieved.
        /// </param>
        /// <returns>
        /// The device display mode text.
        /// </returns>
        string GetDeviceDisplayModeText(DeviceDisplayMode deviceDisplayMode);

        /// <summary>
        /// Gets the device display information according to the current device display mode.
        /// </summary>
        /// <param name="device">
        /// The device whose display information should be retrieved.
        /// </param>
        /// <returns>
        /// The device display information.
        /// </returns>
        DeviceDisplayInfo GetDeviceDisplayInfo(IDevice device);
    }
}
