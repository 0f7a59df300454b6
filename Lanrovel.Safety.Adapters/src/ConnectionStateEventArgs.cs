/*
 * Event data pairing a device, typed as plain object, with a ConnectionState value. Both are fixed
 * at construction and cannot be changed from outside.
 */
using System;

namespace Lanrovel.Safety.Adapters
{
    public class ConnectionStateEventArgs : EventArgs
    {
        #region ctor

        /// <summary>
        /// Neither argument is checked, so a null device is stored exactly as given.
        /// </summary>
        public ConnectionStateEventArgs(object engineeringDevice, ConnectionState connectionState)
        {
            this.EngineeringDevice = engineeringDevice;
            this.ConnectionState = connectionState;
        }

        #endregion ctor

        #region properties

        /// <summary>
        /// Triggering device
        /// </summary>
        public object EngineeringDevice { get; private set; }

        /// <summary>
        /// Connection state of the triggering device
        /// </summary>
        public ConnectionState ConnectionState { get; private set; }

        #endregion properties
    }
}
