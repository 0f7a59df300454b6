using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The dictionary of a package repository folder: the manifests with their package files.
    /// </summary>
    public interface IPackageRepositoryDictionary : IPackageDictionary
    {
        void AddPackageFileInfo(IPackageManifest packageManifest, IPackageFileInfo packageFileInfo);

        IPackageFileInfo GetPackageFileInfo(IPackageManifest packageManifest);
    }
}
