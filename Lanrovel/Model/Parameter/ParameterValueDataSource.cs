namespace Lanrovel.Model.Parameter
{
    /// <summary>
    /// Where a parameter value comes from or goes to.
    /// </summary>
    public enum ParameterValueDataSource
    {
        /// <summary>The device, online.</summary>
        Device,

        /// <summary>The offline value kept in the project.</summary>
        OfflineValue,

        /// <summary>The value last read from or written to the device, else the offline value.</summary>
        ActualValueFromMemory,

        OfflineOnly = OfflineValue,
        OnlineOnly = Device,

        Offline = OfflineValue,

        OfflineDictionary = OfflineValue,

        OnlineValue = Device,

        OfflineRepository = OfflineValue,

        OfflineParameter = OfflineValue,

        Cache = OfflineValue,
    }
}
