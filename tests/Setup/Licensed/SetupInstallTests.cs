/*
 * Runs the setup host example end to end and checks the controller and its plug-ins. One test
 * covers a fresh install, and another covers a second run on the same folder, which must take the
 * repair path. A third checks that a bad licence number is refused. A fourth drives the common
 * plug-in's folder copy through a hand-built controller. All tests use one folder under the temp
 * path and delete what they need before starting. The shared collection keeps them from running at
 * the same time.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.License;
using Lanrovel.Setup.Frame.Engine.Controller.WiX;
using Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers;
using Lanrovel.Setup.Frame.HostExample;
using Lanrovel.Setup.Frame.License;
using Lanrovel.Setup.Plugin.Common;
using Lanrovel.Setup.Plugin.EasyStarter;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Xunit;

namespace Lanrovel.Tests.Setup
{
    /// <summary>The host example's path: the stand-in host creates the controller, which loads the plug-ins from their files.</summary>
    [Collection("SystemManager")]
    public class SetupInstallTests
    {
        /// <summary>
        /// Shared by every test here: the repair test uses a subfolder, and the copy test deletes
        /// the whole folder.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "LanrovelSetupTests");

        [Fact]
        public void InstallRunsThroughEachStateAndTheDebugLogPluginWritesItsFile()
        {
            var debugLog = Path.Combine(Path.GetTempPath(), "SetupDebugLog.txt");
            // File.Delete does not throw for a missing file. Clearing the log means the steps read
            // below come from this run only.
            File.Delete(debugLog);
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);

            // Program.Run installs into the folder and returns the host once the controller has
            // reached its final state.
            var host = Program.Run(Folder);

            Assert.Equal(ControllerState.QuitApplication, host.Controller.State);
            // As on a machine without the old drivers, whose removal the Windows Installer stand-in answers.
            Assert.False(host.Controller.GetHealth().HasFlag(ProgressHealth.Errors));
            Assert.Equal(InstallState.Absent, host.Controller.DetectedInstallationState);
            Assert.True(host.Controller.LicenseManager.IsTestLicenseRegistered);
            // The permanent runtime, the product and its translation; the prerequisite is the host's.
            Assert.Equal(new[] { "Engineering", "Engineering_de", "Runtime" }, SetupHost.AppliedPackages(Folder).OrderBy(a => a));

            // Each step's block opens with a "#####" line naming the step and tells the controller's state.
            var lines = File.ReadAllLines(debugLog);
            // Each "#####" line is paired with its index. The step name is the last
            // space-separated word of that line, joined to the first "State " line at or after it.
            // For example, "##### ... OnStep1PreInitialize" followed by "State Initializing" gives
            // "OnStep1PreInitialize State Initializing". The expected list goes from step 4
            // straight to step 6.
            var steps = lines.Select((l, i) => (l, i)).Where(a => a.l.StartsWith("#####"))
                .Select(a => a.l.Split(' ').Last() + " " + lines.Skip(a.i).First(l => l.StartsWith("State "))).ToArray();
            Assert.Equal(new[]
            {
                "OnStep1PreInitialize State Initializing", "OnStep2Initialized State Collected", "OnStep3LicenseChange State Collected",
                "OnStep4PlanningComplete State Working", "OnStep6InstallationDone State FinalizeInstallation"
            }, steps);
        }

        [Fact]
        public void ASecondRunOnTheSameFolderFindsThePackagesInstalledAndTakesThePluginsRepairBranch()
        {
            var folder = Path.Combine(Folder, "Repair");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            // The first run installs into the folder, so the second run below finds the packages
            // present.
            Program.Run(folder);

            var host = Program.Run(folder);

            Assert.Equal(LaunchActionType.Repair, host.Controller.BootstrapperAction);
            Assert.Equal(InstallState.Present, host.Controller.DetectedInstallationState);
            // Every package must be detected as installed and requested for repair; a single
            // package in any other state fails the test.
            Assert.All(host.Controller.Content.Packages, p => Assert.Equal((PackageStateType.Installed, RequestStateType.Repair), (p.CurrentState, p.RequestedState)));
            Assert.True(host.Controller.IsAnyInstallationOrRepair());
            // Only that branch starts the package managers, which the install folder does not hold.
            var warnings = host.Controller.GetLogs(ProgressHealth.Warnings).Select(e => e.Message).ToArray();
            // Both plug-ins must log a failed package-manager start as a warning, not an error.
            Assert.Contains(warnings, w => w.StartsWith("JalreRio: Failed to start PackageManager"));
            Assert.Contains(warnings, w => w.StartsWith("EASY STARTER: Failed to start packagemanager"));
        }

        [Fact]
        public void AnInvalidLicenceNumberIsRefused()
        {
            var access = new LicenseAccess();

            // The number must be rejected by validation. CreateLicense with the same number must
            // still return a license, but without the Keyed flag.
            Assert.Equal(LicenseNumberValidationResult.Invalid, access.ValidateLicenseNumber("1234-5678-9012"));
            Assert.False(access.CreateLicense("User", "Company", "1234-5678-9012", false).State.HasFlag(LicenseState.Keyed));
        }

        [Fact]
        public void TheCommonPluginCopiesAFolderTreeAndLogsEachFile()
        {
            var source = Path.Combine(Folder, "CopySource");
            var target = Path.Combine(Folder, "CopyTarget");
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "a");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");
            // The host and controller are built by hand, so no install runs; the controller is
            // needed only as the target of the copy's log entries.
            var host = new SetupHost(new LicenseAccess(), LaunchAction.Install, Program.BundleVariables(Folder), Folder);
            var variables = new WiXVariables(host.Engine);
            var controller = new WiXSetupController(host, new LicenseAccess(), variables, new WxlTranslations(variables.LocalisationFileName, SetupHost.WorkingFolder));
            var log = new List<string>();
            // Every log message from the controller is collected for the counts below.
            controller.LogReceived += (s, e) => log.Add(e.Entry.Message);

            new FileCopy(new EasyStarterPlugin()).CopyDir(source, target, controller);

            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            // The source holds two files, a.txt and sub/b.txt. Two "Copy from" entries and two
            // "Copied File" entries prove the copy also descends into the subfolder.
            Assert.Equal(2, log.Count(a => a.StartsWith("EASY STARTER: Copy from")));
            Assert.Equal(2, log.Count(a => a.StartsWith("EASY STARTER: Copied File")));
        }
    }
}
