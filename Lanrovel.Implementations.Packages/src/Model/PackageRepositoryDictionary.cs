using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// The dictionary of a package repository folder: each manifest carries the file information
    /// (name, size, hash) of its package file in its FileInfo element, and the content folder the
    /// files were read from.
    /// </summary>
    internal class PackageRepositoryDictionary : PackageDictionary, IPackageRepositoryDictionary
    {
        public void AddPackageFileInfo(IPackageManifest packageManifest, IPackageFileInfo packageFileInfo)
        {
            var manifest = this.GetPackage(packageManifest) as PackageManifest;
            if (manifest != null)
            {
                manifest.SetFileInfo(packageFileInfo);
            }
        }

        public IPackageFileInfo GetPackageFileInfo(IPackageManifest packageManifest)
        {
            var manifest = this.GetPackage(packageManifest);
            return manifest?.FileInfo?.Name != null ? manifest.FileInfo : null;
        }

        /// <summary>
        /// Sets the folder the package files were read from on every file information.
        /// </summary>
        public void SetContentFolder(string contentFolder)
        {
            foreach (var manifest in this.PackageManifests)
            {
                if (manifest.FileInfo != null)
                {
                    manifest.FileInfo.ContentFolder = contentFolder;
                }
            }
        }
    }
}
