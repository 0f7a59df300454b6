using System.Collections.Generic;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.PackageManager
{
    /// <summary>
    /// The packages chosen for import from a ZIP file, with the file each came from and the view
    /// file found beside them.
    /// </summary>
    internal class ImportSelection
    {
        private readonly Dictionary<IPackageManifest, string> packageFileNames;

        public ImportSelection(IDictionary<IPackage, string> packages, FileInfo packageDictionaryViewFile)
        {
            this.Packages = new List<IPackage>(packages.Keys);
            this.packageFileNames = new Dictionary<IPackageManifest, string>();
            foreach (var package in packages)
            {
                this.packageFileNames[package.Key.Manifest] = package.Value;
            }
            this.PackageDictionaryViewFile = packageDictionaryViewFile;
        }

        public IEnumerable<IPackage> Packages { get; }

        public FileInfo PackageDictionaryViewFile { get; }

        /// <summary>
        /// The file in the ZIP the package came from; null for a package not in the selection.
        /// </summary>
        public string GetPackageFileName(IPackageManifest packageManifest)
        {
            return this.packageFileNames.TryGetValue(packageManifest, out var fileName) ? fileName : null;
        }
    }
}
