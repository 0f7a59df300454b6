using System;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Exceptions
{
    /// <summary>
    /// Type of access
    /// </summary>
    public enum AccessType
    {
        /// <summary>
        /// Unknown access
        /// </summary>
        Unknown,
        /// <summary>
        /// Reading access
        /// </summary>

        Reading,
        /// <summary>
        /// Writing access
        /// </summary>
        Writing,
    }
}
