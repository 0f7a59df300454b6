using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Services.Packages;
using UpdateServer;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// PackageManager.exe run through its Main, as PackageManagerCmdTests runs its program, against
    /// the update server stand-in on 127.0.0.1 holding one published package. A timer in the
    /// program's domain plays the user once the main form shows its lists.
    /// </summary>
    [Collection("SystemManager")]
    public class PackageManagerTests : IDisposable
    {
        private static System.Windows.Forms.Timer user;

        private readonly DirectoryInfo work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackageManager" + Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            work.Delete(true);
        }

        /// <summary>
        /// Publishes the simulated drive's description package on a server, points the download
        /// manager at it and runs the program with the user's part; the tool hints, where given, lie
        /// in the temp folder as the tray downloads them.
        /// </summary>
        /// <returns>The published package's id.</returns>
        private Guid RunAgainstServer(CrossAppDomainDelegate userPart, string toolHints = null)
        {
            var packageManager = SystemManager.GetService<IPackageManager>();
            var package = packageManager.CreatePackage();
            packageManager.Import(package, new FileInfo(Path.Combine(Path.GetDirectoryName(typeof(PackageManagerTests).Assembly.Location), "LDP", "SimulatedDrive.ldp")));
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
                    if (toolHints != null)
                    {
                        File.WriteAllText(Path.Combine(downloadManager.TempFolder.FullName, "ToolHintFile.xml"), toolHints);
                    }

                    int? exitCode = null;
                    var program = new Thread(() => exitCode = PackageManagerCmdTests.RunProgram("PackageManager.exe", userPart)) { IsBackground = true };
                    program.SetApartmentState(ApartmentState.STA);
                    program.Start();
                    Assert.True(program.Join(TimeSpan.FromSeconds(120)));
                    Assert.Equal(0, exitCode);
                }
                finally
                {
                    downloadManager.ServerAddress = serverAddress;
                }
            }

            return package.Manifest.Id;
        }

        /// <summary>
        /// Calls the action with the main form once it shows the server's packages.
        /// </summary>
        private static void WhenPackagesShown(Action<Form> action)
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
                action(form);
            };
            user.Start();
        }

        /// <summary>
        /// Installs the packages the form lists, all checked as it shows them.
        /// </summary>
        private static void InstallListed()
        {
            WhenPackagesShown(form => ((Button)form.Controls.Find("buttonInstall", true).Single()).PerformClick());
        }

        /// <summary>
        /// Notes the tools that the tools tab offers (in the variable InstallableTools of this
        /// process) and closes the form.
        /// </summary>
        private static void ListToolsAndClose()
        {
            WhenPackagesShown(form =>
            {
                var grid = (DataGridView)form.Controls.Find("installableToolsGrid", true).Single();
                Environment.SetEnvironmentVariable("InstallableTools", string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value)));
                ((Button)form.Controls.Find("buttonCancel", true).Single()).PerformClick();
            });
        }

        [Fact]
        public void ToolNotFoundInstalledIsOfferedOnTheToolsTab()
        {
            RunAgainstServer(ListToolsAndClose, "<LanrovelToolHints><Tool name=\"EASY Starter\"><Version>9.9</Version><DisplayName>EASY Starter</DisplayName>"
                + "<LinkDisplayText>Download</LinkDisplayText><DownloadLink>http://127.0.0.1:9/EASYStarter</DownloadLink></Tool></LanrovelToolHints>");

            Assert.Equal("EASY Starter", Environment.GetEnvironmentVariable("InstallableTools"));
        }

        [Fact]
        public void ServerPackageIsListedAndInstalledIntoTheRepository()
        {
            var id = RunAgainstServer(InstallListed);

            OEMSettings.Initialize();
            var repository = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), OEMSettings.CompanyNameKey);
            var installed = XDocument.Load(Path.Combine(repository, "packages.dictionary")).Root.Elements("PackageInfo")
                .SingleOrDefault(package => (string)package.Element("Id") == id.ToString());
            Assert.NotNull(installed);
            Assert.True(File.Exists(Path.Combine(repository, "DeviceDescription", id.ToString(), "SimulatedDrive.ldp")));
            Assert.Equal(0, PackageManagerCmdTests.RunMain("-Remove", id.ToString()));
        }
    }
}
