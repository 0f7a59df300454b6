/*
 * Declares the strategy that installs one module of a package into an installation folder and
 * removes it again. It also reports a package's installation state, display name and online
 * identification attributes. Where the manifest allows, it sorts import file supplements before
 * the installation check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages.Strategies
{
    /// <summary>
    /// Installs the modules of packages of one kind into the module repository and finds them there.
    /// </summary>
    public interface IInstallPackageStrategy : IPackageStrategy
    {
        FileInfo InstallModule(IPackage package, IPackageModule packageModule, DirectoryInfo installationFolder);

        void RemoveModule(IPackageManifest packageManifest, IPackageModule packageModule, DirectoryInfo installationFolder);

        InstallationState GetInstallationState(IPackage package);

        string GetDisplayName(IPackageManifest packageManifest);

        IOnlineIdentificationAttributes GetOnlineIdentificationAttributes(IPackage package);

        bool SupportsBlockingAmbiguitiesBeforeInstallationCheck(IPackageManifest packageManifest);

        /// <summary>
        /// The incoming supplements come back divided over the tuple's two lists.
        /// </summary>
        Tuple<IList<IImportFileSupplement>, IList<IImportFileSupplement>> BlockAmbiguitiesBeforeInstallationChecks(IList<IImportFileSupplement> fileSupplements);
    }
}
