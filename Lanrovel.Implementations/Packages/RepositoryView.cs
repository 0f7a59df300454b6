using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// Creates the package views (<see cref="PackageDictionaryView"/>), loads them from a view file
    /// and sorts packages into them.
    /// </summary>
    [Component]
    internal class RepositoryView : IRepositoryView
    {
        public IPackageDictionaryView CreateView()
        {
            return new PackageDictionaryView();
        }

        public IPackageDictionaryView LoadView(FileInfo viewFile)
        {
            var view = new PackageDictionaryView();
            view.Import(viewFile);
            return view;
        }

        public void SetPackageDictionary(IPackageDictionaryView view, IReadOnlyCollection<IPackageManifest> packages)
        {
            view.Update(packages);
        }
    }
}
