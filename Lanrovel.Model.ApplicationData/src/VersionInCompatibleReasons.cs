namespace Lanrovel.Model.ApplicationData
{
    ///////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Reason for hardware version incompatibility
    /// </summary>
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public enum VersionInCompatibleReasons
    {
        /// <summary>
        /// None means the download is supported by the current version.
        /// </summary>
        None = 0,
        /// <summary>
        /// The values are numbered explicitly, so changing them changes what callers compare
        /// against.
        /// </summary>
        WithoutSafetyNotSupported = 1,
        VersionIncompatible = 2,

        // The application-data provider's (012) names: a download the version supports, and a device
        // application that leaves out the safety parameters the device (an IPC) must store.
        NoReason = None,
        NoError = None,
        IsCompatible = None,
        CompatibleOrUnknown = None,
        ParameterStorageType = WithoutSafetyNotSupported
    }
}
