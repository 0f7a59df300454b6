using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages.Strategies
{
    /// <summary>
    /// Releases (builds) a package from a release configuration file.
    /// </summary>
    public interface IReleasePackageStrategy
    {
        bool IsSupported(FileInfo releaseConfigurationFile);

        ReleaseResult Release(FileInfo releaseConfigurationFile, FileInfo packageFile);
    }
}
