using System.Collections.Generic;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A package file found for an import, with its installation state and warnings.
    /// </summary>
    public interface IImportFileSupplement
    {
        string PackageFileName { get; }

        string PackageFullName { get; }

        IPackage Package { get; }

        InstallationState InstallationState { get; }

        string Text { get; }

        bool IsInstallable { get; }

        IEnumerable<string> Warnings { get; }

        bool HasWarnings { get; }

        IOnlineIdentificationAttributes OnlineIdentificationAttributes { get; }

        bool IsAmbiguous { get; }
    }
}
