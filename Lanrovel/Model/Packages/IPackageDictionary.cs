/*
 * A set of package manifests that can be queried by manifest or Guid, searched by module name,
 * changed one manifest at a time, loaded from a file or stream, saved to a file and merged with
 * another set.
 */
using System;
using System.IO;
using Lanrovel.Engineering;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A list of package manifests, as the installed packages or a server's packages.
    /// </summary>
    public interface IPackageDictionary
    {
        ReadOnlyCollection<IPackageManifest> PackageManifests { get; }

        bool ContainsPackage(IPackageManifest manifest);

        bool ContainsPackage(Guid id);

        IPackageManifest GetPackage(Guid id);

        IPackageManifest GetPackage(IPackageManifest identification);

        int Count { get; }

        /// <summary>
        /// Searching goes by a module name and gives a read-only collection, so one name can match
        /// several manifests.
        /// </summary>
        ReadOnlyCollection<IPackageManifest> SearchPackages(string moduleName);

        void AddPackage(IPackageManifest packageManifest);

        void RemovePackage(IPackageManifest packageManifest);

        void Read(FileInfo dictionaryFile);

        void Read(Stream dictionaryStream);

        void Write(FileInfo dictionaryFile);

        void Merge(IPackageDictionary packageDictionary);
    }
}
