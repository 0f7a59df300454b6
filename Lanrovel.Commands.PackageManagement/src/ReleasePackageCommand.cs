/*
 * Releases a package file as described by a configuration file by delegating to the package
 * manager. Execute checks that both files are set and returns the released package as the result
 * object on success. A failure reported by the manager becomes code 3000 with the manager's
 * message, and any exception becomes code 3001.
 */
using System;
using System.IO;
using System.ComponentModel.Composition;

using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;


namespace Lanrovel.Commands.PackageManagement;

/// <summary> Release package based on a configuration file.</summary>
[Export(typeof(Command))]
public class ReleasePackageCommand : Command
{
    private const int ReleaseFailure = 3000;
    private const int UnknownReleaseFailure = 3001;

    /// <summary> Initializes a new instance of the <see cref="ReleasePackageCommand"/> class. </summary>
    public ReleasePackageCommand()
    {
    }

    /// <summary> Initializes a new instance of the <see cref="ReleasePackageCommand"/> class. </summary>
    /// <param name="configFile">The configuration File.</param>
    /// <param name="packageFile">The package File.</param>
    public ReleasePackageCommand(FileInfo configFile, FileInfo packageFile)
    {
        ConfigFile = configFile;
        PackageFile = packageFile;
    }

    /// <summary>
    /// Both this and PackageFile must be set before Execute; whether the files exist is not checked
    /// here.
    /// </summary>
    public FileInfo ConfigFile { get; set; }

    public FileInfo PackageFile { get; set; }

    public override string DisplayName => Properties.Resources.ReleasePackage; 

    public override ExecuteResult Execute()
    {
        try
        {
            if (ConfigFile == null)
            {
                return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Configuration file");
            }

            if (PackageFile == null)
            {
                return new ExecuteResult(ExecuteResult.ParameterNotDefined, "Package file");
            }

            var result = PackageManager.ReleasePackage(ConfigFile, PackageFile);
            if (!result.Success)
            {
                // The manager's message becomes the error object of code 3000 and is formatted
                // into that code's resource text.
                return new ExecuteResult(ReleaseFailure, result.Message);
            }

            return new ExecuteResult(result.Package);
        }
        catch (Exception ex)
        {
            var packageFileName = PackageFile != null ? PackageFile.Name : "unknown";
            // The template's {0} is filled with the package file name when ErrorMessage is read.
            return new ExecuteResult(UnknownReleaseFailure, "Unexpected failure when release package file '{0}'", packageFileName, ex);
        }
    }
}
