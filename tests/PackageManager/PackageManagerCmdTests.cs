using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// PackageManagerCmd.exe run through its Main in an application domain of its own, next to the
    /// package system and its strategy libraries, as from a command line. Services of other areas
    /// that the build does not hold yet come from the tests' doubles. In the SystemManager
    /// collection, whose fixture writes the settings the programs read.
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
            domain.DoCallBack(RegisterTestDoubles);
            if (prepare != null)
            {
                domain.DoCallBack(prepare);
            }

            return domain.ExecuteAssembly(Path.Combine(Folder, program), args);
        }

        /// <summary>
        /// A path as the command line takes it: relative, because an argument that starts with "/"
        /// is read as a switch.
        /// </summary>
        private static string Relative(string path)
        {
            var current = new Uri(Environment.CurrentDirectory.TrimEnd('/') + "/");
            return Uri.UnescapeDataString(current.MakeRelativeUri(new Uri(path)).ToString());
        }

        private static void RegisterTestDoubles()
        {
            SystemManager.Initialize(null, false);
            SystemManager.RegisterComponents(typeof(PackageManagerCmdTests).Assembly);
            // Main loads the implementations next to Application.ExecutablePath, which in this
            // domain is the test runner; the program's folder is this one.
            SystemManager.LoadImplementations(Folder, null);
        }

        [Fact]
        public void ImportedDescriptionPackageIsInstalledIntoTheRepositoryAndRemoved()
        {
            var work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackageManagerCmd" + Guid.NewGuid().ToString("N")));
            var packageFile = Path.Combine(work.FullName, "SimulatedDrive.lpk");
            try
            {
                Assert.Equal(0, RunMain("-Import", Relative(Path.Combine(Folder, "LDP", "SimulatedDrive.ldp")), Relative(packageFile)));
                Assert.Equal(0, RunMain("-Install", Relative(packageFile)));

                OEMSettings.Initialize();
                var repository = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), OEMSettings.CompanyNameKey);
                var installed = XDocument.Load(Path.Combine(repository, "packages.dictionary")).Root.Elements("PackageInfo")
                    .Single(package => package.Element("Modules").Elements("Module").Any(module => (string)module.Attribute("Name") == "SimulatedDrive.ldp"));
                Assert.Equal("DeviceDescription", (string)installed.Element("Content"));
                Assert.Equal(Relative(packageFile), (string)installed.Element("InstallationInfo").Element("Source"));
                var moduleFile = Path.Combine(repository, "DeviceDescription", (string)installed.Element("Id"), "SimulatedDrive.ldp");
                Assert.True(File.Exists(moduleFile));

                Assert.Equal(0, RunMain("-Remove", (string)installed.Element("Id")));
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
