/*
 * Manages installed packages: installing from a file or an IPackage, removing by manifest or Guid,
 * exporting, and preparing imports. Installs take an installation source and return a string, and
 * some overloads also decide whether the package dictionary file is updated. RemovePackagesAsync
 * returns a Task and reports through IProgress. StartPrepareImport hands its IPrepareImportResult
 * to a callback, alongside CancelPrepareImport.
 */
using Lanrovel.Engineering;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The installed packages: installs and removes packages, exports them and prepares imports.
    /// </summary>
    [Service]
    public interface IModuleRepository
    {
        IPackageDictionary InstalledPackagesDictionary { get; }

        IPackageDictionary GetInstalledPackagesDictionary(bool allPackages);

        /// <summary>
        /// The qualified name picks the Engineering collection type over
        /// System.Collections.Generic.IReadOnlyCollection, which this file also imports.
        /// </summary>
        Engineering.IReadOnlyCollection<IPackageManifest> GetInstallablePackages(IPackageDictionary dictionary);

        Engineering.IReadOnlyCollection<IPackage> GetInstallablePackages(IEnumerable<IPackage> packages);

        event EventHandler InstalledPackagesChanged;

        event EventHandler<PackageInstallEventArgs> InstallingPackage;

        bool CanInstall(IPackageManifest packageManifest);

        string InstallPackage(FileInfo packageFile, string installationSource);

        string InstallPackage(FileInfo packageFile, bool updatePackageDictionaryFile, string installationSource);

        string InstallPackage(IPackage package, string installationSource);

        string InstallPackage(IPackage package, bool updatePackageDictionaryFile, string installationSource);

        void RemovePackages(IEnumerable<IPackageManifest> packages);

        Task RemovePackagesAsync(IEnumerable<IPackageManifest> packages, IProgress<ProgressBase> progress);

        void RemovePackage(IPackageManifest package);

        void RemovePackage(Guid packageId);

        DirectoryInfo GlobalInstallationFolder { get; }

        DirectoryInfo GetInstallationFolder(string contentType);

        FileInfo GetModuleFile(IPackageManifest package, string moduleName);

        /// <summary>
        /// PrepareZipPackageExport returns the IPackageExportList that FinishZipExport later takes
        /// back, together with the destination file and a cancelled flag. The list therefore has to
        /// be kept across the exports made in between.
        /// </summary>
        IPackageExportList PrepareZipPackageExport(IPackageDictionary dictionary, IEnumerable<IPackageManifest> packages);

        IPackageExportList PreparePackageExport(IPackageDictionary dictionary, IEnumerable<IPackageManifest> packages, DirectoryInfo destination, ExportFormat exportFormat);

        void FinishZipExport(FileInfo destinationFile, bool isCancelled, IPackageExportList exportList);

        void ExportZipPackage(IPackageManifest packageManifest, FileInfo packageFile, IPackageDictionaryView dictionaryView);

        void ExportPackage(IPackageManifest packageManifest, FileInfo packageFile, IPackageDictionaryView dictionaryView);

        void ExportMotorDataExchangeFile(IPackageManifest packageManifest, FileInfo mdxfFile, IPackageDictionaryView dictionaryView);

        InstallationState GetInstallationState(IPackage package);

        string GetDisplayName(IPackageManifest packageManifest);

        bool InstallPackageDictionaryView(FileInfo viewFile);

        FileInfo PackageDictionaryViewFile { get; }

        void UpdatePackageDictionaryFile();

        /// <summary>
        /// The folder overload can include subfolders, and the zip overload needs a temporary
        /// directory. Both return void and pass their result to onCompleteAction.
        /// </summary>
        void StartPrepareImport(DirectoryInfo importDirectory, bool includeSubFolders, Action<IPrepareImportResult> onCompleteAction);

        void StartPrepareImport(FileInfo packagesZipFileInfo, DirectoryInfo temporaryDirectory, Action<IPrepareImportResult> onCompleteAction);

        void CancelPrepareImport();
    }
}
