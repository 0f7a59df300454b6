/*
 * Describes the EASY Navigator as a versioned program read from SOFTWARE\Lanrovel\Navigator with
 * the default ExePath value. Unlike the other program classes, it does not implement
 * INavigatorProgram.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.JalreRioInstallation.Model;
using Lanrovel.Model.JalreRioInstallation;
using Microsoft.Win32;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    internal class Navigator : ProgramBase
    {
        public override string Name
        {
            get { return "EASY Navigator"; }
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
            get { return "Lanrovel\\Navigator"; }
        }
    }

}
