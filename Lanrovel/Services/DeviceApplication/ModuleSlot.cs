namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// The slot of a device module named in a loader configuration.
    /// </summary>
    public enum ModuleSlot
    {
        None,
        A,
        B,
        MemoryModule,
        SafetyModule,

        // The names the device families give the same slots.
        Undefined = None,
        MXI1 = A,
        MXI2 = B,
        MCI = A,
        MMI = MemoryModule,
        MSI = SafetyModule,
        NoModule = None,
        FieldbusModule = A,
        Unknown = None,
        ExtensionModule1 = A,
        ExtensionModule2 = B,
    }
}
