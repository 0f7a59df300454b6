using Lanrovel.Engineering;
using Xceed.FileSystem;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A package: its manifest and the archive that holds its module files.
    /// </summary>
    public interface IPackage
    {
        IPackageManifest Manifest { get; }

        IReadOnlyCollection<IPackageModule> Modules { get; }

        bool ContainsModule(string name);

        IPackageModule GetModule(string name);

        void ClearModules();

        AbstractFolder Archive { get; set; }
    }
}
