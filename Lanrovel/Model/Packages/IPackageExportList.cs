using System.Collections.Generic;
using System.IO;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The packages to export, each with its target file and overwrite flag.
    /// </summary>
    public interface IPackageExportList
    {
        void Add(IPackageManifest package, FileInfo file);

        FileInfo GetPackageFileInfo(IPackageManifest package);

        void SetOverwrite(IPackageManifest package, bool value);

        bool GetOverwrite(IPackageManifest package);

        int Count { get; }

        IEnumerable<IPackageManifest> Packages { get; }

        DirectoryInfo TemporaryExportDictionary { get; set; }

        FileInfo ExportFile { get; set; }

        IPackageDictionaryView PackageDictionaryView { get; }
    }
}
