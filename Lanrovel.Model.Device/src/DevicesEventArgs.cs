/*
 * Cancelable event arguments carrying a set of devices; handlers can set the inherited Cancel
 * flag, and the sequence is stored as given, not copied.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanrovel.Model.Device
{
    public class DevicesEventArgs : CancelEventArgs
    {
        private readonly IEnumerable<IDevice> devices;

        public DevicesEventArgs(IEnumerable<IDevice> devices)
        {
            this.devices = devices;
        }

        public IEnumerable<IDevice> Devices
        {
            get
            {
                return this.devices;
            }
        }
    }
}
