using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// Little helper class, which holds together a document and a file in which it should be exported.
    /// </summary>
    internal class PackageExportList : IPackageExportList
    {
        /// <summary>
        /// Adds a document and the file in which it should be exported to the list.
        /// </summary>
        public void Add(IPackageManifest package, FileInfo file)
        {
            // Adding a package that is already listed only replaces its target file and keeps its
            // current overwrite flag, so each package appears at most once.
            if (packages.ContainsKey(package))
            {
                packages[package].File = file;
                return;
            }
            // New entries start with overwrite enabled; call SetOverwrite afterwards to turn it
            // off.
            packages.Add(package, new ExportInfo(file));
        }

        /// <summary>
        /// Little helper class which holds the target file and whether overwrite flag is set or not.
        /// </summary>
        private class ExportInfo
        {
            /// <summary>
            /// Instantiates a new instance of Type <see cref="ExportInfo"/>.
            /// </summary>
            /// <param name="file">The file in which to export the package.</param>
            public ExportInfo(FileInfo file)
            {
                File = file;
                Overwrite = true;
            }

            /// <summary>
            /// Holds the target file.
            /// </summary>
            public FileInfo File { get; set; }

            /// <summary>
            /// Holds whether overwrite flag is set or not.
            /// </summary>
            public bool Overwrite { get; set; }
        }

        /// <summary>
        /// Contains all packages together with the files in which the packages should be exported.
        /// </summary>
        private readonly Dictionary<IPackageManifest, ExportInfo> packages = new Dictionary<IPackageManifest, ExportInfo>();

        /// <summary>
        /// Gets the export information for the specified package.
        /// </summary>
        /// <param name="package">The package to query the file information for.</param>
        /// <returns>Information about the file of the package. If the specified package
        /// is not part of the list, <c>null</c> will be returned.</returns>
        public FileInfo GetPackageFileInfo(IPackageManifest package)
        {
            // Unlike the overwrite accessors, an unknown package yields null here instead of an
            // exception.
            return packages.ContainsKey(package) ? packages[package].File : null;
        }

        /// <summary>
        /// Set the export information for the specified package.
        /// </summary>
        /// <param name="package"></param>
        /// <param name="value"></param>
        public void SetOverwrite(IPackageManifest package, bool value)
        {
            if (!packages.ContainsKey(package))
            {
                // Overwrite can only be set for a package that was added first, because the flag
                // lives on that package's entry.
                throw new ArgumentException("List does not contains package", "package");
            }
            packages[package].Overwrite = value;
        }

        /// <summary>
        /// Get the export information for the specified package.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public bool GetOverwrite(IPackageManifest package)
        {
            // Reading the flag of an unknown package throws rather than returning a default, so
            // callers cannot mistake a missing entry for a setting.
            if (!packages.ContainsKey(package))
            {
                throw new ArgumentException("List does not contains package", "package");
            }
            return packages[package].Overwrite;
        }

        /// <summary>
        /// Gets the number of packages which are hold in the list.
        /// </summary>
        public int Count
        {
            get { return packages.Count; }
        }

        /// <summary>
        /// Gets the packages contained in the list.
        /// </summary>
        public IEnumerable<IPackageManifest> Packages
        {
            // This returns the live key collection, so it reflects later Add calls, and adding
            // while enumerating it throws.
            get { return packages.Keys; }
        }

        /// <summary>
        /// Gets or sets the package file format to export
        /// </summary>
        public ExportFormat ExportFormat { get; set; }

        /// <summary>
        /// Returns the file on disc if the package is exported into one single file
        /// </summary>
        public FileInfo ExportFile { get; set; }

        /// <summary>
        /// Returns the package dictionary view containing the specified packages.
        /// This view and all its elements so in the file system needs to be removed after the export and the resulting export file still exists.
        /// </summary>
        public IPackageDictionaryView PackageDictionaryView { get; set; }

        /// <summary>
        /// Returns the temporary directory where all packages are written
        /// This directory and all its elements so in the file system needs to be removed after the export and the resulting export files still exists.
        /// </summary>
        public DirectoryInfo TemporaryExportDictionary { get; set; }
    }
}
