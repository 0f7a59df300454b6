/*
 * Copies all modules from a source package into an existing destination package, optionally
 * removing the destination's modules first. Execute checks both files and opens both packages. It
 * then extracts each source module into a temporary folder and adds it to the destination with its
 * original version, saving the destination once at the end. The temporary folder is deleted
 * whether or not the copy succeeds, and exceptions from the package manager propagate to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Lanrovel.Model.Packages;
using Lanrovel.SystemManagement.Utilities;

namespace Lanrovel.Commands.PackageManagement;

public class CopyModulesCommand : Command
{
    private readonly FileInfo sourcePackageFile;
    private readonly FileInfo destinationPackageFile;
    /// <summary>
    /// When true, every module already in the destination is removed before copying; the
    /// two-argument constructor always sets it.
    /// </summary>
    private bool clean;

    public CopyModulesCommand(FileInfo sourcePackageFile, FileInfo destinationPackageFile, bool clean)
    {
        this.sourcePackageFile = sourcePackageFile;
        this.destinationPackageFile = destinationPackageFile;
        this.clean = clean;
    }

    public CopyModulesCommand(FileInfo sourcePackageFile, FileInfo destinationPackageFile)
    {
        this.sourcePackageFile = sourcePackageFile;
        this.destinationPackageFile = destinationPackageFile;
        this.clean = true;
    }

    public override string DisplayName => Properties.Resources.CopyModules;

    public override ExecuteResult Execute()
    {

        if (sourcePackageFile == null)
        {
            return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Source package file");
        }

        if (destinationPackageFile == null)
        {
            return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Destination package file");
        }

        if (!sourcePackageFile.Exists)
        {
            return new ExecuteResult(ExecuteResult.FileNotFound, sourcePackageFile.Name);
        }

        if (!destinationPackageFile.Exists)
        {
            return new ExecuteResult(ExecuteResult.FileNotFound, destinationPackageFile.Name);
        }

        var sourcePackage = OpenPackage(sourcePackageFile);
        if (sourcePackage == null)
        {
            return new ExecuteResult(ExecuteResult.OpenPackageFailed, sourcePackageFile.Name);
        }

        var destinationPackage = OpenPackage(destinationPackageFile);
        if (destinationPackage == null)
        {
            return new ExecuteResult(ExecuteResult.OpenPackageFailed, destinationPackageFile.Name);
        }

        if (clean)
        {
            // Iterates over a copy because RemoveModule changes destinationPackage.Modules, and
            // changing the live collection would break its enumeration.
            foreach (var module in new List<IPackageModule>(destinationPackage.Modules))
            {
                PackageManager.RemoveModule(destinationPackage, module);
            }
        }

        // The folder is named by a fresh GUID next to the source file, so separate runs use
        // separate folders.
        var tempDirectory = sourcePackageFile.Directory.Combine(Guid.NewGuid().ToString());
        try
        {
            foreach (var module in sourcePackage.Modules)
            {
                var moduleFile = PackageManager.ExtractModule(sourcePackage, module, tempDirectory);
                PackageManager.AddModule(destinationPackage, moduleFile, module.Version);
            }

            // The package is saved only after every module was added; a failure midway leaves the
            // file on disk unsaved.
            PackageManager.SavePackage(destinationPackage);
        }
        finally
        {
            tempDirectory.Delete(true);
        }

        return new ExecuteResult();
    }

    /// <summary>
    /// Returns null for a missing file, but Execute has already checked existence, so in practice
    /// this only opens the package and logs its version.
    /// </summary>
    private IPackage OpenPackage(FileInfo file)
    {
        if (file.Exists)
        {
            var package = PackageManager.OpenPackage(file);
            WriteVerbose("Package {0} (V{1}) opened.", file.Name, package.Manifest.Version);
            return package;
        }

        return null;
    }
}
