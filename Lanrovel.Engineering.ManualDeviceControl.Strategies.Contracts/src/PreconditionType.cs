namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    /// <summary>
    /// Defines a precondition type
    /// </summary>
    public enum PreconditionType
    {
        /// <summary>
        /// This precondition is needed during control, but not during running.
        /// </summary>
        ForControl = 0,

        /// <summary>
        /// This precondition is needed during running.
        /// </summary>
        ForRunning = 1,

        /// <summary>
        /// A failure reported by the strategy itself, not a condition of the device.
        /// </summary>
        ExternalCondition = 2,

        // The functions' and strategies' names of the same two kinds.
        Control = ForControl,
        TakeControl = ForControl,
        Connect = ForControl,
        Performing = ForControl,
        Hardware = ForControl,
        Run = ForRunning,
        Starting = ForRunning,
        Software = ForRunning
    }
}
