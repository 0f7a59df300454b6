/*
 * Bundles the packages picked for installation with the server's repository dictionary and its
 * view file, so the three travel together as one read-only object.
 */
using System.Collections.Generic;
using System.IO;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageManager
{
    /// <summary>
    /// The packages chosen for installation from the server's dictionary, with the server's view
    /// file.
    /// </summary>
    internal class InstallSelection
    {
        public InstallSelection(IEnumerable<IPackageManifest> packages, IPackageRepositoryDictionary serverRepositoryDictionary, FileInfo packageDictionaryViewFile)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection
            // don't reach it; a null sequence throws here, unlike the other two arguments, which
            // are stored as given.
            this.Packages = new List<IPackageManifest>(packages);
            this.ServerRepositoryDictionary = serverRepositoryDictionary;
            this.PackageDictionaryViewFile = packageDictionaryViewFile;
        }

        public IEnumerable<IPackageManifest> Packages { get; }

        public IPackageRepositoryDictionary ServerRepositoryDictionary { get; }

        public FileInfo PackageDictionaryViewFile { get; }
    }
}
