/*
 * Declares the repository service for package folders and their dictionary files. It checks for,
 * creates, reads and loads a dictionary, and rebuilds or updates it from a folder or from a list
 * of package files. It also adds packages, finds the file of a package by its manifest, merges two
 * dictionaries and writes one into a directory. The three name properties give the file names of
 * the dictionary and of its hash and view files.
 */
using Lanrovel.Engineering;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Model.Packages;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Package folders with their dictionary files, as on the update server.
    /// </summary>
    [Service]
    public interface IPackageRepository
    {
        bool DictionaryExists(DirectoryInfo folder);

        IPackageRepositoryDictionary CreateDictionary();

        IPackageRepositoryDictionary CreateDictionary(DirectoryInfo folder);

        /// <summary>
        /// The dictionary file and the folder of its content are given as two arguments here, where
        /// the other readers take only a folder.
        /// </summary>
        IPackageRepositoryDictionary ReadDictionary(FileInfo dictionaryFile, string contentFolder);

        IPackageRepositoryDictionary LoadDictionary(DirectoryInfo folder);

        IPackageRepositoryDictionary UpdateDictionaryFromFolder(DirectoryInfo folder);

        /// <summary>
        /// Takes the dictionary file and an explicit list of package files rather than a folder.
        /// </summary>
        IPackageRepositoryDictionary UpdateDictionary(FileInfo dictionaryFile, IEnumerable<FileInfo> packageFiles);

        void AddPackage(IPackageRepositoryDictionary repositoryDictionary, FileInfo packageFile);

        void AddPackage(IPackageRepositoryDictionary repositoryDictionary, IPackage package, string fileName);

        FileInfo GetPackageFile(IPackageRepositoryDictionary repositoryDictionary, IPackageManifest identification);

        void WriteDictionary(IPackageRepositoryDictionary repositoryDictionary, DirectoryInfo dictionaryDirectory);

        string DictionaryFileName { get; }

        string DictionaryHashFileName { get; }

        string DictionaryViewFileName { get; }

        void MergeDictionaries(IPackageRepositoryDictionary dictionary1, IPackageRepositoryDictionary dictionary2);
    }
}
