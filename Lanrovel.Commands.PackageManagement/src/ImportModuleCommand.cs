/*
 * Imports one or more module files into a package file, creating the package when the file does
 * not exist yet. Execute validates the inputs, opens or creates the package, and resolves an
 * optional development strategy by name. It then hands each module file to the package manager's
 * Import, counting completed and skipped imports. Only when no import failed are the extra
 * manifest properties applied and, if anything was imported, the package saved under its own or a
 * proposed file name. CurrentCommandInfo then tells the caller whether the package was new and
 * whether modules went in.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.ComponentModel.Composition;

using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages.Strategies;

namespace Lanrovel.Commands.PackageManagement;

[Export(typeof(Command))]
public class ImportModuleCommand : Command
{
    // info for kind of required import
    private FileInfo moduleFile;
    private FileInfo packageFile;
    private string strategyName;
    private CommandInfo currentCommandInfo;
    /// <summary>
    /// Used when several modules are imported; a non-null moduleFile replaces it during Execute.
    /// </summary>
    private IEnumerable<FileInfo> moduleFiles;
    private const int ImportFailure = 1000;
    private const int UnknownImportFailure = 1001;
    private const int ImportStrategyNotFound = 1002;
    private const int ImportStrategyNotPermitted = 1003;
    /// <summary>
    /// Defaults to true. Import receives its negation, so clearing it passes true for that Import
    /// argument.
    /// </summary>
    private bool checkModuleVersion = true;
    public ImportModuleCommand()
    {
    }

    /// <summary> Initializes a new instance of the <see cref="ImportModuleCommand"/> class. </summary>
    /// <param name="moduleFile">The module file which should be imported.</param>
    /// <param name="packageFile">The package file where the module file should be imported in.</param>
    public ImportModuleCommand(FileInfo moduleFile, FileInfo packageFile)
    {
        this.moduleFile = moduleFile;
        this.packageFile = packageFile;
    }

    /// <summary> Initializes a new instance of the <see cref="ImportModuleCommand"/> class. </summary>
    /// <param name="moduleFile">The module file which should be imported.</param>
    /// <param name="packageFile">The package file where the module file should be imported in.</param>
    /// <param name="strategyName">The name of the development strategy.</param>
    public ImportModuleCommand(FileInfo moduleFile, FileInfo packageFile, string strategyName)
    {
        this.moduleFile = moduleFile;
        this.packageFile = packageFile;
        this.strategyName = strategyName;
    }
    /// <summary> Initializes a new instance of the <see cref="ImportModuleCommand"/> class. </summary>
    /// <param name="moduleFiles">The module files which should be imported.</param>
    /// <param name="packageFile">The package file where the module files should be imported in.</param>
    public ImportModuleCommand(IEnumerable<FileInfo> moduleFiles, FileInfo packageFile)
    {
        this.moduleFiles = moduleFiles;
        this.packageFile = packageFile;
    }

    /// <summary> Initializes a new instance of the <see cref="ImportModuleCommand"/> class. </summary>
    /// <param name="moduleFiles">The module files which should be imported.</param>
    /// <param name="packageFile">The package file where the module files should be imported in.</param>
    /// <param name="strategyName">The name of the development strategy.</param>
    public ImportModuleCommand(IEnumerable<FileInfo> moduleFiles, FileInfo packageFile, string strategyName)
    {
        this.moduleFiles = moduleFiles;
        this.packageFile = packageFile;
        this.strategyName = strategyName;
    }

    /// <summary> Gets or sets the module file. </summary>
    public FileInfo ModuleFile
    {
        get { return moduleFile; }
        set { moduleFile = value; }
    }

    /// <summary> Gets or sets the package file. </summary>
    public FileInfo PackageFile
    {
        get { return packageFile; }
        set { packageFile = value; }
    }

    public string StrategyName
    {
        get { return strategyName; }
        set { strategyName = value; }
    }

    public bool CheckModuleVersion
    {
        get { return checkModuleVersion; }
        set { checkModuleVersion = value; }
    }

    /// <summary>
    /// When true, a file name reported by an import is ignored and the package keeps the name of
    /// packageFile.
    /// </summary>
    public bool OverwritePackageFileName { get; set; }

    public CommandInfo CurrentCommandInfo { get { return currentCommandInfo; } }

    public ModuleImportArgs Arguments { get; set; }

    /// <summary>
    /// These key and value pairs are written into the package manifest's properties only after an
    /// import run with no failure.
    /// </summary>
    public IEnumerable<KeyValuePair<string, string>> Properties { get; set; }

    /// <summary>
    /// The name is fully qualified because the Properties property of this class hides the resource
    /// namespace of the same name.
    /// </summary>
    public override string DisplayName => Lanrovel.Commands.PackageManagement.Properties.Resources.ImportModules;

    public override ExecuteResult Execute()
    {
        // Reset first, so a failed or aborted run never leaves the info of an earlier run visible.
        currentCommandInfo = null;
        try
        {
            if (moduleFile == null && moduleFiles == null)
            {
                return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Module file(s)");
            }

            if (packageFile == null)
            {
                return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Package file");
            }

            if (moduleFile != null)
            {
                // A single file wins over a list and overwrites the moduleFiles field, so it also
                // applies to later runs.
                moduleFiles = new List<FileInfo> { moduleFile };
            }

            // All files are checked before the package is opened. Null entries only warn and are
            // skipped later, but one missing file aborts the whole run with FileNotFound.
            foreach (var singleModuleFile in moduleFiles)
            {
                if (singleModuleFile == null)
                {
                    WriteWarning("Module file not defined for package file {0}", packageFile.Name);
                }
                else if (!singleModuleFile.Exists)
                {
                    return new ExecuteResult(ExecuteResult.FileNotFound, singleModuleFile.Name);
                }
            }

            var package = OpenPackage(packageFile, out var packageCreated);
            var result = GetStrategy(strategyName);
            if (result.HasError)
            {
                // The error case of GetStrategy carries the ExecuteResult to return in
                // ErrorObject.
                return result.ErrorObject as ExecuteResult;
            }

            // This is null when no strategy name was given, and it is passed to Import as such.
            IDevelopmentImportStrategy developmentAction = result.ResultObject;
            var importedCount = 0;
            var skippedCount = 0;

            string errorMessage = null;

            string packageFileName = null;

            // A failed import does not stop the loop: later files are still imported, and
            // errorMessage keeps only the text of the last failure.
            foreach (var singleModuleFile in moduleFiles)
            {
                if (singleModuleFile != null)
                {
                    WriteVerbose("Importing module file {0}", singleModuleFile.Name);
                    var importResult = PackageManager.Import(package, singleModuleFile, !CheckModuleVersion, developmentAction, Arguments);

                    if (importResult.Result == ImportResult.ImportComplete)
                    {
                        importedCount++;

                        if (importResult.PackageFileName != null && !OverwritePackageFileName)
                        {
                            // The last completed import that reports a file name decides the saved
                            // name; for example, imports proposing A.lpk and then B.lpk save the
                            // package as B.lpk.
                            packageFileName = importResult.PackageFileName;
                        }
                    }
                    else if (importResult.Result == ImportResult.ImportSkipped)
                    {
                        skippedCount++;
                    }
                    else
                    {
                        errorMessage = string.Format(CultureInfo.InvariantCulture, "Import of module file '{0}' failed: {1}", singleModuleFile.Name, importResult.ErrorMessage);
                    }
                }
            }

            // Any failure discards the run: no properties are applied and nothing is saved, even
            // if other modules were imported.
            if (errorMessage == null)
            {
                if (this.Properties != null)
                {
                    foreach (var property in Properties)
                    {
                        package.Manifest.Properties[property.Key] = property.Value;
                    }
                }

                if (packageFileName == null)
                {
                    packageFileName = packageFile.Name;
                }

                WriteCommandDetail("{0} module(s) imported", importedCount);
                WriteCommandDetail("{0} module(s) skipped", skippedCount);

                // A run with only skipped modules saves nothing, so a newly created package never
                // reaches disk in that case, and property changes alone are not written.
                if (importedCount > 0)
                {
                    PackageManager.SavePackage(package, packageFile.Directory, packageFileName, false);
                    WriteVerbose("Package saved V{0}.", package.Manifest.Version);
                }

                currentCommandInfo = new CommandInfo(packageCreated, importedCount > 0);
                return new ExecuteResult(package);
            }
            else
            {
                // The failure text goes in as the error object of code 1000, so the shown message
                // is the resource text for that code formatted with it.
                return new ExecuteResult(ImportFailure, errorMessage);
            }

        }
        catch (Exception ex)
        {
            WriteVerbose("Exception - message: {0}", ex.Message);
            WriteVerbose("Exception - source: {0}", ex.Source);
            WriteVerbose("Exception - stack trace: {0}", ex.StackTrace);
            // Reports the single module file name, or unknown when the run used a list.
            var moduleFileName = moduleFile != null ? moduleFile.Name : "unknown";
            return new ExecuteResult(UnknownImportFailure, "Unexpected failure when import module file '{0}'", moduleFileName, ex);
        }
    }

    private IPackage OpenPackage(FileInfo file, out bool packageCreated)
    {
        IPackage package;
        if (file.Exists)
        {
            package = PackageManager.OpenPackage(file);
            packageCreated = false;
            WriteVerbose("Package {0} (V{1}) opened.", file.Name, package.Manifest.Version);
        }
        else
        {
            package = PackageManager.CreatePackage(Guid.NewGuid(), new Version(1, 0));
            packageCreated = true;
            WriteVerbose("Package {0} created.", file.Name);
        }
        return package;
    }

    private Lanrovel.Engineering.Result<IDevelopmentImportStrategy> GetStrategy(string name)
    {
        IDevelopmentImportStrategy action = null;
        if (!string.IsNullOrEmpty(name))
        {
            foreach (var developmentAction in PackageManager.DevelopmentImportStrategies)
            {
                // Strategy names match case-insensitively, and the first match wins.
                if (string.Compare(developmentAction.StrategyName, name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    action = developmentAction;
                    WriteVerbose("Using strategy {0}", action.DisplayName);
                    break;
                }
            }

            if (action == null)
            {
                return new Lanrovel.Engineering.Result<IDevelopmentImportStrategy>(null, new ExecuteResult(ImportStrategyNotFound, string.Format(CultureInfo.InvariantCulture, "Development strategy with name {0} not found", name), null));
            }

            if (!action.IsPermitted)
            {
                return new Lanrovel.Engineering.Result<IDevelopmentImportStrategy>(null, new ExecuteResult(ImportStrategyNotPermitted, string.Format(CultureInfo.InvariantCulture, "The execution of the development strategy {0} is not permitted.", name), null));
            }
            // Only a strategy that was found and is permitted gets the command's UseGui setting.
            action.UseGui = UseGui;
        }
        return new Lanrovel.Engineering.Result<IDevelopmentImportStrategy>(action, null);
    }
}

/// <summary>
/// Snapshot of the last successful Execute: whether the package file was newly created and whether
/// at least one module was imported.
/// </summary>
public class CommandInfo
{
    public CommandInfo(bool isPackageCreated, bool isModuleImported)
    {
        IsPackageCreated = isPackageCreated;
        IsModuleImported = isModuleImported;
    }

    /// <summary> Gets a value indicating whether it is package created. </summary>
    public bool IsPackageCreated { get; private set; }

    /// <summary> Gets a value indicating whether it is module imported. </summary>
    public bool IsModuleImported { get; private set; }
}
