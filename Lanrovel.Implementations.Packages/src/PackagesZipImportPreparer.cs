/*
 * Prepares the import of a zip archive of packages and reports the outcome through the callback
 * given to the constructor. DoPrepare copies an optional view file out of the archive. Then,
 * holding a lock on the supplement list, it searches the archive for package entries, opens each
 * as a package and resolves conflicts. The search adds supplements and counts files on the result
 * field, reading attaches packages to those supplements, and the finished list is set on the
 * result. A failure message from the search or from reading replaces the result with an error
 * result and ends the run early.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;
using Lanrovel.SystemManagement.Utilities.ProgressManagement;
using Unity;
using Xceed.FileSystem;
using Xceed.Zip;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// Reads a zip archive of packages: copies an optional view file, collects package entries,
    /// opens each as a package and resolves conflicts, then reports the result through the
    /// completion callback.
    /// </summary>
    internal class PackagesZipImportPreparer : ImportPreparerBase
    {
        /// <summary>
        /// The archive to import; ImportViewFile and SearchImportFiles each open it separately.
        /// </summary>
        private readonly FileInfo packagesZipFile;
        /// <summary>
        /// Receives copies of entries above the in-memory size limit, each under a new GUID name.
        /// </summary>
        private readonly DirectoryInfo temporaryDirectory;
        /// <summary>
        /// Called once for each run that returns: with the error result from IsOperationSuccessful
        /// or with the final result at the end of DoPrepare.
        /// </summary>
        private readonly Action<IPrepareImportResult> onCompleteAction;
        private readonly ITracing tracing;
        /// <summary>
        /// Also serves as the lock object in DoPrepare, and is cleared at the start of every run.
        /// </summary>
        private readonly List<FileSupplementBase> fileSupplements = new List<FileSupplementBase>();
        /// <summary>
        /// Created for each run in DoPrepare and replaced by an error result on failure.
        /// </summary>
        private PrepareImportResult result;

        private IPackageManager packageManager;
        /// <summary>
        /// Resolved lazily like the other injected properties; ReadFiles reads it for every package
        /// it opens.
        /// </summary>
        [Dependency]
        [SuppressMessage("ReSharper", "OptionalParameterHierarchyMismatch")]
        public IPackageManager PackageManager
        {
            get
            {
                if (packageManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return packageManager;
            }
            set
            {
                packageManager = value;
            }
        }

        public PackagesZipImportPreparer(FileInfo packagesZipFile, DirectoryInfo temporaryDirectory, Action<IPrepareImportResult> onCompleteAction)
        {
            this.packagesZipFile = packagesZipFile;
            this.temporaryDirectory = temporaryDirectory;
            this.onCompleteAction = onCompleteAction;
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// The view file is copied before the lock is taken and before SearchImportFiles checks
        /// that the archive exists.
        /// </summary>
        public override void DoPrepare()
        {
            this.tracing.EnterMethod();

            //Import view
            var importViewFile = ImportViewFile();

            // The lock keeps the supplement list and result consistent during one preparation run.
            lock (fileSupplements)
            {
                // Created before the search because SearchImportFiles increments the
                // processed-file counts on it.
                result = new PrepareImportResult {PackageDictionaryViewFile = importViewFile};
                // Keeps supplements from an earlier run of the same instance out of this one.
                fileSupplements.Clear();

                ResetErrors();

                var message = SearchImportFiles();
                // On failure the callback has already been invoked with the error result, so
                // returning here must not call it again.
                if (!IsOperationSuccessful(message))
                {
                    return;
                }

                // A cancellation seen during the search returns null, so this check is what skips
                // reading.
                if (!CancellationPending)
                {
                    message = ReadFiles();
                    if (!IsOperationSuccessful(message))
                    {
                        return;
                    }
                }

                if (!CancellationPending)
                {
                    ProcessConflicts(fileSupplements, result);
                }

                // Cancellation still reports the files collected so far, flagged as canceled.
                result.SetFiles(fileSupplements);
                // Example: cancel during the search, and the result carries the entries found so
                // far with Canceled true. Cancel during reading instead, and the run ends through
                // IsOperationSuccessful with an error result.
                result.Canceled = CancellationPending;

                onCompleteAction(result);
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// A null message means success. Otherwise it builds the error result, attaches the
        /// supplements collected so far and calls the callback. It also writes the leave trace for
        /// DoPrepare, whose own LeaveMethod is skipped by the early return.
        /// </summary>
        private bool IsOperationSuccessful(string message)
        {
            if (message != null)
            {
                result = new PrepareImportResult(false, message);
                result.SetFiles(fileSupplements);
                onCompleteAction(result);

                this.tracing.LeaveMethod(result);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs outside the lock, and its outcome never fails the import. The copy goes to the
        /// download manager's temp folder, not to temporaryDirectory, and overwrites an earlier
        /// copy of the same name.
        /// </summary>
        private FileInfo ImportViewFile()
        {
            this.tracing.EnterMethod();

            FileInfo fileInfo = null;

            try
            {
                var zipArchive = new ZipArchive(new DiskFile(packagesZipFile.FullName));
                // A missing entry is detected through Exists; any archive error is traced and
                // leads to a null view file.
                var zippedViewFile = zipArchive.GetFile("PackageDictionaryView.xml");
                if (zippedViewFile.Exists)
                {
                    // Copy view from zip source
                    fileInfo = SystemManager.GetService<IDownloadManager>().TempFolder.AddFileName("PackageDictionaryView.xml");
                    var localViewFile = new DiskFile(fileInfo.FullName);
                    zippedViewFile.CopyTo(localViewFile, true);
                    // The FileInfo was created before the file existed, so its cached state must
                    // be refreshed to describe the copied file.
                    fileInfo.Refresh();
                }
            }
            catch (Exception exception)
            {
                this.tracing.Exception(exception);
            }

            this.tracing.LeaveMethod(fileInfo);
            return fileInfo;
        }

        private string SearchImportFiles()
        {
            this.tracing.EnterMethod();

            // Checked before opening, so a missing archive is reported as FileDoesNotExists rather
            // than InvalidFileFormat.
            if (!packagesZipFile.Exists)
            {
                this.tracing.LeaveMethod(Resources.FileDoesNotExists);
                return Resources.FileDoesNotExists;
            }

            ZipArchive archive;
            try
            {
                // Any failure to open the archive is reported as an invalid format.
                archive = new ZipArchive(new DiskFile(packagesZipFile.FullName));
            }
            catch (Exception exception)
            {
                this.tracing.Exception(exception);
                this.tracing.LeaveMethod(Resources.InvalidFileFormat);
                return Resources.InvalidFileFormat;
            }

            try
            {
                // Only entries matching PackagePattern in all subfolders are collected.
                var files = archive.GetFiles(true, PackagePattern).ToList();

                using (var progress = Progress.Start(0, files.Count, Resources.SearchingFiles))
                {
                    foreach (var lanrovelPackageFile in files)
                    {
                        // Unlike ReadFiles, cancellation here returns null, which counts as
                        // success; DoPrepare then skips reading and reports a canceled result.
                        if (CancellationPending)
                        {
                            this.tracing.Debug("Cancellation pending");
                            this.tracing.LeaveMethod();
                            return null;
                        }

                        // Entries of up to 100000 bytes stay in the archive and are read into
                        // memory later; larger ones are copied under a unique name into the
                        // temporary directory.
                        if (lanrovelPackageFile.Size <= 100000L)
                        {
                            fileSupplements.Add(new ArchiveFileSupplement(lanrovelPackageFile));
                        }
                        else
                        {
                            // The GUID name keeps entries with equal names from different archive
                            // folders from overwriting each other in the temporary directory.
                            var localFileInfo = temporaryDirectory.AddFileName(Guid.NewGuid().ToString());
                            var localFile = new DiskFile(localFileInfo.FullName);

                            lanrovelPackageFile.CopyTo(localFile, true);

                            fileSupplements.Add(new FileSupplement(localFileInfo, true));
                        }

                        // Each entry is counted under the extension taken from PackagePattern, not
                        // from the entry's own name.
                        this.result.IncrementProcessedFiles(ImportPreparerBase.GetExtension(PackagePattern));
                        progress.Increment();
                    }
                }
            }
            catch (Exception exception)
            {
                // Out-of-memory conditions are reported as lack of disk space; every other failure
                // is reported as a missing file.
                var message = ExceptionService.CheckOutOfMemoryExemption(exception) ? Resources.NotEnoughSpaceOnDisk : Resources.FileDoesNotExists;
                this.tracing.Exception(exception);
                this.tracing.LeaveMethod(message);
                return message;
            }

            this.tracing.LeaveMethod(null);
            return null;
        }

        private string ReadFiles()
        {
            this.tracing.EnterMethod();

            try
            {
                // Progress runs over all supplements, both archive entries and disk copies.
                using (var progress = Progress.Start(0, fileSupplements.Count, Resources.ReadingFiles))
                {
                    foreach (var file in fileSupplements)
                    {
                        if (CancellationPending)
                        {
                            this.tracing.Debug("Cancellation pending");
                            this.tracing.LeaveMethod();
                            // An empty string is not null, so IsOperationSuccessful treats
                            // cancellation as a failure and reports it instead of finishing
                            // normally.
                            return string.Empty;
                        }

                        IPackage package = null;

                        var fileSupplement = file as ArchiveFileSupplement;
                        if (fileSupplement != null)
                        {
                            // Only archive supplements reach here, and their size is at most
                            // 100000 bytes, so copying the whole entry into memory is bounded.
                            using (var filestream = fileSupplement.File.OpenRead())
                            {
                                try
                                {
                                    using (var stream = new MemoryStream())
                                    {
                                        filestream.CopyTo(stream);
                                        // Rewinds so the package is opened from the start of the
                                        // copied data.
                                        stream.Position = 0;

                                        package = this.PackageManager.OpenPackage(stream);
                                    }
                                }
                                catch (IOException ex)
                                {
                                    // Only an IOException from reading the entry or opening the
                                    // package is caught here. The trace gets the exception
                                    // message, but the caller receives FileDoesNotExists; other
                                    // exceptions reach the outer catch.
                                    this.tracing.Exception(ex);
                                    this.tracing.LeaveMethod(ex.Message);
                                    return Resources.FileDoesNotExists;
                                }
                            }
                        }
                        else
                        {
                            // Disk copies made for large entries are opened by file; a supplement
                            // of neither type leaves package null.
                            var supplement = file as FileSupplement;
                            if (supplement != null)
                            {
                                package = this.PackageManager.OpenPackage(supplement.File);
                            }
                        }

                        // A null package leaves file.Package unset, yet the supplement stays in
                        // the list and its online identification is still read.
                        if (package != null)
                        {
                            file.Package = package;
                            // A package without a name or modules is kept in the list but marked
                            // not installable.
                            if (string.IsNullOrEmpty(package.Manifest.Name) || package.Modules.Count == 0)
                            {
                                file.Text = Resources.PackageFileInvalid;
                                file.InstallationState = new InstallationState {IsInstallable = false, Message = Resources.PackageFileInvalid};
                            }
                        }

                        // Get information about onlineIdentification
                        ReadOnlineIdentification(file);

                        progress.Increment();
                    }
                }
            }
            catch (Exception exception)
            {
                // Catches whatever the inner IOException handler does not, including failures of
                // OpenPackage for disk copies and of ReadOnlineIdentification.
                var message = ExceptionService.CheckOutOfMemoryExemption(exception) ? Resources.NotEnoughSpaceOnDisk : Resources.FileDoesNotExists;
                this.tracing.Exception(exception);
                this.tracing.LeaveMethod(message);
                return message;
            }

            this.tracing.LeaveMethod();
            return null;
        }
    }
}
