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
    }
}
