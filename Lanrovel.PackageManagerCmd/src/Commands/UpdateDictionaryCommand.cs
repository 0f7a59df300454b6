/*
 * Builds the dictionary file of a package repository by running UpdatePackageDictionaryCommand on
 * the given file path, using this command's logger.
 */
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using System.IO;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class UpdateDictionaryCommand : Command
    {
        public override string Name => "UpdateDictionary";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("PackageDictionaryFile");

        public override string Description => "Creates the dictionary file of a package repository.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var packageDictionaryFile = GetArgument("PackageDictionaryFile");
            if(packageDictionaryFile == null)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            var command = new UpdatePackageDictionaryCommand(new FileInfo(packageDictionaryFile));
            command.Logger = logger;
            // The inner command's result is returned unchanged, so its own error numbers reach the
            // caller instead of being mapped to -1800.
            return command.Execute();
        }

        private readonly ExecuteResult contentCreationFailedResult = new ExecuteResult(-1800, "Creation of package dictionary file failed", null);
        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { contentCreationFailedResult };
            }
        }
    }
}
