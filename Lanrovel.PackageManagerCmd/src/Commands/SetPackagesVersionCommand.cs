using System;
using System.IO;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class SetPackagesVersionCommand : Command
    {
        public override string Name => "SetPackagesVersion";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("PackageFolder", "Version");

        public override string Description => "Sets the version of a package or a all packages at a directory.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var packageFolder = GetArgument("PackageFolder");
            var versionArgument = GetArgument("Version");
            if(string.IsNullOrEmpty(packageFolder) || string.IsNullOrEmpty(versionArgument))
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            Version version;
            try
            {
                // The Version constructor throws for text such as "2" (one component) or "a.b".
                // That case is mapped to ArgumentsIncorrect, not to its own code.
                version = new Version(versionArgument);
            }
            catch(Exception)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            var directoryInfo = new DirectoryInfo(packageFolder);
            if(!directoryInfo.Exists)
            {
                // A missing folder is reported with FileNotFound and its full path.
                return new ExecuteResult(DefaultExecutionResults.FileNotFound, directoryInfo.FullName);
            }

            var packageManager = SystemManager.GetService<IPackageManager>();
            var successCounter = 0;
            var failCounter = 0;
            // Only the top directory is searched, so packages in subfolders keep their version.
            foreach (var packageFile in directoryInfo.GetFiles("*.lpk"))
            {
                try
                {
                    var package = packageManager.OpenPackage(packageFile);
                    package.Manifest.Version = version;
                    packageManager.SavePackage(package, directoryInfo, packageFile.Name, false);
                    successCounter++;
                }
                catch(Exception)
                {
                    failCounter++;
                    logger.WriteError("Setting package version failed at '{0}'", packageFile.Name);
                }
            }

            // For example, 3 packages saved and 1 failed gives "at 3 of 4 packages". The summary
            // goes through WriteError even when every package succeeded.
            logger.WriteError("Package version updated at {0} of {1} packages.", successCounter, successCounter + failCounter);

            if (failCounter > 0)
            {
                return setVersionFailed;
            }

            return new ExecuteResult();
        }

        readonly ExecuteResult setVersionFailed = new ExecuteResult(-1600, "Setting the package version failed.", null);

        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { setVersionFailed };
            }

        }
    }
}
