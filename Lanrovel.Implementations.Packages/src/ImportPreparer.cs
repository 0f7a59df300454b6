/*
 * Scans an import directory for package files and for files that registered import strategies can
 * turn into packages, and builds one FileSupplement per hit. Each entry is then classed as
 * installable or skipped. DoPrepare drives the run: SearchImportFiles fills fileSupplements,
 * ReadFiles opens or imports each file and reads its online identification, and the base class
 * then blocks ambiguities and resolves conflicts. The stages record counts in the shared
 * PrepareImportResult and check the cancel flag between items. The result, with its files and a
 * canceled flag, goes to the completion callback even when the run stopped early.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;
using Lanrovel.SystemManagement.Utilities.ProgressManagement;
using Unity;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// One instance prepares one import directory; result and fileSupplements are rebuilt at the
    /// start of each DoPrepare call.
    /// </summary>
    internal class ImportPreparer : ImportPreparerBase
    {
        #region Fields

        private readonly DirectoryInfo importDirectory;
        private readonly bool includeSubFolders;
        /// <summary>
        /// Receives the finished result; DoPrepare calls it while still holding the lock on
        /// fileSupplements.
        /// </summary>
        private readonly Action<IPrepareImportResult> onCompleteAction;

        private readonly List<FileSupplementBase> fileSupplements = new List<FileSupplementBase>();
        private PrepareImportResult result;

        private readonly ITracing tracing;
        private IPackageManager packageManager;

        #endregion

        #region Construction

        public ImportPreparer (DirectoryInfo importDirectory, bool includeSubFolders, Action<IPrepareImportResult> onCompleteAction)
        {
            this.importDirectory = importDirectory;
            this.includeSubFolders = includeSubFolders;
            this.onCompleteAction = onCompleteAction;

            tracing = SystemManager.GetTracing (this);
        }

        #endregion

        #region IPackageManager Members

        /// <summary>
        /// Resolved lazily: when no value was set, the getter calls SystemManager.InjectServices on
        /// this instance and then returns the field, which the [Dependency] setter may have filled.
        /// </summary>
        [Dependency]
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
            set { packageManager = value; }
        }

        #endregion

        #region Methods

        public override void DoPrepare ()
        {
            tracing.EnterMethod();

            // The lock stops two DoPrepare calls on one instance from clearing and filling the
            // shared list and result at the same time.
            lock (fileSupplements)
            {
                result = new PrepareImportResult();
                fileSupplements.Clear();
                ResetErrors();

                SearchImportFiles();
                // Each later stage runs only if no cancel has arrived, but the partial result is
                // still completed and delivered below.
                if (!CancellationPending)
                {
                    ReadFiles();
                }
                if (!CancellationPending)
                {
                    PreBlockAmbiguities(fileSupplements, result);
                }
                if (!CancellationPending)
                {
                    ProcessConflicts(fileSupplements, result);
                }

                result.SetFiles(fileSupplements);
                result.Canceled = CancellationPending;
                // A PackageDictionaryView.xml in the import directory takes precedence; otherwise
                // the repository's own file is used.
                var packageDictionaryFile = importDirectory.AddFileName("PackageDictionaryView.xml");
                if (!packageDictionaryFile.Exists)
                {
                    packageDictionaryFile = ModuleRepository.PackageDictionaryViewFile;
                }
                result.PackageDictionaryViewFile = packageDictionaryFile;
                onCompleteAction(result);
            }
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Progress runs from 0 to patterns × 100, one hundred steps per pattern, and the marquee
        /// is shown while the directory search blocks.
        /// </summary>
        private void SearchImportFiles ()
        {
            tracing.EnterMethod();

            var filePatterns = GetStrategyFilePatterns();
            var progressCount = 0;
            var processedFiles = 0;

            using (var progress = Progress.Start(0, filePatterns.Count * 100, Properties.Resources.SearchingFiles))
            {
                foreach (var filePattern in filePatterns)
                {
                    if (CancellationPending)
                    {
                        tracing.Debug("Cancellation pending");
                        tracing.LeaveMethod();
                        return;
                    }

                    var files = new List<FileInfo>();
                    try
                    {
                        progress.Marquee = true;
                        var searchOption = includeSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                        files.AddRange(importDirectory.GetFiles(filePattern, searchOption));
                    }
                    catch (DirectoryNotFoundException)
                    {
                        AddError(Properties.Resources.ImportDirectoryNotFound);
                        // A missing directory would make every later pattern fail too, so the loop
                        // stops here; other errors skip only this pattern. In both cases the
                        // finally block turns the marquee off.
                        break;
                    }
                    catch (Exception e)
                    {
                        AddError(string.Format(CultureInfo.InvariantCulture, Properties.Resources.SearchPackagesError, e.Message));
                        continue;
                    }
                    finally
                    {
                        progress.Marquee = false;
                    }

                    // Reset per pattern, because the progress fraction below is measured within
                    // the current pattern's files.
                    processedFiles = 0;
                    foreach (var file in files)
                    {
                        // Files found by the package pattern are opened as packages in ReadFiles;
                        // files from strategy patterns are imported instead.
                        var isPackageFile = filePattern == PackagePattern;
                        fileSupplements.Add(new FileSupplement(file, isPackageFile));
                        processedFiles++;

                        // With three patterns the range is 0 to 300. At the second pattern
                        // (progressCount 1), after 5 of 10 files, the value is 100 + 50 = 150.
                        progress.Value = progressCount * 100
                                         + Convert.ToInt32((double) processedFiles / files.Count * 100);
                        // Counted per extension taken from the pattern, so "*.lpk" hits count
                        // under "lpk".
                        result.IncrementProcessedFiles(GetExtension(filePattern));
                    }
                    progressCount++;
                    progress.Value = progressCount * 100;
                }
            }
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Walks every entry the search produced. Package files are opened and other files are
        /// imported through a strategy; in both cases online identification is then read from the
        /// resulting package.
        /// </summary>
        private void ReadFiles ()
        {
            tracing.EnterMethod();

            using (var progress = Progress.Start(0, fileSupplements.Count, Properties.Resources.ReadingFiles))
            {
                foreach (var fileSupplement in fileSupplements)
                {
                    if (CancellationPending)
                    {
                        tracing.Debug("Cancellation pending");
                        tracing.LeaveMethod();
                        return;
                    }

                    // SearchImportFiles adds only FileSupplement entries, so this cast succeeds
                    // for all of them.
                    var supplement = fileSupplement as FileSupplement;
                    if (supplement != null)
                    {
                        if (supplement.IsPackageFile)
                        {
                            var package = PackageManager.OpenPackage(supplement.File);
                            supplement.Package = package;
                            // An opened package counts as valid only if it has a manifest name and
                            // at least one module; otherwise the entry is marked not installable.
                            // The package stays attached, so online identification is still read
                            // for it when it is not null.
                            if (package == null || string.IsNullOrEmpty(package.Manifest.Name)
                                || package.Modules.Count == 0)
                            {
                                supplement.Text = Properties.Resources.PackageFileInvalid;
                                supplement.InstallationState = new InstallationState
                                {
                                    IsInstallable = false,
                                    Message = Properties.Resources.PackageFileInvalid
                                };
                            }
                        }
                        else
                        {
                            DoImport(supplement);
                        }
                        ReadOnlineIdentification(supplement);
                        progress.Increment();
                    }
                }
            }
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Creates an empty package with a new Guid and version 1.0 and has the package manager
        /// import the file into it. Any failure detaches the package and counts the file as skipped
        /// with the invalid reason.
        /// </summary>
        private void DoImport (FileSupplement fileSupplement)
        {
            IPackage package;
            IImportResult importResult;
            try
            {
                package = PackageManager.CreatePackage(Guid.NewGuid(), new Version(1, 0));
                importResult = PackageManager.Import(package, fileSupplement.File);
            }
            catch (Exception e)
            {
                // Passing the exception itself to the format puts its full ToString text, stack
                // trace included, into the message.
                fileSupplement.Text = string.Format(CultureInfo.InvariantCulture, Properties.Resources.UnexpectedErrorPackageImport, fileSupplement.File.Name, e);
                fileSupplement.Package = null;
                result.IncrementSkippedFiles(PrepareImportResource.SkipReasonInvalid);
                return;
            }

            // A Failed result arrives without an exception, so it needs its own check; any other
            // result keeps the package.
            if (importResult.Result == ImportResult.Failed)
            {
                fileSupplement.Text = importResult.ErrorMessage;
                fileSupplement.Package = null;
                result.IncrementSkippedFiles(PrepareImportResource.SkipReasonInvalid);
            }
            else
            {
                fileSupplement.Package = package;
            }
        }

        /// <summary>
        /// Returns the package pattern first, then each non-empty strategy pattern not already
        /// listed. A strategy pattern equal to "*.lpk" is therefore not searched twice, and its
        /// files are opened as packages.
        /// </summary>
        private IList<string> GetStrategyFilePatterns ()
        {
            var packageStrategies = PackageManager.GetImportStrategies(true);

            var filePatterns = new List<string> { PackagePattern };
            foreach (var packageStrategy in packageStrategies)
            {
                if (CancellationPending)
                {
                    return filePatterns; // not complete pattern list; will be checked elsewhere
                }

                var strategyPattern = packageStrategy.ImportFilePattern;
                if (!string.IsNullOrEmpty(strategyPattern) && !filePatterns.Contains(strategyPattern))
                {
                    filePatterns.Add(strategyPattern);
                }
            }

            return filePatterns;
        }

        #endregion
    }
}
