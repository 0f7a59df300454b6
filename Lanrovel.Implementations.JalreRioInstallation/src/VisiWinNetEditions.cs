using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Implementations.JalreRioInstallation.Programs
{
    /// <summary>
    /// The Smart edition of the VisiWin visualisation tool: its versions are numbered subkeys of
    /// its edition key under the maker's VisiWin key, read as ProgramBase reads them.
    /// </summary>
    internal class VisiWinNetSmart : ProgramBase, INavigatorProgram
    {
        public override string Name
        {
            get { return "VisiWinNetSmart"; }
        }

        public override bool Versioned
        {
            get { return true; }
        }

        protected override string RegistryPath
        {
            get { return @"INOSOFT GmbH\VisiWin\Smart"; }
        }

        public override bool UseNavigatorStartArgument
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The Professional edition of the VisiWin visualisation tool, read as the Smart edition.
    /// </summary>
    internal class VisiWinNetProfessional : VisiWinNetSmart
    {
        public override string Name
        {
            get { return "VisiWinNetProfessional"; }
        }

        protected override string RegistryPath
        {
            get { return @"INOSOFT GmbH\VisiWin\Professional"; }
        }
    }
}
