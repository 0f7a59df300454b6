/*
 * Describes a versioned program found under the Lanrovel\EASYStarter registry path. Its executable
 * path is read from the ExePathApplicationLoader value instead of the default ExePath, so it can
 * share that key with the EASY Starter variants.
 */
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class ApplicationLoader : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "Application Loader"; }
        }


        public override bool Versioned
        {
            get
            {
                return true;
            }
        }

        protected override string RegistryPath
        {
            get { return "Lanrovel\\EASYStarter"; }
        }

        protected override string ExecutableValueName
        {
            get { return "ExePathApplicationLoader"; }
        }
    }
}
