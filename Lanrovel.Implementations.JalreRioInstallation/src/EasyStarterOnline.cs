/*
 * Describes a versioned program under the same Lanrovel\EASYStarter registry path as the other
 * EASY Starter entries. It differs from them only in the argument it passes at launch. Because
 * UseNavigatorStartArgument keeps its default, StartExe turns this into "/navigator /onlineonly".
 */
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class EasyStarterOnline : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "EASY Starter (online only)"; }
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

        public override string GetCommandLine(IExecutableInfo executableInfo)
        {
            return "/onlineonly";
        }
    }
}
