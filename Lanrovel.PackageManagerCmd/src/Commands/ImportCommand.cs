using System.Globalization;
using System.IO;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.PackageManager.Utilities;

namespace Lanrovel.PackageManagerCmd.Commands
{
    /// <summary>
    /// A command for import a file into a package
    /// </summary>
    internal class ImportCommand : Command
    {
        /// <summary>
        /// When false, the module file version is not verified on import; ForceImportCommand passes
        /// false.
        /// </summary>
        private readonly bool checkVersion;
        private readonly ExecuteResult cmdNotAvailable;

        public ImportCommand()
            : this(true)
        {
        }

        /// <summary>
        /// Sets the import error result
        /// </summary>
        private readonly ExecuteResult importFailedResult = new ExecuteResult(-1000, "Import failed", null);

        /// <summary>
        /// Built for derived commands that choose whether the module version is checked.
        /// </summary>
        protected ImportCommand(bool checkVersion)
        {
            this.checkVersion = checkVersion;
            // When no OEM company name is configured, the name from the resources is shown in the
            // message.
            var companyName = string.Format(CultureInfo.CurrentCulture,
                OEMSettings.CompanyName ?? PackageManagerCmd.Properties.Resources.Lanrovel);
            var message = string.Format(CultureInfo.CurrentCulture, PackageManagerCmd.Properties.Resources.FunctionNotAvailable,
                companyName);
            // Built once per instance so that Execute and ExecutionResults hand out the same
            // result object.
            this.cmdNotAvailable = new ExecuteResult(-500, message);
        }

        /// <summary>
        /// Gets this command's name
        /// </summary>
        public override string Name => "Import";

        /// <summary>
        /// Gets names of all command arguments
        /// </summary>
        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("SourceFile", "PackageFile", "StrategyName");

        /// <summary>
        /// Gets a short description of this command
        /// </summary>
        public override string Description => "Imports a file into a package file.";

        /// <summary>
        /// Executes this command
        /// </summary>
        /// <param name="logger">The logger to write messages to</param>
        /// <returns>
        /// An object of type <see cref="ExecuteResult"/> which describes whether the command execution was successful
        /// </returns>
        /// <remarks>
        /// <para>
        /// The command arguments can be accessed via its <see cref="Command.GetArgument()"/> method.
        /// </para>
        /// </remarks>
        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var sourceFileArgument = GetArgument("SourceFile");
            var packageFileArgument = GetArgument("PackageFile");
            // StrategyName is optional and passed through even when null.
            var strategyNameArgument = GetArgument("StrategyName");

            if(sourceFileArgument == null || packageFileArgument == null)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            // Importing is refused while any engineering tool is running, and the message names
            // the company.
            if (PackageUtilities.IsAnyEngineeringToolRunning())
            {
                return this.cmdNotAvailable;
            }

            var command = new ImportModuleCommand(new FileInfo(sourceFileArgument), new FileInfo(packageFileArgument), strategyNameArgument)
            {
                CheckModuleVersion = this.checkVersion,
                Properties = this.Properties
            };
            command.Logger = logger;
            command.UseGui = false;

            var result = command.Execute();
            if(result.HasError)
            {
                return new ExecuteResult(result.ErrorNumber, result.ErrorMessage);
            }

            return new ExecuteResult();
        }

        /// <summary>
        /// Gets a value indicating all possible error codes that this command may return in its result
        /// </summary>
        /// <value>
        /// A collection of execution results
        /// </value>
        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                // importFailedResult is listed here but never returned by Execute.
                return new[] { importFailedResult, cmdNotAvailable };
            }
        }
    }
}
