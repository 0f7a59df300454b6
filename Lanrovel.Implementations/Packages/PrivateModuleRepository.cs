/*
 * Keeps packages for the current user on disk, one folder per package below a PrivateModules
 * folder in the application data path. Each folder holds the package's extracted module files and
 * a package manifest file. Adding opens the package through the package manager, extracts every
 * module into the folder and writes the manifest there; listing and lookup read those manifest
 * files back. Folder names come only from a manifest's id and version, so every call that takes a
 * manifest finds the same folder without an index in memory, and the repository keeps no state of
 * its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// The packages kept for the current user beside the installed ones: a package added (the
    /// device description a device application brings along) is unpacked into a folder of its own,
    /// named by its id and version, under the user's application data.
    /// </summary>
    [Component]
    internal class PrivateModuleRepository : IPrivateModuleRepository
    {
        private const string ManifestFileName = "package.manifest";

        // Fetched when first used: the package manager reaches this repository through the module
        // repository access.
        private static IPackageManager PackageManager => SystemManager.GetService<IPackageManager>();

        /// <summary>
        /// Built anew on each access, so Exists and GetDirectories reflect the disk at that moment.
        /// </summary>
        private static DirectoryInfo RepositoryFolder => new DirectoryInfo(Path.Combine(OEMSettings.ApplicationDataPath, "PrivateModules"));

        public IEnumerable<IPackageManifest> PackageManifests
        {
            get
            {
                if (!RepositoryFolder.Exists)
                {
                    return new IPackageManifest[0];
                }

                // Subfolders without a manifest file are skipped; ToList reads every manifest
                // once, when the property is read rather than when the result is enumerated.
                return RepositoryFolder.GetDirectories()
                    .Select(folder => new FileInfo(Path.Combine(folder.FullName, ManifestFileName)))
                    .Where(file => file.Exists)
                    .Select(ReadManifest)
                    .ToList();
            }
        }

        public IEnumerable<FileInfo> GetPackageModuleFiles(IPackageManifest packageManifest, Predicate<IPackageModule> moduleFilter)
        {
            DirectoryInfo folder = GetPackageFolder(packageManifest);
            if (!folder.Exists)
            {
                return new FileInfo[0];
            }

            // The manifest stored in the folder, not the one passed in, decides the module list; a
            // null filter keeps every module, and modules whose file is missing are left out.
            return ReadManifest(new FileInfo(Path.Combine(folder.FullName, ManifestFileName))).Modules
                .Where(module => moduleFilter == null || moduleFilter(module))
                .Select(module => new FileInfo(Path.Combine(folder.FullName, module.Name)))
                .Where(file => file.Exists)
                .ToList();
        }

        public IPackageManifest AddPackage(FileInfo packageFile)
        {
            IPackage package = PackageManager.OpenPackage(packageFile);
            DirectoryInfo folder = GetPackageFolder(package.Manifest);
            // Creating a folder that already exists does nothing, so adding the same id and
            // version again extracts into the same folder.
            folder.Create();
            foreach (IPackageModule module in package.Modules)
            {
                PackageManager.ExtractModule(package, module, folder);
            }

            package.Manifest.IsPrivate = true;
            package.Manifest.Write(new FileInfo(Path.Combine(folder.FullName, ManifestFileName)));
            // IsPrivate is set before writing, so the stored manifest carries it when read back;
            // the returned manifest is the package's own object.
            return package.Manifest;
        }

        public bool Contains(IPackageManifest packageManifest)
        {
            return packageManifest != null && GetPackageFolder(packageManifest).Exists;
        }

        public void RemovePackage(IPackageManifest packageManifest)
        {
            DirectoryInfo folder = GetPackageFolder(packageManifest);
            if (folder.Exists)
            {
                folder.Delete(true);
            }
        }

        private static DirectoryInfo GetPackageFolder(IPackageManifest packageManifest)
        {
            // For example, id string abc and version 1.2 give the folder abc_1.2; Version is
            // turned into text by the string concatenation.
            return new DirectoryInfo(Path.Combine(RepositoryFolder.FullName, packageManifest.IdString + "_" + packageManifest.Version));
        }

        private static IPackageManifest ReadManifest(FileInfo manifestFile)
        {
            // A new package's manifest serves only as a manifest object for Read to fill; the
            // using block closes the file even when Read throws.
            IPackageManifest manifest = PackageManager.CreatePackage().Manifest;
            using (Stream stream = manifestFile.OpenRead())
            {
                manifest.Read(stream);
            }

            return manifest;
        }
    }
}
