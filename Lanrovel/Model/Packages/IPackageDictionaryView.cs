using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A localized tree of view nodes that sorts packages by content and display nodes.
    /// </summary>
    public interface IPackageDictionaryView
    {
        Engineering.IReadOnlyCollection<IViewNode> ContentNodes { get; }

        string PackagesNodeText { get; }

        Engineering.IReadOnlyCollection<IViewNode> GetViewNodesPath(IPackageManifest packageManifest);

        IViewNode GetContentViewNode(string contentType);

        IViewNode GetContentViewNode(IPackageManifest packageManifest);

        IEnumerable<CultureInfo> Cultures { get; }

        void Import(FileInfo viewFile);

        void Update(Engineering.IReadOnlyCollection<IPackageManifest> packages);
    }
}
