/*
 * Declares the service that applies package restrictions: it filters a package dictionary, gives
 * the restriction for one package manifest, recognises a restrictions file and reads that file's
 * version.
 */
using Lanrovel.Engineering;
using System;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The restrictions that installed package-attribute files put on packages.
    /// </summary>
    [Service]
    public interface IPackagesRestrictions
    {
        IPackageDictionary GetFilteredDictionary(IPackageDictionary dictionary);

        PackageRestriction GetPackageRestriction(IPackageManifest packageManifest);

        bool IsPackagesRestrictionsFile(FileSystemInfo file);

        Version GetPackagesRestrictionsFileVersion(FileSystemInfo file);

        /// <summary>
        /// A plain EventHandler carries no detail, so listeners must query the service again after
        /// it fires.
        /// </summary>
        event EventHandler PackagesRestrictionsChanged;
    }
}
