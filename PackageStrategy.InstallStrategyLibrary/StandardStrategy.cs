/*
 * Puts each module of a package into a folder derived from the package manifest, and takes it out
 * again. InstallModule, RemoveModule and GetModuleFile all build the path through GetModulePath,
 * so a module is looked for exactly where it was installed. The remaining interface members return
 * fixed answers: the manifest name for display, a fresh InstallationState, no online
 * identification attributes, and no blocking of ambiguities.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages.Strategies;
using Xceed.FileSystem;

namespace Lanrovel.PackageStrategy.InstallStrategyLibrary
{
    /// <summary>
    /// Installs each module of a package as a file of its own into the module repository:
    /// &lt;repository&gt;/&lt;content&gt;/&lt;package id&gt;/&lt;module name&gt;, and removes it from there.
    /// </summary>
    public class StandardStrategy : IInstallPackageStrategy
    {
        public virtual string Name => "StandardStrategy";

        public FileInfo InstallModule(IPackage package, IPackageModule packageModule, DirectoryInfo installationFolder)
        {
            var moduleFile = GetModulePath(package.Manifest, packageModule, installationFolder);
            // Creates the <Content>/<Id> folder together with any missing parents, and does
            // nothing when it already exists.
            moduleFile.Directory.Create();
            var archiveFile = package.Archive.GetFile(packageModule.Name);
            if (!archiveFile.Exists)
            {
                throw new FileNotFoundException("The package holds no module " + packageModule.Name, packageModule.Name);
            }
            // Copies the archive entry into the module's folder and overwrites a file of the same
            // name there, so installing again replaces the module.
            archiveFile.CopyTo(new DiskFolder(moduleFile.DirectoryName), true);
            // The FileInfo was built before the file existed and caches that state; Refresh makes
            // Exists and Length describe the copied file.
            moduleFile.Refresh();
            return moduleFile;
        }

        public void RemoveModule(IPackageManifest packageManifest, IPackageModule packageModule, DirectoryInfo installationFolder)
        {
            var moduleFile = GetModulePath(packageManifest, packageModule, installationFolder);
            if (moduleFile.Exists)
            {
                moduleFile.Delete();
            }
            // Deletes the <Id> folder once its last module is gone, so no empty folder is left;
            // the <Content> folder above it stays, even when empty.
            if (moduleFile.Directory.Exists && moduleFile.Directory.GetFileSystemInfos().Length == 0)
            {
                moduleFile.Directory.Delete();
            }
        }

        public FileInfo GetModuleFile(IPackageManifest packageManifest, IPackageModule packageModule, DirectoryInfo installationFolder)
        {
            var moduleFile = GetModulePath(packageManifest, packageModule, installationFolder);
            // Null, rather than a FileInfo, tells the caller that the module is not installed
            // under this folder.
            return moduleFile.Exists ? moduleFile : null;
        }

        public InstallationState GetInstallationState(IPackage package)
        {
            return new InstallationState();
        }

        public string GetDisplayName(IPackageManifest packageManifest)
        {
            return packageManifest.Name;
        }

        public IOnlineIdentificationAttributes GetOnlineIdentificationAttributes(IPackage package)
        {
            return null;
        }

        public bool SupportsBlockingAmbiguitiesBeforeInstallationCheck(IPackageManifest packageManifest)
        {
            return false;
        }

        public Tuple<IList<IImportFileSupplement>, IList<IImportFileSupplement>> BlockAmbiguitiesBeforeInstallationChecks(IList<IImportFileSupplement> fileSupplements)
        {
            // Passes every supplement through in the first list and returns an empty second list,
            // so nothing is held back.
            return Tuple.Create(fileSupplements, (IList<IImportFileSupplement>)new List<IImportFileSupplement>());
        }

        private static FileInfo GetModulePath(IPackageManifest packageManifest, IPackageModule packageModule, DirectoryInfo installationFolder)
        {
            // Path.Combine skips empty parts. With folder C:\Repo, an Id printing as 42 and
            // Content "Drivers", the path is C:\Repo\Drivers\42; with null Content it is
            // C:\Repo\42.
            var folder = Path.Combine(installationFolder.FullName, packageManifest.Content ?? string.Empty, packageManifest.Id.ToString());
            return new FileInfo(Path.Combine(folder, packageModule.Name));
        }
    }
}
