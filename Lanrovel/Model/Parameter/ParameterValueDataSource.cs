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

        Cache = ActualValueFromMemory,

        OfflineDevice = OfflineValue,

        // The oscilloscope adapters' names: the value read from the device, and a value the program shows in its
        // user's language (no read reports it).
        DevicePreferred = Device,
        Localized = 3,
        // The 8400 import's name for values taken from another device: written to the device where it is connected, else offline.
        File = 5,
        DeviceOnline = Device,
        // The datalogger adapters' name of a source whose value they do not take as the device's reading (no read
        // reports it).
        Online = 4,
        OnlineDevice = Device,
        Parameter = Device,

        // The diagnosis tab's name for a value read from the device.
        Unknown = Device,

        // The min/max signal page's name for a value that is not the device's (shown as offline).
        Net = OfflineValue,

        // The sequencer's name for a value from the offline project.
        OfflineController = OfflineValue,
        // The i900 diagnosis tab's name for a value read from the device.
        DriveSystem = Device,
        // The i900 system bus table's name of a source it does not take as the device's reading (no read reports it).
        Wsc = 6,
        // The i900 ramp function page's name for a value read from the device.
        DeviceArray = Device,
        // The i900 gearbox pages' name for a read-only value read from the device.
        DeviceReadOnlyValue = Device,
        // The i900 kinematics page's name for a value read from the device.
        XmlDatabase = Device,
        // The i900 tension monitoring page's name for a value read from the device.
        DeviceByParameterRead = Device,
        // The application-data provider's name for the firmware version read from the device.
        ReadCurrentParameterSet = Device,
        // The download dialogs' name for the value read from the device.
        Hardware = Device,
    }
}
