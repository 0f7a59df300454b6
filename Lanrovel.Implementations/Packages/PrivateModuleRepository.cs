using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// The packages kept for the current user beside the installed ones. No part adds such
    /// packages, so it holds none.
    /// </summary>
    [Component]
    internal class PrivateModuleRepository : IPrivateModuleRepository
    {
        public IEnumerable<IPackageManifest> PackageManifests => new IPackageManifest[0];

        public IEnumerable<FileInfo> GetPackageModuleFiles(IPackageManifest packageManifest, Predicate<IPackageModule> moduleFilter)
        {
            return new FileInfo[0];
        }
    }
}
