namespace Lanrovel.Gui.CompareParameterSet
{
    /// <summary>
    /// Class to manage DeviceAddression path
    /// </summary>
    public class DeviceAddressPath
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceAddressPath"/> class.
        /// </summary>
        public DeviceAddressPath()
        {
            // Every part starts empty rather than null, so formatting a path before it is filled
            // in yields blanks. Callers may still set Version to null later.
            this.DeviceName = string.Empty;
            this.Type = string.Empty;
            this.Version = string.Empty;
            this.Address = string.Empty;
        }

        /// <summary>
        /// Gets or sets Device Name
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// Gets or sets Device Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets Device Version
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets Device Address path
        /// </summary>
        public string Address { get; set; }
    }
}
