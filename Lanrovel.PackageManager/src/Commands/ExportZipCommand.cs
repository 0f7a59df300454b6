namespace Lanrovel.PackageManager.Commands
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Packages;
    using Lanrovel.PackageManager.Properties;
    using Lanrovel.Services.Packages;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Xceed.FileSystem;
    using Xceed.Zip;

    /// <summary>
    /// Exports packages to a ZIP file.
    /// </summary>
    internal class ExportZipCommand : IPackagesCommand
    {
        private readonly IModuleRepository moduleRepository;

        /// <summary>
        /// The package manifests to export.
        /// </summary>
        private readonly IEnumerable<IPackageManifest> packages;

        /// <summary>
        /// The actual export file.
        /// </summary>
        private readonly FileInfo exportFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportZipCommand"/> class.
        /// </summary>
        /// <param name="moduleRepository">The module repository.</param>
        /// <param name="packages">The package manifests</param>
        /// <param name="exportFile">The zip file to export the packages to</param>
        public ExportZipCommand(
            IModuleRepository moduleRepository,
            IEnumerable<IPackageManifest> packages,
            FileInfo exportFile)
        {
            this.moduleRepository = moduleRepository;
            this.packages = packages;
            this.exportFile = exportFile;
        }

        /// <summary>
        /// Gets a human readable name for this command. This should be something like
        /// <c>"Installing Packages"</c>.
        /// </summary>
        public string Name
        {
            get { return Resources.ExportingPackages; }
        }

        /// <summary>
        /// Gets a value indicating whether this command can be canceled.
        /// </summary>
        public bool CanBeCanceled => true;

        /// <summary>
        /// This method performs the actual ZIP export.
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> that indicates that
        /// the running process is to be cancelled.</param>
        /// <param name="progress">The progress reporting interface. Can be <c>null</c>.</param>
        /// <returns>Returns false if the command execution failed.</returns>
        public async Task<ExecuteResult> Execute(
            CancellationToken cancellationToken,
            IProgress<ProgressBase> progress)
        {
            ExecuteResult result = new ExecuteResult();
            // The export runs on a pool thread so the caller stays responsive; a token cancelled
            // before the task starts makes the await throw instead of returning a result.
            await Task.Run(
                () =>
            {
                // Declared outside the try so the catch message and the finally clean-up can reach
                // it; it stays null if preparing the export throws.
                IPackageExportList exportList = null;
                try
                {
                    // Counting the packages enumerates the sequence once here and again wherever
                    // it is read later, so a lazily built sequence is evaluated more than once.
                    progress?.Report(new ProgressMessage(Resources.ExportingPackagesMessage, this.packages.Count()));

                    // The export list owns the temporary folder that CleanUp deletes, so every
                    // path after this call, including failures, must reach the finally.
                    exportList = this.moduleRepository.PrepareZipPackageExport(this.moduleRepository.InstalledPackagesDictionary, this.packages);
                    exportList.ExportFile = this.exportFile;

                    // A cancellation before any package is written returns as cancelled.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        progress?.Report(new ProgressMessage(Resources.ExportCancelled));
                        result.IsCancelled = true;
                        return;
                    }

                    // Export all files
                    if (this.ExportPackages(progress, exportList, cancellationToken, out int numberOfExportedPackages))
                    {
                        // The archive is built only when every package was exported; a false
                        // result from ExportPackages leaves no archive and reports no completion
                        // message.
                        try
                        {
                            // create zip-archive
                            this.CreateZipFile(exportList.ExportFile, exportList);
                        }
                        catch (Exception clusterException)
                        {
                            // The message receives the FileInfo itself and the whole exception, so
                            // it shows the file's text form and the full exception text rather
                            // than only its message.
                            string error = string.Format(CultureInfo.CurrentCulture, Resources.ExportPackageFailed, exportList.ExportFile, clusterException);
                            progress?.Report(new ProgressMessage(error));
                            result.HasError = true;
                        }

                        // Cancellation is checked again after zipping because the archive can be
                        // finished while a cancel was requested, and that archive must not be
                        // kept.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            progress?.Report(new ProgressMessage(Resources.ExportCancelled));
                            result.IsCancelled = true;
                        }

                        // A failed or cancelled export deletes the partial archive so no
                        // incomplete ZIP stays at the destination.
                        if (result.HasError || result.IsCancelled)
                        {
                            if (exportList.ExportFile.Exists)
                            {
                                exportList.ExportFile.Delete();
                            }
                        }

                        // This completion line is reported even after an error or a cancel, with
                        // the count of exported packages against the total in the list.
                        progress?.Report(new ProgressMessage(string.Format(CultureInfo.InvariantCulture, Resources.ExportPackagesComplete, numberOfExportedPackages, exportList.Count)));
                        progress?.Report(new ProgressValue(100, string.Empty));
                    }
                    else if (cancellationToken.IsCancellationRequested)
                    {
                        result.IsCancelled = true;
                    }
                    else
                    {
                        result.HasError = true;
                    }
                }
                catch (Exception e)
                {
                    result.HasError = true;
                    // Both null-conditional steps are needed because the failure can happen before
                    // exportList or its ExportFile is set.
                    string error = string.Format(CultureInfo.CurrentCulture, Resources.ExportPackageFailed, exportList?.ExportFile?.Name ?? string.Empty, e);
                    progress?.Report(new ProgressMessage(error));
                }
                finally
                {
                    // Runs on success, failure and cancel alike so the temporary export folder
                    // never stays behind.
                    CleanUp(exportList);
                }
            }, cancellationToken);

            return result;
        }

        private static void CleanUp(IPackageExportList exportList)
        {
            // The folder may be null or already gone when preparation failed part way, so it is
            // deleted only if it exists.
            if (exportList?.TemporaryExportDictionary != null &&
                exportList.TemporaryExportDictionary.Exists)
            {
                // The true argument deletes the folder recursively, since it still holds the
                // exported package files.
                exportList.TemporaryExportDictionary.Delete(true);
            }
        }

        /// <summary>Exports each package and adds it to the specified ZIP file.</summary>
        /// <param name="progress">The progress callback.</param>
        /// <param name="exportList">The export list.</param>
        /// <param name="cancellationToken">A cancellation token that can be triggered to cancel the
        /// running operation.</param>
        /// <param name="numberOfExportedPackages">The number of packages that were exported.</param>
        /// <returns><c>true</c> if all packages are exported; otherwise, <c>false</c>.</returns>
        private bool ExportPackages(
            IProgress<ProgressBase> progress,
            IPackageExportList exportList,
            CancellationToken cancellationToken,
            out int numberOfExportedPackages)
        {
            // Stays true only while no package is cancelled or fails; skipped packages do not
            // clear it.
            bool result = true;
            numberOfExportedPackages = 0;
            // Counts only packages that reached the export branch, so skipped packages do not
            // advance the progress bar.
            int packageCounter = 0;

            // Whether to overwrite all existing files or not.
            OverwriteResult overwrite = OverwriteResult.Yes;

            // Estimate the largest size a package can have. Factor 2.
            long largestSizeExportedPackage = this.GetLargestSizeExportedPackage(exportList);

            // Every exit from the loop is a break or a return false, so after the first failure no
            // later package is exported.
            foreach (IPackageManifest package in exportList.Packages)
            {
                if (progress != null)
                {
                    // A null value leaves the percentage unchanged and only shows which package is
                    // being handled.
                    progress.Report(new ProgressValue(default(int?), package.Name));
                }

                FileInfo packageFile = exportList.GetPackageFileInfo(package);
                // The overwrite choice is passed by ref so a Yes to all or No to all answer
                // applies to every later package without asking again.
                bool doExport = this.CheckOverwriting(packageFile, progress, ref overwrite, out bool cancel);
                if (cancel)
                {
                    if (progress != null)
                    {
                        progress.Report(new ProgressMessage(Resources.ExportCancelled));
                    }

                    result = false;
                    break;
                }

                // A skipped package is neither counted as exported nor counted toward progress.
                if (!doExport)
                {
                    if (progress != null)
                    {
                        progress.Report(new ProgressMessage(string.Format(
                            CultureSettings.InvariantSettings,
                            Resources.PackageExportSkipped,
                            package.Name)));
                    }
                }
                else
                {
                    try
                    {
                        // Space is checked before every package against twice the largest
                        // installed size, for example a 300 MB largest package needs 600 MB free
                        // on the target drive.
                        if ((largestSizeExportedPackage * 2) >
                            this.GetAvailableFreeSpace(Path.GetPathRoot(packageFile.FullName)))
                        {
                            // The disk-full case is raised as OutOfMemoryException so the catch
                            // below can tell it apart from other export errors.
                            throw new OutOfMemoryException(Resources.ErrorDiskFull);
                        }

                        this.moduleRepository.ExportZipPackage(package, packageFile, exportList.PackageDictionaryView);
                        numberOfExportedPackages++;
                    }
                    catch (OutOfMemoryException)
                    {
                        if (progress != null)
                        {
                            progress.Report(new ProgressMessage(Resources.ErrorDiskFull));
                        }

                        result = false;
                        break;
                    }
                    catch (Exception e)
                    {
                        string message = string.Format(
                                    CultureInfo.CurrentCulture,
                                    Resources.ExportPackageFailed,
                                    package.Name,
                                    e);
                        if (progress != null)
                        {
                            progress.Report(new ProgressMessage(message));
                        }

                        result = false;
                        break;
                    }

                    // Update progress
                    packageCounter++;

                    // Scale progress to [0;99] because the 100 % value is reserved for the completed statement.
                    int progressPercentage = Convert.ToInt32(Math.Floor(((double)packageCounter / exportList.Count) * 99));
                    // Because the percentage is capped at 99, the bar reaches 100 only when
                    // Execute reports completion.
                    if (progress != null)
                    {
                        progress.Report(new ProgressValue(progressPercentage));
                    }

                    // Cancel if requested.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // Cancellation is checked only after a package finishes, so the package
                        // being exported always completes first.
                        if (progress != null)
                        {
                            progress.Report(new ProgressMessage(Resources.ExportCancelled));
                        }

                        // Returning here leaves numberOfExportedPackages at the number already
                        // written.
                        return false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks if the specified package should be overwritten and computes the new overwrite flag.
        /// </summary>
        /// <param name="packageFile">Destination file for the package.</param>
        /// <param name="progress">Progress object.</param>
        /// <param name="overwrite">The overwrite.</param>
        /// <param name="cancel">if set to <c>true</c> [cancel].</param>
        /// <returns><c>true</c> if overwriting is allowed, otherwise <c>false</c>.</returns>
        private bool CheckOverwriting(FileInfo packageFile, IProgress<ProgressBase> progress, ref OverwriteResult overwrite, out bool cancel)
        {
            // cancel is set only when the dialog returns Cancel; every other path leaves it false.
            cancel = false;
            bool doExport = false;
            // YesAll exports without looking at the file, and NoAll skips only packages whose
            // file already exists.
            if (overwrite == OverwriteResult.YesAll)
            {
                doExport = true;
            }
            else if (overwrite != OverwriteResult.NoAll || !packageFile.Exists)
            {
                if (packageFile.Exists)
                {
                    // The dialog is shown only when the target file already exists, so new files
                    // never prompt.
                    PackageOverwriteForm overwriteForm = new PackageOverwriteForm(
                        packageFile.Name);

                    // Display overwrite confirmation
                    overwriteForm.BringToFront();
                    // The dialog is modal and is shown from the thread that runs the export loop.
                    overwriteForm.ShowDialog();
                    // The dialog answer replaces the stored choice, so a plain Yes or No keeps
                    // asking for later files.
                    overwrite = overwriteForm.DialogResult;
                    if (overwrite == OverwriteResult.Cancel)
                    {
                        if (progress != null)
                        {
                            progress.Report(new ProgressMessage(Resources.ExportCancelled));
                        }

                        cancel = true;
                        return false;
                    }

                    if (overwrite == OverwriteResult.Yes || overwrite == OverwriteResult.YesAll)
                    {
                        doExport = true;
                    }

                    if (overwrite == OverwriteResult.No || overwrite == OverwriteResult.NoAll)
                    {
                        doExport = false;
                    }
                }
                else
                {
                    doExport = true;
                }
            }

            return doExport;
        }

        /// <summary>
        /// Calculates the estimated size of the largest package in the list..
        /// </summary>
        /// <param name="exportList">The export list.</param>
        /// <returns>Size of largest package.</returns>
        private long GetLargestSizeExportedPackage(IPackageExportList exportList)
        {
            // Packages without installation info count as size zero; an empty list gives 0, which
            // always passes the space check.
            long size = 0;
            foreach (IPackageManifest package in exportList.Packages)
            {
                if (package?.InstallationInfo != null &&
                    package.InstallationInfo.SizeOfInstalledFiles > size)
                {
                    size = package.InstallationInfo.SizeOfInstalledFiles;
                }
            }

            return size;
        }

        /// <summary>
        /// Gets the available space for the specified drive.
        /// </summary>
        /// <param name="driveName">The drive.</param>
        /// <returns>Amount of available space.</returns>
        private long GetAvailableFreeSpace(string driveName)
        {
            // Use the LINQ-Syntax (instead of First()) to avoid overloading issues
            return (from driveInformation in DriveInfo.GetDrives()
                    where driveInformation.Name.ToUpper().Contains(driveName.ToUpper())
                    select driveInformation.AvailableFreeSpace).First();
        }

        /// <summary>
        /// Create zip-archive from exported packages.
        /// </summary>
        /// <param name="destinationFile">The destination file.</param>
        /// <param name="exportList">The export list.</param>
        public void CreateZipFile(FileInfo destinationFile, IPackageExportList exportList)
        {
            // Validate parameter
            if (exportList == null)
            {
                throw new ArgumentNullException(nameof(exportList));
            }

            // The temporary folder path is read before the null check on destinationFile, so it
            // throws first when that folder is missing.
            string tempPath = exportList.TemporaryExportDictionary.FullName;

            if (destinationFile == null)
            {
                throw new ArgumentNullException(nameof(destinationFile));
            }

            // The dictionary view file is copied into the temporary folder so the archive holds it
            // next to the packages; CopyTo throws if a file with that name is already there.
            FileInfo viewFile = this.moduleRepository.PackageDictionaryViewFile;
            if (viewFile.Exists)
            {
                string viewFileDestination = Path.Combine(tempPath, viewFile.Name);
                viewFile.CopyTo(viewFileDestination);
            }

            // Any old archive is deleted first so the new archive does not start from existing
            // content.
            AbstractFile destination = new DiskFile(Path.Combine(destinationFile.FullName));
            if (destination.Exists)
            {
                destination.Delete();
            }

            // Xceed ZipArchive needs a "AbstractFile" object to create a new
            // archive, so we need to convert a FileInfo instance to such an object.
            ZipArchive archive = new ZipArchive(destination);

            // Batch update collects all changes and writes the archive once when the using block
            // ends.
            using (new AutoBatchUpdate(archive))
            {
                AbstractFolder source = new DiskFolder(tempPath);
                try
                {
                    // Recursively copy files and subdirectories content of a the temporary directory.
                    source.CopyFilesTo(archive, true, true);
                }
                catch (IOException)
                {
                    // Only IO errors remove the partial archive here before being rethrown; other
                    // errors leave it to the caller.
                    if (File.Exists(destinationFile.FullName))
                    {
                        File.Delete(destinationFile.FullName);
                    }

                    throw;
                }
            }
        }
    }
}
