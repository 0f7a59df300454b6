using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The module files of the installed packages.
    /// </summary>
    [Service]
    public interface IModuleRepositoryAccess
    {
        ReadOnlyCollection<FileInfo> GetModules(string pattern, string content);

        IPackageManifest GetPackageManifest(FileInfo packageFile);
    }
}
