/*
 * Creates, opens, saves and edits packages; each package is a zip archive holding module files
 * plus exactly one manifest entry. Opening wraps a disk file, or an in-memory copy of a stream, in
 * a ZipArchive, requires a single *.manifest entry and reads it; failures raise OpenPackageFailed.
 * Saving rewrites only the manifest when the package already lives in the target file; otherwise
 * it builds a new archive from the manifest's modules and swaps it into the package. Import,
 * containment checks and releases go to the first strategy from PackageStrategyManager that
 * accepts the file.
 */
namespace Lanrovel.Implementations.Packages
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Diagnostics;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Globalization;
    using global::System.IO;
    using global::System.Linq;

    using Xceed.FileSystem;
    using Xceed.Zip;

    using Lanrovel.Engineering;
    using Lanrovel.Implementations.Packages.Model;
    using Lanrovel.Implementations.Packages.Properties;
    using Lanrovel.Implementations.Packages.Services;
    using Lanrovel.Model.Packages;
    using Lanrovel.Services.Packages;
    using Lanrovel.Services.Packages.Strategies;
    using Lanrovel.SystemManagement.Utilities;

    using Attribute = Lanrovel.Engineering.ComponentAttribute;

    /// <summary>
    /// The package manager.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Attribute]
    internal class PackageManager : IPackageManager
    {
        /// <summary>
        /// Logger for this type, used for enter and leave traces and for logging exceptions that
        /// are swallowed while probing strategies.
        /// </summary>
        private readonly ITracing tracing = SystemManager.GetTracing(typeof(PackageManager));

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static PackageManager()
        {
            // Runs once before the first use of the type, so the zip library is licensed before
            // any archive is created or opened.
            Licenser.LicenseKey = "<xceed-license-key>";
        }

        public IPackage CreatePackage()
        {
            tracing.EnterService();
            // A new package lives in a MemoryFolder, so nothing touches disk until a SavePackage
            // overload writes it; CreatedAt records local time.
            return new Package
                       {
                           Archive = new MemoryFolder(),
                           Manifest =
                               {
                                   PackageHistory =
                                       {
                                           CreatedAt = DateTime.Now
                                       }
                               }
                       };
        }

        public IPackage CreatePackage(FileInfo packageFile)
        {
            tracing.EnterService();
            if (packageFile == null)
            {
                throw new ArgumentNullException("packageFile");
            }
            // The disk file is wrapped without checking that it exists and without reading any
            // manifest from it, so the package starts with a fresh manifest.
            var diskFile = new DiskFile(packageFile.FullName);

            return new Package
                       {
                           Archive = new ZipArchive(diskFile),
                           Manifest =
                               {
                                   PackageHistory =
                                       {
                                           CreatedAt = DateTime.Now
                                       }
                               }
                       };
        }

        public IPackage CreatePackage(Guid id, Version version)
        {
            tracing.EnterService();
            // Same as the parameterless overload, but the manifest carries the given id and
            // version, which later feed the release code and the version bump in Import.
            return new Package
                       {
                           Archive = new MemoryFolder(),
                           Manifest =
                               {
                                  Id = id,
                                  Version = version,
                                  PackageHistory =
                                      {
                                          CreatedAt = DateTime.Now
                                      }
                               }
                       };
        }

        public IPackage OpenPackage(FileInfo packageFile)
        {
            tracing.EnterService(packageFile);
            if (packageFile == null)
            {
                throw new ArgumentNullException("packageFile");
            }
            var fileName = string.Empty;
            try
            {
                // Reading FullName can throw PathTooLongException; it is turned into an
                // ArgumentException that names only the short file name.
                fileName = packageFile.FullName;
            }
            catch (PathTooLongException)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Resources.FilePathTooLong, packageFile.Name));
            }

            if (!packageFile.Exists)
            {
                // Checked before the archive is opened, so a missing file fails with an exception
                // here rather than through OpenPackageFailed.
                throw new ArgumentException(Resources.FileDoesNotExists);
            }

            var file = new DiskFile(fileName);
            // Returns null when the file is not a zip archive or does not hold a single manifest;
            // OpenPackageFailed has already been raised in that case.
            var package = this.OpenPackage(file);

            tracing.LeaveService(package);
            return package;
        }

        public IPackage OpenPackage(Stream stream)
        {
            tracing.EnterService(stream);
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // Create a memory copy of the xpe object. This will resolve all possible
            // file access exceptions.
            var persistentFile = new StreamFile(stream);

            var memoryFile = new MemoryFile();
            // Copying into a MemoryFile with overwrite gives the package its own copy, so the
            // archive is opened on the copy rather than on the caller's stream.
            persistentFile.CopyTo(memoryFile, true);

            // Open the package file.
            var package = this.OpenPackage(memoryFile);
            tracing.LeaveService(package);
            return package;
        }

        public event EventHandler<PackageErrorEventArgs> OpenPackageFailed;

        public FileInfo SavePackage(IPackage package)
        {
            tracing.EnterService(package);
            if (package == null)
            {
                return null;
            }

            // Only packages whose archive is a zip with a host file can be saved in place;
            // packages in a memory folder make this overload return null.
            var archive = package.Archive as ZipArchive;

            if (archive != null && archive.ZipFile != null)
            {
                var parentFolder = archive.ZipFile.ParentFolder;
                // Saves to the same folder and name with useSubdirectory false, so the target
                // equals the host file and only the manifest is rewritten.
                return this.SavePackage(package, new DirectoryInfo(parentFolder.FullName), archive.ZipFile.Name, false);
            }

            return null;
        }

        public FileInfo SavePackage(IPackage package, DirectoryInfo packageFolder)
        {
            tracing.EnterService(package, packageFolder);
            if (package == null)
            {
                return null;
            }

            // The file name is the sanitized manifest name plus .lpk; for example, manifest name
            // Demo:1 gives Demo_1.lpk.
            var fileName = string.Format(CultureSettings.RegionalSettings, "{0}{1}", PackageHelper.CreateValidFileName(package.Manifest.Name), this.PackageFileExtension);
            tracing.LeaveService();
            return this.SavePackage(package, packageFolder, fileName, true);
        }

        public FileInfo SavePackage(IPackage package, DirectoryInfo packageFolder, string fileName)
        {
            tracing.EnterService(package, packageFolder, fileName);
            tracing.LeaveService();
            return this.SavePackage(package, packageFolder, fileName, true);
        }

        public FileInfo SavePackage(IPackage package, DirectoryInfo packageFolder, string fileName, bool useSubdirectory)
        {
            tracing.EnterService(package, packageFolder, fileName, useSubdirectory);
            if (packageFolder == null)
            {
                // A null folder is an error even though a null package only returns null.
                throw new ArgumentNullException("packageFolder");
            }

            if (package == null)
            {
                tracing.LeaveService();
                return null;
            }

            // With useSubdirectory the target folder is packageFolder combined with the manifest's
            // Content, and it is created below when it is missing.
            var directory = useSubdirectory ? packageFolder.Combine(package.Manifest.Content) : packageFolder;

            if (!directory.Exists)
            {
                directory.Create();
            }

            // The name is sanitized again even when the previous overload already did so; a
            // caller-given name such as a/b.lpk becomes a_b.lpk.
            var packageFileName = PackageHelper.CreateValidFileName(fileName);
            var file = directory.AddFileName(packageFileName);

            tracing.Debug("Saving package file: {0}", file.FullName);
            DiskFile diskFile;

            // Only an attached handler can stop the save of an existing file; without one the file
            // is overwritten or updated with no notice.
            if (file.Exists && this.PackageFileExists != null)
            {
                var eventArgs = new SavePackageEventArgs(file, package);
                this.PackageFileExists(this, eventArgs);
                // A cancelled save returns the existing file unchanged and leaves UpdatedAt
                // untouched.
                if (eventArgs.Cancel)
                {
                    tracing.Debug("Cancel save");
                    tracing.LeaveService(file);
                    return file;
                }
            }

            // update the last updated at time
            package.Manifest.PackageHistory.UpdatedAt = DateTime.Now;
            diskFile = new DiskFile(file.FullName);

            // Paths are compared case-insensitively; the in-place branch runs only when the
            // package's host is the very disk file being saved, for example after an earlier save
            // to the same path.
            if (package.Archive.HostFile is DiskFile &&
                string.Compare(diskFile.FullName, package.Archive.HostFile.FullName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                this.tracing.Debug("Update existing package file");

                // only the metadata of the manifest must be recreated.
                this.SaveManifestFile(package, package.Archive.HostFile.Name, package.Archive as ZipArchive);
            }
            else
            {
                this.tracing.Debug("Create new package file");

                // Create new package file.
                if (diskFile.Exists)
                {
                    // A different existing file at the target is deleted first, so the new archive
                    // starts empty.
                    diskFile.Delete();
                }

                diskFile.Create();

                var newZipArchive = new ZipArchive(diskFile);

                // Only modules listed in the manifest are copied, by name, and a module missing
                // from the old archive is skipped by the null-conditional. Other entries of the
                // old archive, including its manifest, are not carried over.
                foreach (var packageModule in package.Modules)
                {
                    package.Archive.GetFile(packageModule.Name)?.CopyTo(newZipArchive, true);
                }

                // The new archive has no manifest yet, so SaveManifestFile names it after the
                // package file; for example, Demo.lpk gives Demo.lpk.manifest.
                this.SaveManifestFile(package, packageFileName, newZipArchive);

                package.Archive = newZipArchive;
            }

            // After the archive swap above, later saves to the same path take the in-place branch;
            // Refresh updates the cached state of the FileInfo, such as Exists and Length, before
            // it is returned.
            file.Refresh();
            tracing.LeaveService(file);
            return file;
        }

        public void RemoveModule(IPackage package, IPackageModule packageModule)
        {
            tracing.EnterService(package, packageModule);
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (packageModule == null)
            {
                throw new ArgumentNullException("packageModule");
            }

            if (package.Archive == null)
            {
                // the package must always have an archive, because the manifest contains the content (eg. tests)
                var file = new MemoryFile();
                package.Archive = new ZipArchive(file);
            }

            // The module is looked up by its manifest name, and the entry is deleted only if
            // present while the manifest entry is removed either way. Neither change is written to
            // a disk file until the package is saved.
            var fileItem = package.Archive.GetFile(packageModule.Name);

            // Prevent UnauthorizedAccessException, if file to delete is read-only
            if (fileItem.Exists)
            {
                fileItem.Delete();
            }

            package.Manifest.RemoveModule(packageModule);

            tracing.LeaveService();
        }

        public IImportResult Import(IPackage package, FileInfo importInfo)
        {
            tracing.EnterService();
            // All Import overloads pass into the five-argument overload, with false and null for
            // the parts they omit.
            var result = this.Import(package, importInfo, false, null, null);
            tracing.LeaveService(result);
            return result;
        }

        public IImportResult Import(IPackage package, FileInfo importInfo, IImportModuleStrategy strategy)
        {
            tracing.EnterService();
            var result = this.Import(package, importInfo, false, strategy, null);
            tracing.LeaveService(result);
            return result;
        }

        public IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport)
        {
            tracing.EnterService();
            var result = this.Import(package, importInfo, forceImport, null, null);
            tracing.LeaveService(result);
            return result;
        }

        public IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport, IImportModuleStrategy strategy)
        {
            tracing.EnterService();
            var result = this.Import(package, importInfo, forceImport, strategy, null);
            tracing.LeaveService(result);
            return result;
        }

        public IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport, IImportModuleStrategy strategy, ModuleImportArgs args)
        {
            tracing.EnterService();
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (strategy == null)
            {
                // Without a given strategy, the first registered non-development strategy that
                // supports the file is used.
                strategy = this.GetImportStrategy(importInfo);
            }

            if (strategy == null)
            {
                // A file that no strategy supports yields a Fail result rather than an exception.
                return new ImportResultObject(importInfo, package, ImportResult.Fail, Resources.PackageCreationFailedNoImporter);
            }

            // Recorded before the import because the strategy adds modules; a package that was
            // empty at the start keeps whatever version the import leaves.
            var isEmptyPackage = package.Modules.Count == 0;

            // Save the version for this package before the import starts
            var manifestVersion = package.Manifest.Version;

            // The arguments are set on the shared strategy instance just before Import, so they
            // apply to this call and remain on the instance afterwards.
            strategy.Arguments = args;
            var result = strategy.Import(package, importInfo, forceImport);

            if (result.Result == ImportResult.Fail)
            {
                // A failure is rewrapped with this file and package, and only the strategy's error
                // message is kept.
                return new ImportResultObject(importInfo, package, ImportResult.Fail, result.ErrorMessage);
            }

            if (!isEmptyPackage && result.Result == ImportResult.Success &&
                manifestVersion == package.Manifest.Version)
            {
                // version has not been upgraded, so we do it
                package.Manifest.Version = new Version(package.Manifest.Version.Major, package.Manifest.Version.Minor + 1);
            }

            // Any result other than Success leaves UpdatedAt unchanged, and the version bump above
            // also requires Success.
            if (result.Result == ImportResult.Success && package.Manifest.PackageHistory != null)
            {
                package.Manifest.PackageHistory.UpdatedAt = DateTime.Now;
            }

            tracing.LeaveService(package);
            // On success the strategy's own result object is returned, not a new
            // ImportResultObject.
            return result;
        }

        public bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo)
        {
            return this.ContainsModule(packageManifest, moduleInfo, null);
        }

        public bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo, IImportModuleStrategy importModuleStrategy)
        {
            tracing.EnterService();
            if (importModuleStrategy == null)
            {
                // Uses the same lookup as Import; a file that no strategy supports is reported as
                // not contained.
                importModuleStrategy = this.GetImportStrategy(moduleInfo);
            }

            if (importModuleStrategy == null)
            {
                return false;
            }

            // The strategy decides what counts as contained, so the answer depends on the file
            // type of moduleInfo.
            var result = importModuleStrategy.ContainsModule(packageManifest, moduleInfo);

            tracing.LeaveService(result);
            return result;
        }

        public FileInfo ExtractModule(IPackage package, IPackageModule packageModule, DirectoryInfo destinationFolder)
        {
            tracing.EnterService(package, packageModule, destinationFolder);
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (destinationFolder == null)
            {
                throw new ArgumentNullException("destinationFolder");
            }

            // The cast requires the concrete Package type, and other IPackage implementations
            // throw InvalidCastException here.
            var archive = ((Package)package).Archive;

            // Extract the module file
            FileInfo result = null;
            // A null module is allowed; it returns null without touching the destination.
            if (packageModule != null)
            {
                var fileItem = archive.GetFile(packageModule.Name);
                var diskFolder = new DiskFolder(destinationFolder.FullName);
                // A file of the same name in the destination is overwritten, and the returned
                // FileInfo points at the copy.
                result = new FileInfo(fileItem.CopyTo(diskFolder, true).FullName);
            }

            tracing.LeaveService(result);
            return result;
        }

        public IEnumerable<IImportModuleStrategy> GetImportStrategies(bool publicOnly)
        {
            var result = new List<IImportModuleStrategy>();
            foreach (var strategy in PackageStrategyManager.GetStrategies<IImportModuleStrategy>())
            {
                // Development strategies are never returned here; only DevelopmentImportStrategies
                // exposes them.
                if (strategy is IDevelopmentImportStrategy)
                {
                    continue;
                }

                // With publicOnly false, every non-development strategy is returned, public or
                // not.
                if (!publicOnly || strategy.IsPublic)
                {
                    result.Add(strategy);
                }
            }

            return result;
        }

        public IPackageModule AddModule(IPackage package, FileInfo fileInfo, Version version)
        {
            tracing.EnterService(package, fileInfo, version);
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            if (fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }

            if (package.Archive == null)
            {
                var file = new MemoryFile();
                package.Archive = new ZipArchive(file);
            }

            // The file is copied into the archive with overwrite, so adding a file whose name
            // already exists in the archive replaces its content.
            var diskFile = new DiskFile(fileInfo.FullName);

            // Copy the file to the zip archive.
            var fileItem = diskFile.CopyTo(package.Archive, true);

            // Clear the file attributes
            if (fileItem.HasAttributes)
            {
                // Attributes carried over from disk, such as read-only, are reset to Normal on the
                // archive entry.
                fileItem.Attributes = FileAttributes.Normal;
            }

            // Add the file item to the manifest.
            var packageModule = new PackageModule
                                    {
                                        Name = fileItem.Name,
                                        Version = version
                                    };
            package.Manifest.AddModule(packageModule);

            // Save the updated manifest.
            if (package.Archive.HostFile is DiskFile)
            {
                // Only archives hosted on disk get their manifest updated immediately; memory
                // archives receive it when the package is saved.
                this.SaveManifestFile(package, package.Archive.HostFile.Name, package.Archive as ZipArchive);
            }

            tracing.LeaveService(packageModule);
            return packageModule;
        }

        public IImportModuleStrategy GetImportStrategy(FileInfo importInfo)
        {
            foreach (var strategy in this.GetImportStrategies(false))
            {
                try
                {
                    // Strategies are asked in registration order and the first that accepts wins;
                    // a strategy that throws is logged and treated as not supporting the file.
                    if (strategy.IsSupported(importInfo))
                    {
                        return strategy;
                    }
                }
                catch (Exception exception)
                {
                    tracing.Exception(exception);
                }
            }

            return null;
        }

        public string GetPackageFileNameProposal(FileInfo moduleFile)
        {
            var strategy = this.GetImportStrategy(moduleFile);
            if (strategy != null)
            {
                return strategy.GetPackageFileNameProposal(moduleFile);
            }

            // Without a matching strategy, the module file's own name is proposed.
            return moduleFile.Name;
        }

        public string PackageFileExtension
        {
            // The extension that the two-argument SavePackage appends to the sanitized manifest
            // name.
            get { return ".lpk"; }
        }

        public IHashValue CalculateHash(FileInfo packageFile)
        {
            var hashValue = new HashValue();
            hashValue.Compute(packageFile);
            return hashValue;
        }

        public bool IsInternalPackage(IPackageManifest packageManifest)
        {
            // Exact, case-sensitive comparison of Content; a null manifest is never internal.
            return packageManifest != null && packageManifest.Content == "PackagesAttributes";
        }

        public void ReleasePackage(IPackage package)
        {
            // The release code is stored in the manifest and persists only once the package is
            // saved; IsReleased recomputes the code and compares it.
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            package.Manifest.ReleaseCode = CalculateReleaseCode(package.Manifest);
        }

        public bool IsReleased(IPackageManifest packageManifest)
        {
            // A manifest counts as released only while its Id and Version still produce the stored
            // code, so any version change, such as the bump in Import, makes it unreleased.
            return packageManifest != null && packageManifest.ReleaseCode == CalculateReleaseCode(packageManifest);
        }

        public ReadOnlyCollection<IDevelopmentImportStrategy> DevelopmentImportStrategies
        {
            get
            {
                var developmentStrategies = new List<IDevelopmentImportStrategy>();
                // Walks the same strategy list as GetImportStrategies and keeps exactly the
                // strategies that GetImportStrategies skips.
                foreach (var strategy in PackageStrategyManager.GetStrategies<IImportModuleStrategy>())
                {
                    var devStrategy = strategy as IDevelopmentImportStrategy;
                    if (devStrategy != null)
                    {
                        developmentStrategies.Add(devStrategy);
                    }
                }

                return new ReadOnlyCollection<IDevelopmentImportStrategy>(developmentStrategies);
            }
        }

        public IEnumerable<string> ImportableFileExtensions
        {
            get
            {
                var fileExtensions = new List<string>();
                var strategies = this.GetImportStrategies(true);
                foreach (var strategy in strategies)
                {
                    // Only existing strategies have a file pattern, COM based strategies not!
                    if (string.IsNullOrEmpty(strategy.ImportFilePattern))
                    {
                        continue;
                    }

                    // For example, the pattern *.xml gives .xml and then xml; a pattern without an
                    // extension gives an empty entry, and each extension is listed once.
                    var postFix = Path.GetExtension(strategy.ImportFilePattern);
                    if (!string.IsNullOrEmpty(postFix))
                    {
                        postFix = postFix.Replace(".", string.Empty);
                    }

                    if (!fileExtensions.Contains(postFix))
                    {
                        fileExtensions.Add(postFix);
                    }
                }

                return fileExtensions;
            }
        }

        public string ConvertToString(IPackageManifest packageManifest)
        {
            // Any argument that is not the concrete PackageManifest, including null, is rejected
            // with ArgumentNullException.
            if (!(packageManifest is PackageManifest))
            {
                throw new ArgumentNullException("packageManifest");
            }

            var stream = new MemoryStream();
            packageManifest.Write(stream);
            // The position must be rewound after writing; otherwise the reader starts at the end
            // and returns an empty string.
            stream.Position = 0;
            var sr = new StreamReader(stream);
            // The reader detects the encoding from a byte order mark and otherwise reads UTF-8.
            return sr.ReadToEnd();
        }

        public IPackageManifest ConvertFromString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }

            var stream = new MemoryStream();
            var sw = new StreamWriter(stream);
            sw.Write(value);
            // Flush pushes the writer's buffered characters into the stream; without it the
            // manifest reader would see fewer bytes or none.
            sw.Flush();
            stream.Position = 0;

            try
            {
                var packageManifest = new PackageManifest();
                packageManifest.Read(stream);
                return packageManifest;
            }
            catch (Exception exception)
            {
                // Any parse failure, whatever its type, surfaces as FormatException with the
                // original exception as the inner exception.
                throw new FormatException("The string representing a package manifest has not the correct format", exception);
            }
            finally
            {
                // Closing the writer also closes the memory stream, after Read has finished with
                // it.
                sw.Close();
            }
        }

        public ReleaseResult ReleasePackage(FileInfo releaseConfigurationFile, FileInfo packageFile)
        {
            IReleasePackageStrategy strategy = null;
            // The first release strategy that supports the configuration file is used; with none,
            // an unsuccessful ReleaseResult is returned instead of an exception.
            foreach (var strategyItem in PackageStrategyManager.GetStrategies<IReleasePackageStrategy>())
            {
                if (strategyItem.IsSupported(releaseConfigurationFile))
                {
                    strategy = strategyItem;
                    break;
                }
            }

            if (strategy != null)
            {
                return strategy.Release(releaseConfigurationFile, packageFile);
            }

            return new ReleaseResult(false);
        }

        public event EventHandler<SavePackageEventArgs> PackageFileExists;

        public string CalculateContentHash(FileInfo packageFile)
        {
            if (packageFile == null)
            {
                throw new ArgumentNullException("packageFile");
            }

            if (!packageFile.Exists)
            {
                throw new FileNotFoundException(packageFile.FullName + " not found");
            }

            // The file is opened read-only, and the method returns null when Open yields null.
            return LanrovelPackage.LPK.Open(packageFile, FileAccess.Read)?.CalculateContentHash();
        }

        private Package OpenPackage(AbstractFile file)
        {
            ZipArchive packageArchive;
            try
            {
                // Any exception from the zip constructor means the data is not a valid archive; it
                // is reported through the event and null is returned.
                packageArchive = new ZipArchive(file);
            }
            catch
            {
                this.OnOpenpackageFailed(Resources.PackageFileInvalid, file.Name);
                return null;
            }

            // read the manifest file
            var manifestFile = this.GetManifestFile(packageArchive);
            // Zero manifests and more than one manifest both count as an invalid package.
            if (manifestFile == null)
            {
                this.OnOpenpackageFailed(Resources.PackageFileInvalid, file.Name);
                return null;
            }

            var package = new Package
                              {
                                  Archive = packageArchive
                              };

            var manifest = package.Manifest;
            using (var stream = manifestFile.OpenRead(FileShare.Read))
            {
                try
                {
                    manifest.Read(stream);
                }
                catch (Exception exception)
                {
                    this.tracing.Exception(exception);
                    this.OnOpenpackageFailed(Resources.PackageFileInvalid, file.Name);
                    // Here the package is still returned, with the manifest as far as it was read,
                    // so a caller can get a non-null package after OpenPackageFailed has been
                    // raised.
                    return package;
                }

                stream.Close();
            }

            return package;
        }

        private static int CalculateReleaseCode(IPackageManifest packageManifest)
        {
            // The code is the absolute sum of both hash codes; for example, hash codes 10 and -25
            // give 15. Math.Abs throws OverflowException for int.MinValue.
            return Math.Abs(packageManifest.Id.GetHashCode() + packageManifest.Version.GetHashCode());
        }

        private AbstractFile GetManifestFile(ZipArchive packageArchive)
        {
            this.tracing.EnterMethod(packageArchive);

            // read the manifest file
            var manifestSearchPattern = string.Format(CultureInfo.InvariantCulture, "*{0}", ".manifest");
            var manifestFiles = packageArchive.GetFiles(false, manifestSearchPattern);
            // Exactly one entry must match *.manifest; with several there is no way to choose one,
            // so the archive is rejected.
            if (manifestFiles.Length != 1)
            {
                return null;
            }

            this.tracing.LeaveMethod(manifestFiles[0]);
            return manifestFiles[0];
        }

        private void OnOpenpackageFailed(string message, string fileName)
        {
            // Without subscribers the failure passes with no notice, and only the return value
            // tells the caller.
            this.OpenPackageFailed?.Invoke(this, new PackageErrorEventArgs(message, fileName));
        }

        private void SaveManifestFile(IPackage package, string fileName, ZipArchive zipArchive)
        {
            this.tracing.EnterMethod(package, fileName, zipArchive);

            string manifestFileName;
            var manifestFiles = zipArchive.GetFiles(false, "*.manifest");
            // An existing single manifest keeps its name, so a save overwrites it rather than
            // adding a second entry that would make GetManifestFile reject the package.
            if (manifestFiles.Length == 1)
            {
                manifestFileName = manifestFiles[0].Name;
            }
            else
            {
                // Otherwise the name is the given file name plus .manifest, for example
                // Demo.lpk.manifest.
                manifestFileName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", fileName, ".manifest");
            }

            // Always recreate the manifest data.
            var stream = zipArchive.CreateFile(manifestFileName, true).OpenWrite(true);
            package.Manifest.Write(stream);
            stream.Close();

            this.tracing.LeaveMethod();
        }
    }
}
