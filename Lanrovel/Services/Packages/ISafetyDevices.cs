using Lanrovel.Engineering;
using System;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The devices with an integrated safety controller that the installed packages support.
    /// The safety devices that a signed safety-devices file supports per program.
    /// </summary>
    [Service]
    public interface ISafetyDevices
    {
        bool IsSafetyDeviceSupported(string encodedType, HostApplication application);

        bool IsValidFile(FileSystemInfo file);

        Version GetFileVersion(FileSystemInfo file);

        string GetSignatureData(FileInfo file);
    }
}
