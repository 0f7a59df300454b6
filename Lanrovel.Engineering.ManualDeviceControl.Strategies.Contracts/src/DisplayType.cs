namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    /// <summary>
    /// How a precondition that is not met is shown to the user.
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// A short notice.
        /// </summary>
        Toast
    }
}
