using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Unity;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// The packages kept for the current user beside the installed ones: those added here (for
    /// example a description package read from a device), kept open for their module files.
    /// </summary>
    [Component]
    internal class PrivateModuleRepository : IPrivateModuleRepository
    {
        private readonly List<IPackage> packages = new List<IPackage>();

        [Dependency]
        public IPackageManager PackageManager { get; set; }

        public IEnumerable<IPackageManifest> PackageManifests => this.packages.Select(p => p.Manifest).ToArray();

        public IPackageManifest AddPackage(FileInfo packageFile)
        {
            var package = this.PackageManager.OpenPackage(packageFile);
            this.packages.Add(package);
            return package.Manifest;
        }

        public IEnumerable<FileInfo> GetPackageModuleFiles(IPackageManifest packageManifest, Predicate<IPackageModule> moduleFilter)
        {
            var package = this.packages.LastOrDefault(p => p.Manifest == packageManifest);
            if (package == null)
            {
                return new FileInfo[0];
            }

            var folder = new DirectoryInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName, Guid.NewGuid().ToString()));
            folder.Create();
            return package.Modules.Where(m => moduleFilter(m)).Select(m => this.PackageManager.ExtractModule(package, m, folder)).ToArray();
        }
    }
}
