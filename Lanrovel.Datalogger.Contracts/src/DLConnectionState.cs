namespace Lanrovel.Datalogger.Contracts.Model
{
    #region Enums

    /// <summary>
    /// NotConnected is the starting state; None is a separate value.
    /// </summary>
    public enum DLConnectionState
    {
        /// <summary>
        /// Initial status
        /// </summary>
        NotConnected,
        Ok,
        Error,
        None,

        // The datalogger adapters' name of the state of a device without connection.
        Offline = NotConnected,
    }
    #endregion
}
