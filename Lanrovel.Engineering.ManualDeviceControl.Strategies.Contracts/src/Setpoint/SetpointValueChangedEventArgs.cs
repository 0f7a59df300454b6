/*
 * Carries a changed setpoint value and its mode in read-only fields set by the constructor.
 */
using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint
{
    public class SetpointValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// SetpointMode is a flags enum, so this may combine several modes.
        /// </summary>
        public readonly SetpointMode Mode;

        public readonly double SetpointValue;

        public SetpointValueChangedEventArgs(double value, SetpointMode mode)
        {
            this.SetpointValue = value;
            this.Mode = mode;
        }
    }
}
