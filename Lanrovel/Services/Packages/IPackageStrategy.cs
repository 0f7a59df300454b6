using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// A package strategy by name, which knows where the modules of its packages are installed.
    /// </summary>
    public interface IPackageStrategy
    {
        string Name { get; }

        FileInfo GetModuleFile(IPackageManifest packageManifest, IPackageModule packageModule, DirectoryInfo installationFolder);
    }
}
