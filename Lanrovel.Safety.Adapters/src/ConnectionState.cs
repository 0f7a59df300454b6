namespace Lanrovel.Safety.Adapters
{
    /// <summary>
    /// The explicit values fix each state's number, so reordering the members keeps them the same.
    /// </summary>
    public enum ConnectionState
    {
        Offline = 0,
        Online = 1,
        Error = 2,
        /// <summary>Connected to the safety device itself; no adapter reports it yet.</summary>
        SafetyDevice = 3,
        /// <summary>Connected, but another client holds the device.</summary>
        Busy = 4,
        Disconnected = Offline,
        Connected = Online,
    }
}
