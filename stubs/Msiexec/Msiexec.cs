// Stand-in for Windows Installer's msiexec.exe, which this machine has not: the setup plug-ins run it
// to remove the old drivers' products ("/X{product code} /q"). No product is installed through Windows
// Installer here, so a removal answers as msiexec does for a product that is not installed: exit code
// 1605 (ERROR_UNKNOWN_PRODUCT). A command line without a product code to remove answers 1639
// (ERROR_INVALID_COMMAND_LINE).
using System;
using System.Linq;

namespace Msiexec
{
    public static class Program
    {
        private const int UnknownProduct = 1605;
        private const int InvalidCommandLine = 1639;

        public static int Main(string[] args)
        {
            var remove = args.FirstOrDefault(argument => argument.StartsWith("/X", StringComparison.OrdinalIgnoreCase));
            return remove != null && Guid.TryParse(remove.Substring(2), out _) ? UnknownProduct : InvalidCommandLine;
        }
    }
}
