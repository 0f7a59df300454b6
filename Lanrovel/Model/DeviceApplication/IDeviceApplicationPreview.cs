using Lanrovel.Model.Device;

namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The header of a device application, read without opening its contents.
    /// </summary>
    public interface IDeviceApplicationPreview
    {
        string PdbId { get; }

        string EncodedType { get; }

        string Name { get; }

        IDeviceDescription DeviceDescription { get; }

        /// <summary>The device password stored in the application, null where it holds none.</summary>
        string DevicePassword { get; }

        int ParameterCount { get; }

        bool HasSafetyFiles { get; }

        ulong SafetyParameterChecksum { get; }

        Lanrovel.Model.ConnectionManager.ConnectionInformation ConnectionInformation { get; }
    }
}
