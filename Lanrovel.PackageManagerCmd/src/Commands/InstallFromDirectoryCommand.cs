/*
 * Installs packages from a directory by handing the work to InstallPackagesCommand with this
 * logger and no GUI. PackagesDirectory must name an existing directory. Recursive is optional and
 * is parsed with bool.TryParse, so "true" in any letter case turns on the subfolder search, and
 * any other text or a missing value means the top level only. An error from the inner command is
 * passed on with its number and message.
 */
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using System.IO;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class InstallFromDirectoryCommand : Command
    {
        public override string Name => "InstallPackages";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("PackagesDirectory", "Recursive");

        public override string Description => "Installs a package into the module repository.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var directory = GetArgument("PackagesDirectory");
            if(directory == null)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            if(!System.IO.Directory.Exists(directory))
            {
                return new ExecuteResult(DefaultExecutionResults.DirectoryNotFound, directory);
            }

            var recursive = false;
            var recursiveArgument = GetArgument("Recursive");
            if(recursiveArgument != null)
            {
                // Text such as "yes" fails to parse and leaves recursive false.
                if(!bool.TryParse(recursiveArgument, out recursive))
                {
                    recursive = false;
                }
            }
            
            var command = new InstallPackagesCommand(new DirectoryInfo(directory));
            command.SearchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            command.Logger = logger;
            command.UseGui = false;

            var result = command.Execute();
            if(result.HasError)
            {
                // The caller sees the inner command's error number, not -1300.
                return new ExecuteResult(result.ErrorNumber, result.ErrorMessage);
            }

            return new ExecuteResult();
        }

        private readonly ExecuteResult installFailedResult = new ExecuteResult(-1300, "Package installation failed", null);
        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { installFailedResult };
            }
        }
    }
}
