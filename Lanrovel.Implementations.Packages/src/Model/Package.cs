/*
 * Package whose PackageManifest owns the module list and identity, paired with an optional archive
 * folder holding the package content.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Model.Packages;
using Xceed.FileSystem;

namespace Lanrovel.Implementations.Packages.Model
{
    internal class Package : IPackage
    {
        private readonly PackageManifest manifest = new PackageManifest();

        public IPackageManifest Manifest => this.manifest;

        public IReadOnlyCollection<IPackageModule> Modules => this.manifest.Modules;

        public bool ContainsModule(string name)
        {
            return this.GetModule(name) != null;
        }

        /// <summary>
        /// Linear search with exact, case-sensitive comparison. It returns the first module with
        /// that name or null, and ContainsModule tests for that null.
        /// </summary>
        public IPackageModule GetModule(string name)
        {
            foreach (IPackageModule module in (System.Collections.Generic.IEnumerable<IPackageModule>)this.manifest.Modules)
            {
                if (module.Name == name)
                    return module;
            }

            return null;
        }

        public void ClearModules()
        {
            this.manifest.ClearModules();
        }

        public AbstractFolder Archive { get; set; }

        public override string ToString()
        {
            // Appends the archive's host file name in parentheses only when that host is a
            // DiskFile. Otherwise the manifest's string form stands alone.
            return this.manifest + (this.Archive?.HostFile is DiskFile hostFile ? ($" ({hostFile.Name})") : (string.Empty));
        }
    }
}
