using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Setup.Frame.License;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Lanrovel.Setup.Frame.HostExample
{
    /// <summary>
    /// Installs the small example bundle (bundle/ next to this program) into a folder: the host
    /// creates the setup frame's controller, which loads the setup plug-ins from their files, and
    /// runs detect, plan and apply.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var folder = args.FirstOrDefault() ?? Path.Combine(Path.GetTempPath(), "LanrovelSetupExample");
            var host = new SetupHost(new LicenseAccess(), LaunchAction.Install, BundleVariables(folder), new HashSet<string>());
            host.Start();

            Console.WriteLine($"State {host.Controller.State}, health {host.Controller.GetHealth()}, exit code {host.ExitCode}");
            foreach (var p in host.Controller.Content.Packages)
                Console.WriteLine($"  {p.Id}: {p.CurrentState} -> {p.RequestedState}");
            Console.WriteLine($"Logs in {host.Controller.TempFolder}");
            return host.ExitCode;
        }

        /// <summary>The example bundle's variables: install, program files and log folders under the given folder.</summary>
        public static Dictionary<string, string> BundleVariables(string folder) => new Dictionary<string, string>
        {
            ["InstallFolder"] = "[ProgramFilesFolder]Lanrovel",
            ["ProgramFilesFolder"] = Path.Combine(folder, "ProgramFiles"),
            ["TargetLogFolder"] = Path.Combine(folder, "Logs"),
            ["BuildConfiguration"] = "Debug",
            ["LocalisationFileName"] = "Lanrovel.Setup.Frame.wxl",
            ["LicCompanyName"] = "",
            ["LicUserName"] = "",
            ["ProductVersionLong"] = "1.0.0.0",
            ["PayloadPath"] = "",
            ["WixBundleOriginalSource"] = Path.Combine(folder, "Setup.exe"),
            ["WixBundleLog"] = ""
        };
    }
}
