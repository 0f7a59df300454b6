/*
 * Removes a package from the module repository by its GUID. PackageId must be non-empty and must
 * parse as a Guid, and a parse failure gives -1500. Any exception from RemovePackage is logged in
 * full and mapped to -1501. Otherwise the result is success.
 */
using System;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class RemoveCommand : Command
    {
        public override string Name => "Remove";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("PackageId");

        public override string Description => "Removes a package from the module repository.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var guidArgument = GetArgument("PackageId");
            if(string.IsNullOrEmpty(guidArgument))
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            Guid guid;
            try
            {
                // The Guid constructor accepts 32 hex digits in its standard layouts, such as with
                // hyphens or braces. Any other text throws, which is mapped to -1500.
                guid = new Guid(guidArgument);
            }
            catch(Exception)
            {
                return invalidGuid;
            }

            // The repository is fetched only after the GUID is known to be valid.
            var repository = SystemManager.GetService<IModuleRepository>();

            try
            {
                repository.RemovePackage(guid);
            }
            catch(Exception exception)
            {
                logger.WriteError(exception.ToString());
                return removingFailed;
            }

            return new ExecuteResult();
        }

        readonly ExecuteResult invalidGuid = new ExecuteResult(-1500, "Argument is not a valid GUID", null);
        readonly ExecuteResult removingFailed = new ExecuteResult(-1501, "Removing the package failed", null);

        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { invalidGuid, removingFailed };
            }
        }
    }
}
