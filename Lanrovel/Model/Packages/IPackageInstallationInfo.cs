using System;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// When and from where a package was installed, and the size of its installed files.
    /// </summary>
    public interface IPackageInstallationInfo
    {
        DateTime InstallationTime { get; }

        string InstallationSource { get; }

        long SizeOfInstalledFiles { get; }
    }
}
