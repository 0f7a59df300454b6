  /*
   * Builds, caches and serves two indexes of installed motor description packages, one for driven
   * and one for user descriptions, and loads single descriptions from package files.
   * LoadDescriptionIndex and LoadUserDescriptionIndex each start a background thread that runs
   * LoadAndUpdateIndex. That method reuses the saved index file when the repository content hash
   * still matches; otherwise it updates entries from the installed packages, drops obsolete ones,
   * stamps the hash and saves the file. The index getters and GetMotorDescription join the
   * matching thread, so the start method for that index type must have been called first.
   * Repository services come from the dependency properties, and SetMotorIndexExtension should be
   * called before loading because the loading thread reads the extension.
   */
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.IO;
  using System.Threading;
  using Lanrovel.Engineering;
  using LanrovelDocumentPackage;
  using DorsaVo;
  using Lanrovel.Model.Motor;
  using Lanrovel.Model.Packages;
  using Lanrovel.Services.Motor;
  using Lanrovel.Services.Packages;
  using Unity;

  #endregion

  namespace Lanrovel.Implementations.Motor
  {
    /// <summary>
    /// Implementation of the IMotorDescriptionManager interface
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Component]
    internal class MotorDescriptionManager : IMotorDescriptionManager
    {
      #region Constructors

      /// <summary>
      /// Constructor
      /// </summary>
      public MotorDescriptionManager()
      {
        // Obtained once in the constructor and used by every member for enter/leave and info
        // tracing, including on the loader threads.
        tracing = SystemManager.GetTracing(this);
      }

      #endregion // Constructors

      #region Public Properties

      /// <summary>
      /// Gets/Sets the package repository.
      /// </summary>
      [Dependency]
      public IModuleRepository ModuleRepository
      {
        get
        {
          // When no container has set the field yet, the first read asks SystemManager to inject
          // services into this instance, then returns whatever the field holds afterwards.
          if (moduleRepository == null)
          {
            SystemManager.InjectServices(this);
          }

          return moduleRepository;
        }
        set
        {
          moduleRepository = value;
        }
      }

      /// <summary>
      /// Gets/Sets the module repository access.
      /// </summary>
      [Dependency]
      public IModuleRepositoryAccess ModuleRepositoryAccess
      {
        get
        {
          // Same lazy pattern as ModuleRepository: injection runs on the first read only while the
          // field is still null.
          if (moduleRepositoryAccess == null)
          {
            SystemManager.InjectServices(this);
          }

          return moduleRepositoryAccess;
        }
        set
        {
          moduleRepositoryAccess = value;
        }
      }

      #endregion // Public Properties

      #region Public Methods

      /// <summary>
      /// Starts loading the motor description index in a separate thread, if
      /// it has not been already loaded.
      /// </summary>
      public void LoadDescriptionIndex()
      {
        tracing.EnterService();
        // The flag is set only after a load succeeds. After a failed load, a later call starts a
        // fresh thread and overwrites the thread field.
        if (!motorDescriptionsAlreadyLoaded)
        {
          // The getters and GetMotorDescription call Join on this field, so this assignment is
          // what makes them safe to call.
          loadMotorDescriptionsThread = new Thread(LoadMotorDescriptionIndex) { Name = "LoadMotorDescriptionIndex" };
          loadMotorDescriptionsThread.Start();
        }
        else
        {
          // The previous, finished thread stays in the field, so later Join calls return
          // immediately.
          tracing.Info("Motor description index already loaded. Further load skipped.");
        }

        tracing.LeaveService();
      }

      /// <summary>
      /// Starts loading the user motor description index in a separate thread, if it has not been already loaded.
      /// </summary>
      public void LoadUserDescriptionIndex()
      {
        tracing.EnterService();
        // Same rule as the driven index: the flag is true only after a successful load, so a
        // failed user load can be retried.
        if (!userMotorDescriptionsAlreadyLoaded)
        {
          loadUserMotorDescriptionsThread = new Thread(LoadUserMotorDescriptionIndex) { Name = "LoadUserMotorDescriptionIndex" };
          loadUserMotorDescriptionsThread.Start();
        }
        else
        {
          tracing.Info("User motor description index already loaded. Further load skipped.");
        }

        tracing.LeaveService();
      }

      /// <summary>
      /// Gets the driven from index.
      /// </summary>
      public IMotorDescriptionIndex MotorDescriptionIndex
      {
        get
        {
          tracing.EnterService();

          // Wait for thread being finished.
          loadMotorDescriptionsThread.Join();

          // The Join above blocks until the loading thread ends. If loading threw, the value
          // returned here is the index object created at the start of loading, possibly only
          // partly filled.
          tracing.LeaveService(motorDescriptionIndex);
          return motorDescriptionIndex;
        }
      }

      /// <summary>
      /// Gets the driven from user index.
      /// </summary>
      public IMotorDescriptionIndex UserMotorDescriptionIndex
      {
        get
        {
          tracing.EnterService();

          // Wait for thread being finished.
          loadUserMotorDescriptionsThread.Join();

          // Same behaviour as MotorDescriptionIndex, but for the user thread and index.
          // LoadUserDescriptionIndex must have assigned the thread field beforehand.
          tracing.LeaveService(userMotorDescriptionIndex);
          return userMotorDescriptionIndex;
        }
      }

      /// <summary>
      /// Returns a motor description for the specified index entry.
      /// </summary>
      /// <param name="motorDescriptionIndexEntry">Index entry to return the description for.</param>
      /// <returns>Description or null.</returns>
      public IMotorDescription GetMotorDescription(IMotorDescriptionIndexEntry motorDescriptionIndexEntry)
      {
        tracing.EnterService(motorDescriptionIndexEntry);

        // Waits only for the thread that builds the index matching the entry's type. Example: a
        // User entry joins the user loader, and any other type joins the driven loader.
        if (motorDescriptionIndexEntry.MotorDescriptionType == MotorDescriptionType.User)
        {
          // Wait for thread being finished.
          loadUserMotorDescriptionsThread.Join();
        }
        else
        {
          // Wait for thread being finished.
          loadMotorDescriptionsThread.Join();
        }

        // Stays null when no installed package yields a loadable description, and null is then
        // returned.
        MotorDescription motorDescription = null;
        // Looks up installed packages of the same content type that GetContentType uses for the
        // entry's type.
        Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> packageManifests = ModuleRepositoryAccess.GetInstalledPackages(motorDescriptionIndexEntry.MotorDescriptionType == MotorDescriptionType.User ? UserMotorDescriptionContentType : MotorDescriptionContentType);
        tracing.Info("{0}: {1} installed packages found for type '{2}'", TracingPrefix, packageManifests.Count, motorDescriptionIndexEntry.MotorDescriptionType);
        foreach (IPackageManifest packageManifest in packageManifests)
        {
          // Matches the package by its Id string using case-sensitive string Equals.
          if (packageManifest.IdString.Equals(motorDescriptionIndexEntry.Id))
          {
            tracing.Info("{0}: package with requested Id={1} found.", TracingPrefix, motorDescriptionIndexEntry.Id);
            foreach (IPackageModule packageModule in packageManifest.Modules)
            {
              // The module name must equal the Ldp recorded in the entry when the index was built.
              if (packageModule.Name.Equals(motorDescriptionIndexEntry.Ldp))
              {
                tracing.Info("{0}: package module with requested name={1} found.", TracingPrefix, motorDescriptionIndexEntry.Ldp);
                FileInfo ldpFile = ModuleRepository.GetModuleFile(packageManifest, packageModule.Name);
                // A missing module file skips only this module; the loop continues with the next
                // module of the same package.
                if (ldpFile == null || !ldpFile.Exists)
                {
                  tracing.Info("{0}: LDP file not found.", TracingPrefix);
                  continue;
                }

                LDP ldp = new LDP();

                try
                {
                  // A file that cannot be opened is logged and skipped, leaving motorDescription
                  // unchanged.
                  ldp.Open(ldpFile.FullName, FileAccess.Read);
                }
                catch (Exception e)
                {
                  tracing.Exception("Opening LDP " + ldpFile.FullName + " failed.", e);
                  continue;
                }

                try
                {
                  // Tries the main documents in order and requests the LXD for the current culture
                  // language. The first non-null LXD wins, and break leaves only this inner loop.
                  foreach (string mainDocumentName in ldp.GetMainDocumentNames())
                  {
                    LXD lxd = ldp.GetLXD(mainDocumentName, new[] { CultureSettings.Language });
                    tracing.Info("{0}: LXD model loaded.", TracingPrefix);

                    if (lxd != null)
                    {
                      motorDescription = new MotorDescription(lxd, ldpFile);
                      tracing.Info("{0}: motor description created.", TracingPrefix);
                      break;
                    }
                  }
                }
                catch (Exception e)
                {
                  tracing.Exception("Loading LXD from motor LDP failed.", e);
                  // The finally block below still closes the LDP before the loop moves to the next
                  // module.
                  continue;
                }
                finally
                {
                  // Runs after success, after the break and after a failure, so the package file
                  // is always released.
                  ldp.Close();
                }
              }
            }

            // Checked once all modules of a package with the requested Id have been scanned.
            // Scanning stops as soon as a description exists; otherwise it continues with later
            // packages.
            if (motorDescription != null)
            {
              break;
            }
          }
        }

        tracing.LeaveService(motorDescription);
        return motorDescription;
      }

      /// <inheritdoc/>
      public void SetMotorIndexExtension(IMotorIndexExtension extension)
      {
        // Read by GetFile and by entry initialization on the loader thread. Setting it after a
        // load has started may not affect that load.
        motorIndexExtension = extension;
      }

      #endregion // Public Methods

      #region Private Methods

      /// <summary>
      /// Load the motor description index.
      /// </summary>
      private void LoadMotorDescriptionIndex()
      {
        tracing.EnterMethod();

        // The index is created before loading runs, so MotorDescriptionIndex returns a non-null
        // object even when LoadAndUpdateIndex throws.
        motorDescriptionIndex = new MotorDescriptionIndex(MotorDescriptionType.Driven);
        try
        {
          LoadAndUpdateIndex(motorDescriptionIndex);
        }
        catch (Exception e)
        {
          tracing.Exception("Loading motor description index failed.", e);
          tracing.LeaveMethod();
          return;
        }

        // Set only on success. This makes LoadDescriptionIndex skip every later load request.
        motorDescriptionsAlreadyLoaded = true;

        tracing.LeaveMethod();
      }

      /// <summary>
      /// Load the user motor description index.
      /// </summary>
      private void LoadUserMotorDescriptionIndex()
      {
        tracing.EnterMethod();

        // As for the driven index, the user index object exists before loading, so the getter
        // never returns null after the thread has run.
        userMotorDescriptionIndex = new MotorDescriptionIndex(MotorDescriptionType.User);
        try
        {
          LoadAndUpdateIndex(userMotorDescriptionIndex);
        }
        catch (Exception e)
        {
          tracing.Exception("Loading user motor description index failed.", e);
          tracing.LeaveMethod();
          return;
        }

        userMotorDescriptionsAlreadyLoaded = true;

        tracing.LeaveMethod();
      }

      /// <summary>
      /// Load and update index.
      /// </summary>
      /// <param name="index">Index.</param>
      private void LoadAndUpdateIndex(MotorDescriptionIndex index)
      {
        tracing.EnterMethod(index);
        tracing.Info("{0}: Loading and updating index for '{1}' started at: {2}", TracingPrefix, index.MotorDescriptionType, DateTime.Now.ToLongTimeString());

        // There are two paths: return early with the saved file, or fall through to the
        // incremental update below.
        FileInfo indexFile = GetFile(index);
        if (indexFile.Exists)
        {
          tracing.Info("{0}: index file for '{1}' already exists.", TracingPrefix, index.MotorDescriptionType);
          // If the file is missing, fails to load or is stale, control reaches the update below.
          // That update keeps entries still in the index whose version and module name match.
          if (index.Load(indexFile))
          {
            tracing.Info("{0}: index for '{1}' loaded.", TracingPrefix, index.MotorDescriptionType);
            // Up to date means the repository hash for this content type equals the stored hash
            // and the stored feature list covers all supported features.
            if (CheckIfIndexIsUpToDate(index))
            {
              tracing.Info("{0}: index for '{1}' is up to date.", TracingPrefix, index.MotorDescriptionType);

              tracing.Info("{0}: Loading motor description index for '{1}' finished at: {2}", TracingPrefix, index.MotorDescriptionType, DateTime.Now.ToLongTimeString());
              tracing.Info("{0}: Count of motors of type '{1}': {2}", TracingPrefix, index.MotorDescriptionType, index.Entries.Count);
              tracing.LeaveMethod();
              return;
            }
          }
        }

        tracing.Info("{0}: Starting update of index for '{1}'.", TracingPrefix, index.MotorDescriptionType);

        // Check if index is generated with current metrics
        bool upToDateMetrics = index.FeatureListFromFileContainsAllSupportedFeatures;

        // When upToDateMetrics is false, the version check below never passes, so every entry is
        // recreated even if its package version is unchanged.
        Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> packageManifests = ModuleRepositoryAccess.GetInstalledPackages(GetContentType(index));
        tracing.Info("{0}: {1} installed packages of type '{2}' found.", TracingPrefix, packageManifests.Count, index.MotorDescriptionType);
        foreach (IPackageManifest packageManifest in packageManifests)
        {
          // Incomplete packages get no entry here; any entry they already had is removed in the
          // obsolete pass below.
          if (IsInComplete(packageManifest))
          {
            tracing.Info("{0}: package {1} ({2}, updated at {3}) will be ignored in index because the description is incomplete.", TracingPrefix, packageManifest.IdString, packageManifest.Name, packageManifest.PackageHistory.UpdatedAt.ToString(new DateTimeFormatInfo().SortableDateTimePattern));
            continue;
          }

          foreach (IPackageModule packageModule in packageManifest.Modules)
          {
            // Only modules whose names end in .ldp, in any letter case, are indexed.
            if (packageModule.Name.EndsWith(".ldp", StringComparison.OrdinalIgnoreCase))
            {
              FileInfo ldpFile = ModuleRepository.GetModuleFile(packageManifest, packageModule.Name);
              if (ldpFile == null || !ldpFile.Exists)
              {
                continue;
              }

              // Entries are looked up by package Id. A package with two .ldp modules therefore
              // ends with one entry: the second module finds the first's entry, its Ldp differs,
              // and the entry is replaced.
              IMotorDescriptionIndexEntry existingEntry = index.GetEntryWithId(packageManifest.IdString);
              if (existingEntry != null)
              {
                // An entry is kept only when version, module name and metrics all match. Example:
                // the package was upgraded from version 1 to version 2, so the old entry is
                // removed and rebuilt.
                if (existingEntry.Version.Equals(packageManifest.Version) && existingEntry.Ldp.Equals(packageModule.Name) && upToDateMetrics)
                {
                  continue;
                }

                index.Remove(existingEntry);
              }

              MotorDescriptionIndexEntry entry = new MotorDescriptionIndexEntry();
              // If Init fails, no entry is added. Any older entry was already removed, so the
              // package then has no entry in the index.
              if (entry.Init(ldpFile, packageManifest, motorIndexExtension, index.MotorDescriptionType))
              {
                index.Add(entry);
                tracing.Info("{0}: index entry added or re-created ('{3}'): {1} with package version {2}", TracingPrefix, entry.Ldp, entry.Version, index.MotorDescriptionType);
              }
              else
              {
                tracing.Error("{0}: index entry ('{2}') could not be initialized for {1}", TracingPrefix, ldpFile.FullName, index.MotorDescriptionType);
              }
            }
          }
        }

        // Remove obsolete entries from index
        List<IMotorDescriptionIndexEntry> obsoleteEntries = new List<IMotorDescriptionIndexEntry>();
        // Second pass: entries whose package is no longer installed, or is now marked incomplete,
        // are collected.
        foreach (IMotorDescriptionIndexEntry entry in index.Entries)
        {
          IPackageManifest packageManifest = null;

          foreach (IPackageManifest manifest in packageManifests)
          {
            if (manifest.IdString.Equals(entry.Id))
            {
              packageManifest = manifest;
              break;
            }
          }

          if (packageManifest == null || IsInComplete(packageManifest))
          {
            obsoleteEntries.Add(entry);
          }
        }

        // Removal happens after the loop so that index.Entries is not changed while it is being
        // enumerated.
        foreach (IMotorDescriptionIndexEntry entry in obsoleteEntries)
        {
          index.Remove(entry);
          tracing.Info("{0}: {1} with version {2} removed from index ('{3}').", TracingPrefix, entry.Ldp, entry.Version, index.MotorDescriptionType);
        }

        // Update index hash.
        IHashValue hash = GetCurrentHashInModuleRepository(index);
        // Without a repository hash, the current time is stored instead. CheckIfIndexIsUpToDate
        // needs a non-null repository hash, so such a file is updated again on the next load.
        index.Hash = hash != null ? hash.ToString() : DateTime.Now.ToString(CultureInfo.InvariantCulture);

        index.ContentType = GetContentType(index);

        index.Creation = DateTime.Now;

        // Saves to the same path chosen at the start, unless the extension was changed in between.
        index.Save(GetFile(index));
        tracing.Info("{0}: index ('{1}') successfully updated to {2}", TracingPrefix, index.MotorDescriptionType, GetFile(index).FullName);

        tracing.Info("{0}: Loading motor description index ('{2}') finished at: {1}", TracingPrefix, DateTime.Now.ToLongTimeString(), index.MotorDescriptionType);
        tracing.Info("{0}: Count of motors of type '{2}': {1}", TracingPrefix, index.Entries.Count, index.MotorDescriptionType);
        tracing.LeaveMethod();
      }

      /// <summary>
      /// Check if index is up to date.
      /// </summary>
      /// <param name="index">Motor description index.</param>
      /// <returns>True if is up to date.</returns>
      private bool CheckIfIndexIsUpToDate(MotorDescriptionIndex index)
      {
        IHashValue currentHash = GetCurrentHashInModuleRepository(index);
        // All four conditions must hold. An empty stored hash or an unknown repository hash always
        // means the index is not up to date.
        if (currentHash != null && !string.IsNullOrEmpty(index.Hash) && index.Hash.Equals(currentHash.ToString()) && index.FeatureListFromFileContainsAllSupportedFeatures)
        {
          return true;
        }

        return false;
      }

      /// <summary>
      /// Gets the directory where the index files are stored.
      /// </summary>
      private static string IndexDirectory
      {
        get
        {
          // Always index in common folder.
          DirectoryInfo directory = SystemManager.GetService<IModuleRepository>().GlobalInstallationFolder;
          // Resolves the repository through SystemManager rather than the injected property, and
          // creates the global installation folder when it is missing.
          if (!directory.Exists)
          {
            directory.Create();
          }

          return directory.FullName;
        }
      }

      /// <summary>
      /// Gets the file.
      /// </summary>
      /// <param name="index">Index.</param>
      /// <returns>File.</returns>
      private FileInfo GetFile(MotorDescriptionIndex index)
      {
        // The user index always uses UserMotorDescriptionIndex in the global folder. The driven
        // index uses the extension's file when one is set, otherwise MotorDescriptionIndex.
        if (MotorDescriptionType.User == index.MotorDescriptionType)
        {
          return new FileInfo(Path.Combine(IndexDirectory, "UserMotorDescriptionIndex"));
        }

        // The extension can redirect only the driven index file; a null extension or a null file
        // falls back to the default.
        if (motorIndexExtension != null && motorIndexExtension.MotorIndexFile != null)
        {
          return motorIndexExtension.MotorIndexFile;
        }

        return new FileInfo(Path.Combine(IndexDirectory, "MotorDescriptionIndex"));
      }

      /// <summary>
      /// Returns the content type of the packages belonging to the index.
      /// </summary>
      /// <param name="index">Motor index.</param>
      /// <returns>Content type.</returns>
      private string GetContentType(MotorDescriptionIndex index)
      {
        // Every type other than User maps to the driven content type.
        if (index.MotorDescriptionType != MotorDescriptionType.User)
        {
          return MotorDescriptionContentType;
        }

        return UserMotorDescriptionContentType;
      }

      /// <summary>
      /// Returns the current hash value in the module repository.
      /// </summary>
      /// <param name="index">Motor index.</param>
      /// <returns>Hash value or null if unknown in repository.</returns>
      private IHashValue GetCurrentHashInModuleRepository(MotorDescriptionIndex index)
      {
        IHashValue currentHash = null;
        IHashValueList hashValueList = ModuleRepositoryAccess.ContentHashList;

        // Only User and Driven find a hash here. Any other type, or a content type missing from
        // the list, returns null.
        if (index.MotorDescriptionType == MotorDescriptionType.User && hashValueList.Contains(UserMotorDescriptionContentType))
        {
          currentHash = hashValueList[UserMotorDescriptionContentType];
        }

        if (index.MotorDescriptionType == MotorDescriptionType.Driven && hashValueList.Contains(MotorDescriptionContentType))
        {
          currentHash = hashValueList[MotorDescriptionContentType];
        }

        return currentHash;
      }

      /// <summary>
      /// Checks if a package is incomplete, by reading the properties.
      /// </summary>
      /// <param name="packageManifest">Manifest to check.</param>
      /// <returns>True if is incomplete, else false.</returns>
      private bool IsInComplete(IPackageManifest packageManifest)
      {
        // A package with no properties, or with the property missing or empty, counts as complete.
        if (packageManifest.Properties == null || packageManifest.Properties.Count == 0)
        {
          return false;
        } // else
        if (!packageManifest.Properties.Contains(InCompletePropertyName))
        {
          return false;
        } // else
        string isInCompleteValue = packageManifest.Properties[InCompletePropertyName];

        if (string.IsNullOrEmpty(isInCompleteValue))
        {
          return false;
        } // else

        // The comparison is case-insensitive: "true", "True" and "TRUE" mark a package incomplete,
        // while "yes" or "1" do not.
        return isInCompleteValue.ToUpperInvariant().Equals("TRUE");
      }
      #endregion // Private Methods

      #region Private Fields

      /// <summary>
      /// Passed as the first format argument of most trace messages in this class.
      /// </summary>
      private const string TracingPrefix = "MotorDescriptionManager";

      /// <summary>
      /// The manifest property key that IsInComplete reads.
      /// </summary>
      private const string InCompletePropertyName = "InComplete";

      private readonly ITracing tracing;

      #region Thread Driven Index

      /// <summary>
      /// Handle for loading motor description list if needed.
      /// </summary>
      private Thread loadMotorDescriptionsThread;

      /// <summary>
      /// Indicates whether the motor description index has been already
      /// initially asynchronously loaded.
      /// </summary>
      private bool motorDescriptionsAlreadyLoaded;

      #endregion

      #region Thread User Driven Index

      /// <summary>
      /// Handle for loading user motor description list if needed.
      /// </summary>
      private Thread loadUserMotorDescriptionsThread;

      /// <summary>
      /// Indicates whether the user motor description index has been already
      /// initially asynchronously loaded.
      /// </summary>
      private bool userMotorDescriptionsAlreadyLoaded;

      /// <summary>
      /// Motor index file content type for driven.
      /// </summary>
      private const string MotorDescriptionContentType = "MotorDescription";

      /// <summary>
      /// Motor index file content type for user driven.
      /// </summary>
      private const string UserMotorDescriptionContentType = "UserMotorDescription";

      #endregion

      /// <summary>
      /// Driven from index.
      /// </summary>
      private MotorDescriptionIndex motorDescriptionIndex;

      /// <summary>
      /// User driven from index.
      /// </summary>
      private MotorDescriptionIndex userMotorDescriptionIndex;

      /// <summary>
      /// MotorIndexExtension
      /// </summary>
      private IMotorIndexExtension motorIndexExtension;

      /// <summary>
      /// Repository interface
      /// </summary>
      private IModuleRepository moduleRepository;

      /// <summary>
      /// Repository access interface
      /// </summary>
      private IModuleRepositoryAccess moduleRepositoryAccess;
      #endregion // Private Fields
  }
}
