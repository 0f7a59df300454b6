/*
 * Base event arguments holding one device, which the state, fault, STO and product code arguments
 * pass in.
 */
using System;

namespace Lanrovel.Model.Device
{
    public class DeviceEventArgs : EventArgs
    {
        private readonly IDevice device;

        public DeviceEventArgs(IDevice device)
        {
            this.device = device;
        }

        public IDevice Device
        {
            get
            {
                return this.device;
            }
        }
    }
}
