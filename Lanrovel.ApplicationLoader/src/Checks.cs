namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// The results of the loader's own data and device checks, as the drive server's texts number them
    /// (DeviceToData_Check####): passed (0), an internal error (1), the application's parameter set cannot be
    /// downloaded (7), no second flash for the curve data (1000); the platform check and the missing IP address
    /// of the communication settings take the two numbers above 5000 that its texts hold and no other check
    /// gives, which the batch log warns of.
    /// </summary>
    internal enum Checks
    {
        Passed = 0,
        Failed = 1,
        NoParameterFileApplicationDataDeviceSharedCommunication = 7,
        NoDataFileToDataFileRelationScopeSecondFlash = 1000,
        FailedPlatformCheck = 5001,
        NoIPSettingsInCommunicationSettings = 5006
    }
}
