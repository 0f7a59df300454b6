using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The packages kept for the current user only, beside the installed packages.
    /// </summary>
    [Service]
    public interface IPrivateModuleRepository
    {
        IEnumerable<IPackageManifest> PackageManifests { get; }

        IPackageManifest AddPackage(FileInfo packageFile);

        IEnumerable<FileInfo> GetPackageModuleFiles(IPackageManifest packageManifest, Predicate<IPackageModule> moduleFilter);

        bool Contains(IPackageManifest packageManifest);

        void RemovePackage(IPackageManifest packageManifest);
    }
}
