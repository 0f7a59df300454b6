namespace Lanrovel.Model.ApplicationLogic
{
    /// <summary>
    /// Defines the device display mode.
    /// </summary>
    public enum DeviceDisplayMode
    {
        /// <summary>
        /// Undefined
        /// </summary>
        None,

        /// <summary>
        /// Display device by its name
        /// </summary>
        DeviceName,

        /// <summary>
        /// Display device by its communication path and type
        /// </summary>
        CommunicationPathAndType,

        /// <summary>
        /// Display device by its file name.
        /// </summary>
        FileName,

        /// <summary>
        /// Display device by its name and type.
        /// </summary>
        DeviceNameAndType,
    }
}
// End of File
