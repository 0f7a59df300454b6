/*
 * Finds the package file that contains a given module file, or proposes a name for a new package
 * file. The constructor pre-scans the top level of the packages folder into a map from module name
 * to package file. Execute first looks the module file name up in that map, then opens every
 * package file, recursively if requested, and asks the package manager whether it contains the
 * module. If nothing matches, the result carries a null file and the package manager's name
 * proposal.
 */
using System.Collections.Generic;
using System.IO;

using Lanrovel.Model.Packages;

namespace Lanrovel.Commands.PackageManagement;

public class GetPackageFileCommand : Command
{
    private readonly DirectoryInfo packagesDirectory;
    /// <summary>
    /// Maps each module name to the first package file found containing it; the map is built once
    /// in the constructor and is not refreshed by Execute.
    /// </summary>
    private readonly Dictionary<string, FileInfo> moduleNames = new Dictionary<string, FileInfo>();

    public GetPackageFileCommand(DirectoryInfo packagesDirectory)
    {
        this.packagesDirectory = packagesDirectory;
        // Runs at construction, so the package manager service must already be resolvable when the
        // command is created.
        SearchModuleNames();
    }

    /// <summary> Gets or sets the module file. </summary>
    public FileInfo ModuleFile { get; set; }

    /// <summary> Gets or sets a value indicating whether search recursive. </summary>
    public bool SearchRecursive { get; set; }

    public override string DisplayName => Properties.Resources.GetPackageFile;

    public override ExecuteResult Execute()
    {
        // ModuleFile must be set before Execute; matching here compares the file name with module
        // names.
        if (moduleNames.ContainsKey(ModuleFile.Name))
        {
            var pkgFile = moduleNames[ModuleFile.Name];
            return new ExecuteResult(new GetPackageFileCommandResult(pkgFile, pkgFile.Name));
        }

        var searchOption = SearchRecursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
        foreach (var packageFile in packagesDirectory != null && packagesDirectory.Exists ? packagesDirectory.GetFiles("*.lpk", searchOption) : new FileInfo[0])
        {
            var package = PackageManager.OpenPackage(packageFile);
            if (PackageManager.ContainsModule(package.Manifest, ModuleFile))
            {
                return new ExecuteResult(new GetPackageFileCommandResult(packageFile, packageFile.Name));
            }

        }

        var packageFileNameProposal = PackageManager.GetPackageFileNameProposal(ModuleFile);
        return new ExecuteResult(new GetPackageFileCommandResult(null, packageFileNameProposal));
    }

    private void SearchModuleNames()
    {
        moduleNames.Clear();

        if (packagesDirectory == null || !packagesDirectory.Exists)
        {
            return;
        }

        foreach (var packageFile in packagesDirectory.GetFiles("*.lpk"))
        {
            foreach (var module in PackageManager.OpenPackage(packageFile).Modules)
            {
                // When two packages hold a module of the same name, the package that GetFiles
                // lists first wins.
                if (!moduleNames.ContainsKey(module.Name))
                {
                    moduleNames.Add(module.Name, packageFile);
                }
            }
        }
    }
}

public class GetPackageFileCommandResult
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetPackageFileCommandResult"/> class.
    /// </summary>
    /// <param name="packageFile"></param>
    /// <param name="packageFileNameProposal"></param>
    public GetPackageFileCommandResult(FileInfo packageFile, string packageFileNameProposal)
    {
        PackageFile = packageFile;
        PackageFileNameProposal = packageFileNameProposal;
    }

    /// <summary> Gets the package file. </summary>
    public FileInfo PackageFile { get; }

    /// <summary> Gets the proposed package file name. </summary>
    public string PackageFileNameProposal { get; }
}
