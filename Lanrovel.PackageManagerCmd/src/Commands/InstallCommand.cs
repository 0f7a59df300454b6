/*
 * Installs one package file into the module repository obtained from SystemManager. It checks that
 * PackageFile is given and exists, then calls InstallPackage. A non-null return is taken as the
 * failure text, logged and mapped to -1100, and any exception gets the same result. Success
 * returns an empty ExecuteResult.
 */
using System;
using System.IO;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal class InstallCommand : Command
    {
        public override string Name => "Install";

        public override ReadOnlyCollection<string> ArgumentNames => new ReadOnlyCollection<string>("PackageFile");

        public override string Description => "Installs a package into the module repository.";

        public override ExecuteResult Execute(ICommandLogger logger)
        {
            var packageFile = GetArgument("PackageFile");
            if(packageFile == null)
            {
                return DefaultExecutionResults.ArgumentsIncorrect;
            }

            if(!File.Exists(packageFile))
            {
                // A missing file gives OnlyFileNotFound with the path, not -1100.
                return new ExecuteResult(DefaultExecutionResults.OnlyFileNotFound, packageFile);
            }

            try
            {
                var repository = SystemManager.GetService<IModuleRepository>();
                // The path is passed both as a FileInfo and as the second argument. A non-null
                // return value means the install failed.
                var test = repository.InstallPackage(new FileInfo(packageFile), packageFile);

                if (test != null)
                {
                    logger.WriteError("Package file " + packageFile + " cannot be imported: " + test);
                    return installFailedResult;
                }
                
                logger.WriteCommandDetail("Package {0} installed", packageFile);

            }
            catch (Exception)
            {
                // Every exception is reported as an invalid or corrupted package, whatever its
                // actual cause.
                logger.WriteError("Package file " + packageFile + " cannot be imported: The package file is invalid or corrupted.");
                return installFailedResult;
            }
            return new ExecuteResult();
        }

        /// <summary>
        /// This one result serves both failure paths and is the only one listed by
        /// ExecutionResults.
        /// </summary>
        readonly ExecuteResult installFailedResult = new ExecuteResult(-1100, "Package installation failed", null);

        public override System.Collections.Generic.IEnumerable<ExecuteResult> ExecutionResults
        {
            get
            {
                return new[] { installFailedResult };
            }
        }
    }
}
