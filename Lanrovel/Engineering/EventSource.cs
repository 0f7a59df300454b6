namespace Lanrovel.Engineering
{
    /// <summary>
    /// The programs that write to the event log under a source of their own.
    /// </summary>
    public enum EventSource
    {
        PackageManagerSysTray
    }
}
