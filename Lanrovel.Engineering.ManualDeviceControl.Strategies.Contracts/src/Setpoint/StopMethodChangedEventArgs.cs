/*
 * Carries a changed stop method as its raw byte value plus a readable description, both fixed when
 * constructed.
 */
using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint
{
    public class StopMethodChangedEventArgs : EventArgs
    {
        public readonly string Description;

        public readonly byte RawValue;

        public StopMethodChangedEventArgs(byte rawValue, string description)
        {
            this.RawValue = rawValue;
            this.Description = description;
        }
    }
}
