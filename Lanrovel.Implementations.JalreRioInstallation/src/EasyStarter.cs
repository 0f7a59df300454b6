/*
 * Registers a versioned local program found under its own registry key, leaving lookup, naming and
 * launch to the base class.
 */
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class EasyStarter : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "EASY Starter"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }
        
        protected override string RegistryPath
        {
            get { return @"Lanrovel\EASYStarter"; }
        }
    }
}
