/*
 * Builds and edits packages of module files. A package is created from a module file with an
 * IBuildupPackageStrategy, which GetStrategy can pick for that file, or it is opened from an
 * existing package file. Results come wrapped in IResult. UpdatePackage puts a module file into a
 * package, and Save writes the package to a file.
 */
using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.PackageBuilder;

namespace Lanrovel.Services.PackageBuilder
{
    /// <summary>
    /// Builds LPK packages from description files, updates, saves, opens and compares them.
    /// </summary>
    [Service]
    public interface IPackageBuilder
    {
        IResult<IPackage> CreatePackage(FileInfo moduleFile, IBuildupPackageStrategy strategy);

        IResult<IPackage> CreatePackage(FileInfo moduleFile, IBuildupPackageStrategy strategy, BuildConfiguration buildConfiguration);

        IResult<IPackage> OpenPackage(FileInfo packageFile);

        IResult<IPackageModule> UpdatePackage(IPackage package, FileInfo moduleFile, IBuildupPackageStrategy strategy, bool forceUpdate);

        /// <summary>
        /// Takes a Version and a module name where the other overload takes a strategy.
        /// </summary>
        IResult<IPackageModule> UpdatePackage(IPackage package, FileInfo moduleFile, Version moduleVersion, string moduleName, bool forceUpdate);

        void RemovePackageModule(IPackage package, string moduleName);

        void Save(IPackage package, FileInfo packageFile);

        IBuildupPackageStrategy GetStrategy(FileInfo moduleFile);

        IPackageUpdateResult CompareAndUpdate(FileInfo sourcePackageFile, FileInfo destinationPackageFile);

        FileInfo ExportPackageModule(IPackage package, IPackageModule packageModule, DirectoryInfo targetDirectory);
    }
}
