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
    }
    #endregion
}
