namespace Lanrovel.Datalogger.Implementations.Properties
{
    /// <summary>
    /// The datalogger adapters' resources; their images are read only by the host tool adapter,
    /// which is not built yet (see README).
    /// </summary>
    internal static class Resources
    {
    }
}
