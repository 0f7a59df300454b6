namespace Lanrovel.AddIn.Device9400.Logbook
{
    /// <summary>Whether the device's log lines carry an event type counter, found on the first line read.</summary>
    internal enum DeviceType
    {
        Undefined,
        WithoutEventTypeCounter,
        WithEventTypeCounter
    }
}
