namespace Lanrovel.Model.ApplicationLogic
{
    /// <summary>
    /// Represents the device display text.
    /// </summary>
    public class DeviceDisplayInfo
    {
        /// <summary>
        /// The device display text.
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// The device name.
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// The device display text.
        /// </summary>
        public string DeviceDisplayText { get; set; }

        /// <summary>
        /// The device product's name.
        /// </summary>
        public string DeviceProductName { get; set; }

        /// <summary>
        /// Indicates whether the device has a name.
        /// </summary>
        public bool HasName { get; set; }

        /// <summary>
        /// The device display mode.
        /// </summary>
        public DeviceDisplayMode DeviceDisplayMode { get; set; }
    }
}
// End of File
