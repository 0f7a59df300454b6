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
        ForRunning = 1
    }
}
