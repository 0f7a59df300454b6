#region Using Directives

using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Packages.Strategies;
using Lanrovel.SystemManagement.Utilities;
using SelleVik.Mdxf;
using LanrovelDocumentPackage;
using DorsaVo;
using Unity;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Xceed.FileSystem;
using Xceed.Zip;



#endregion

namespace Lanrovel.Implementations.Packages
{
   /// <summary>
   /// Implementation of IModuleRepository.
   /// </summary>
   [Component]
   internal class ModuleRepository : IModuleRepository, IComponent, IDisposable
   {
      #region Member Variables

      private static ITracing tracing;
      private DirectoryInfo testGlobalInstallationFolder;
      private readonly PackageDictionaryWatcher packageDictionaryWatcher;

      private ImportPreparerBase importPreparer;
      private Thread importPrepareThread;

      private const string ZipExportTempDirectory = "PackageExport";

      #endregion

      #region Constructor/Destructor
      /// <summary>
      /// Initializes a new instance of the <see cref="ModuleRepository"/> class.
      /// </summary>
      public ModuleRepository()
      {
         // Static field: each new instance replaces the tracing shared by all instances.
         tracing = SystemManager.GetTracing(this);

         // The watcher is created before dependency injection. It uses PackageManager only when
         // the public dictionary is first built, so StartUp must have run by then.
         this.packageDictionaryWatcher = new PackageDictionaryWatcher(this) { DictionaryFile = GlobalInstallationFolder.AddFileName("packages.dictionary") };
      }

      #endregion

      #region Dependencies
      /// <summary>
      /// Gets or sets the PackageManager.
      /// </summary>
      /// <value>
      /// The PackageManager.
      /// </value>
      [Dependency]
      public IPackageManager PackageManager { get; set; }

      /// <summary>
      /// Gets or sets the PackageRestrictions.
      /// </summary>
      /// <value>
      /// The PackageRestrictions.
      /// </value>
      [Dependency]
      public IPackagesRestrictions PackagesRestrictions { get; set; }

      /// <summary>
      /// Gets or sets the IRepositoryView.
      /// </summary>
      /// <value>
      /// The IRepositoryView.
      /// </value>
      [Dependency]
      public IRepositoryView RepositoryView { get; set; }

      /// <summary>
      /// Gets or sets the module repository server service.
      /// </summary>
      /// <value>
      /// The module repository server.
      /// </value>
      [Dependency]
      public IModuleRepositoryServer ModuleRepositoryServer { get; set; }

      #endregion

      #region IModuleRepository implementation
      /// <summary>
      /// Gets the installed packages dictionary.
      /// </summary>
      /// <value>
      /// The dictionary.
      /// </value>
      public IPackageDictionary InstalledPackagesDictionary => this.packageDictionaryWatcher.PublicPackageDictionary;

      /// <summary>
      /// Gets the installed packages dictionary.
      /// </summary>
      /// <value>
      /// The dictionary.
      /// </value>
      public IPackageDictionary GetInstalledPackagesDictionary(bool allPackages)
      {
         // false gives the copy without internal packages; true gives every installed package.
         return !allPackages ? this.packageDictionaryWatcher.PublicPackageDictionary : this.packageDictionaryWatcher.PackageDictionary;
      }

      /// <summary>
      /// Gets the manifest of the installable packages.
      /// </summary>
      /// <param name="dictionary">The dictionary to look for.</param>
      /// <returns>List of packages.</returns>
      public Engineering.IReadOnlyCollection<IPackageManifest> GetInstallablePackages(IPackageDictionary dictionary)
      {
         // A null dictionary yields an empty collection, not an exception.
         return dictionary != null ? new ReadOnlyCollection<IPackageManifest>(dictionary.PackageManifests.Where(IsPackageInstallable).ToList()) : new ReadOnlyCollection<IPackageManifest>(new IPackageManifest[0]);
      }

      /// <summary>
      /// Gets the installable packages.
      /// </summary>
      /// <param name="packages">The packages.</param>
      /// <returns></returns>
      public Engineering.IReadOnlyCollection<IPackage> GetInstallablePackages(IEnumerable<IPackage> packages)
      {
         // Throws on null packages, unlike the dictionary overload.
         return new ReadOnlyCollection<IPackage>(packages.Where(package => IsPackageInstallable(package.Manifest)).ToList());
      }

      /// <summary>
      /// Occurs when installed packages list has been changed.
      /// </summary>
      public event EventHandler InstalledPackagesChanged;

      /// <summary>
      /// Occurs before package installing.
      /// </summary>
      public event EventHandler<PackageInstallEventArgs> InstallingPackage;

      /// <summary>
      /// Determines if the specified packageManifest can be installed.
      /// Package can be installed if the PackageStrategyManager has strategy for this purpose.
      /// </summary>
      /// <param name="packageManifest">The package manifest.</param>
      /// <returns>
      /// true if installation is possible; otherwise, false.
      /// </returns>
      public bool CanInstall(IPackageManifest packageManifest)
      {
         // Installable means a strategy exists for the manifest; restrictions and versions are
         // checked in IsPackageInstallable.
         return PackageStrategyManager.GetStrategy(packageManifest) != null;
      }

      /// <summary>
      /// Installs the package.
      /// </summary>
      /// <param name="packageFile">The package to install.</param>
      /// <param name="installationSource">The installation source.</param>
      /// <returns>
      /// TRUE if package module OR package description was successfully activated/installed, otherwise FALSE.
      /// </returns>
      public string InstallPackage(FileInfo packageFile, string installationSource)
      {
         tracing.EnterService(packageFile);
         string ret = InstallPackage(packageFile, true, installationSource);
         tracing.LeaveService();
         return ret;
      }

      /// <summary>
      /// Installs the package.
      /// </summary>
      /// <param name="packageFile">The package to install.</param>
      /// <param name="updatePackageDictionaryFile">if set to <c>true</c> the package dictionary file will be updated.</param>
      /// <param name="installationSource">The installation source.</param>
      /// <returns>
      /// TRUE if package module OR package description was successfully activated/installed, otherwise FALSE.
      /// </returns>
      public string InstallPackage(FileInfo packageFile, bool updatePackageDictionaryFile, string installationSource)
      {
         tracing.EnterService(packageFile, updatePackageDictionaryFile);
         if (packageFile == null)
         {
            throw new ArgumentNullException(nameof(packageFile));
         }
         var package = PackageManager.OpenPackage(packageFile);
         if (package == null)
         {
            tracing.Error(@"Package file is not in a correct format and can not be opened.");
            return $"{Resources.PackageFileInvalid}: {packageFile.Name}";
         }
         string ret = InstallPackage(package, updatePackageDictionaryFile, installationSource);
         tracing.LeaveService(ret);
         return ret;
      }

      /// <summary>
      /// Installs the package.
      /// </summary>
      /// <param name="package">The package to install.</param>
      /// <param name="installationSource">The installation source.</param>
      /// <returns>
      /// TRUE if package module OR package description was successfully activated/installed, otherwise FALSE.
      /// </returns>
      public string InstallPackage(IPackage package, string installationSource)
      {
         tracing.EnterService(package);
         string ret = InstallPackage(package, true, installationSource);
         tracing.LeaveService(ret);
         return ret;
      }

      /// <summary>
      /// Installs the package.
      /// </summary>
      /// <param name="package">The package to install.</param>
      /// <param name="updatePackageDictionaryFile">if set to <c>true</c> the package dictionary file will be updated.</param>
      /// <param name="installationSource">The installation source.</param>
      /// <returns>
      /// TRUE if package module OR package description was successfully activated/installed, otherwise FALSE.
      /// </returns>
      public string InstallPackage(IPackage package, bool updatePackageDictionaryFile, string installationSource)
      {
         // Order of checks: subscribers may cancel, then a strategy must exist, then for an
         // installed package the server lock and version are checked. Only after that are the old
         // versions removed and the new modules installed. Returns null on success and an error
         // text otherwise.
         tracing.EnterService(package, updatePackageDictionaryFile);
         if (package == null)
         {
            throw new ArgumentNullException(nameof(package));
         }
         var args = new PackageInstallEventArgs(package.Manifest);
         OnInstallingPackage(args);
         // A cancelling handler's message becomes the result; it may be null, which callers read
         // as success.
         if (args.Cancel)
         {
            tracing.LeaveService(args.Message);
            return args.Message;
         }

         IInstallPackageStrategy strategy = PackageStrategyManager.GetStrategy(package.Manifest);
         if (strategy == null)
         {
            tracing.LeaveService(Resources.StrategyNotExists);
            return Resources.StrategyNotExists;
         }

         IPackageDictionary dictionaryAllPackages = GetInstalledPackagesDictionary(true);

         // Uses the IPackage overload, so the strategy's own state is merged in as well.
         InstallationState installationState = GetInstallationState(package);
         var toUninstall = new List<IPackageManifest>();
         if (installationState.IsInstalled)
         {
            // Updating an installed package is refused while a client is registered with the
            // server. If the server check fails, it is traced and the update goes on.
            if (ModuleRepositoryServer != null)
            {
               // check if the package may be updated/uninstalled
               try
               {
                  if (ModuleRepositoryServer.IsClientRegistered())
                  {
                     tracing.LeaveService(Resources.PackageUpdateLocked);
                     return Resources.PackageUpdateLocked;
                  }
               }
               catch (Exception ex)
               {
                  tracing.Exception(ex);
               }
            }

            // Reached when the installed version is the same or newer, or the strategy refuses.
            if (!installationState.IsInstallable)
            {
               tracing.LeaveService(installationState.Message);
               return installationState.Message;
            }
            // search for installed packages so we can remove them later
            foreach (IPackageManifest packageManifest in GetInstalledPackagesDictionary(true).PackageManifests)
            {
               if (packageManifest.Id.Equals(package.Manifest.Id))
               {
                  toUninstall.Add(packageManifest);
               }
            }
         }

         // remove package(s) from dictionary
         foreach (IPackageManifest packageIdentification in toUninstall)
         {
            // The old modules are removed before the new ones are installed. If a later module
            // install fails, the old version is already gone.
            RemovePackage(dictionaryAllPackages, packageIdentification);
         }

         // Sum of the installed module file lengths in bytes. For example, modules of 1200 and 800
         // bytes give 2000. A module whose size cannot be read counts as 0.
         long packageSize = 0;
         // install the modules
         foreach (IPackageModule module in package.Manifest.Modules)
         {
            try
            {
               FileInfo installedModuleFile = strategy.InstallModule(package, module, GlobalInstallationFolder);
               try
               {
                  if (installedModuleFile != null
                      && installedModuleFile.Exists)
                  {
                     packageSize += installedModuleFile.Length;
                  }
               }
               catch (Exception e)
               {
                  tracing.Exception("Calculating module size failed", e);
               }
            }
            catch
            {
               // Returns at the first failing module. Modules installed before it stay on disk, no
               // entry is added, and the file is not written.
               return string.Format(CultureSettings.RegionalSettings,
                                                                Resources.ErrorInstallingModule, module.Name);
            }
         }
         // update the dictionary
         package.Manifest.SetInstallationInfo(DateTime.Now, installationSource, packageSize);
         // Added only in memory. With updatePackageDictionaryFile false the caller must call
         // UpdatePackageDictionaryFile, which also raises InstalledPackagesChanged.
         this.packageDictionaryWatcher.AddPackage(package.Manifest);

         if (updatePackageDictionaryFile)
         {
            UpdatePackageDictionaryFile();
         }
         tracing.LeaveService();
         return null;
      }

      /// <summary>
      /// Removes the packages, asynchronously.
      /// </summary>
      /// <param name="packages">The packages.</param>
      public void RemovePackages(IEnumerable<IPackageManifest> packages)
      {
         tracing.EnterService(packages);
         Remove(packages, null);
         tracing.LeaveService();
      }

      /// <summary>
      /// Removes the packages, asynchronously.
      /// </summary>
      /// <param name="packages">The packages.</param>
      /// <param name="progress">The progress.</param>
      public async Task RemovePackagesAsync(IEnumerable<IPackageManifest> packages, IProgress<ProgressBase> progress)
      {
         tracing.EnterService(packages);

         // Runs on a worker thread. InstalledPackagesChanged is then raised on that thread.
         await Task.Run(() => Remove(packages, progress));

         tracing.LeaveService();
      }

      private void Remove(IEnumerable<IPackageManifest> packages, IProgress<ProgressBase> progress)
      {
         // A null sequence does nothing and reports nothing.
         if (packages != null)
         {
            // Materialised once, so a lazy sequence is enumerated only a single time.
            IPackageManifest[] packageList = packages as IPackageManifest[] ?? packages.ToArray();
            progress?.Report(new ProgressMessage(Resources.DeletingPackages, packageList.Length));

            int packageCount = packageList.Count();
            int count = 0;

            IPackageDictionary dictionaryAllPackages = GetInstalledPackagesDictionary(true);

            var changed = false;
            foreach (IPackageManifest package in packageList)
            {
               // Manifests that are not installed are skipped and do not count toward the
               // progress.
               if (dictionaryAllPackages.ContainsPackage(package))
               {
                  RemovePackage(dictionaryAllPackages, package);
                  count++;
                  // Percent of the requested list that has been removed so far. For example,
                  // removing 2 of 4 gives 100.0 / 4 * 2 = 50. If some requested packages are
                  // missing, the value stays below 100 until the final report.
                  progress?.Report(new ProgressValue(Convert.ToInt32(100.0 / packageCount * count)));
                  changed = true;
               }
            }

            // The file is written and the event raised only if at least one package was removed.
            if (changed)
            {
               WritePackageDictionary();
               progress?.Report(new ProgressValue(100));
               progress?.Report(new ProgressMessage(Resources.PackagesDeleted, count));
            }
         }
      }

      /// <summary>
      /// Removes the package.
      /// </summary>
      /// <param name="package">The package.</param>
      public void RemovePackage(IPackageManifest package)
      {
         RemovePackages(new List<IPackageManifest> { package });
      }

      /// <summary>
      /// Removes the package. If the package is required by another one, the package can not be removed.
      /// </summary>
      /// <param name="packageId">The package id.</param>
      public void RemovePackage(Guid packageId)
      {
         tracing.EnterService(packageId);
         IPackageDictionary dictionaryAllPackages = GetInstalledPackagesDictionary(true);

         IList<IPackageManifest> toRemove = new List<IPackageManifest>();
         foreach (IPackageManifest pm in dictionaryAllPackages.PackageManifests)
         {
            if (pm.Id.Equals(packageId))
            {
               toRemove.Add(pm);
            }
         }
         RemovePackages(toRemove);
         tracing.LeaveService();
      }

      /// <summary>
      /// Gets the global installation folder.
      /// </summary>
      /// <value>
      /// The installation folder.
      /// </value>
      public DirectoryInfo GlobalInstallationFolder
      {
         get
         {
            if (this.testGlobalInstallationFolder != null)
            {
               return this.testGlobalInstallationFolder;
            }
            // The folder is created on first access. A folder set through
            // SetGlobalInstallationFolder is returned as it stands and is not created.
            var globalInstallationFolder = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), OEMSettings.CompanyNameKey));

            if (!globalInstallationFolder.Exists)
            {
               globalInstallationFolder.Create();
            }
            return globalInstallationFolder;
         }
      }

      /// <summary>
      /// Gets the installation folder.
      /// </summary>
      /// <param name="contentType">Type of the content.</param>
      /// <returns>Installation folder</returns>
      public DirectoryInfo GetInstallationFolder(string contentType)
      {
         return GlobalInstallationFolder.Combine(contentType);
      }

      /// <summary>
      /// Gets the module file.
      /// </summary>
      /// <param name="package">The package.</param>
      /// <param name="moduleName">Name of the module.</param>
      /// <returns></returns>
      public FileInfo GetModuleFile(IPackageManifest package, string moduleName)
      {
         // Returns null when the package is not installed, when no module has a matching name
         // (compared case-insensitively), or when there is no strategy.
         if (!GetInstalledPackagesDictionary(true).ContainsPackage(package))
         {
            return null;
         }
         IPackageManifest installedPackage = GetInstalledPackagesDictionary(true).GetPackage(package);
         foreach (IPackageModule module in installedPackage.Modules)
         {
            if (string.Compare(module.Name, moduleName, StringComparison.OrdinalIgnoreCase) == 0)
            {
               IInstallPackageStrategy strategy = PackageStrategyManager.GetStrategy(installedPackage);
               if (strategy != null)
               {
                  return strategy.GetModuleFile(installedPackage, module, GlobalInstallationFolder);
               }
            }
         }
         return null;
      }

      /// <summary>
      /// Prepares the package export.
      /// </summary>
      /// <param name="dictionary">The dictionary.</param>
      /// <param name="packages">The packages.</param>
      /// <returns></returns>
      public IPackageExportList PrepareZipPackageExport(IPackageDictionary dictionary, IEnumerable <IPackageManifest> packages)
      {
         if (dictionary == null)
         {
            throw new ArgumentNullException(nameof(dictionary));
         }
         if (packages == null)
         {
            throw new ArgumentNullException(nameof(packages));
         }
         string tempDir = SystemManager.TemporaryDirectory.Combine(ZipExportTempDirectory).FullName;

         // Files left in this folder by a previous export are deleted with it.
         if (Directory.Exists(tempDir))
         {
            Directory.Delete(tempDir, true);
         }

         DirectoryInfo di = Directory.CreateDirectory(tempDir);
         IPackageExportList createPackages = new PackageExportList
         {
            TemporaryExportDictionary = di
         };
         // Resolved from SystemManager, not from the injected RepositoryView property.
         IRepositoryView repositoryView = SystemManager.GetService<IRepositoryView>();
         IPackageDictionaryView view = PackageDictionaryViewFile.Exists
                                          ? repositoryView.LoadView(PackageDictionaryViewFile)
                                          : repositoryView.CreateView();
         // The view is given the whole dictionary, not only the exported packages.
         repositoryView.SetPackageDictionary(view, dictionary.PackageManifests);

         Dictionary<string, List<string>> newFileNames = new Dictionary<string, List<string>>();

         foreach (IPackageManifest packageManifest in packages)
         {
            // The name is "Name (Version).lpk", made file-name safe.
            string newFileName = $"{packageManifest.Name} ({packageManifest.Version}){".lpk"}";
            newFileName = PackageHelper.CreateValidFileName(newFileName);

            DirectoryInfo destinationDirectory = di.Combine(packageManifest.Content);
            if (!newFileNames.ContainsKey(destinationDirectory.FullName))
            {
               newFileNames.Add(destinationDirectory.FullName, new List<string>());
            }

            List<string> newFileNamesInDirectory = newFileNames[destinationDirectory.FullName];
            int n = 1;
            // Makes names unique per folder by appending ~n to the stem. For example, a second "A
            // (1.0).lpk" becomes "A (1.0)~1.lpk". The loop runs on the new name, so a later clash
            // gives "A (1.0)~1~2.lpk".
            while (newFileNamesInDirectory.Contains(newFileName))
            {
               newFileName = $"{Path.GetFileNameWithoutExtension(newFileName)}~{n}{Path.GetExtension(newFileName)}";
               n++;
            }
            newFileNamesInDirectory.Add(newFileName);
            createPackages.Add(packageManifest, destinationDirectory.AddFileName(newFileName));
         }
         return createPackages;
      }
      /// <summary>
      /// Prepares the package export.
      /// </summary>
      /// <param name="dictionary">The dictionary.</param>
      /// <param name="packages">The packages.</param>
      /// <param name="destination">The destination.</param>
      /// <param name="exportFormat">The export format.</param>
      /// <returns></returns>
      /// <exception cref="System.ArgumentNullException">
      /// dictionary
      /// or
      /// packages
      /// or
      /// destination
      /// </exception>
      public IPackageExportList PreparePackageExport(IPackageDictionary dictionary, IEnumerable<IPackageManifest> packages, DirectoryInfo destination, ExportFormat exportFormat)
      {
         if (dictionary == null)
         {
            throw new ArgumentNullException(nameof(dictionary));
         }
         if (packages == null)
         {
            throw new ArgumentNullException(nameof(packages));
         }
         if (destination == null)
         {
            throw new ArgumentNullException(nameof(destination));
         }

         DirectoryInfo rootPackageFolder = destination.Combine(Resources.Packages);

         PackageExportList createPackages = new PackageExportList
                                            {
                                                ExportFormat = exportFormat
                                            };

         IRepositoryView repositoryView = SystemManager.GetService<IRepositoryView>();
         IPackageDictionaryView view = PackageDictionaryViewFile.Exists
                                          ? repositoryView.LoadView(PackageDictionaryViewFile)
                                          : repositoryView.CreateView();
         repositoryView.SetPackageDictionary(view, dictionary.PackageManifests);

         Dictionary<string, List<string>> newFileNames = new Dictionary<string, List<string>>();

         foreach (IPackageManifest packageManifest in packages)
         {
            // The MDXF format uses the .mdxf extension; every other format uses .lpk.
            string fileExtension = exportFormat == ExportFormat.MotorDataExchangeFile ? ".mdxf" : ".lpk";
            string newFileName = $"{packageManifest.Name} ({packageManifest.Version}){fileExtension}";
            newFileName = PackageHelper.CreateValidFileName(newFileName);

            DirectoryInfo directory = rootPackageFolder;
            foreach (IViewNode node in view.GetViewNodesPath(packageManifest))
            {
               directory = directory.Combine(PackageHelper.CreateValidFileName(node.Name));
            }
            if (!newFileNames.ContainsKey(directory.FullName))
            {
               newFileNames.Add(directory.FullName, new List<string>());
            }

            List<string> newFileNamesInDirectory = newFileNames[directory.FullName];
            int n = 1;
            while (newFileNamesInDirectory.Contains(newFileName))
            {
               newFileName = $"{Path.GetFileNameWithoutExtension(newFileName)}~{n}{Path.GetExtension(newFileName)}";
               n++;
            }
            newFileNamesInDirectory.Add(newFileName);
            createPackages.Add(packageManifest, directory.AddFileName(newFileName));
         }
         return createPackages;
      }

      /// <summary>
      /// Finishes the zip export.
      /// </summary>
      /// <param name="destinationFile">The destination file.</param>
      /// <param name="isCancelled">if set to <c>true</c> the preparation was cancelled.</param>
      /// <param name="exportList">The export list.</param>
      public void FinishZipExport(FileInfo destinationFile, bool isCancelled, IPackageExportList exportList)
      {
         if (exportList == null)
         {
            throw new ArgumentNullException(nameof(exportList));
         }

         FileInfo sampleFile = null;
         // First() throws on an empty list, so at least one package is required.
         IPackageManifest package = exportList.Packages.First();
         if (package != null)
         {
            sampleFile = exportList.GetPackageFileInfo(package);
         }

         DirectoryInfo parentDirectory = new DirectoryInfo(sampleFile.Directory.Parent.FullName);
         string tempDir = parentDirectory.FullName;
         if (!isCancelled)
         {
            // The destination is only required when the export was not cancelled.
            if (destinationFile == null)
            {
               throw new ArgumentNullException(nameof(destinationFile));
            }
            string target = Path.Combine(tempDir, PackageDictionaryViewFile.Name);
            if (PackageDictionaryViewFile.Exists)
            {
               // CopyTo without overwrite throws if a view file is already in the folder.
               PackageDictionaryViewFile.CopyTo(target);
            }

            AbstractFile destFile = new DiskFile(Path.Combine(destinationFile.FullName));
            if (destFile.Exists)
            {
               // Deleted first so the archive is built fresh rather than added to an old zip.
               destFile.Delete();
            }
            ZipArchive destZip = new ZipArchive(destFile);
            // The batch update writes the archive once when the block ends.
            using (new AutoBatchUpdate(destZip))
            {
               AbstractFolder sourceFolder = new DiskFolder(tempDir);
               try
               {
                  sourceFolder.CopyFilesTo(destZip, true, true);
               }
               catch (IOException)
               {
                  // On an I/O failure the partial zip is deleted before the exception is passed
                  // on.
                  if (File.Exists(destinationFile.FullName))
                  {
                     File.Delete(destinationFile.FullName);
                  }
                  throw;
               }
               finally
               {
                  if (Directory.Exists(tempDir))
                  {
                     // we force the deletion of the folder
                     Directory.Delete(tempDir, true);
                  }
                  // Delete all package files
                  FileInfo[] packageFiles = parentDirectory.Parent.GetFiles("*.manifest");
                  if (packageFiles != null)
                  {
                     foreach (FileInfo file in packageFiles)
                     {
                        file.Delete();
                     }
                  }
               }
            }
         }
         else
         {
            if (Directory.Exists(tempDir))
            {
               // we force the deletion of the folder
               Directory.Delete(tempDir, true);
            }

            // Delete all package files
            FileInfo[] packageFiles = parentDirectory.Parent.GetFiles("*.manifest");
            if (packageFiles != null)
            {
               foreach (FileInfo file in packageFiles)
               {
                  file.Delete();
               }
            }
         }
      }

      /// <summary>
      /// Exports the package.
      /// </summary>
      /// <param name="packageManifest">The package manifest.</param>
      /// <param name="packageFile">The package file.</param>
      /// <param name="dictionaryView">The dictionary view.</param>
      public void ExportZipPackage(IPackageManifest packageManifest, FileInfo packageFile, IPackageDictionaryView dictionaryView)
      {
         try
         {
            if (packageManifest == null)
            {
               throw new ArgumentNullException(nameof(packageManifest));
            }
            if (packageFile == null)
            {
               throw new ArgumentNullException(nameof(packageFile));
            }
            if (packageFile.Exists)
            {
               // Clears read-only so Delete does not fail on a read-only target.
               packageFile.Attributes = FileAttributes.Normal;
               packageFile.Delete();
            }

            DirectoryInfo tempDir = SystemManager.TemporaryDirectory;

            IPackageManifest manifest = CreatePackageManifest(packageManifest, dictionaryView);

            List<string> files = new List<string>();

            string packageName = PackageHelper.CreateValidFileName(packageManifest.Name);

            FileInfo manifestFile = tempDir.AddFileName($"{packageName}.manifest");
            manifest.Write(manifestFile);
            files.Add(manifestFile.FullName);

            foreach (IPackageModule module in packageManifest.Modules)
            {
               FileInfo file = GetModuleFile(packageManifest, module.Name);
               if (file != null)
               {
                  files.Add(file.FullName);
               }
            }

            // Modules with no file on disk are left out of the archive without any error.
            QuickZip.Zip(packageFile.FullName, true, true, false, files.ToArray());
         }
         catch (Exception ex)
         {
            // Failures matched by CheckOutOfMemoryExemption are thrown again as an
            // OutOfMemoryException carrying the not-enough-disk-space text.
            if (ExceptionService.CheckOutOfMemoryExemption(ex))
            {
               throw new OutOfMemoryException(Resources.NotEnoughSpaceOnDisk);
            }
            throw;
         }
      }

      /// <summary>
      /// Exports the package.
      /// </summary>
      /// <param name="packageManifest">The package manifest.</param>
      /// <param name="packageFile">The package file.</param>
      /// <param name="dictionaryView">The dictionary view.</param>
      public void ExportPackage(IPackageManifest packageManifest, FileInfo packageFile, IPackageDictionaryView dictionaryView)
      {
         if (packageManifest == null)
         {
            throw new ArgumentNullException(nameof(packageManifest));
         }
         if (packageFile == null)
         {
            throw new ArgumentNullException(nameof(packageFile));
         }
         if (packageFile.Exists)
         {
            packageFile.Attributes = FileAttributes.Normal;
            packageFile.Delete();
         }
         
         // Uses a unique subfolder per call, so parallel exports do not overwrite each other's
         // manifest. The finally block deletes the folder with its contents.
         DirectoryInfo tempDir = SystemManager.TemporaryDirectory.CreateSubdirectory(Guid.NewGuid().ToString());
         tempDir.Refresh();
         if (!tempDir.Exists)
         {
            tempDir.Create();
         }
         try
         {
            IPackageManifest manifest = CreatePackageManifest(packageManifest, dictionaryView);
            List<string> files = new List<string>();

            string packageName = PackageHelper.CreateValidFileName(packageManifest.Name);

            FileInfo manifestFile = tempDir.AddFileName($"{packageName}.manifest");
            manifest.Write(manifestFile);
            files.Add(manifestFile.FullName);

            foreach (IPackageModule module in packageManifest.Modules)
            {
               FileInfo file = GetModuleFile(packageManifest, module.Name);
               if (file != null)
               {
                  files.Add(file.FullName);
               }
            }

            QuickZip.Zip(packageFile.FullName, true, true, false, files.ToArray());
         }
         finally
         {
            tempDir.Delete(true);
         }
      }

      /// <summary>
      /// Exports the motor data xchange file.
      /// </summary>
      /// <param name="packageManifest">The package manifest.</param>
      /// <param name="mdxfFile">The MDXF file.</param>
      /// <param name="dictionaryView">The dictionary view.</param>
      /// <exception cref="ArgumentNullException">
      /// packageManifest
      /// or
      /// mdxfFile
      /// </exception>
      /// <exception cref="PackageManagementException">
      /// The package is corrupted
      /// or
      /// The package does not contain a motor description.
      /// or
      /// Missing UserPackageId: Add this information to LXD before export
      /// or
      /// The motor description is incomplete. Only completed motor descriptions could be exported.
      /// or
      /// Export not possible with present version. Please use a newer one.
      /// </exception>
      public void ExportMotorDataExchangeFile(IPackageManifest packageManifest, FileInfo mdxfFile, IPackageDictionaryView dictionaryView)
      {
         if (packageManifest == null)
         {
            throw new ArgumentNullException(nameof(packageManifest));
         }
         // Also rejects a file with no directory, such as a bare root, as a null argument.
         if (mdxfFile?.Directory == null)
         {
            throw new ArgumentNullException(nameof(mdxfFile));
         }
         if (mdxfFile.Exists)
         {
            mdxfFile.Attributes = FileAttributes.Normal;
            mdxfFile.Delete();
         }

         // The temporary directory is deleted afterwards only if this call created it.
         bool tempDirWasCreator = false;
         DirectoryInfo tempDir = SystemManager.TemporaryDirectory;

         if (!tempDir.Exists)
         {
            tempDir.Create();
            tempDirWasCreator = true;
         }

         try
         {
            // Only the first module is converted. A package with no modules counts as corrupted.
            IPackageModule module = null;
            foreach (IPackageModule packageModule in packageManifest.Modules)
            {
               module = packageModule;
               break;
            }
            if (module == null)
            {
               throw new PackageManagementException(packageManifest.Id, Resources.ThePackageIsCorrupted);
            }
            FileInfo packageModuleFileInfo = GetModuleFile(packageManifest, module.Name);

            LDP firstLdpPackage = new LDP();
            // The main document is read and the package closed before conversion. An exception
            // here skips Close.
            firstLdpPackage.Open($"{packageModuleFileInfo.FullName}", FileAccess.Read);
            IList<string> mainDocumentNames = firstLdpPackage.GetMainDocumentNames();
            if (mainDocumentNames == null || mainDocumentNames.Count == 0)
            {
               throw new PackageManagementException(packageManifest.Id, Resources.ThePackageIsCorrupted);
            }
            // Only the first main document is used.
            string mainDocumentName = mainDocumentNames[0];
            LXD motorDescription = firstLdpPackage.GetMainDocument(mainDocumentName);
            firstLdpPackage.Close();

            // The checks run in this order, so the first failing one decides which error is
            // reported.
            if (!MotorLxd2MdxfConverter.IsMotorDescription(motorDescription))
            {
               throw new PackageManagementException(packageManifest.Id, Resources.PackageDoesNotContainAMotorDescription);
            }
            if (MotorLxd2MdxfConverter.MissingUserPackageId(motorDescription))
            {
               throw new PackageManagementException(packageManifest.Id, Resources.MissingUserPackageIdAddThisInformation);
            }
            if (MotorLxd2MdxfConverter.IsInComplete(motorDescription))
            {
               throw new PackageManagementException(packageManifest.Id, Resources.MotorDescriptionIsIncompleteOnlyCompletedCanBeExported);
            }
            if (MotorLxd2MdxfConverter.ContainsUnknownCompatibilityEntries(motorDescription))
            {
               throw new PackageManagementException(packageManifest.Id, Resources.ExportNotPossibleWithPresentVersionUseANewerVersion);
            }
            XmlDocument xmlDocument = MotorLxd2MdxfConverter.Convert(motorDescription);

            if (mdxfFile.Directory == null)
            {
               throw new ArgumentNullException(nameof(mdxfFile));
            }
            if (!mdxfFile.Directory.Exists)
            {
               mdxfFile.Directory.Create();
            }

            xmlDocument.Save(mdxfFile.FullName);
         }
         finally
         {
            if (tempDirWasCreator)
            {
               tempDir.Delete(true);
            }
         }
      }

      /// <summary>
      /// Creates the package manifest.
      /// </summary>
      /// <param name="packageManifest">The package manifest.</param>
      /// <param name="dictionaryView">The dictionary view.</param>
      /// <returns></returns>
      private IPackageManifest CreatePackageManifest(IPackageManifest packageManifest, IPackageDictionaryView dictionaryView)
      {
         IPackage manifest = PackageManager.CreatePackage(packageManifest.Id, packageManifest.Version);

         // shallow copy
         packageManifest.CopyTo(manifest.Manifest);

         if (dictionaryView != null)
         {
            Engineering.IReadOnlyCollection<IViewNode> nodes = dictionaryView.GetViewNodesPath(packageManifest);
            foreach (CultureInfo cultureInfo in dictionaryView.Cultures)
            {
               List<string> displayNodes = new List<string>();
               foreach (IViewNode node in nodes)
               {
                  // A node with a content type supplies the content text. The other nodes form the
                  // display path in path order.
                  if (node.ContentType != null)
                  {
                     manifest.Manifest.SetContentText(node.GetText(cultureInfo), cultureInfo);
                  }
                  else
                  {
                     displayNodes.Add(node.GetText(cultureInfo));
                  }
               }
               manifest.Manifest.SetDisplayNodes(displayNodes.ToArray(), cultureInfo);
            }
         }
         // The modules are added again after the copy, so the new manifest lists all of the source
         // modules.
         foreach (IPackageModule module in packageManifest.Modules)
         {
            manifest.Manifest.AddModule(module);
         }
         return manifest.Manifest;
      }

      /// <summary>
      /// Determines whether the specified packageManifest is installable.
      /// </summary>
      /// <param name="packageManifest">The package manifest.</param>
      /// <returns>
      ///   <c>true</c> if the specified packageManifest is installable; otherwise, <c>false</c>.
      /// </returns>
      private bool IsPackageInstallable(IPackageManifest packageManifest)
      {
         if (!CanInstall(packageManifest))
         {
            return false;
         }
         if (PackagesRestrictions.GetPackageRestriction(packageManifest) == PackageRestriction.NotAllowed)
         {
            return false;
         }
         // An installed package is offered only when the candidate is newer than the installed
         // version.
         if (this.packageDictionaryWatcher.PackageDictionary.ContainsPackage(packageManifest.Id)
             && !GetInstallationState(packageManifest).IsInstallable)
         {
            return false;
         }
         return true;
      }

      private InstallationState GetInstallationState(IPackageManifest packageManifest)
      {
         IPackageManifest installedManifest = this.packageDictionaryWatcher.PackageDictionary.GetPackage(packageManifest.Id);
         if (installedManifest != null)
         {
            InstallationState result = new InstallationState
                                       {
                                           IsInstalled = true,
                                           InstalledPackage = installedManifest
                                       };
            // An equal or higher installed version blocks the install. For example, installed 2.0
            // against a candidate of 2.0 or 1.5 is not installable.
            if (installedManifest.Version >= packageManifest.Version)
            {
               result.IsInstallable = false;
               result.Message = string.Format(CultureInfo.InvariantCulture, Resources.PackageAlreadyInstalledText, packageManifest.Name);
            }
            return result;
         }
         // A package that is not installed stays installable, since the property is left at its
         // default unless the type sets it otherwise.
         return new InstallationState
                {
                    IsInstalled = false
                };
      }

      /// <summary>
      /// Gets the state of the installation.
      /// </summary>
      /// <param name="package">The package.</param>
      /// <returns>
      /// The installation state.
      /// </returns>
      public InstallationState GetInstallationState(IPackage package)
      {
         tracing.EnterService(package);

         if (package == null)
         {
            throw new ArgumentNullException(nameof(package));
         }

         InstallationState result = GetInstallationState(package.Manifest);
         // shortcut to avoid unnecessary work.
         if (!result.IsInstallable)
         {
            tracing.LeaveService(result);
            return result;
         }

         IInstallPackageStrategy strategy = PackageStrategyManager.GetStrategy(package.Manifest);
         if (strategy == null)
         {
            // With no strategy this returns a new state that drops an IsInstalled found in the
            // dictionary.
            return new InstallationState
                   {
                       IsInstalled = false
                   };
         }

         // The strategy can only narrow the result: it may block, mark as installed, replace the
         // message, or fill a missing installed package.
         InstallationState strategyState = strategy.GetInstallationState(package);

         if (!strategyState.IsInstallable)
         {
            result.IsInstallable = false;
            result.PackageCompareType = strategyState.PackageCompareType;
         }
         if (strategyState.IsInstalled)
         {
            result.IsInstalled = true;
         }
         if (!string.IsNullOrEmpty(strategyState.Message))
         {
            result.Message = strategyState.Message;
         }
         if (result.InstalledPackage == null)
         {
            result.InstalledPackage = strategyState.InstalledPackage;
         }

         tracing.LeaveService(result);
         return result;
      }

      /// <summary>
      /// Gets the display name.
      /// </summary>
      /// <param name="packageManifest">The package manifest.</param>
      /// <returns></returns>
      public string GetDisplayName(IPackageManifest packageManifest)
      {
         IInstallPackageStrategy strategy = PackageStrategyManager.GetStrategy(packageManifest);
         return strategy == null ? packageManifest.Name : strategy.GetDisplayName(packageManifest);
      }

      /// <summary>
      /// Installs the package dictionary view if it is newer than the already installed one.
      /// </summary>
      /// <param name="viewFile">The view file.</param>
      /// <returns></returns>
      public bool InstallPackageDictionaryView(FileInfo viewFile)
      {
         // A view with no readable DateTime attribute in the installed file is always replaced. A
         // newer installed stamp keeps it, and so does a new file with no stamp.
         FileInfo installedFile = GlobalInstallationFolder.AddFileName("PackageDictionaryView.xml");
         if (installedFile.Exists)
         {
            DateTime? installed = GetDateTime(installedFile);
            if (installed != null)
            {
               DateTime? file = GetDateTime(viewFile);
               if (file == null)
               {
                  return false;
               }
               // Equal stamps also keep the installed file.
               if (installed >= file)
               {
                  return false;
               }
            }
         }
         // With a null viewFile nothing is copied, yet true is returned.
         viewFile?.CopyTo(installedFile.FullName, true);
         return true;
      }

      private static DateTime? GetDateTime(FileInfo viewFile)
      {
         XmlDocument document = new XmlDocument();
         // No resolver, so external DTDs and entities are not fetched while loading.
         document.XmlResolver = null;
         document.Load(viewFile.FullName);
         if (document.DocumentElement != null)
         {
            DateTime date;
            // The stamp is parsed with the invariant culture, so a file reads the same under every
            // user locale.
            if (DateTime.TryParse(document.DocumentElement.GetAttribute("DateTime"), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
               return date;
            }
         }
         return null;
      }

      /// <summary>
      /// Gets the package dictionary view file.
      /// </summary>
      /// <value>
      /// The package dictionary view file.
      /// </value>
      public FileInfo PackageDictionaryViewFile => GlobalInstallationFolder.AddFileName("PackageDictionaryView.xml");

      /// <summary>
      /// Updates the package dictionary file.
      /// </summary>
      public void UpdatePackageDictionaryFile()
      {
         WritePackageDictionary();
      }

      /// <summary>
      /// Starts the prepare import. The results can be retrieved with the method InstalledPackagesDictionary.
      /// </summary>
      /// <param name="importDirectory">The import directory.</param>
      /// <param name="includeSubFolders">if set to <c>true</c> [include sub folders].</param>
      /// <param name="onCompleteAction">The on complete action.</param>
      public void StartPrepareImport(DirectoryInfo importDirectory, bool includeSubFolders, Action<IPrepareImportResult> onCompleteAction)
      {
         // A new start replaces the previous preparer and thread without stopping them. Cancel
         // then reaches only the newest one.
         importPreparer = new ImportPreparer(importDirectory, includeSubFolders, onCompleteAction);
         // The worker takes the caller's culture, so texts it produces match the caller's
         // language.
         importPrepareThread = new Thread(importPreparer.DoPrepare)
                               {
                                   CurrentCulture = Thread.CurrentThread.CurrentCulture,
                                   CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                               };
         importPrepareThread.Start();
      }

      /// <summary>
      /// Starts the prepare import. The results can be retrieved with the method InstalledPackagesDictionary.
      /// </summary>
      /// <param name="packagesZipFileInfo">The packages ZIP file.</param>
      /// <param name="temporaryDirectory">The temporary directory.</param>
      /// <param name="onCompleteAction">The on complete action.</param>
      public void StartPrepareImport(FileInfo packagesZipFileInfo, DirectoryInfo temporaryDirectory, Action<IPrepareImportResult> onCompleteAction)
      {
         importPreparer = new PackagesZipImportPreparer(packagesZipFileInfo, temporaryDirectory, onCompleteAction);
         importPrepareThread = new Thread(importPreparer.DoPrepare)
                               {
                                   CurrentCulture = Thread.CurrentThread.CurrentCulture,
                                   CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                               };
         importPrepareThread.Start();
      }

      /// <summary>
      /// Cancels the prepare import.
      /// </summary>
      public void CancelPrepareImport()
      {
         // Cancels only while the thread is still running; otherwise this does nothing.
         if (importPreparer != null && importPrepareThread != null && importPrepareThread.IsAlive)
         {
            importPreparer.Cancel();
         }
      }

      /// <summary>
      /// Injects the required services on start up.
      /// </summary>
      public void StartUp()
      {
         try
         {
            // Injection failures are only traced, so the dependency properties may stay null.
            SystemManager.InjectServices(this);
         }
         catch (Exception ex)
         {
            tracing.Exception(ex);
         }
      }

      /// <summary>
      /// Called when [installed packages changed].
      /// </summary>
      private void OnInstalledPackagesChanged()
      {
         InstalledPackagesChanged?.Invoke(this, new EventArgs());
      }

      /// <summary>
      /// Called when [installing package].
      /// </summary>
      /// <param name="e">The <see cref="PackageInstallEventArgs"/> instance containing the event data.</param>
      private void OnInstallingPackage(PackageInstallEventArgs e)
      {
         // Copied into a local so a handler removed at the same moment cannot cause a null call.
         EventHandler<PackageInstallEventArgs> handler = InstallingPackage;
         if (handler != null)
         {
            handler(this, e);
         }
      }

      /// <summary>
      /// Releases the dictionary watcher.
      /// </summary>
      public void Dispose()
      {
         this.packageDictionaryWatcher.Dispose();
      }

      /// <summary>
      /// Keeps the in-memory copy of the register file and rereads it lazily: a file change or
      /// creation only sets a flag, and the next access to either dictionary reads the file again
      /// unless added packages are not yet written.
      /// </summary>
      private class PackageDictionaryWatcher : IDisposable
      {
         private readonly ModuleRepository moduleRepository;
         private FileSystemWatcher dictionaryWatcher;
         private PackageDictionary publicPackageDictionary;
         private readonly PackageDictionary packageDictionary = new PackageDictionary();
         /// <summary>
         /// Starts as true so the first access to a dictionary reads the file and creates the
         /// watcher.
         /// </summary>
         private bool readRequest = true;
         private bool hasUnwrittenChanges;

         public PackageDictionaryWatcher(ModuleRepository moduleRepository)
         {
            this.moduleRepository = moduleRepository;
         }

         public FileInfo DictionaryFile { private get; set; }

         public IPackageDictionary PackageDictionary
         {
            get
            {
               ReadDictionary();
               return this.packageDictionary;
            }
         }

         /// <summary>
         /// Same as PackageDictionary without internal packages. The filtered copy is built on
         /// first use and kept until AddPackage or RemovePackage drops it.
         /// </summary>
         public IPackageDictionary PublicPackageDictionary
         {
            get
            {
               ReadDictionary();

               // Locks on the full dictionary, the same object ReadDictionary locks on, so a
               // filtered copy is not built during a reread.
               lock (this.packageDictionary)
               {
                  if (this.publicPackageDictionary == null)
                  {
                     this.publicPackageDictionary = new PackageDictionary();
                     foreach (IPackageManifest package in this.packageDictionary.PackageManifests)
                     {
                        if (!PackageManager.IsInternalPackage(package))
                        {
                           this.publicPackageDictionary.AddPackage(package);
                        }
                     }
                  }
                  return this.publicPackageDictionary;
               }
            }
         }

         private IPackageManager PackageManager => this.moduleRepository.PackageManager;

         /// <summary>
         /// Drops the cached public copy so the next access rebuilds it with the new package.
         /// </summary>
         public void AddPackage(IPackageManifest packageManifest)
         {
            ReadDictionary();
            this.packageDictionary.AddPackage(packageManifest);
            this.hasUnwrittenChanges = true;
            this.publicPackageDictionary = null;
         }

         /// <summary>
         /// Drops the cached public copy so the removed package no longer appears there.
         /// </summary>
         public void RemovePackage(IPackageManifest packageManifest)
         {
            this.packageDictionary.RemovePackage(packageManifest);
            this.publicPackageDictionary = null;
         }

         /// <summary>
         /// Writes the in-memory state. The file change this causes raises the watcher, so the next
         /// access reads the written file back.
         /// </summary>
         public void WriteDictionary(FileInfo dictionaryFile)
         {
            this.packageDictionary.Write(dictionaryFile);
            this.hasUnwrittenChanges = false;
         }

         /// <summary>
         /// Reads only when a change was flagged. The watcher is created on the first read, so no
         /// file events are watched before the register is first used.
         /// </summary>
         private void ReadDictionary()
         {
            if (this.readRequest && !this.hasUnwrittenChanges)
            {
               lock (this.packageDictionary)
               {
                  // DirectoryName is null only for a root path; in that case no watcher is made
                  // and the file is still read.
                  if (this.dictionaryWatcher == null && DictionaryFile.DirectoryName != null)
                  {
                     this.dictionaryWatcher = new FileSystemWatcher(DictionaryFile.DirectoryName, DictionaryFile.Name);
                     this.dictionaryWatcher.Changed += dictionaryWatcher_Changed;
                     this.dictionaryWatcher.Created += dictionaryWatcher_Changed;
                     this.dictionaryWatcher.EnableRaisingEvents = true;
                  }
                  // Reads the file back into the same dictionary instance, so callers holding
                  // PackageDictionary see the reloaded content.
                  this.packageDictionary.Read(DictionaryFile);
                  // Cleared after the read. A change event raised while reading sets the flag
                  // again and causes one more read.
                  this.readRequest = false;
               }
            }
         }

         /// <summary>
         /// Handles both Changed and Created. It only sets the flag, so the watcher thread never
         /// touches the dictionary itself.
         /// </summary>
         private void dictionaryWatcher_Changed(object sender, FileSystemEventArgs e)
         {
            this.readRequest = true;
         }

         public void Dispose()
         {
            this.dictionaryWatcher?.Dispose();
            this.dictionaryWatcher = null;
         }
      }

      /// <summary>
      /// Sets the global installation folder.
      /// </summary>
      /// <param name="folder">The folder.</param>
      internal void SetGlobalInstallationFolder(DirectoryInfo folder)
      {
         this.testGlobalInstallationFolder = folder;
         // Also points the watcher's file at the new folder. A watcher that already exists keeps
         // watching the old folder.
         this.packageDictionaryWatcher.DictionaryFile = this.testGlobalInstallationFolder.AddFileName("packages.dictionary");
      }

      /// <summary>
      /// Removes the package from dictionary.
      /// </summary>
      /// <param name="dictionary">The dictionary which needs to be changed.</param>
      /// <param name="packageIdentification">The package identification.</param>
      private void RemovePackage(IPackageDictionary dictionary, IPackageManifest packageIdentification)
      {
         // Checks the dictionary passed in, but fetches the manifest from the full installed
         // dictionary.
         if (!dictionary.ContainsPackage(packageIdentification))
         {
            return;
         }

         IPackageManifest package = GetInstalledPackagesDictionary(true).GetPackage(packageIdentification);
         IInstallPackageStrategy strategy = PackageStrategyManager.GetStrategy(package);
         // With no strategy the entry is left in the dictionary, so the package is not removed.
         if (strategy != null)
         {
            // uninstall modules
            foreach (IPackageModule module in package.Modules)
            {
               try
               {
                  strategy.RemoveModule(package, module, GlobalInstallationFolder);
               }
               catch (Exception exception)
               {
                  // A module that cannot be removed is only traced; the entry is removed from the
                  // dictionary anyway.
                  tracing.Exception("Can not remove package module", exception);
               }
            }

            this.packageDictionaryWatcher.RemovePackage(package);
         }
      }

      /// <summary>
      /// Writes the package dictionary to the installation folder.
      /// </summary>
      private void WritePackageDictionary()
      {
         FileInfo installedFile = new FileInfo(Path.Combine(GlobalInstallationFolder.FullName, "packages.dictionary"));
         // Written before the event, so handlers that read the file see the new state.
         this.packageDictionaryWatcher.WriteDictionary(installedFile);

         // raise the event
         OnInstalledPackagesChanged();
      }
      #endregion
   }
}
