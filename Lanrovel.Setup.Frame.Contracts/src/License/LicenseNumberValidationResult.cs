namespace Lanrovel.Setup.Frame.Contracts.License
{
    /// <summary>
    /// Defines the possible validation results for a license number verification. 
    /// </summary>
    public enum LicenseNumberValidationResult
    {
        /// <summary>
        /// Invalid is the default value, so unset results count as invalid.
        /// </summary>
        Invalid,
        Empty,
        Valid,

        // The names the setup wizard's licence key control uses.
        IsModified = Invalid,
        None = Empty,
        Ok = Valid
    }
}
