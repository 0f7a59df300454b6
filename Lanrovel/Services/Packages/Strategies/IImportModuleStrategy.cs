using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages.Strategies
{
    /// <summary>
    /// Turns a file of one kind into the module of a package.
    /// </summary>
    public interface IImportModuleStrategy
    {
        bool IsSupported(FileInfo import);

        ModuleImportArgs Arguments { get; set; }

        string DisplayName { get; }

        string ImportFileSelectText { get; }

        bool IsPublic { get; }

        string ImportFilePattern { get; }

        IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport);

        bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo);

        string GetPackageFileNameProposal(FileInfo moduleFile);
    }
}
