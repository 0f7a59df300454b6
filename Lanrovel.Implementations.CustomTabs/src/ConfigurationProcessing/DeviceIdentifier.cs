using Lanrovel.Model.CustomTabs;

namespace Lanrovel.Implementations.CustomTabs.ConfigurationProcessing
{
    /// <summary>
    /// Structure containing the device identification data.
    /// </summary>
    struct DeviceIdentifier
    {
        #region Constructors

        /// <summary>
        /// Constructor to initialize DeviceType and DeviceVersion
        /// </summary>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="version">Version of the device.</param>
        public DeviceIdentifier(string deviceType, CustomVersion version)
            : this()
        {
            DeviceType = deviceType;
            DeviceVersion = version;
        }
        /// <summary>
        /// Uses the two-argument constructor for type and version, then sets the tab number.
        /// </summary>
        public DeviceIdentifier(string deviceType, CustomVersion version, int tabNumber)
            : this(deviceType, version)
        {
            TabNumber = tabNumber;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Type of device.
        /// </summary>
        public string DeviceType { get; set; }

        /// <summary>
        /// Version number of device.
        /// </summary>
        public CustomVersion DeviceVersion { get; set; }

        /// <summary>
        /// Custom Tab Number
        /// </summary>
        public int TabNumber { get; set; }

        
        #endregion
    }
}
