namespace Lanrovel.Services.ApplicationLogic
{
    using System;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Manages the linked devices.
    /// </summary>
    [Service]
    public interface IDeviceLinks
    {
        /// <summary>
        /// Adds the device link.
        /// </summary>
        /// <param name="device1"> A device. </param>
        /// <param name="device2"> A device.</param>
        void AddDeviceLink(IDevice device1, IDevice device2);

        /// <summary>
        /// Removes the link.
        /// </summary>
        /// <param name="device">The device whose link should be removed.</param>
        void RemoveLink(IDevice device);

        /// <summary>
        /// Occurs when a device link is added.
        /// </summary>
        event EventHandler<DeviceLinksEventArgs> DeviceLinkAdded;

        /// <summary>
        /// Occurs when a device link is removed.
        /// </summary>
        event EventHandler<DeviceLinksEventArgs> DeviceLinkRemoved;

        /// <summary>
        /// Checks whether a link exists for a given device.
        /// </summary>
        /// <param name="device">The device whose link should be checked.</param>
        /// <returns>
        /// true if a link exists, false otherwise.
        /// </returns>
        bool HasLink(IDevice device);

        /// <summary>
        /// Gets the linked device.
        /// </summary>
        /// <param name="device"> The device whose linked device should be retrieved.</param>
        /// <returns>Returns the linked device or null, if no linked device can be found</returns>
        IDevice GetLinkedDevice(IDevice device);
    }
}
