using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;
using Unity;

namespace Lanrovel.Implementations.Packages
{
  /// <summary>
  /// Component that keeps the package dictionary file in step with the package files stored under
  /// the repository folder; PackageManager must be injected by StartUp before any method that opens
  /// or saves packages is called.
  /// </summary>
  [Component]
  internal class PackageRepository : IPackageRepository, IComponent
  {
    public PackageRepository()
    {
      this.tracing = SystemManager.GetTracing(this);
    }

    [Dependency]
    public IPackageManager PackageManager { get; set; }

    /// <summary>
    /// Checks if a valid repository dictionary file exists in the specified folder.
    /// </summary>
    /// <param name="folder">The folder for testing.</param>
    /// <returns>Valid dictionary file exists.</returns>
    /// <remarks>The caller is responsible for the existence of the folder.</remarks>
    public bool DictionaryExists(DirectoryInfo folder)
    {
      this.tracing.EnterService(folder);
      if (folder == null)
      {
        throw new ArgumentNullException("folder");
      }

      // Only the presence of the file is checked; its content is not read or validated here.
      FileInfo dictionaryFileInfo = folder.AddFileName(this.DictionaryFileName);
      bool result = dictionaryFileInfo.Exists;

      this.tracing.LeaveService(result);
      return result;
    }

    /// <summary>
    /// Builds a dictionary in memory only; it has no DictionaryFile, so AddPackage rejects it until
    /// it has been written or read from a file.
    /// </summary>
    public IPackageRepositoryDictionary CreateDictionary()
    {
      this.tracing.EnterMethod();
      PackageRepositoryDictionary newDict = new PackageRepositoryDictionary();
      this.tracing.LeaveMethod(newDict);
      return newDict;
    }

    /// <summary>
    /// Creates a new dictionary and writes it into the specified folder.
    /// </summary>
    /// <param name="folder">The folder where the new dictionary file will be written.</param>
    /// <exception cref="RepositoryExistsException"></exception>
    public IPackageRepositoryDictionary CreateDictionary(DirectoryInfo folder)
    {
      this.tracing.EnterService(folder);
      if (folder == null)
      {
        throw new ArgumentNullException("folder");
      }

      // Refresh is needed because DirectoryInfo caches Exists; without it a folder created since
      // this instance was built would go unnoticed.
      folder.Refresh();

      // A folder that already exists is refused even if it is empty, so a new repository never
      // overwrites or mixes with older content.
      if (folder.Exists)
      {
        throw new RepositoryExistsException("Repository folder already exists.") { RepositoryFolder = folder };
      }

      folder.Create();
      PackageRepositoryDictionary packageDict = new PackageRepositoryDictionary();
      packageDict.Write(folder.AddFileName(this.DictionaryFileName));

      this.tracing.LeaveService(packageDict);
      return packageDict;
    }

    /// <summary>
    /// Reads a dictionary.
    /// </summary>
    /// <param name="dictionaryFile">The dictionary to read.</param>
    /// <param name="contentFolder">The content folder (e.g. "Device", "Firmware", "Motor").</param>
    /// <returns></returns>
    public IPackageRepositoryDictionary ReadDictionary(FileInfo dictionaryFile, string contentFolder)
    {
      // Unlike LoadDictionary this does no null or existence check, so a missing file fails inside
      // Read.
      PackageRepositoryDictionary packageDict = new PackageRepositoryDictionary();
      packageDict.Read(dictionaryFile);
      packageDict.SetContentFolder(contentFolder);
      return packageDict;
    }

    /// <summary>
    /// Reads the dictionary file from the specified folder.
    /// </summary>
    /// <param name="folder">The folder where to read the dictionary from.</param>
    /// <returns>The stored dictionary.</returns>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="FileNotFoundException"></exception>
    public IPackageRepositoryDictionary LoadDictionary(DirectoryInfo folder)
    {
      this.tracing.EnterService(folder);
      if (folder == null)
      {
        throw new ArgumentNullException("folder");
      }
      if (!folder.AddFileName(this.DictionaryFileName).Exists)
      {
        throw new FileNotFoundException("Repository dictionary file not found.");
      }
      PackageRepositoryDictionary packageDict = new PackageRepositoryDictionary();
      packageDict.Read(folder.AddFileName(this.DictionaryFileName));
      this.tracing.LeaveService(packageDict);
      return packageDict;
    }

    /// <summary>
    /// Rebuilds the dictionary from scratch out of every package file below the folder; entries for
    /// files that are gone are dropped. A null folder returns an empty dictionary and writes
    /// nothing.
    /// </summary>
    public IPackageRepositoryDictionary UpdateDictionaryFromFolder(DirectoryInfo folder)
    {
      this.tracing.EnterService(folder);

      PackageRepositoryDictionary packageDictionary = new PackageRepositoryDictionary();


      if (folder != null)
      {
        // Produces the pattern "*.lpk"; only files with that extension count as packages.
        string filter = string.Format(CultureInfo.InvariantCulture, "*{0}", ".lpk");
        foreach (FileInfo packageFileInfo in folder.GetFiles(filter, SearchOption.AllDirectories))
        {
          // Like UpdateDictionary, a package file that cannot be opened is skipped.
          IPackage package = this.PackageManager.OpenPackage(packageFileInfo);
          if (package == null)
          {
            continue;
          }
          HashValue hashValue = new HashValue();
          hashValue.Compute(packageFileInfo);
          packageDictionary.AddPackage(package.Manifest);
          PackageFileInfo packageFile = new PackageFileInfo { Name = packageFileInfo.Name, Hash = hashValue, Size = packageFileInfo.Length };
          packageDictionary.AddPackageFileInfo(package.Manifest, packageFile);
        }

        // The dictionary is written into the scanned folder itself, overwriting any earlier
        // dictionary there.
        packageDictionary.Write(folder.AddFileName(this.DictionaryFileName));
      }

      this.tracing.LeaveService(packageDictionary);
      return packageDictionary;
    }

    /// <summary>
    /// Same rebuild as UpdateDictionaryFromFolder but from an explicit file list; missing files and
    /// packages that cannot be opened are skipped. A null list writes nothing and returns an empty
    /// dictionary.
    /// </summary>
    public IPackageRepositoryDictionary UpdateDictionary(FileInfo dictionaryFile, IEnumerable<FileInfo> packageFiles)
    {
      this.tracing.EnterService(dictionaryFile, packageFiles);
      PackageRepositoryDictionary packageDictionary = new PackageRepositoryDictionary();


      if (packageFiles != null)
      {
        foreach (FileInfo packageFileInfo in packageFiles)
        {
          if (packageFileInfo.Exists)
          {
            IPackage package = this.PackageManager.OpenPackage(packageFileInfo);
            if (package != null)
            {
              HashValue hashValue = new HashValue();
              hashValue.Compute(packageFileInfo);
              packageDictionary.AddPackage(package.Manifest);
              PackageFileInfo packageFile = new PackageFileInfo
                                            {
                                              Name = packageFileInfo.Name,
                                              Hash = hashValue,
                                              Size = packageFileInfo.Length
                                            };
              packageDictionary.AddPackageFileInfo(package.Manifest, packageFile);
            }
          }         
        }
        packageDictionary.Write(dictionaryFile);
      }

      this.tracing.LeaveService(packageDictionary);
      return packageDictionary;
    }
    /// <summary>
    /// Adds a package to the repository.
    /// </summary>
    /// <param name="repositoryDictionary">The repository dictionary.</param>
    /// <param name="packageFile">The package file to add.</param>
    public void AddPackage(IPackageRepositoryDictionary repositoryDictionary, FileInfo packageFile)
    {
      this.tracing.EnterService(repositoryDictionary, packageFile);
      if (repositoryDictionary == null)
      {
        throw new ArgumentNullException("repositoryDictionary");
      }
      if (packageFile == null)
      {
        throw new ArgumentNullException("packageFile");
      }

      // The cast means only dictionaries made by this repository are accepted; any other
      // implementation throws InvalidCastException.
      PackageRepositoryDictionary packageDictionary = (PackageRepositoryDictionary)repositoryDictionary;

      FileInfo dictionaryFile = packageDictionary.DictionaryFile;
      if (dictionaryFile == null)
      {
        throw new ArgumentException("Repository dictionary does not based on a file.");
      }

      // Get the package file name.
      IPackage package = this.PackageManager.OpenPackage(packageFile);
      // The target folder is the manifest's Content value under the dictionary's folder, so
      // packages of different content types land in separate subfolders.
      DirectoryInfo contentDirectory = new DirectoryInfo(dictionaryFile.DirectoryName).Combine(package.Manifest.Content);
      FileInfo newFileName = contentDirectory.AddFileName(packageFile.Name);

      if (!contentDirectory.Exists)
      {
        contentDirectory.Create();
      }
      // CopyTo without overwrite throws if a file of the same name is already there, leaving the
      // dictionary unchanged.
      packageFile.CopyTo(newFileName.FullName);

      // Calculate hash code for the package content.
      HashValue hashValue = new HashValue();
      // The hash and size come from the source file, which the copy should match byte for byte.
      hashValue.Compute(packageFile);

      // Add the package to the repository.
      packageDictionary.AddPackage(package.Manifest);
      PackageFileInfo packageFileInfo = new PackageFileInfo { Name = packageFile.Name, Hash = hashValue, Size = packageFile.Length };
      repositoryDictionary.AddPackageFileInfo(package.Manifest, packageFileInfo);

      // Save the dictionary.
      packageDictionary.Write(dictionaryFile);

      this.tracing.LeaveService();
    }

    /// <summary>
    /// Adds a package to the repository.
    /// </summary>
    /// <param name="repositoryDictionary">The repository dictionary.</param>
    /// <param name="package">The package to add.</param>
    /// <param name="fileName">The name of the package file.</param>
    public void AddPackage(IPackageRepositoryDictionary repositoryDictionary, IPackage package, string fileName )
    {
      this.tracing.EnterService(repositoryDictionary, package);
      if (repositoryDictionary == null)
      {
        throw new ArgumentNullException("repositoryDictionary");
      }
      if (package == null)
      {
        throw new ArgumentNullException("package");
      }

      PackageRepositoryDictionary packageDictionary = (PackageRepositoryDictionary)repositoryDictionary;

      FileInfo dictionaryFile = packageDictionary.DictionaryFile;
      if (dictionaryFile == null)
      {
        throw new ArgumentException("Repository dictionary does not based on a file.");
      }

      DirectoryInfo repositoryDirectory = new DirectoryInfo(dictionaryFile.DirectoryName).Combine(package.Manifest.Content);
      if (!repositoryDirectory.Exists)
      {
        repositoryDirectory.Create();
      }

      // The package is saved into the manifest's Content subfolder, as the FileInfo overload does,
      // so GetPackageFile finds it there.
      FileInfo packageFile = this.PackageManager.SavePackage(package, repositoryDirectory, fileName, true);

      // Calculate hash code for the package content.
      HashValue hashValue = new HashValue();
      hashValue.Compute(packageFile);

      // Add the package to the repository.
      packageDictionary.AddPackage(package.Manifest);
      PackageFileInfo packageFileInfo = new PackageFileInfo { Name = packageFile.Name, Hash = hashValue, Size = packageFile.Length };
      repositoryDictionary.AddPackageFileInfo(package.Manifest, packageFileInfo);

      // Save the dictionary.
      packageDictionary.Write(dictionaryFile);

      this.tracing.LeaveService();
    }


    /// <summary>
    /// Gets a repository's package file to a specific package identification.
    /// </summary>
    /// <param name="repositoryDictionary">The repository dictionary.</param>
    /// <param name="identification">The package identification.</param>
    /// <returns>The package file.</returns>
    public FileInfo GetPackageFile(IPackageRepositoryDictionary repositoryDictionary, IPackageManifest identification)
    {
      this.tracing.EnterService(repositoryDictionary, identification);
      if (repositoryDictionary == null)
      {
        throw new ArgumentNullException("repositoryDictionary");
      }
      if (identification == null)
      {
        throw new ArgumentNullException("identification");
      }

      // Find the package manifest
      if (!repositoryDictionary.ContainsPackage(identification))
      {
        // Returning null rather than throwing lets callers treat an unknown package and a missing
        // file the same way.
        this.tracing.LeaveService(null);
        return null;
      }
      IPackageManifest manifest = repositoryDictionary.GetPackage(identification);
      IPackageFileInfo packageFileInfo = repositoryDictionary.GetPackageFileInfo(manifest);

      // Combine the file path name
      FileInfo packageFile = new DirectoryInfo(((PackageRepositoryDictionary)repositoryDictionary).DictionaryFile.DirectoryName).Combine(manifest.Content).AddFileName(packageFileInfo.Name);

      // Check if the file exists
      if (!packageFile.Exists)
      {
        this.tracing.LeaveService(null);
        return null;
      }

      this.tracing.LeaveService(packageFile);
      return packageFile;
    }

    public void WriteDictionary(IPackageRepositoryDictionary repositoryDictionary, DirectoryInfo dictionaryDirectory)
    {
      PackageRepositoryDictionary packageRepositoryDictionary = repositoryDictionary as PackageRepositoryDictionary;
      // Rejects foreign implementations up front so the Write below never runs on a null cast
      // result.
      if (!(repositoryDictionary is PackageRepositoryDictionary))
      {
        throw new ArgumentException("Package repository dictionary is not of the expected type");
      }
      packageRepositoryDictionary.Write(dictionaryDirectory.AddFileName(this.DictionaryFileName));
    }

    public string DictionaryFileName
    {
      get { return "packages.dictionary"; }
    }

    /// <summary>
    /// Not used in the code shown; kept as part of the repository's file naming.
    /// </summary>
    public string DictionaryHashFileName
    {
      get { return "packages.dictionary.chk"; }
    }

    public string DictionaryViewFileName
    {
      get { return "PackageDictionaryView.xml"; }
    }

    /// <summary>
    /// Entries of dictionary2 are merged into dictionary1 in place; nothing is written to disk.
    /// </summary>
    public void MergeDictionaries(IPackageRepositoryDictionary dictionary1, IPackageRepositoryDictionary dictionary2)
    {
      PackageRepositoryDictionary pack1 = (PackageRepositoryDictionary)dictionary1;
      pack1.Merge(dictionary2);
    }

    public void StartUp()
    {
      SystemManager.InjectServices(this);
    }


    private readonly ITracing tracing;
  }
}
