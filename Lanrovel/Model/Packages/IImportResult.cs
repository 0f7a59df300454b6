using System.IO;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The result of importing a file into a package.
    /// </summary>
    public interface IImportResult
    {
        FileInfo ImportSource { get; }

        IPackage Package { get; }

        string ErrorMessage { get; }

        ImportResult Result { get; }

        string PackageFileName { get; }
    }
}
