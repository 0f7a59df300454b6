/*
 * Installs every package file found anywhere under a folder, then updates the repository
 * dictionary file once. It then merges all dictionary hash files in the folder tree into the
 * default server hash and copies the dictionary view file from the folder root into the global
 * installation folder. RegisterInstallation and UnregisterInstallation bracket the work, and the
 * latter sits in finally so it runs on every exit after registration. A package that fails only
 * logs its message, and the run still returns success. An exception while installing or hashing
 * gives -1200, and one while copying the view gives -1201.
 */
using System;
using System.Globalization;
using System.IO;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.PackageManager.Utilities;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class InstallFolderCommand : Command
    {
        public override string Name => "InstallFolder";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("PackageFolder");

        public override string Description => "Installs all packages contained in the folder into the module repository.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var packageFolder = GetArgument("PackageFolder");
            if(packageFolder == null)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            var directoryInfo = new DirectoryInfo(packageFolder);

            if (!directoryInfo.Exists)
            {
                return new ExecuteResult(DefaultExecutionResults.FolderNotFound, packageFolder);
            }

            // Registration happens only after the argument and folder checks, so those early
            // returns need no unregistration.
            PackageUtilities.RegisterInstallation();
            try
            {
                var installationRepository = SystemManager.GetService<IModuleRepository>();
                var packageManager = SystemManager.GetService<IPackageManager>();
                // For example, an extension of ".lpk" gives the pattern "*.lpk".
                var filterExpression = string.Format(CultureInfo.InvariantCulture, "*{0}", packageManager.PackageFileExtension);
                int packageInstallationCount = 0;
                foreach (var package in directoryInfo.GetFiles(filterExpression, SearchOption.AllDirectories))
                {
                    var result = installationRepository.InstallPackage(package, false, package.FullName);
                    // A null or empty return means the package was installed. Any other text is
                    // the failure message, which is logged while the loop goes on.
                    if (!string.IsNullOrEmpty(result))
                    {
                        logger.WriteError(result);
                    }
                    else
                    {
                        logger.WriteCommandDetail("Package {0} installed", package.Name);
                        packageInstallationCount++;
                    }
                }
               // The dictionary file is updated once after all installs, not once per package.
               installationRepository.UpdatePackageDictionaryFile();
               logger.WriteCommandDetail("{0} packages are installed", packageInstallationCount);

                var downloadManager = SystemManager.GetService<IDownloadManager>();
                var packageRepository = SystemManager.GetService<IPackageRepository>();

                var hashValueFactory = SystemManager.GetService<IHashValues>();
                // Starts from a fresh hash value and adds every hash file found in any subfolder.
                // When none are found, the fresh value is still set as the default server hash.
                var hashValue = hashValueFactory.CreateHashValue();
                foreach (var hashFile in directoryInfo.GetFiles(packageRepository.DictionaryHashFileName, SearchOption.AllDirectories))
                {
                    var newHashValue = hashValueFactory.ReadHash(hashFile);
                    hashValue.Add(newHashValue);
                }

                downloadManager.SetDefaultServerHashValue(hashValue);

                try
                {
                    // Only the root folder is searched for the view file, and the copy overwrites
                    // any existing target.
                    var source = directoryInfo.AddFileName(packageRepository.DictionaryViewFileName);
                    var target = installationRepository.GlobalInstallationFolder.AddFileName(packageRepository.DictionaryViewFileName);
                    if(source.Exists)
                    {
                        source.CopyTo(target.FullName, true);
                    }
                }
                catch(Exception genericException)
                {
                    // This inner catch covers only the copy, so a copy failure gets -1201, while
                    // earlier exceptions reach the outer catch and get -1200.
                    logger.WriteError("Unknown error: {0}", genericException.ToString());
                    return installDictionaryViewFailedResult;
                }
            }
            catch(Exception genericException)
            {
                logger.WriteError("Unknown error: {0}", genericException.ToString());
                return installFailedResult;
            }
            finally
            {
                PackageUtilities.UnregisterInstallation();
            }

            return new ExecuteResult();
        }

        readonly ExecuteResult installFailedResult = new ExecuteResult(-1200, "Package installation failed", null);
        readonly ExecuteResult installDictionaryViewFailedResult = new ExecuteResult(-1201, "Installation of package dictionary view failed", null);
        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { installFailedResult, installDictionaryViewFailedResult };
            }
        }
    }
}
