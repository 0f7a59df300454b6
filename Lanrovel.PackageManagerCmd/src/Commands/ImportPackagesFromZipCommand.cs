/*
 * Imports the packages inside a zip archive. It first checks the argument, that no engineering
 * tool is running, that the file exists and that the archive holds *.lpk entries. It then asks the
 * module repository to unpack and prepare the import into a fresh temporary folder. Preparation is
 * asynchronous: its callback stores the result in a field and signals an AutoResetEvent that
 * Execute waits on, after which each installable package is installed in turn. Once the folder
 * exists, a finally block unregisters the installation, restores the download manager's
 * automatic-install setting and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.Packages;
using Lanrovel.PackageManager.Utilities;
using Lanrovel.Services.Packages;
using Xceed.FileSystem;
using Xceed.Zip;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class ImportPackagesFromZipCommand : Command
    {
        private const string CommandName = "ImportPackagesFromZip";
        private const string CommandDescription = "Imports all package files (*.lpk) found in the zip file into the EASY Package Manager";

        private const string zipFilePath = "ZipFilePath";

        /// <summary>
        /// -1100 is returned on every failure path, -1702 when preparation yields no installable
        /// package, and the -500 result is built in the constructor.
        /// </summary>
        private readonly ExecuteResult installFailedResult = new ExecuteResult(-1100, "Package installation failed");
        private readonly ExecuteResult noPackages = new ExecuteResult(-1702, "All package file(s) found in the zip \"{0}\" are already installed.");
        private readonly ExecuteResult importSucceeded = new ExecuteResult(0, "Package files were imported successfully");
        private readonly ExecuteResult cmdNotAvailable;

        private string LpkPackagePattern
        {
            get { return "*.lpk"; }
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.public_command;
            }
        }

        public override string Name
        {
            get
            {
                return CommandName;
            }
        }

        public override ReadOnlyCollection<string> ArgumentNames
        {
            get
            {
                return new ReadOnlyCollection<string>(new[] { zipFilePath });
            }
        }

        public override string Description
        {
            get
            {
                return CommandDescription;
            }
        }

        public override IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { noPackages, installFailedResult, cmdNotAvailable };
            }
        }

        public ImportPackagesFromZipCommand()
        {
            string oemName = string.Format(CultureInfo.CurrentCulture, OEMSettings.CompanyName ?? global::Lanrovel.PackageManagerCmd.Properties.Resources.Lanrovel);
            string text = string.Format(CultureInfo.CurrentCulture, global::Lanrovel.PackageManagerCmd.Properties.Resources.FunctionNotAvailable, oemName);
            cmdNotAvailable = new ExecuteResult(-500, text);
        }

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            // The outer catch turns any exception not handled further in, such as one from a
            // service lookup or from creating the temporary folder, into installFailedResult.
            try
            {
                int installPackagesCount = 0;
                string pathToFile = GetArgument(zipFilePath);
                FileInfo zipFile = null;

                if (string.IsNullOrEmpty(pathToFile))
                {
                    return DefaultExecutionResults.ArgumentsIncorrect;
                }

                if (PackageUtilities.IsAnyEngineeringToolRunning())
                {
                    return cmdNotAvailable;
                }

                if (!File.Exists(pathToFile))
                {
                    return new ExecuteResult(DefaultExecutionResults.ZipFileNotFound, pathToFile);
                }
                zipFile = new FileInfo(pathToFile);

                // The archive is opened only to confirm it has package entries. A permission error
                // and any other failure to read it are logged with different messages, but both
                // return installFailedResult.
                try
                {
                    AbstractFile diskFile = new DiskFile(zipFile.FullName);
                    ZipArchive archive = new ZipArchive(diskFile);
                    if (archive.GetFiles(true, LpkPackagePattern).ToList().Count == 0)
                    {
                        logger.WriteError("Zip file does not contain any package files");
                        return installFailedResult;
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    logger.WriteError("You don’t have permission to open " + zipFile.Name + " file.");
                    return installFailedResult;
                }
                catch (Exception)
                {
                    logger.WriteError("Package file " + zipFile.Name + " cannot be imported: Invalid file format");
                    return installFailedResult;
                }

                IDownloadManager downloadManager = null;
                downloadManager = SystemManager.GetService<IDownloadManager>();

                // The previous InstallAutomatically value is kept so the finally block can put it
                // back; it stays false when there is no download manager.
                bool installAutomatically = false;
                if (downloadManager != null)
                {
                    installAutomatically = downloadManager.InstallAutomatically;
                    if (downloadManager.InstallAutomatically)
                    {
                        downloadManager.InstallAutomatically = false;
                    }
                }

                // The folder gets a new GUID name under the system temporary directory, so each
                // run unpacks into its own folder. It is deleted recursively in the finally block.
                DirectoryInfo tempDir = SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString());

                try
                {
                    // Registered before any repository work and unregistered in the finally block,
                    // including on the early noPackages and failure returns.
                    PackageUtilities.RegisterInstallation();
                    IModuleRepository packageManager = SystemManager.GetService<IModuleRepository>();
                    int skippedPackagesCount = 0;
                    // Without a repository service the whole import is skipped, and the summary
                    // reports 0 installed and 0 skipped.
                    if (packageManager != null)
                    {
                        this.logger = logger;
                        logger.WriteVerbose("Preparing for package import.");
                        // The callback stores prepareImportResult and only then sets the event,
                        // and the loop below reads that field only after the wait succeeds.
                        packageManager.StartPrepareImport(zipFile, tempDir, ModuleRepositoryOnPrepareImportCompleted);

                        // Waits with no overall timeout, logging a progress line every 5000 ms
                        // until the callback signals; the AutoResetEvent resets itself when the
                        // wait returns.
                        while (!importCompleted.WaitOne(import_prepare_progress_interval))
                        {
                            logger.WriteVerbose("Prepare import in progress.");
                        }

                        if (prepareImportResult.Success)
                        {
                            ReadOnlyCollection<IImportFileSupplement> installablePackages = prepareImportResult.InstallablePackages;
                            if (installablePackages != null)
                            {
                                // Starts at the number of installable packages and drops by one
                                // for each package that fails, so 3 installable packages with one
                                // failure report 2 installed.
                                installPackagesCount = installablePackages.Count;
                                if (installablePackages.Any())
                                {
                                    try
                                    {
                                        foreach (IImportFileSupplement importSupplement in installablePackages)
                                        {
                                            if (packageManager != null)
                                            {
                                                try
                                                {
                                                    logger.WriteVerbose("Installing package {0}", importSupplement.PackageFileName);
                                                    // A null message means success; any other string is
                                                    // the reason the package was rejected, which is
                                                    // logged while the loop carries on with the next
                                                    // package.
                                                    string message = packageManager.InstallPackage(importSupplement.Package, false, importSupplement.PackageFileName);
                                                    if (message == null)
                                                    {
                                                        logger.WriteCommandDetail("Package {0} installed", importSupplement.PackageFileName);
                                                    }
                                                    else
                                                    {
                                                        logger.WriteError("Package file {0} cannot be imported: " + message, importSupplement.PackageFileName);
                                                        installPackagesCount--;
                                                    }
                                                }
                                                catch (Exception)
                                                {
                                                    logger.WriteError("Package file " + importSupplement.PackageFileName + " cannot be imported");
                                                    installPackagesCount--;
                                                }
                                            }
                                        }

                                        // After the packages are installed, the prepared package
                                        // dictionary view is installed if preparation produced a
                                        // file that exists.
                                        if (prepareImportResult.PackageDictionaryViewFile != null && prepareImportResult.PackageDictionaryViewFile.Exists && packageManager != null)
                                        {
                                            packageManager.InstallPackageDictionaryView(prepareImportResult.PackageDictionaryViewFile);
                                        }

                                        // Skipped files are summed across all entries of
                                        // NumberOfSkippedFiles; for example, values 2 and 1 give
                                        // 3.
                                        foreach (var kvp in prepareImportResult.NumberOfSkippedFiles)
                                        {
                                            skippedPackagesCount += kvp.Value;
                                        }
                                    }
                                    finally
                                    {
                                        // The package dictionary file is updated even when
                                        // installing the packages or the view throws.
                                        if (packageManager != null)
                                        {
                                            packageManager.UpdatePackageDictionaryFile();
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty installable list and a null list, just below, both
                                    // return -1702 with the zip path.
                                    return new ExecuteResult(noPackages, pathToFile);
                                }
                            }
                            else
                            {
                                return new ExecuteResult(noPackages, pathToFile);
                            }
                        }
                        else
                        {
                            logger.WriteError("Package file " + pathToFile + " cannot be imported : " + prepareImportResult.Message);
                            return installFailedResult;
                        }
                    }

                    // Success returns code 0 with the summary of installed and skipped counts.
                    return new ExecuteResult(0, string.Format(global::Lanrovel.PackageManagerCmd.Properties.Resources.PackageImportSummary, installPackagesCount, skippedPackagesCount), string.Empty);
                }
                catch
                {
                }
                finally
                {
                    PackageUtilities.UnregisterInstallation();
                    if (downloadManager != null)
                    {
                        downloadManager.InstallAutomatically = installAutomatically;
                    }

                    try
                    {
                        // A failure to delete the temporary folder is logged and does not change
                        // the result.
                        tempDir.Delete(true);
                    }
                    catch (Exception ex)
                    {
                        logger.WriteError("Cannot delete temporay directory.", ex);
                    }
                }

                // Reached only when the inner try threw: the exception is dropped, the finally
                // block runs, and the generic failure is returned.
                return installFailedResult;
            }
            catch (Exception)
            {
                return installFailedResult;
            }
        }


        /// <summary>
        /// Interval in milliseconds between progress messages while preparation runs.
        /// </summary>
        private const int import_prepare_progress_interval = 5000;
        private ICommandLogger logger;
        private IPrepareImportResult prepareImportResult;
        /// <summary>
        /// Signalled by ModuleRepositoryOnPrepareImportCompleted; it is created unsignalled, so the
        /// first wait blocks until preparation finishes.
        /// </summary>
        private AutoResetEvent importCompleted = new AutoResetEvent(false);

        private void ModuleRepositoryOnPrepareImportCompleted(IPrepareImportResult prepareImportResult)
        {
            this.prepareImportResult = prepareImportResult;
            this.importCompleted.Set();
        }

    }
}
