using System.IO;
using Lanrovel.Engineering;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The module files of the installed packages.
    /// </summary>
    [Service]
    public interface IModuleRepositoryAccess
    {
        ReadOnlyCollection<FileInfo> GetModules(string pattern, string content);
    }
}
