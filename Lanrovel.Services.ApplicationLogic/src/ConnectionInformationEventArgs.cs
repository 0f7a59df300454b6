namespace Lanrovel.Services.ApplicationLogic
{
    using System;

    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Event arguments for the changed connection information event.
    /// </summary>
    public class ConnectionInformationEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionInformationEventArgs" /> class.
        /// </summary>
        /// <param name="device">The offline device.</param>
        /// <param name="connectionInformation">The connection information.</param>
        public ConnectionInformationEventArgs(IDevice device, ConnectionInformation connectionInformation)
        {
            // Both values are stored as given; a null device or connection information is not
            // rejected here, so handlers must allow for either being null.
            this.Device = device;
            this.ConnectionInformation = connectionInformation;
        }

        /// <summary>
        /// Gets the offline device.
        /// </summary>
        public IDevice Device { get; }

        /// <summary>
        /// Gets the connection information.
        /// </summary>
        public ConnectionInformation ConnectionInformation { get; }
    }
}
