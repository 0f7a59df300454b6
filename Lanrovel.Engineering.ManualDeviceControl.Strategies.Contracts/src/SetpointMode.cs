using System;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    /// <summary>
    /// Defines the mode of a setpoint
    /// </summary>
    [Flags]
    public enum SetpointMode
    {
        /// <summary>
        /// No information
        /// </summary>
        None = 0,

        /// <summary>
        /// Velocity setpoint
        /// </summary>
        Velocity = 1,

        /// <summary>
        /// Torque setpoint
        /// </summary>
        Torque = 2,

        /// <summary>
        /// Pid set
        /// </summary>
        PidSet = 4,

        // The functions' and strategies' names of the same modes.
        Frequency = Velocity,
        SetParameter = Torque,
        Pid = PidSet,
        PidCascade = PidSet,
        IndividualSetting = PidSet
    }
}
