/*
 * Installs one package, given either as a package object or as a package file, into the module
 * repository. A given object takes precedence over a file. The repository returns null on success
 * or an error text, which is logged and mapped to a fixed failure result. Logger must be set,
 * since the outcome is written to it directly.
 */
using System.IO;

using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;

namespace Lanrovel.Commands.PackageManagement;

public class InstallPackageCommand : Command
{
    private readonly FileInfo packageFile;
    private readonly IPackage package;
    /// <summary>
    /// This instance is shared per command and returned as is; the negative code makes it an error.
    /// </summary>
    private readonly ExecuteResult installFailedResult = new ExecuteResult(-200, "Package installation failed", null);
    private readonly ExecuteResult installationSkippedResult = new ExecuteResult(-201, "Package not installed (wrong arguments)", null);

    public InstallPackageCommand(FileInfo packageFile)
    {
        this.packageFile = packageFile;
    }

    public InstallPackageCommand(IPackage package)
    {
        this.package = package;
    }

    public override string DisplayName => Properties.Resources.InstallPackage;

    public override ExecuteResult Execute()
    {
        if (packageFile == null && package == null)
        {
            // There is no error object, so the resource message for code 100 is formatted with
            // null.
            return new ExecuteResult(ExecuteResult.ParameterNotDefined, null);
        }

        if (packageFile != null && !packageFile.Exists)
        {
            return new ExecuteResult(ExecuteResult.FileNotFound, packageFile.Name);
        }

        try
        {
            var moduleRepository = SystemManager.GetService<IModuleRepository>();
            string errorMessage = null;
            string fileName = null;

            if (package != null)
            {
                // A package object has no file path, so an empty path is passed and the manifest
                // name is used in the log.
                errorMessage = moduleRepository.InstallPackage(package, string.Empty);
                fileName = package.Manifest.Name;
            }
            else if (packageFile != null)
            {
                // load and install package
                errorMessage = moduleRepository.InstallPackage(packageFile, packageFile.FullName);
                fileName = packageFile.Name;
            }

            if (fileName == null)
            {
                return installationSkippedResult;
            }
            else if (errorMessage == null)
            {
                Logger.WriteCommandDetail("Package {0} installed", fileName);
            }
            else
            {
                Logger.WriteError(errorMessage);
                return installFailedResult;
            }
        }
        catch (System.Exception ex)
        {
            Logger.WriteError("Unknown error at installing package: {0}", ex.ToString());
            return installFailedResult;
        }

        return new ExecuteResult();
    }
}
