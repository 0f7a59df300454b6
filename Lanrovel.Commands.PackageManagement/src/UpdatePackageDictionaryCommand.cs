/*
 * Rebuilds a package dictionary from every package file in the dictionary file's folder and all of
 * its subfolders. The target folder is checked first, then the files are passed with the
 * dictionary file to the package repository service. The command reports how many entries the
 * updated dictionary holds.
 */
using System.IO;

using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.Commands.PackageManagement;

/// <summary>
/// Rebuilds a package dictionary file from the package files in its folder and below.
/// </summary>
public class UpdatePackageDictionaryCommand : Command
{
    private readonly FileInfo dictionaryFile;

    public UpdatePackageDictionaryCommand(FileInfo dictionaryFile)
    {
        this.dictionaryFile = dictionaryFile;
    }

    public override string DisplayName => Properties.Resources.UpdatePackageDictionary;

    public override ExecuteResult Execute()
    {
        // The null-conditional covers two cases, a missing file argument and a path with no parent
        // folder. Either one yields ParameterNotDefined before the disk is touched.
        if (dictionaryFile?.Directory == null)
        {
            return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Package dictionary file");
        }

        if (!dictionaryFile.Directory.Exists)
        {
            return new ExecuteResult(ExecuteResult.FileNotFound, dictionaryFile.DirectoryName);
        }

        // The search is recursive, so packages in nested folders are included.
        var packageFiles = dictionaryFile.Directory.GetFiles("*" + PackageManager.PackageFileExtension, SearchOption.AllDirectories);
        var dictionary = SystemManager.GetService<IPackageRepository>().UpdateDictionary(dictionaryFile, packageFiles);
        WriteCommandDetail("{0} packages written to {1}", dictionary.Count, dictionaryFile.FullName);
        return new ExecuteResult();
    }
}
