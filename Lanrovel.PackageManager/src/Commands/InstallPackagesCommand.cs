namespace Lanrovel.PackageManager.Commands
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Packages;
    using Lanrovel.PackageManager.Properties;
    using Lanrovel.Services.Packages;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Installs packages.
    /// </summary>
    internal class InstallPackagesCommand : IPackagesCommand
    {
        private readonly IModuleRepository moduleRepository;

        private readonly InstallSelection installSelection;

        private long downloadedBytes;

        private IProgress<ProgressBase> installProgress;

        private long totalBytesToDownload;

        private Exception currentError;

        /// <summary>
        /// Starts unset so the install loop blocks until the download-completed handler signals.
        /// </summary>
        private readonly AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallPackagesCommand"/> class.
        /// </summary>
        /// <param name="moduleRepository">The module repository.</param>
        /// <param name="installSelection">Package manifests, server/repository information, and maps package manifests to server addresses</param>
        public InstallPackagesCommand(
            IModuleRepository moduleRepository,
            InstallSelection installSelection)
        {
            this.moduleRepository = moduleRepository;
            this.installSelection = installSelection;
        }

        /// <summary>
        /// Gets a human readable name for this command. This should be something like
        /// <c>"Installing Packages"</c>.
        /// </summary>
        public string Name
        {
            get { return Resources.InstallingPackages; }
        }

        /// <summary>
        /// Gets a value indicating whether this command can be canceled.
        /// </summary>
        public bool CanBeCanceled => true;

        /// <summary>
        /// Performs the actual package installation.
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> that indicates that
        /// the running process is to be cancelled.</param>
        /// <param name="progress">The progress reporting interface. Can be null.</param>
        public async Task<ExecuteResult> Execute(
            CancellationToken cancellationToken,
            IProgress<ProgressBase> progress)
        {
            this.installProgress = progress;

            ExecuteResult result = new ExecuteResult();
            await Task.Run(() =>
            {
                // DoInstall builds its own result, so the one created before this task only stays
                // when the task never runs.
                result = this.DoInstall(cancellationToken);
            }, cancellationToken);

            return result;
        }

        /// <summary>Performs the actual installation.</summary>
        /// <param name="cancellationToken">A cancellation token that can be triggered to cancel the
        /// running operation.</param>
        private ExecuteResult DoInstall(CancellationToken cancellationToken)
        {
            IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
            // The handlers are attached for this run only and removed in the outer finally, so a
            // shared download manager never calls into a finished command.
            downloadManager.DownloadProgressChanged += this.downloadManager_DownloadProgressChanged;
            downloadManager.DownloadCompleted += this.downloadManager_DownloadCompleted;

            this.installProgress?.Report(new ProgressValue(
                0,
                Resources.StartInstallingPackages,
                this.installSelection.Packages.Count()));

            ExecuteResult result = new ExecuteResult();
            try
            {
                this.downloadedBytes = 0;
                this.totalBytesToDownload = this.GetTotalBytesToDownload();

                int packagesInstalled = 0;
                try
                {
                    foreach (IPackageManifest package in this.installSelection.Packages)
                    {
                        // Returning here still runs both finally blocks, so the dictionary file is
                        // updated and the handlers are removed.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            result.IsCancelled = true;
                            return result;
                        }

                        // Cleared for every package so an error from the previous download is not
                        // reported again.
                        this.currentError = null;

                        this.installProgress?.Report(new ProgressValue(Resources.InstallingPackage, package.Name));
                        downloadManager.DownloadPackage(this.installSelection.ServerRepositoryDictionary, package);
                        // Waits until the completed handler has installed or failed the package,
                        // which keeps downloads strictly one at a time; without a completed event
                        // the wait never ends.
                        WaitHandle.WaitAll(new WaitHandle[]
                        {
                            this.autoResetEvent,
                        });

                        // currentError is written on the download manager's thread and read here
                        // after the signal.
                        if (this.currentError != null)
                        {
                            this.installProgress?.Report(new ProgressMessage(
                                string.Format(CultureInfo.InvariantCulture, "{0}: {1}", package.Name, this.currentError.Message)));
                            result.HasError = true;
                        }
                        else
                        {
                            packagesInstalled++;
                        }

                        // Overwrite the current progress to the completed progress.
                        long packageSize = this.installSelection.ServerRepositoryDictionary.GetPackageFileInfo(package).Size + 250000;
                        this.downloadedBytes += packageSize;
                        // With 2 packages of 750000 bytes each, the total is 2000000, and after
                        // the first package 1000000 bytes gives 50 percent.
                        int progressValue = Convert.ToInt32(Math.Floor((double)this.downloadedBytes / this.totalBytesToDownload * 100));
                        this.installProgress?.Report(new ProgressValue(progressValue));
                    }

                    this.installProgress?.Report(new ProgressMessage(Resources.PackagesInstalled, packagesInstalled));

                    if (this.installProgress != null)
                    {
                        this.installProgress.Report(new ProgressValue(100, string.Empty));
                    }
                }
                finally
                {
                    // Runs even on cancel or error so the dictionary file matches the packages
                    // installed so far.
                    this.moduleRepository.UpdatePackageDictionaryFile();
                }

                return result;
            }
            finally
            {
                downloadManager.DownloadProgressChanged -= this.downloadManager_DownloadProgressChanged;
                downloadManager.DownloadCompleted -= this.downloadManager_DownloadCompleted;
            }
        }

        /// <summary>
        /// Calculates the remaining download size.
        /// </summary>
        /// <returns>The amount of data to download.</returns>
        private long GetTotalBytesToDownload()
        {
            long remainingDownloadSize = 0;
            foreach (IPackageManifest package in this.installSelection.Packages)
            {
                IPackageFileInfo packageFile = this.installSelection.ServerRepositoryDictionary.GetPackageFileInfo(package);
                // The same 250000 bytes must be added per package in DoInstall, or progress will
                // not end at 100.
                remainingDownloadSize += packageFile.Size + 250000; // include a buffer of 250KB for the download and installation
            }

            return remainingDownloadSize;
        }

        /// <summary>
        /// Occurs when the download manager's download progress changes.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Download event information.</param>
        private void downloadManager_DownloadProgressChanged(object sender, DownloadEventArgs e)
        {
            // Live progress adds the bytes of the current download to the finished packages; an
            // empty selection makes the total zero and this division meaningless.
            int progressValue = Convert.ToInt32(
                Math.Floor((double)(this.downloadedBytes + e.BytesReceived) / this.totalBytesToDownload * 100));

            this.installProgress?.Report(new ProgressValue(progressValue));
        }

        /// <summary>
        /// Occurs when the download manager has finished downloading a file.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Download event information.</param>
        private void downloadManager_DownloadCompleted(object sender, DownloadEventArgs e)
        {
            // The package is installed inside the event handler, so the waiting loop resumes only
            // after installation is done.
            if (e.Error == null)
            {
                // No error, install the package.
                try
                {
                    string errorMessage = this.moduleRepository.InstallPackage(
                        e.DownloadedFile, false, e.ServerAddress);
                    if (errorMessage != null)
                    {
                        this.currentError = new PackageManagementException(errorMessage);
                    }
                }
                catch (Exception exception)
                {
                    this.currentError = exception;
                }
            }
            else
            {
                this.currentError = e.Error;
            }

            // The downloaded file is deleted whether installation succeeded or not.
            try
            {
                if (e.DownloadedFile.Exists)
                {
                    e.DownloadedFile.Delete();
                }
            }
            finally
            {
                // Must run on every path, since the install loop waits on this signal with no timeout.
                this.autoResetEvent.Set();
            }
        }

        /// <summary>
        /// Releases the wait handle used to wait for downloads.
        /// </summary>
        public void Dispose()
        {
            // Closes the wait handle; any Execute call made after this fails when it waits on the
            // event.
            this.autoResetEvent.Close();
        }
    }
}
