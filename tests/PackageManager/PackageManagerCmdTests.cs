using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// PackageManagerCmd.exe run as the README starts it, from its own folder; or through its Main in
    /// an application domain of its own, next to the package system and its strategy libraries, as
    /// from a command line. In the SystemManager collection, whose fixture writes the settings the
    /// programs read.
    /// </summary>
    [Collection("SystemManager")]
    public class PackageManagerCmdTests
    {
        private static readonly string Folder = Path.GetDirectoryName(typeof(PackageManagerCmdTests).Assembly.Location);

        internal static int RunMain(params string[] args)
        {
            return RunProgram("PackageManagerCmd.exe", args);
        }

        internal static int RunProgram(string program, params string[] args)
        {
            return RunProgram(program, null, args);
        }

        /// <summary>
        /// With a callback run in the program's domain, on the program's thread, before Main.
        /// </summary>
        internal static int RunProgram(string program, CrossAppDomainDelegate prepare, params string[] args)
        {
            // The domain is left loaded: Mono does not unload it safely while the repository's file
            // watcher runs in it.
            var domain = AppDomain.CreateDomain(program, null, new AppDomainSetup { ApplicationBase = Folder });
            domain.DoCallBack(LoadImplementations);
            if (prepare != null)
            {
                domain.DoCallBack(prepare);
            }

            return domain.ExecuteAssembly(Path.Combine(Folder, program), args);
        }

        /// <summary>
        /// The program in a process of its own, started from the folder the build leaves it in, in
        /// the given working folder.
        /// </summary>
        private static int RunFromProgramFolder(string workingFolder, params string[] args)
        {
            var program = Path.Combine(Folder, "..", "..", "..", "Lanrovel.PackageManagerCmd", "bin", Path.GetFileName(Folder), "PackageManagerCmd.exe");
            var start = new ProcessStartInfo("mono", "\"" + program + "\" " + string.Join(" ", args))
            {
                WorkingDirectory = workingFolder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static void LoadImplementations()
        {
            SystemManager.Initialize(null, false);
            // Main loads the implementations next to Application.ExecutablePath, which in this
            // domain is the test runner; the program's folder is this one.
            SystemManager.LoadImplementations(Folder, null);
        }

        [Fact]
        public void ImportedDescriptionPackageIsInstalledIntoTheRepositoryAndRemoved()
        {
            var work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackageManagerCmd" + Guid.NewGuid().ToString("N")));
            File.Copy(Path.Combine(Folder, "LDP", "SimulatedDrive.ldp"), Path.Combine(work.FullName, "SimulatedDrive.ldp"));
            try
            {
                Assert.Equal(0, RunFromProgramFolder(work.FullName, "-Import", "SimulatedDrive.ldp", "SimulatedDrive.lpk"));
                Assert.Equal(0, RunFromProgramFolder(work.FullName, "-Install", "SimulatedDrive.lpk"));

                var repository = SystemManager.GetService<IModuleRepository>().GlobalInstallationFolder.FullName;
                var installed = XDocument.Load(Path.Combine(repository, "packages.dictionary")).Root.Elements("PackageInfo")
                    .Single(package => package.Element("Modules").Elements("Module").Any(module => (string)module.Attribute("Name") == "SimulatedDrive.ldp"));
                Assert.Equal("DeviceDescription", (string)installed.Element("Content"));
                Assert.Equal("SimulatedDrive.lpk", (string)installed.Element("InstallationInfo").Element("Source"));
                var moduleFile = Path.Combine(repository, "DeviceDescription", (string)installed.Element("Id"), "SimulatedDrive.ldp");
                Assert.True(File.Exists(moduleFile));

                Assert.Equal(0, RunFromProgramFolder(work.FullName, "-Remove", (string)installed.Element("Id")));
                Assert.False(File.Exists(moduleFile));
            }
            finally
            {
                work.Delete(true);
            }
        }

        [Fact]
        public void MissingFileAndBadArgumentsGiveTheirErrorNumbers()
        {
            Assert.Equal(-103, RunMain("-Install", "NoSuchPackage.lpk"));
            Assert.Equal(-91, RunMain("-Install"));
            Assert.Equal(-1, RunMain("-NoSuchCommand"));
        }
    }
}
