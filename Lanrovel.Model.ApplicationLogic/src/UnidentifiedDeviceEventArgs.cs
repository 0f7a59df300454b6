using System;

using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.ApplicationLogic
{
    /// <summary>
    /// Implements the <see cref="EventArgs"/> for an unidentified device event.
    /// </summary>
    public class UnidentifiedDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// The unidentified device.
        /// </summary>
        private readonly IUnidentifiedDevice unidentifiedDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnidentifiedDeviceEventArgs"/> class.
        /// </summary>
        /// <param name="unidentifiedDevice">
        /// The unidentified device.
        /// </param>
        public UnidentifiedDeviceEventArgs(IUnidentifiedDevice unidentifiedDevice)
        {
            // The reference is stored as given with no null check, so handlers of this event must
            // allow for a null device.
            this.unidentifiedDevice = unidentifiedDevice;
        }

        /// <summary>
        /// Returns the unidentified device.
        /// </summary>
        public IUnidentifiedDevice UnidentifiedDevice
        {
            // Returns the same instance passed to the constructor, so changes made through it are
            // visible to every handler of this event.
            get { return this.unidentifiedDevice; }
        }
    }
}
// End of File
