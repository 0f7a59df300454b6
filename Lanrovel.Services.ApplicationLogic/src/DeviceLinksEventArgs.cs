namespace Lanrovel.Services.ApplicationLogic
{
    using System;

    using Lanrovel.Model.Device;

    /// <summary>
    /// Event arguments for the event 'LinkAdded' and 'LinkRemoved'.
    /// </summary>
    public class DeviceLinksEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceLinksEventArgs" /> class.
        /// </summary>
        /// <param name="device1">The device 1.</param>
        /// <param name="device2">The device 2.</param>
        public DeviceLinksEventArgs(IDevice device1, IDevice device2)
        {
            // The two devices are kept in the order passed, so handlers of a link event should not
            // assume which side of the link each one is.
            Device1 = device1;
            Device2 = device2;
        }

        /// <summary>
        /// Gets the device 1.
        /// </summary>
        public IDevice Device1 { get; }

        /// <summary>
        /// Gets the device 2.
        /// </summary>
        public IDevice Device2 { get; }
    }
}
