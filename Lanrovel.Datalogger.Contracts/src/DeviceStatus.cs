namespace Lanrovel.Datalogger.Contracts.Model
{
    #region Status Enum

    /// <summary>
    /// Status of a device
    /// </summary>
    public enum DeviceStatus
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Offline
        /// </summary>
        Offline,

        /// <summary>
        /// Deleted
        /// </summary>
        Deleted,

        /// <summary>
        /// ReadError
        /// </summary>
        ReadError
    }

    #endregion
}
