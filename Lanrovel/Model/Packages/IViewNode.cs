using System.Globalization;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A node of a package view: localized text, sub-nodes and the packages below it.
    /// </summary>
    public interface IViewNode
    {
        string Name { get; }

        string GetText(CultureInfo culture);

        string ContentType { get; }

        bool ContainsPackages { get; }

        IReadOnlyCollection<IPackageManifest> PackageManifests { get; }

        IReadOnlyCollection<IViewNode> Nodes { get; }
    }
}
