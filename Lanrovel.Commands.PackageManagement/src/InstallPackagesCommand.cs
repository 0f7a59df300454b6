/*
 * Installs every package file found in a folder, and in its subfolders when SearchOption asks for
 * it, into the module repository. A global installation registration brackets the run and is
 * always released in finally. Each file is installed on its own, and per-file errors are logged
 * and counted. The run succeeds only when at least one package was installed and every file ended
 * as installed or skipped.
 */
using System;
using System.Linq;
using System.IO;

using Lanrovel.Engineering;
using Lanrovel.PackageManager.Utilities;
using Lanrovel.Services.Packages;

namespace Lanrovel.Commands.PackageManagement;

public class InstallPackagesCommand : Command
{
    private readonly DirectoryInfo sourceDirectory;
    private readonly ExecuteResult installFailedResult = new ExecuteResult(-200, "Package installation failed", null);
    private readonly ExecuteResult noPackageFiles = new ExecuteResult(-1601, "Folder and subfolders does not contain any package files", null);

    public InstallPackagesCommand(DirectoryInfo sourceDirectory)
    {
        this.sourceDirectory = sourceDirectory;
    }

    public SearchOption SearchOption { get; set; }

    public override string DisplayName => Properties.Resources.InstallPackages;

    public override ExecuteResult Execute()
    {
        if (sourceDirectory == null)
        {
            return new ExecuteResult(ExecuteResult.ParameterNotDefined, null);
        }

        if (!sourceDirectory.Exists)
        {
            return new ExecuteResult(ExecuteResult.FileNotFound, sourceDirectory.Name);
        }

        // at global only one package installation should be invoked
        PackageUtilities.RegisterInstallation();
        
        try
        {
            var moduleRepository = SystemManager.GetService<IModuleRepository>();
            var packageFiles = PackageUtilities.EnumerateFiles(sourceDirectory.FullName, "*.lpk", SearchOption);
            // An empty result ends the run with code -1601 before anything is installed.
            if (packageFiles.Count() == 0) return noPackageFiles;

            int skipPackages = 0;
            int installedPackages = 0;
            foreach (var packageFileSystemInfo in packageFiles)
            {
                try
                {
                    // load and install package
                    string errorMessage = moduleRepository.InstallPackage((FileInfo)packageFileSystemInfo, packageFileSystemInfo.FullName);
                    string fileName = packageFileSystemInfo.Name;
                    
                    if (errorMessage == null)
                    {
                        Logger.WriteCommandDetail("Package {0} installed", fileName);
                        installedPackages++;
                    }
                    else
                    {
                        // A returned error text counts the file as skipped, which still allows
                        // overall success.
                        Logger.WriteError("Package file {0} cannot be imported: " + errorMessage, fileName);
                        skipPackages++;
                    }
                }
                catch (Exception)
                {
                    // A thrown exception counts the file neither as installed nor as skipped, so
                    // the final check then fails the whole run.
                    Logger.WriteError("Package file " + packageFileSystemInfo.Name + " cannot be imported: The package file is invalid or corrupted.");
                }
            }


            // For example, 3 files with 2 installed and 1 skipped give success with
            // ResultObject(2, 1); if that third file threw instead, 2 + 0 differs from 3 and the
            // run fails.
            if (installedPackages > 0 && (installedPackages + skipPackages) == packageFiles.Count())
            {
                return new ExecuteResult(new ResultObject(installedPackages, skipPackages));
            }
            else
            {
                return installFailedResult;
            }
        }
        catch (Exception ex)
        {
            Logger.WriteError("Unknown error at installing package: {0}", ex.ToString());
            return installFailedResult;
        }
        finally
        {
            // Runs on every exit after registration, including the early return when no package
            // files are found.
            PackageUtilities.UnregisterInstallation();
        }
    }
}
