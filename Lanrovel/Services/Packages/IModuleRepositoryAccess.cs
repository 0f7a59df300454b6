/*
 * Finds the module files of installed packages, either by name pattern and content or by a
 * manifest and a module filter. It also goes back from a module file or folder to its manifest,
 * since FileSystemInfo covers both files and directories.
 */
using System;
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

        IPackageManifest GetPackageManifest(FileSystemInfo moduleInfo);

        ReadOnlyCollection<FileInfo> GetModules(IPackageManifest packageManifest, Predicate<IPackageModule> moduleFilter);

        IPackageDictionary InstalledPackagesDictionary { get; }

        IReadOnlyCollection<IPackageManifest> GetInstalledPackages(string content);

        IHashValueList ContentHashList { get; }

    }
}
