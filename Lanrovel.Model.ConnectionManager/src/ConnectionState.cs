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
        Failed = Error,
        // The IoT-gateway page's names of the offline states: without and with cached values (no
        // connection of the program reports the cached one).
        OfflineUncached = NotConnected,
        OfflineCached = 4,
        // The oscilloscope adapter's name for a state the connection manager does not know (none reports it).
        Unknown = 5,
        // The status view's name for an online device that is identified.
        Identified = Ok,
        // The device tree's name for the state of a device that was never connected (an offline device).
        Undefined = NotConnected,

        // The logbook form's name for a connection whose reads fail.
        ReadError = Error,
        // The dual-rating page's name for a device that runs on its own (no connection reports it).
        Autonomous = 6,
        // The 9400 logbook's name for a device in conflict with its project (none reports it).
        Conflict = 7,

        // The fieldbus pages' names: connected, not connected, and a connection that failed (also the alarm suppression page's).
        Connect = Ok,
        IsConnected = Ok,
        Disconnect = NotConnected,
        Lost = Error,
        // The advanced motor setup's names: online, and offline.
        Available = Ok,
        NotAvailable = NotConnected,
        // The sequencer's name for an online device.
        Active = Ok,
        // The i900 diagnosis tab's names.
        ConnectedOnline = Ok,
        ConnectedOffline = NotConnected,
        // The i900 quick stop pages' names: online, a failed read or connection, no device.
        Device = Ok,
        DeviceReadError = Error,
        DeviceReadFailed = Error,
        ConnectionError = Error,
        NoDevice = NotConnected,
        IsOnline = Ok,
        IsOffline = NotConnected,
        // The i900 motion and interface pages' names: online, and a failed read or connection.
        DeviceConnected = Ok,
        connected = Ok,
        ConnectionNotAvailable = Error,
        InError = Error,
        // The EtherCAT slice-I/O module controls' name for a connection being closed (none reports it).
        Disconnecting = 8
    }
}
