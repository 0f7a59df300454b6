/*
 * Works on single package files: creating them, opening them from a file or a stream, saving,
 * importing and extracting module files, and releasing. The Import overloads add, one at a time, a
 * force flag, an IImportModuleStrategy and ModuleImportArgs, and GetImportStrategy can supply the
 * strategy for a file. ConvertToString and ConvertFromString turn a manifest into a string and
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages.Strategies;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Creates, opens, saves and releases packages and imports module files into them.
    /// </summary>
    [Service]
    public interface IPackageManager
    {
        IPackage CreatePackage();

        IPackage CreatePackage(FileInfo packageFile);

        IPackage CreatePackage(Guid id, Version version);

        IPackage OpenPackage(FileInfo packageFile);

        IPackage OpenPackage(Stream stream);

        /// <summary>
        /// The SavePackage overloads add a folder, a file name and a subdirectory flag one at a
        /// time, and each returns a FileInfo.
        /// </summary>
        FileInfo SavePackage(IPackage package);

        FileInfo SavePackage(IPackage package, DirectoryInfo packageFolder);

        FileInfo SavePackage(IPackage package, DirectoryInfo packageFolder, string fileName);

        FileInfo SavePackage(IPackage package, DirectoryInfo packageFolder, string fileName, bool useSubdirectory);

        void RemoveModule(IPackage package, IPackageModule packageModule);

        IImportResult Import(IPackage package, FileInfo importInfo);

        IImportResult Import(IPackage package, FileInfo importInfo, IImportModuleStrategy strategy);

        IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport);

        IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport, IImportModuleStrategy strategy);

        IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport, IImportModuleStrategy strategy, ModuleImportArgs args);

        bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo);

        bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo, IImportModuleStrategy importModuleStrategy);

        FileInfo ExtractModule(IPackage package, IPackageModule packageModule, DirectoryInfo destinationFolder);

        IEnumerable<IImportModuleStrategy> GetImportStrategies(bool publicOnly);

        /// <summary>
        /// Takes the module Version directly, unlike Import, which works from a file and an
        /// optional strategy.
        /// </summary>
        IPackageModule AddModule(IPackage package, FileInfo fileInfo, Version version);

        IImportModuleStrategy GetImportStrategy(FileInfo importInfo);

        string GetPackageFileNameProposal(FileInfo moduleFile);

        string PackageFileExtension { get; }

        IHashValue CalculateHash(FileInfo packageFile);

        bool IsInternalPackage(IPackageManifest packageManifest);

        /// <summary>
        /// This void overload works on an IPackage. The other takes a release configuration file
        /// and a package file and returns a ReleaseResult.
        /// </summary>
        void ReleasePackage(IPackage package);

        bool IsReleased(IPackageManifest packageManifest);

        ReadOnlyCollection<IDevelopmentImportStrategy> DevelopmentImportStrategies { get; }

        IEnumerable<string> ImportableFileExtensions { get; }

        string ConvertToString(IPackageManifest packageManifest);

        IPackageManifest ConvertFromString(string value);

        ReleaseResult ReleasePackage(FileInfo releaseConfigurationFile, FileInfo packageFile);

        /// <summary>
        /// Returns a string, while CalculateHash returns an IHashValue for the same kind of file
        /// argument.
        /// </summary>
        string CalculateContentHash(FileInfo packageFile);
    }
}
