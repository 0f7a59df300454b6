using System.ComponentModel;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Services
{
    /// <summary>
    /// Raised before a package is saved over an existing file; setting Cancel keeps the file.
    /// </summary>
    public class SavePackageEventArgs : CancelEventArgs
    {
        public SavePackageEventArgs(FileInfo file, IPackage package)
        {
            this.File = file;
            this.Package = package;
        }

        public FileInfo File { get; }

        public IPackage Package { get; }
    }
}
