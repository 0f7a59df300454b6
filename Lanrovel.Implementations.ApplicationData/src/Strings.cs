namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// The texts of the application data.
    /// </summary>
    internal static class Strings
    {
        /// <summary>The version of the technology application, shown after the firmware version.</summary>
        internal static string TAversion => "TA version";
    }
}
