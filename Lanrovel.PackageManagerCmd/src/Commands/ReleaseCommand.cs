/*
 * Releases a package by running ReleasePackageCommand on a config file and a package file path.
 * When the inner command reports an error, its number and message are returned. On success, the
 * inner command's Result value is handed back in the ExecuteResult.
 */
using System.IO;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class ReleaseCommand : Command
    {
        public override string Name => "Release";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("ConfigFile", "PackageFile");

        public override string Description => "Releases a package.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var configFile = GetArgument("ConfigFile");
            var packageFile = GetArgument("PackageFile");
            // ConfigFile is rejected when null, empty or whitespace only. PackageFile is rejected
            // only when null or empty.
            if(string.IsNullOrWhiteSpace(configFile) || string.IsNullOrEmpty(packageFile))
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            var result = new ReleasePackageCommand(new FileInfo(configFile), new FileInfo(packageFile)).Execute();
            if(result.HasError)
            {
                return new ExecuteResult(result.ErrorNumber, result.ErrorMessage);
            }

            return new ExecuteResult(result.Result);
        }

        readonly ExecuteResult importFailedResult = new ExecuteResult(-1400, "Release failed", null);
        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { importFailedResult };
            }
        }
    }
}
