/*
 * Imports a single package file by handing it to InstallCommand, after checking that a path was
 * given, that no engineering tool is running and that the file exists. The wrapped InstallCommand
 * is created once per instance and receives the path as its first argument just before it runs.
 * Its possible results, plus the -500 not-available result, make up this command's
 * ExecutionResults.
 */
using System;
using System.Globalization;
using System.IO;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.PackageManager.Utilities;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class ImportPackageCommand : Command
    {
        private const string CommandName = "ImportPackage";
        private const string CommandDescription = "Imports a package file (*.lpk) into the EASY Package Manager";

        private const string packageFilePath = "PackageFilePath";

        private readonly ExecuteResult importSucceeded = new ExecuteResult(0, "Package {0} was imported successfully");
        private readonly ExecuteResult cmdNotAvailable;

        System.Collections.Generic.List<ExecuteResult> results;
        private readonly InstallCommand command;

        public ImportPackageCommand()
        {
            command = new InstallCommand();

            // The not-available message is filled with the OEM company name, or with the Lanrovel
            // resource string when no company name is set.
            string oemName = string.Format(CultureInfo.CurrentCulture, OEMSettings.CompanyName ?? global::Lanrovel.PackageManagerCmd.Properties.Resources.Lanrovel);
            string text = string.Format(CultureInfo.CurrentCulture, global::Lanrovel.PackageManagerCmd.Properties.Resources.FunctionNotAvailable, oemName);
            cmdNotAvailable = new ExecuteResult(-500, text);

            results = new System.Collections.Generic.List<ExecuteResult>(command.ExecutionResults);
            results.Add(cmdNotAvailable);
        }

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
                return new ReadOnlyCollection<string>(new[] { packageFilePath });
            }
        }

        public override string Description
        {
            get
            {
                return CommandDescription;
            }
        }

        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return results;
            }
        }

        /// <summary>
        /// The checks run in a fixed order, so a missing or empty path yields ArgumentsIncorrect
        /// even while a tool is running, and a running tool yields -500 before the file is looked
        /// at.
        /// </summary>
        public override ExecuteResult Execute(ICommandLogger logger)
        {
            string pathToFile = GetArgument(packageFilePath);
            if (string.IsNullOrEmpty(pathToFile))
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            if (PackageUtilities.IsAnyEngineeringToolRunning())
            {
                return cmdNotAvailable;
            }

            if (!File.Exists(pathToFile))
            {
                return new ExecuteResult(DefaultExecutionResults.OnlyFileNotFound, pathToFile);
            }

            this.command.SetArgument(this.command.ArgumentNames[0], pathToFile);
            ExecuteResult result = command.Execute(logger);
            // On failure only the inner error number and message are copied into a new result; on
            // success the returned message is formatted with the file path.
            if (result.HasError)
            {
                return new ExecuteResult(result.ErrorNumber, result.ErrorMessage);
            }

            return new ExecuteResult(0, "Package {0} was imported successfully", pathToFile);
        }

    }
}
