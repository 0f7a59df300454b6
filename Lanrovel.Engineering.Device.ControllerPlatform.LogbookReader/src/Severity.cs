namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    /// <summary>
    /// Severity of an event
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// fatal error
        /// </summary>
        FatalError,

        /// <summary>
        /// error
        /// </summary>
        Error,

        /// <summary>
        /// warning
        /// </summary>
        Warning,

        /// <summary>
        /// information
        /// </summary>
        Information
    }
}
