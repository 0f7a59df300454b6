namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// Connection states a device adapter reports through ConnectionStateChanged.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>
        /// The adapter can reach the device.
        /// </summary>
        Connected,
        Disconnected,
        /// <summary>
        /// Set whenever ConnectionStateEventArgs is built from an error code.
        /// </summary>
        Error,
        // The state of a device whose connection state is not known.
        Unknown,
        // The spellings of the tools that name the same states.
        Running = Connected,
        Closed = Disconnected,
        Offline = Disconnected,
        Online = Connected,
        Able = Connected,
        Open = Connected
    }
}
