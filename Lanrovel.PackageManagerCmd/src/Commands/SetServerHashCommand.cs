/*
 * Reads a hash file and sets it as the download manager's default server hash value. HashFile must
 * be given and must exist; otherwise the result is ArgumentsIncorrect, or FileNotFound with the
 * path. Any exception from the download manager is logged in full and returned as -1700.
 */
using System;
using System.IO;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class SetServerHashCommand : Command
    {
        public override string Name => "SetServerHash";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("HashFile");

        public override string Description => "Sets the hash value from the file into the server hash list.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var hashFile = GetArgument("HashFile");
            if(hashFile == null)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            if(!File.Exists(hashFile))
            {
                return new ExecuteResult(DefaultExecutionResults.FileNotFound, hashFile);
            }

            try
            {
                var downloadManager = SystemManager.GetService<IDownloadManager>();
                // Passes the file itself to the download manager, unlike InstallFolderCommand,
                // which passes a merged hash value.
                downloadManager.SetDefaultServerHashValue(new FileInfo(hashFile));
            }
            catch(Exception genericException)
            {
                logger.WriteError("Unknown error: {0}", genericException.ToString());
                return serverHashFailedResult;
            }

            return new ExecuteResult();
        }

        readonly ExecuteResult serverHashFailedResult = new ExecuteResult(-1700, "Setting server hash value failed.", null);

        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { serverHashFailedResult };
            }
        }
    }
}
