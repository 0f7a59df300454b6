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
            var host = Run(args.FirstOrDefault() ?? Path.Combine(Path.GetTempPath(), "LanrovelSetupExample"));

            Console.WriteLine($"State {host.Controller.State}, health {host.Controller.GetHealth()}, exit code {host.ExitCode}");
            foreach (var p in host.Controller.Content.Packages)
                Console.WriteLine($"  {p.Id}: {p.CurrentState} -> {p.RequestedState}");
            Console.WriteLine($"Logs in {host.Controller.TempFolder}");
            return host.ExitCode;
        }

        /// <summary>
        /// Installs the bundle, or repairs it (Burn's /repair) where the host has applied it in the folder before.
        /// </summary>
        public static SetupHost Run(string folder)
        {
            var action = SetupHost.AppliedPackages(folder).Any() ? LaunchAction.Repair : LaunchAction.Install;
            var host = new SetupHost(new LicenseAccess(), action, BundleVariables(folder), folder);
            host.Start();
            return host;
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
