namespace Lanrovel.Gui.DeviceToolbox.DeviceViewModel
{
    /// <summary>
    /// Defines different reasons for an identification failure.
    /// </summary>
    public enum IdentificationFailReason
    {
        /// <summary>
        /// Indicates, that there was no error.
        /// </summary>
        None,

        /// <summary>
        /// Indicates, that the device did not respond to identification requests.
        /// </summary>
        NoResponse,

        /// <summary>
        /// Indicates, that the device description could not be found.
        /// </summary>
        NoDeviceDescription,
        
        /// <summary>
        /// Indicates, that an aborting error occurred while identifying the device.
        /// </summary>
        Error,
    }
}
