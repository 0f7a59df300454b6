using System;

namespace Lanrovel.Model.Safety
{
    /// <summary>
    /// The safety data of a device: parameter set, its checksum, passwords, drive mode and version.
    /// </summary>
    public interface ISafetyData
    {
        byte[] ParameterSet { get; set; }

        ulong ParameterSetCrc { get; set; }

        byte[] DownloadPassword { get; set; }

        byte[] LoaderPassword { get; set; }

        string EditPassword { get; set; }

        DriveMode DriveMode { get; set; }

        Version ParametersetVersion { get; set; }
    }
}
