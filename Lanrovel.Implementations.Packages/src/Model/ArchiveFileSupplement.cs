using Lanrovel.Model.Packages;
using Xceed.FileSystem;

namespace Lanrovel.Implementations.Packages.Model
{
  internal class ArchiveFileSupplement : FileSupplementBase
  {
    /// <summary>
    /// Takes its display name and full name from the archive entry, for packages found inside a zip
    /// archive.
    /// </summary>
    public ArchiveFileSupplement(AbstractFile file) : base( file.Name, file.FullName )
    {
      this.File = file;
    }

    /// <summary>
    /// Gets the file info attached to the package file.
    /// </summary>
    public AbstractFile File { get; private set; }
  }
}
