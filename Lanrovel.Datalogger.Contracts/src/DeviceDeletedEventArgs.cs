/*
 * Event data listing the identities of deleted devices, so one event can report several deletions
 * at once.
 */
namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;
    using System.Collections.ObjectModel;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    public class DeviceDeletedEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly and set only by the constructor; the collection reference is kept as passed,
        /// and a null one is accepted.
        /// </summary>
        private readonly ReadOnlyCollection<IDeviceIdentity> deviceReferenceId;

        #region Properties

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceDeletedEventArgs(ReadOnlyCollection<IDeviceIdentity> deviceReferenceId)
        {
            this.deviceReferenceId = deviceReferenceId;
        }

        /// <summary>
        /// The id of the device
        /// </summary>
        public ReadOnlyCollection<IDeviceIdentity> DeviceReferenceIds
        {
            get
            {
                return this.deviceReferenceId;
            }
        }

        #endregion
    }
}
