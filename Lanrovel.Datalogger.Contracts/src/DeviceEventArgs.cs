/*
 * Immutable event data naming one device identity together with a flag for the state of its
 * connection.
 */
namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    public class DeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are readonly, so an instance's identity and flag are fixed once the
        /// constructor returns.
        /// </summary>
        private readonly bool deviceConnectionState;
        private readonly IDeviceIdentity deviceReferenceId;

        #region Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceEventArgs(IDeviceIdentity deviceReferenceId, bool deviceConnectionState)
        {
            // Stores the identity as given; a null identity is accepted and read back as null, and
            // the identity comes first and the flag second in the argument list.
            this.deviceReferenceId = deviceReferenceId;
            this.deviceConnectionState = deviceConnectionState;
        }

        /// <summary>
        /// The id of the device
        /// </summary>
        public IDeviceIdentity DeviceReferenceId
        {
            get
            {
                return this.deviceReferenceId;
            }
        }

        /// <summary>
        /// State of the connection to the device
        /// </summary>
        public bool DeviceConnectionState
        {
            get
            {
                return this.deviceConnectionState;
            }
        }

        #endregion
    }
}
