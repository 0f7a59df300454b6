namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Extensions
{
    /// <summary>
    /// Texts of the errors the manual device control strategies report.
    /// </summary>
    public static class Errors
    {
        /// <summary>
        /// Names the strategy member that failed ({0}), ahead of the error text.
        /// </summary>
        public static string CallerMask => "{0}:";
    }
}
