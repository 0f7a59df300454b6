namespace Lanrovel.Services.ApplicationLogic
{
    using System;

    /// <summary>
    /// Flags to represent the details on excluded parameter groups.
    /// </summary>
    [Flags]
    public enum ParameterGroups
    {
        /// <summary>
        /// No exclusion marked
        /// </summary>
        None = 0,

        /// <summary>
        /// Communication parameters are excluded.
        /// </summary>
        CommunicationParameters = 0x000001,

        /// <summary>
        /// Motor parameters are excluded.
        /// </summary>
        MotorParameters = 0x000002,

        /// <summary>
        /// Safe parameter are excluded.
        /// </summary>
        SafeParameters = 0x000004,

        // The names the device-application strategies give the same groups.
        Communication = CommunicationParameters,
        Motor = MotorParameters,
        MotorData = MotorParameters,
        Safety = SafeParameters,
    }
}
