namespace Lanrovel.PackageManager.Commands
{
    using Lanrovel.Model.Packages;
    using Lanrovel.PackageManager.Properties;
    using Lanrovel.Services.Packages;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Import packages from a ZIP file.
    /// </summary>
    internal class ImportPackagesCommand : IPackagesCommand
    {
        private readonly IModuleRepository moduleRepository;

        private readonly ImportSelection importSelection;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportPackagesCommand"/> class.
        /// </summary>
        /// <param name="moduleRepository">The module repository.</param>
        /// <param name="importSelection">Package manifests, maps package manifests to paths of packages
        /// and a package dictionary view in case of ZIP.</param>
        public ImportPackagesCommand(IModuleRepository moduleRepository, ImportSelection importSelection)
        {
            this.moduleRepository = moduleRepository;
            this.importSelection = importSelection;
        }

        /// <summary>
        /// Gets a human readable name for this command. This should be something like
        /// <c>"Installing Packages"</c>.
        /// </summary>
        public string Name
        {
            get { return Resources.ImportingPackages; }
        }

        /// <summary>
        /// Gets a value indicating whether this command can be canceled.
        /// </summary>
        public bool CanBeCanceled => true;

        /// <summary>
        /// This method performs the actual package ZIP import..
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> that indicates that
        /// the running process is to be cancelled.</param>
        /// <param name="progress">The progress reporting interface. Can be null.</param>
        /// <returns>Returns false if the command execution failed.</returns>
        public async Task<ExecuteResult> Execute(
            CancellationToken cancellationToken,
            IProgress<ProgressBase> progress)
        {
            ExecuteResult result = new ExecuteResult();
            // The import runs on a pool thread; a token cancelled before the start makes the await
            // throw.
            await Task.Run(
                    () =>
            {
                try
                {
                    // Design note: This method does not care about what kind of
                    // package file or package source it installs from. It just
                    // calls methods from the module repository.
                    // Installation from package files is basically a reconfiguration
                    // of things that the PackageDownloader does for installing packages
                    // from packages servers.
                    int packagesDone = 0;
                    int packagesInstalled = 0;
                    // With an empty selection no percentage is computed because the loop body
                    // never runs, so the division by zero is not reached.
                    int totalPackages = this.importSelection.Packages.Count();

                    progress?.Report(new ProgressMessage(Resources.ImportingPackages, totalPackages));

                    foreach (IPackage package in this.importSelection.Packages)
                    {
                        // Cancellation is checked only between packages, so a package already
                        // being installed always finishes.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            progress?.Report(new ProgressMessage(Resources.ImportCancelled));
                            result.IsCancelled = true;
                            break;
                        }

                        // The percentage before a package shows the share already done, for
                        // example package 3 of 4 starts at 50.
                        progress?.Report(new ProgressValue(Convert.ToInt32((packagesDone * 100.0) / totalPackages), package.Manifest.Name));

                        try
                        {
                            // A package with no entry in the ZIP gets an empty location instead of
                            // null.
                            string locationInZipFile = this.importSelection.GetPackageFileName(package.Manifest);
                            // A non-null string returned by InstallPackage means that package
                            // failed; the loop still goes on to the next package.
                            string error = this.moduleRepository.InstallPackage(package, false, locationInZipFile ?? string.Empty);

                            // The done count rises even when installation returns an error, so
                            // progress still advances for failed packages.
                            packagesDone++;
                            progress?.Report(new ProgressValue(Convert.ToInt32((packagesDone * 100.0) / totalPackages)));

                            if (error != null)
                            {
                                progress?.Report(new ProgressMessage(error));
                                result.HasError = true;
                            }
                            else
                            {
                                packagesInstalled++;
                            }
                        }
                        catch (Exception installException)
                        {
                            // An exception from one package is reported and marks the result as
                            // failed, but the loop goes on with the remaining packages.
                            progress?.Report(new ProgressMessage(
                                string.Format(
                                    CultureInfo.InvariantCulture,
                                    Resources.ErrorInstallingPackage,
                                    package.Manifest.Name,
                                    installException)));
                            result.HasError = true;
                        }
                    }

                    // The dictionary view is installed even after a cancel or package errors, but
                    // not when an exception leaves the try block.
                    if (this.importSelection.PackageDictionaryViewFile != null &&
                        this.importSelection.PackageDictionaryViewFile.Exists)
                    {
                        this.moduleRepository.InstallPackageDictionaryView(this.importSelection.PackageDictionaryViewFile);
                    }

                    progress?.Report(new ProgressMessage(Resources.PackagesImported, packagesInstalled));

                    if (progress != null)
                    {
                        progress.Report(new ProgressValue(100, string.Empty));
                    }
                }
                finally
                {
                    // The package dictionary file is always updated, even when the import throws,
                    // so it matches the packages installed so far.
                    this.moduleRepository.UpdatePackageDictionaryFile();
                }
            }, cancellationToken);

            return result;
        }
    }
}
