using System.ComponentModel;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// Raised before a package is installed; a handler may cancel with a message.
    /// </summary>
    public class PackageInstallEventArgs : CancelEventArgs
    {
        public PackageInstallEventArgs(IPackageManifest packageManifest)
        {
            this.PackageManifest = packageManifest;
        }

        public IPackageManifest PackageManifest { get; }

        public string Message { get; set; }
    }
}
