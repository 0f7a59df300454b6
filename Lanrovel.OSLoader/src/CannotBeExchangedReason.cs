namespace Lanrovel.OSLoader
{
    /// <summary>
    /// Reasons why a firmware cannot be exchanged.
    /// </summary>
    public enum CannotBeExchangedReason
    {
        /// <summary>
        /// None means the firmware can be exchanged.
        /// </summary>
        None = 0,
        InitialVersionHigher = 1,
        MajorVersionDiffers = 2,
        VersionInvalid = 3,
    }
}
