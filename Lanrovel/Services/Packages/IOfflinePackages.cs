using Lanrovel.Engineering;
using System;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The packages that a signed offline-packages file names.
    /// </summary>
    [Service]
    public interface IOfflinePackages
    {
        bool IsOfflinePackage(IPackageManifest packageManifest);

        bool IsOfflinePackagesFile(FileSystemInfo file);

        Version GetOfflinePackagesFileVersion(FileSystemInfo file);

        string GetSignatureData(FileInfo offlinePackagesFile);
    }
}
