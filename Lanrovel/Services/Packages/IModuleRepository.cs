using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Where the installed packages keep their module files.
    /// </summary>
    [Service]
    public interface IModuleRepository
    {
        DirectoryInfo GlobalInstallationFolder { get; }

        FileInfo GetModuleFile(IPackageManifest packageManifest, string moduleName);
    }
}
