using System;
using System.Linq;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common
{
    /// <summary>The switches the setup was started with.</summary>
    public static class CommandParameters
    {
        /// <summary>True when "-name" or "/name" is on the command line, in any letter case.</summary>
        public static bool HasSwitch(string name) =>
            Environment.GetCommandLineArgs().Skip(1)
                .Any(a => (a.StartsWith("-") || a.StartsWith("/")) && string.Equals(a.Substring(1), name, StringComparison.OrdinalIgnoreCase));
    }
}
