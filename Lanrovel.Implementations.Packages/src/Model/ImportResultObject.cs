/*
 * Immutable record of one import attempt: the source file, the resulting package, the outcome, and
 * an optional error message and package file name. All values come in through the constructors and
 * cannot change afterwards.
 */
using Lanrovel.Model.Packages;
using System.IO;

namespace Lanrovel.Implementations.Packages.Model
{
    public class ImportResultObject : IImportResult
    {
        /// <summary>
        /// Leaves ErrorMessage and PackageFileName null.
        /// </summary>
        public ImportResultObject(
          FileInfo importSource,
          IPackage package,
          ImportResult result)
        {
            this.ImportSource = importSource;
            this.Package = package;
            this.Result = result;
        }

        /// <summary>
        /// Only this constructor sets PackageFileName.
        /// </summary>
        public ImportResultObject(
          FileInfo importSource,
          IPackage package,
          ImportResult result,
          string packageFileName,
          string errorMessage)
          : this(importSource, package, result)
        {
            this.PackageFileName = packageFileName;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Sets ErrorMessage and leaves PackageFileName null.
        /// </summary>
        public ImportResultObject(
          FileInfo importSource,
          IPackage package,
          ImportResult result,
          string errorMessage)
          : this(importSource, package, result)
        {
            this.ErrorMessage = errorMessage;
            this.Result = result;
        }

        public FileInfo ImportSource { get; }

        public IPackage Package { get; }

        public string ErrorMessage { get; }

        public ImportResult Result { get; }

        public string PackageFileName { get; }
    }
}
