namespace Lanrovel.Implementations.CustomTabs
{
    /// <summary>
    /// Element names must match the tags in the configuration files and the order that XmlParser
    /// reads them in.
    /// </summary>
    public static class Constants
    {
        // Configuration file elements and attributes
        // Configuration start element
        public const string ConfigurationStartElement = "CustomTabUI";

        // Default value for the encoded type matching all devices
        public const string DeviceEncodedTypeAll = "ALL";

        // UIC Configuration file extension
        public const string Extension = ".xml";

        // Encoded type of the device
        public const string EncodedType = "DeviceType";

        // File Info Section of file
        public const string FileInfoSection = "FileInfo";

        // HardwareVersion of the device
        public const string HardwareVersion = "DeviceVersion";

        // Name of the tab
        public const string NameOfTab = "TabName";

        // Tab Sequence Number - Indicates where the tab will be placed in the parameter list
        public const string TabSequence = "TabNumber";

        // Version of the UIC file
        public const string VersionOfXmlFile = "FileVersion";

        // Error messages
        public const string ErrorDeviceVersion = "Device version formatted incorrectly.";
        /// <summary>
        /// Traced when the FileInfo section is missing or malformed; that file is skipped.
        /// </summary>
        public const string ErrorFileInfoProcessing = "Error while fetching FileInfo section of UI configuration file.";
        public const string ErrorUIConfigProcessing = "Error while processing UI configuration files.";
        /// <summary>
        /// Traced when a file fails schema validation; that file is skipped.
        /// </summary>
        public const string ErrorXmlSchema = "Schema validation failed.";
    }
}
