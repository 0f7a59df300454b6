using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Creates and loads the localized view that sorts packages into a tree.
    /// </summary>
    [Service]
    public interface IRepositoryView
    {
        IPackageDictionaryView CreateView();

        IPackageDictionaryView LoadView(FileInfo viewFile);

        void SetPackageDictionary(IPackageDictionaryView view, IReadOnlyCollection<IPackageManifest> packages);
    }
}
