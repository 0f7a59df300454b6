using System.IO;
using Lanrovel.Implementations.Packages.Model;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages.Strategies;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    /// <summary>
    /// Default implementation for import strategies.
    /// </summary>
    public abstract class DefaultImportStrategy : IImportModuleStrategy
    {
        public abstract bool IsSupported(FileInfo import);

        public ModuleImportArgs Arguments { get; set; }

        public abstract string DisplayName { get; }
        
        public abstract string ImportFileSelectText { get; }      
        
        public virtual bool IsPublic
        {
            get { return false; }
        }

        public virtual string ImportFilePattern
        {
            get { return null; }
        }

        public abstract IImportResult Import(IPackage package, FileInfo importInfo, bool forceImport);

        #region -- support motor side instance update on multi motor workflows --

        /// <summary>
        /// Returns if package manifest contains already module file.
        /// </summary>
        /// <param name="packageManifest">Package manifest to search in.</param>
        /// <param name="moduleInfo">Information about module to find.</param>
        /// <returns>true if contained, false otherwise.</returns>
        public virtual bool ContainsModule(IPackageManifest packageManifest, FileInfo moduleInfo)
        {
            // A null manifest or null file gives false rather than an exception.
            if ((null == packageManifest) || (null == moduleInfo))
                return false;
            foreach (var module in packageManifest.Modules)
            {
                // Matches on the file name only, not the path, with ordinal case-sensitive string
                // equality.
                if (module.Name == moduleInfo.Name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Get if package import strategy does import a file as a package module.
        /// Default is 'true' for the common case.
        /// </summary>
        public virtual bool ContainsImportFile
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the used proposed package file name within import wizard.
        /// </summary>
        /// <param name="moduleFile">Module file to get import file name for.</param>
        /// <returns>Proposed file name.</returns>
        public virtual string GetPackageFileNameProposal(FileInfo moduleFile)
        {
            // Throws NullReferenceException when moduleFile is null.
            return moduleFile.Name;
        }

        #endregion
    }
}
