using System.IO;

namespace Lanrovel.Safety.Services
{
    /// <summary>
    /// Settings shared across the tool, including the device currently being worked on.
    /// </summary>
    public interface ICommonSettings
    {
        Adapters.ISafetyDeviceInformation DeviceInformation { get; set; }

        DirectoryInfo BaseSafetyDirectory { get; }

        bool SkipValidation();

        bool IsReadOnly { get; set; }

        bool UseLargeIcons { get; set; }

        /// <summary>
        /// Get or set the currently selected parameter group.
        /// </summary>
        object LastSelectedParameterGroup { get; set; }
    }
}
