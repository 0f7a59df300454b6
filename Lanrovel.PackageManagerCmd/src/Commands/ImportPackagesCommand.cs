/*
 * Imports every *.lpk file under a folder and its subfolders by running InstallPackagesCommand
 * without a GUI. Before that it checks the argument, that no engineering tool is running, that the
 * folder exists and that it holds at least one package. Installation errors are passed back with
 * their own number, except -200, which is reported as -1100. On success the message summarizes
 * installed and skipped package counts, taken from the install result when it supplies them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.PackageManagerCmd.Properties;
using Lanrovel.PackageManager.Utilities;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class ImportPackagesCommand : Command
    {
        private const string CommandName = "ImportPackages";
        private const string CommandDescription = "Imports all package files (*.lpk) found recursively into the EASY Package Manager";

        private const string packageFolderPath = "PackageFolderPath";

        private readonly ExecuteResult noPackageFiles = new ExecuteResult(-1601, "Folder and subfolders does not contain any package files {0}");
        private readonly ExecuteResult importSucceeded = new ExecuteResult(0, "Package files were imported successfully");

        private readonly ExecuteResult cmdNotAvailable;

        public override CommandType Type
        {
            get
            {
                return CommandType.public_command;
            }
        }

        public override string Name
        {
            get
            {
                return CommandName;
            }
        }

        public override ReadOnlyCollection<string> ArgumentNames
        {
            get
            {
                return new ReadOnlyCollection<string>(new[] { packageFolderPath });
            }
        }

        public override string Description
        {
            get
            {
                return CommandDescription;
            }
        }

        public override IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { noPackageFiles, cmdNotAvailable };
            }
        }

        /// <summary>
        /// Builds the -500 result once, naming the OEM company, or the Lanrovel resource string
        /// when no company name is set.
        /// </summary>
        public ImportPackagesCommand()
        {
            string oemName = string.Format(CultureInfo.CurrentCulture, OEMSettings.CompanyName ?? Resources.Lanrovel);
            string text = string.Format(CultureInfo.CurrentCulture, Resources.FunctionNotAvailable, oemName);
            cmdNotAvailable = new ExecuteResult(-500, text);
        }

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            string pathToFolder = GetArgument(packageFolderPath);
            // Only null is rejected here; an empty string passes on to Directory.Exists, which
            // returns false for it, so it ends as FolderNotFound.
            if (pathToFolder == null)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            if (PackageUtilities.IsAnyEngineeringToolRunning())
            {
                return cmdNotAvailable;
            }

            if (!Directory.Exists(pathToFolder))
            {
                return new ExecuteResult(DefaultExecutionResults.FolderNotFound, pathToFolder);
            }

            DirectoryInfo packageFolder = new DirectoryInfo(pathToFolder);
            // This recursive scan only decides whether there is anything to import and supplies a
            // fallback count; the install command is handed the folder and search option, not this
            // file list.
            IEnumerable<FileSystemInfo> packageFiles = PackageUtilities.EnumerateFiles(packageFolder.FullName, "*.lpk", SearchOption.AllDirectories);

            if (packageFiles.Count() == 0)
            {
                return new ExecuteResult(noPackageFiles, pathToFolder);
            }

            {
                // The caller's logger is passed on so the inner command writes through it, and
                // UseGui is set to false for this console run.
                var command = new Lanrovel.Commands.PackageManagement.InstallPackagesCommand(packageFolder) { SearchOption = SearchOption.AllDirectories };
                command.Logger = logger;
                command.UseGui = false;
                ExecuteResult commandResult = command.Execute();

                if (commandResult.HasError)
                {
                    if (commandResult.ErrorNumber == -200)
                    {
                        return new ExecuteResult(-1100, commandResult.ErrorMessage);
                    }

                    return new ExecuteResult(commandResult.ErrorNumber, commandResult.ErrorMessage);
                }

                // When the result carries no ResultObject, every file found by the scan is counted
                // as installed and none as skipped, so 4 found files give a summary of 4 and 0.
                ResultObject result = commandResult.HasResult ? commandResult.Result as ResultObject : null;
                if (result != null)
                {
                    return new ExecuteResult(0, string.Format(Resources.PackageImportSummary, result.InstalledPackages, result.SkippedPackages), string.Empty);
                }
                else
                {
                    return new ExecuteResult(0, string.Format(Resources.PackageImportSummary, packageFiles.Count(), 0, string.Empty));
                }
            }
        }
    }
}
