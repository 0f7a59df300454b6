using System.IO;

using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
  internal class FileSupplement : FileSupplementBase
  {
    /// <summary>
    /// IsPackageFile tells a ready package file apart from a file that still has to be turned into
    /// a package.
    /// </summary>
    public FileSupplement(FileInfo file, bool isPackageFile) : base(file.Name, file.FullName)
    {
      this.File = file;
      this.IsPackageFile = isPackageFile;
    }

    /// <summary>
    /// Gets the file info attached to the package file.
    /// </summary>
    public FileInfo File { get; }

    /// <summary>
    /// Gets a value indicating if the file is a package file.
    /// </summary>
    public bool IsPackageFile { get; }
  }
}
