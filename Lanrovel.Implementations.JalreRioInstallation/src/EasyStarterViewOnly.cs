/*
 * Describes a versioned program that reads the Lanrovel\EASYStarter registry path and its default
 * ExePath value. At launch it adds "/viewonly", which StartExe prefixes with the navigator switch
 * to give "/navigator /viewonly".
 */
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class EasyStarterViewOnly : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "EASY Starter (view only)"; }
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
            return "/viewonly";
        }
    }
}
