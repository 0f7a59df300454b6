namespace Lanrovel.Model.ConnectionManager
{
    /// <summary>
    /// NotConnected is zero, so a default value of this type means not connected.
    /// </summary>
    public enum ConnectionState
    {
        NotConnected = 0,
        Ok,
        Error,
        Locked,
        Online = Ok,
        Disconnected = NotConnected,
        Closed = NotConnected,
        Offline = NotConnected,
        Connected = Ok,
        // The status view's name for an online device that is identified.
        Identified = Ok,
        Failed = Error
    }
}
