using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The packages found for an import from a folder or a zip file.
    /// </summary>
    public interface IPrepareImportResult
    {
        bool Success { get; }

        string Message { get; }

        bool Canceled { get; }

        ReadOnlyCollection<IImportFileSupplement> InstallablePackages { get; }

        ReadOnlyCollection<IImportFileSupplement> ProcessedFiles { get; }

        ReadOnlyCollection<KeyValuePair<string, int>> NumberOfProcessedFiles { get; }

        int NumberOfInstallablePackages { get; }

        ReadOnlyCollection<KeyValuePair<string, int>> NumberOfSkippedFiles { get; }

        FileInfo PackageDictionaryViewFile { get; }
    }
}
