/*
 * Exposes the installation that EasyStarter reads from the same registry path as a second entry,
 * which starts with a fixed command line for online-only, view-only use.
 */
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class EasyStarterDiagnostic : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "EASY Starter (online and view only)"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }

        protected override string RegistryPath
        {
            get { return @"Lanrovel\EASYStarter"; }
        }

        public override string GetCommandLine(IExecutableInfo executableInfo)
        {
            // The same arguments are returned for every executable; the argument passed in is not
            // used.
            return "/onlineonly /viewonly";
        }
    }
 }
