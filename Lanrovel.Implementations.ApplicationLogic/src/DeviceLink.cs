/*
 * Holds an unordered pair of devices. Membership and partner lookup compare references, and a
 * device not in the pair gets null back.
 */
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.ApplicationLogic
{
    /// <summary>
    /// A simple class to store a device link.
    /// </summary>
    internal class DeviceLink
    {
        #region Constructors

        public DeviceLink(IDevice device1, IDevice device2)
        {
            Device1 = device1;
            Device2 = device2;
        }

        #endregion

        #region Properties

        public IDevice Device1 { get; }

        public IDevice Device2 { get; }

        #endregion

        #region Public methods

        public bool Contains(IDevice device)
        {
            return Device1 == device || Device2 == device;
        }

        /// <summary>
        /// Returns the other side of the pair, checking Device1 first. A device matching neither
        /// side gives null.
        /// </summary>
        public IDevice GetLinkedDevice(IDevice device)
        {
            if (Device1 == device)
            {
                return Device2;
            }
            if (Device2 == device)
            {
                return Device1;
            }
            return null;
        }

        #endregion
    }
}
