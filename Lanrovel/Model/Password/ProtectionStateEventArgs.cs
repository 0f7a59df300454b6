using System;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.Password
{
    /// <summary>
    /// Tells the new protection state of a device.
    /// </summary>
    public class ProtectionStateEventArgs : EventArgs
    {
        public ProtectionStateEventArgs(IDevice device, ProtectionState protectionState)
        {
            this.Device = device;
            this.ProtectionState = protectionState;
        }

        public IDevice Device { get; private set; }

        public ProtectionState ProtectionState { get; private set; }
    }
}
