namespace Lanrovel.Datalogger.Implementations.Utilities
{
    /// <summary>
    /// Holds the namespace that two adapters import; the helpers they call from it (Utility) are
    /// in Lanrovel.Datalogger.Implementations.Adapters, where all the adapters find them.
    /// </summary>
    internal static class Placeholder
    {
    }
}
