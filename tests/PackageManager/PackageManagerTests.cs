using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;
using UpdateServer;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// One run of PackageManager.exe through its Main, as PackageManagerCmdTests runs its program,
    /// against the update server stand-in on 127.0.0.1 holding one published package, with tool hints
    /// in the temp folder as the tray downloads them. A timer in the program's domain plays the user
    /// once the main form shows its lists: it notes the tools offered (in the variable
    /// InstallableTools of this process) and installs the packages listed, all checked as the form
    /// shows them. (One run for the jobs, since each program domain holds file watchers that count
    /// against the machine's inotify limit.)
    /// </summary>
    public sealed class PackageManagerRun : IDisposable
    {
        private static System.Windows.Forms.Timer user;

        private readonly DirectoryInfo work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackageManager" + Guid.NewGuid().ToString("N")));

        public PackageManagerRun()
        {
            PackageId = ServeOnePackage(work, (downloadManager, packageId) =>
            {
                // After the address, whose change clears the tool hints of the server before.
                File.WriteAllText(Path.Combine(downloadManager.TempFolder.FullName, "ToolHintFile.xml"),
                    "<LanrovelToolHints><Tool name=\"EASY Starter\"><Version>9.9</Version><DisplayName>EASY Starter</DisplayName>"
                    + "<LinkDisplayText>Download</LinkDisplayText><DownloadLink>http://127.0.0.1:9/EASYStarter</DownloadLink></Tool></LanrovelToolHints>");
                var program = new Thread(() => ExitCode = PackageManagerCmdTests.RunProgram("PackageManager.exe", ListToolsAndInstall)) { IsBackground = true };
                program.SetApartmentState(ApartmentState.STA);
                program.Start();
                Finished = program.Join(TimeSpan.FromSeconds(120));
            });
        }

        /// <summary>
        /// The package of SimulatedDrive.ldp published in the work folder's server folder, which the
        /// update server stand-in serves on a free port while run runs (given its id), with the
        /// download manager's server address pointed at it.
        /// </summary>
        internal static Guid ServeOnePackage(DirectoryInfo work, Action<IDownloadManager, Guid> run)
        {
            var packageManager = SystemManager.GetService<IPackageManager>();
            var package = packageManager.CreatePackage();
            packageManager.Import(package, new FileInfo(Path.Combine(Path.GetDirectoryName(typeof(PackageManagerRun).Assembly.Location), "LDP", "SimulatedDrive.ldp")));
            var packageFile = packageManager.SavePackage(package, work, "SimulatedDrive.lpk", false);
            var repository = SystemManager.GetService<IPackageRepository>();
            repository.AddPackage(repository.CreateDictionary(new DirectoryInfo(Path.Combine(work.FullName, "server", "updates", "LanrovelEngineering"))), packageFile);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var downloadManager = SystemManager.GetService<IDownloadManager>();
            var serverAddress = downloadManager.ServerAddress;
            using (var server = new PackageUpdateServer(Path.Combine(work.FullName, "server"), port))
            {
                try
                {
                    downloadManager.ServerAddress = server.Address;
                    run(downloadManager, package.Manifest.Id);
                }
                finally
                {
                    downloadManager.ServerAddress = serverAddress;
                }
            }

            return package.Manifest.Id;
        }

        /// <summary>
        /// The package's entry in the module repository's dictionary, or null.
        /// </summary>
        internal static XElement InstalledPackage(Guid packageId)
        {
            var repository = SystemManager.GetService<IModuleRepository>().GlobalInstallationFolder.FullName;
            return XDocument.Load(Path.Combine(repository, "packages.dictionary")).Root.Elements("PackageInfo")
                .SingleOrDefault(package => (string)package.Element("Id") == packageId.ToString());
        }

        public Guid PackageId { get; }

        public bool Finished { get; private set; }

        public int? ExitCode { get; private set; }

        public void Dispose()
        {
            SystemManager.GetService<IModuleRepository>().RemovePackage(PackageId);
            work.Delete(true);
        }

        private static void ListToolsAndInstall()
        {
            // The program's start initialises the cultures with the framework, which the tests'
            // doubles have initialised without them.
            CultureManager.Language = System.Globalization.CultureInfo.GetCultureInfo("en-US");
            user = new System.Windows.Forms.Timer { Interval = 200 };
            user.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "PackageInstallerForm" && f.Visible);
                if (form == null || ((TreeView)form.Controls.Find("treeViewDownloadedPackages", true).Single()).Nodes.Count == 0)
                {
                    return;
                }

                user.Stop();
                var tools = (DataGridView)form.Controls.Find("installableToolsGrid", true).Single();
                Environment.SetEnvironmentVariable("InstallableTools", string.Join("|", tools.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value)));
                ((Button)form.Controls.Find("buttonInstall", true).Single()).PerformClick();
            };
            user.Start();
        }
    }

    [Collection("SystemManager")]
    public class PackageManagerTests : IClassFixture<PackageManagerRun>
    {
        private readonly PackageManagerRun run;

        public PackageManagerTests(PackageManagerRun run)
        {
            this.run = run;
            Assert.True(run.Finished);
            Assert.Equal(0, run.ExitCode);
        }

        [Fact]
        public void ServerPackageIsListedAndInstalledIntoTheRepository()
        {
            Assert.NotNull(PackageManagerRun.InstalledPackage(run.PackageId));
            var repository = SystemManager.GetService<IModuleRepository>().GlobalInstallationFolder.FullName;
            Assert.True(File.Exists(Path.Combine(repository, "DeviceDescription", run.PackageId.ToString(), "SimulatedDrive.ldp")));
        }

        [Fact]
        public void ToolNotFoundInstalledIsOfferedOnTheToolsTab()
        {
            Assert.Equal("EASY Starter", Environment.GetEnvironmentVariable("InstallableTools"));
        }
    }
}
