/*
 * Holds the steps shared by import preparers: an error list, a cancel flag, and the conflict rules
 * that decide which candidate files stay installable. A derived preparer fills a list of
 * FileSupplementBase entries, then calls PreBlockAmbiguities and ProcessConflicts on that list and
 * one PrepareImportResult. Each step skips entries that are already not installable. Rejected
 * entries get a non-installable InstallationState and a Text, and the result's skip counter rises
 * under a reason. ProcessConflicts runs its steps in this order: duplicate-version checks,
 * repository installation checks, the installable count, default texts, then ambiguity and
 * same-name warnings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Packages.Strategies;
using Lanrovel.SystemManagement.Utilities;
using Unity;

namespace Lanrovel.Implementations.Packages
{
    /// <summary>
    /// Subclasses implement DoPrepare and check CancellationPending between stages; the protected
    /// conflict steps here never check it themselves.
    /// </summary>
    internal abstract class ImportPreparerBase
    {
        #region Fields

        /// <summary>
        /// ImportPreparer always searches this pattern first and opens the files it matches as
        /// packages instead of importing them.
        /// </summary>
        protected const string PackagePattern = "*.lpk";

        private readonly ITracing tracing;
        /// <summary>
        /// Errors returns this same list, so callers see later additions and also the clearing done
        /// by ResetErrors.
        /// </summary>
        private readonly List<string> errorList = new List<string>();
        private IModuleRepository moduleRepository;

        #endregion

        #region Construction

        protected ImportPreparerBase ()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region IModuleRepository Member

        /// <summary>
        /// Resolved lazily: when no value was set, the getter calls SystemManager.InjectServices on
        /// this instance and then returns the field, which the [Dependency] setter may have filled.
        /// </summary>
        [Dependency]
        public IModuleRepository ModuleRepository
        {
            get
            {
                if (moduleRepository == null)
                {
                    SystemManager.InjectServices(this);
                }
                return moduleRepository;
            }
            set { moduleRepository = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only raises the flag; running stages see it at their next CancellationPending check. The
        /// setter is private and this is the only place it is set, so the flag stays true for the
        /// life of the instance.
        /// </summary>
        public void Cancel ()
        {
            tracing.EnterMethod();
            CancellationPending = true;
            tracing.LeaveMethod();
        }

        #endregion

        #region Properties

        public abstract void DoPrepare ();

        public IEnumerable<string> Errors
        {
            get { return errorList; }
        }

        protected bool CancellationPending { get; private set; }

        #endregion

        #region protected methods

        protected void AddError (string error)
        {
            errorList.Add(error);
        }

        protected void ResetErrors ()
        {
            errorList.Clear();
        }

        /// <summary>
        /// Strips the dot for use as a counter key: "*.lpk" gives ".lpk" from Path.GetExtension and
        /// then "lpk". A pattern with no extension gives an empty string.
        /// </summary>
        protected static string GetExtension (string pattern)
        {
            var extension = Path.GetExtension(pattern);
            return string.IsNullOrEmpty(extension) ? string.Empty : extension.Replace(".", string.Empty);
        }

        /// <summary>
        /// Entries without a package, or whose manifest has no install strategy, keep their
        /// OnlineIdentificationAttributes unchanged; otherwise the strategy derives the attributes
        /// from the package.
        /// </summary>
        protected static void ReadOnlineIdentification(FileSupplementBase fileSupplement)
        {
            if (fileSupplement.Package != null)
            {
                var installStrategy = PackageStrategyManager.GetStrategy(fileSupplement.Package.Manifest);
                if (installStrategy != null)
                {
                    fileSupplement.OnlineIdentificationAttributes = installStrategy.GetOnlineIdentificationAttributes(fileSupplement.Package);
                }
            }
        }

        /// <summary>
        /// Lets each install strategy reject ambiguous files before the repository installation
        /// check; ImportPreparer.DoPrepare calls this before ProcessConflicts.
        /// </summary>
        protected void PreBlockAmbiguities(IList<FileSupplementBase> fileSupplements, PrepareImportResult result)
        {
            // Groups candidate files by strategy so each strategy sees all of its files at once.
            // Grouping relies on the strategy's equality, which is by reference unless its type
            // overrides it.
            var strategyFileTuples = new Dictionary<IInstallPackageStrategy, IList<IImportFileSupplement>>();
            foreach (var fileSupplement in fileSupplements)
            {
                if (!fileSupplement.IsInstallable)
                {
                    continue;
                }

                var strategy = PackageStrategyManager.GetStrategy(fileSupplement.Package.Manifest);
                if (strategy == null || !strategy.SupportsBlockingAmbiguitiesBeforeInstallationCheck(
                    fileSupplement.Package.Manifest))
                {
                    continue;
                }

                if (!strategyFileTuples.ContainsKey(strategy))
                {
                    strategyFileTuples.Add(strategy, new List<IImportFileSupplement>());
                }
                strategyFileTuples[strategy].Add(fileSupplement);
            }

            // No strategy supports pre-blocking for any file, so no entry is changed.
            if (strategyFileTuples.Count == 0)
            {
                return;
            }

            foreach (var strategy in strategyFileTuples.Keys)
            {
                // The strategy returns a tuple, and only its second item, the files to block, is
                // used here.
                var blockedSupplements = strategy.BlockAmbiguitiesBeforeInstallationChecks(strategyFileTuples[strategy]).Item2;
                foreach (var supplement in blockedSupplements)
                {
                    // Entries of other IImportFileSupplement types are left alone, since only
                    // FileSupplementBase carries the state and text set below.
                    if (!(supplement is FileSupplementBase fileSupplementBase))
                    {
                        continue;
                    }

                    fileSupplementBase.InstallationState = new InstallationState
                    {
                        IsInstallable = false,
                        Message = Properties.Resources.PreBlockAmbiguitiesNonUniqueIdentificationAttributes
                    };
                    fileSupplementBase.Text = string.Format(Properties.Resources.PreBlockAmbiguitiesImportFilesWillBeIgnored,fileSupplementBase.OnlineIdentificationAttributes.GetAttributeText);
                    // The skip counter is keyed by the blocking message, so all pre-blocked files
                    // are counted under one reason.
                    result.IncrementSkippedFiles(fileSupplementBase.InstallationState.Message);

                }
            }
        }
        
        /// <summary>
        /// Ignores entries that are already not installable. Each other entry passes two checks in
        /// turn, identity against earlier files and then the repository state, and only entries
        /// passing both become candidates for the installable count.
        /// </summary>
        protected void ProcessConflicts (IList<FileSupplementBase> fileSupplements, PrepareImportResult result)
        {
            // processedFiles gets every entry that reached the checks, rejected ones included;
            // VerifyPackageIdentity passes over those that are no longer installable.
            var processedFiles = new List<FileSupplementBase>();
            var installableFiles = new List<FileSupplementBase>();
            foreach (var fileSupplement in fileSupplements)
            {
                if (!fileSupplement.IsInstallable)
                {
                    continue;
                }

                // The repository check runs only for files that survived the duplicate check, so a
                // duplicate is counted as skipped only once.
                var verifyPackage = VerifyPackageIdentity(processedFiles, fileSupplement, result);
                if (verifyPackage)
                {
                    verifyPackage = VerifyPackageInstallationState(fileSupplement, result);
                }
                if (verifyPackage)
                {
                    installableFiles.Add(fileSupplement);
                }
                processedFiles.Add(fileSupplement);
            }

            // A file accepted earlier may be rejected by a newer version found later, so the
            // count is taken only after all files are checked.
            foreach (var installableFile in installableFiles)
            {
                if (installableFile.IsInstallable)
                {
                    result.IncrementInstallablePackages();
                }
            }

            // Each file that is still installable and has no message gets the default found text
            // before the warning passes, which may replace it or add warnings.
            foreach (var fileSupplement in fileSupplements)
            {
                if (fileSupplement.IsInstallable && string.IsNullOrEmpty(fileSupplement.Text))
                {
                    fileSupplement.Text = PrepareImportResource.PackageFound.FormatInvariant(GetPackageDisplayName(fileSupplement.Package.Manifest));
                }
            }

            // Both passes only set texts, flags and warnings; neither changes an entry's
            // InstallationState.
            VerifyOnlineIdentificationAttributes(fileSupplements);
            VerifyPackageNames(fileSupplements);
        }

        /// <summary>
        ///     Verifies, if we already found a package with the PackageIdentity of this file.
        ///     If not, it returns true. <br />
        ///     If there is already a file with this identity, it compares the version. <br />
        ///     If we have a lower or same version, we can skip this package. <br />
        ///     If we have a newer version, we update the previous file file state and return true. <br />
        /// </summary>
        private bool VerifyPackageIdentity (IEnumerable<FileSupplementBase> processedFiles,FileSupplementBase fileSupplement, PrepareImportResult result)
        {
            // A file without a package has no identity to compare, so it passes;
            // VerifyPackageInstallationState then returns false for it.
            if (fileSupplement.Package == null)
            {
                return true;
            }

            foreach (var otherFile in processedFiles)
            {
                if (!otherFile.IsInstallable || otherFile.Package == null)
                {
                    continue;
                }
                // Only earlier installable files with an equal manifest Id are compared.
                if (!otherFile.Package.Manifest.Id.Equals(fileSupplement.Package.Manifest.Id))
                {
                    continue;
                }
                // An equal or lower version in the current file rejects it and ends the scan, so
                // the earlier file is kept.
                if (otherFile.Package.Manifest.Version == fileSupplement.Package.Manifest.Version)
                {
                    fileSupplement.InstallationState = new InstallationState { IsInstallable = false };
                    fileSupplement.Text = string.Format(CultureInfo.InvariantCulture,
                        PrepareImportResource.PackageAlreadyFoundInFile,
                        GetPackageDisplayName(fileSupplement.Package.Manifest), otherFile.PackageFullName);
                    result.IncrementSkippedFiles(PrepareImportResource.SkipReasonDuplicate);
                    return false;
                }
                if (otherFile.Package.Manifest.Version > fileSupplement.Package.Manifest.Version)
                {
                    fileSupplement.InstallationState = new InstallationState { IsInstallable = false };
                    fileSupplement.Text = string.Format(CultureInfo.InvariantCulture,
                        PrepareImportResource.PackageNewerVersionFoundInFile,
                        GetPackageDisplayName(fileSupplement.Package.Manifest), otherFile.Package.Manifest.Version, otherFile.PackageFullName);
                    result.IncrementSkippedFiles(PrepareImportResource.SkipReasonDuplicate);
                    return false;
                }
                // The current file is newer, so the earlier one is rejected and the scan goes on
                // to reject any other older match. Example with one Id: A 1.0, then B 2.0 rejects
                // A, then C 1.5 meets B and is rejected, so only B stays installable.
                otherFile.InstallationState = new InstallationState { IsInstallable = false };
                otherFile.Text = string.Format(CultureInfo.InvariantCulture,
                    PrepareImportResource.PackageNewerVersionFoundInFile,
                    GetPackageDisplayName(otherFile.Package.Manifest), fileSupplement.Package.Manifest.Version, fileSupplement.PackageFullName);
                result.IncrementSkippedFiles(PrepareImportResource.SkipReasonDuplicate);
            }
            // Reached when no earlier installable file shares the Id, or when every file that did
            // was older and has just been rejected.
            return true;
        }

        /// <summary>
        /// Asks the repository whether the package may be installed and stores that state on the
        /// entry whatever the answer. On a refusal, the message depends on how the repository
        /// matched an installed package. A refusal without an installed package keeps the existing
        /// text but is still counted as already installed.
        /// </summary>
        private bool VerifyPackageInstallationState(FileSupplementBase fileSupplement, PrepareImportResult result)
        {
            if (fileSupplement.Package is null)
            {
                return false;
            }

            var installationState = ModuleRepository.GetInstallationState(fileSupplement.Package);
            fileSupplement.InstallationState = installationState;
            if (!installationState.IsInstallable)
            {
                if (installationState.InstalledPackage != null)
                {
                    var packageManifest = fileSupplement.Package.Manifest;
                    // Same identity: an equal version gives the already-installed text, and any
                    // other version gives the text naming the installed version.
                    if (installationState.PackageCompareType == PackageCompareType.PackageIdentity)
                    {
                        if (packageManifest.Version == installationState.InstalledPackage.Version)
                        {
                            fileSupplement.Text = PrepareImportResource.PackageAlreadyInstalled.FormatInvariant(GetPackageDisplayName(packageManifest));
                        }
                        else
                        {
                            fileSupplement.Text = PrepareImportResource.PackageAlreadyInstalledNewerVersion.FormatInvariant(GetPackageDisplayName(packageManifest), installationState.InstalledPackage.Version);
                        }
                    }
                    else if (fileSupplement.InstallationState.PackageCompareType ==
                        PackageCompareType.OnlineIdentification)
                    {
                        fileSupplement.Text = PrepareImportResource.OnlineIdentificationAlreadyInstalled.FormatInvariant(GetPackageDisplayName(packageManifest), GetPackageDisplayName(installationState.InstalledPackage));
                    }
                }
                result.IncrementSkippedFiles(PrepareImportResource.SkipReasonAlreadyInstalled);
            }
            return fileSupplement.IsInstallable;
        }

        /// <summary>
        /// Entries without attributes are not grouped. When two or more installable entries share
        /// attributes, each is flagged ambiguous, its text is replaced and a warning carrying the
        /// group size is added; three matching files each get the warning formatted with 3.
        /// </summary>
        private void VerifyOnlineIdentificationAttributes(IList<FileSupplementBase> fileSupplements)
        {
            // Keys use the attribute type's own Equals and GetHashCode, so files count as
            // ambiguous only when their attributes compare equal.
            var onlineIdentifications = new Dictionary<IOnlineIdentificationAttributes, List<FileSupplementBase>>();
            foreach (var fileSupplement in fileSupplements)
            {
                if (!fileSupplement.IsInstallable || fileSupplement.OnlineIdentificationAttributes is null)
                {
                    continue;
                }

                List<FileSupplementBase> supplementCollection;
                if (!onlineIdentifications.ContainsKey(fileSupplement.OnlineIdentificationAttributes))
                {
                    supplementCollection = new List<FileSupplementBase>();
                    onlineIdentifications.Add(fileSupplement.OnlineIdentificationAttributes, supplementCollection);
                }
                else
                {
                    supplementCollection = onlineIdentifications[fileSupplement.OnlineIdentificationAttributes];
                }
                supplementCollection.Add(fileSupplement);
            }

            foreach (var onlineIdentificationAttribute in onlineIdentifications)
            {
                if (onlineIdentificationAttribute.Value.Count > 1)
                {
                    foreach (var fileSupplement in onlineIdentificationAttribute.Value)
                    {
                        fileSupplement.IsAmbiguous = true;
                        fileSupplement.Text = PrepareImportResource.OnlineIdentificationFoundInFile.FormatInvariant(GetPackageDisplayName(fileSupplement.Package.Manifest));
                        fileSupplement.AddWarning(PrepareImportResource.WarningAmbiguousPackage.FormatInvariant(onlineIdentificationAttribute.Value.Count));
                    }
                }
            }
        }

        /// <summary>
        /// Adds warnings without changing installability in two cases: a file whose content and
        /// display name match an installed package, and files in this import that share a display
        /// name.
        /// </summary>
        private void VerifyPackageNames(IList<FileSupplementBase> fileSupplements)
        {
            // package contents which don't consider a package name to be unique 
            // (and which shouldn't be warned about if installed or imported in parallel)
            var specialPackageContents = new List<string>
                                             {
                                                 "ApplicationTemplate",
                                                 "EncoderDescription",
                                                 "Firmware",
                                                 "Help",
                                                 "DeviceDescription",
                                                 "DeviceModuleDescription",
                                                 "MotorDescription",
                                                 "Libraries"
                                             };

            // check for installed packages
            var installedPackagesDictionary = ModuleRepository.GetInstalledPackagesDictionary(false);
            // Maps each installed content to the display names installed under it, so the
            // installed-package check only matches names within the same content.
            var installedPackageNames = new Dictionary<string, List<string>>();
            foreach (var installedPackageManifest in installedPackagesDictionary.PackageManifests)
            {
                if (!installedPackageNames.ContainsKey(installedPackageManifest.Content))
                {
                    installedPackageNames.Add(installedPackageManifest.Content, new List<string>());
                }
                installedPackageNames[installedPackageManifest.Content].Add(GetPackageDisplayName(installedPackageManifest));
            }

            // check for non-special packages
            var packageSameNames = new Dictionary<string, List<FileSupplementBase>>();
            foreach (var fileSupplement in fileSupplements)
            {
                if (!fileSupplement.IsInstallable || fileSupplement.Package == null)
                {
                    continue;
                }

                var manifest = fileSupplement.Package.Manifest;
                // Files with these contents skip both name checks; the list lookup is
                // case-sensitive.
                if (specialPackageContents.Contains(manifest.Content))
                {
                    continue;
                }
                var manifestDisplayName = GetPackageDisplayName(manifest);
                if (installedPackageNames.ContainsKey(manifest.Content) && installedPackageNames[manifest.Content].Contains(manifestDisplayName))
                {
                    if (string.IsNullOrEmpty(fileSupplement.Text))
                    {
                        fileSupplement.Text = PrepareImportResource.PackageSameNameFound.FormatInvariant(GetPackageDisplayName(manifest));
                    }
                    fileSupplement.AddWarning(PrepareImportResource.WarningPackageSameNameInstalled);
                    
                }
                // This grouping uses the display name alone and ordinal keys, so two files named
                // "X" warn each other even when their contents differ, while a single "X" gets no
                // warning.
                if (!packageSameNames.ContainsKey(manifestDisplayName))
                {
                    packageSameNames.Add(manifestDisplayName, new List<FileSupplementBase>());
                }
                packageSameNames[manifestDisplayName].Add(fileSupplement);
            }

            foreach (var packageSameName in packageSameNames)
            {
                if (packageSameName.Value.Count > 1)
                {
                    foreach (var fileSupplement in packageSameName.Value)
                    {
                        if (string.IsNullOrEmpty(fileSupplement.Text))
                        {
                            fileSupplement.Text = PrepareImportResource.PackageSameNameFound.FormatInvariant(GetPackageDisplayName(fileSupplement.Package.Manifest));
                        }
                        fileSupplement.AddWarning(PrepareImportResource.WarningPackageSameNameFound);
                    }
                }
            }
        }

        /// <summary>
        /// Every name shown and compared in this class comes from the repository, so name matching
        /// follows its display-name rules.
        /// </summary>
        private string GetPackageDisplayName(IPackageManifest packageManifest)
        {
            return ModuleRepository.GetDisplayName(packageManifest);
        }
        #endregion    
    }
}
