/*
 * Runs the download manager against a local package update server. A package is built from the
 * shipped description and added to a repository folder that the server serves, and the manager's
 * server address is pointed at that server. The test then takes the manager through the hash
 * check, the dictionary download, a package download, a download of a tampered file and a hash
 * reset. A second test writes the package options file directly and checks how a value that is not
 * a boolean is read. Both tests put the shared services' settings and files back afterwards,
 * because the services come from SystemManager and are not made per test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Lanrovel.Engineering;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Packages;
using UpdateServer;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// The download manager against the update server stand-in on 127.0.0.1, which the manager's
    /// server address option points at. The server's folder is made with the package repository,
    /// as the packages are published.
    /// </summary>
    [Collection("SystemManager")]
    public class DownloadManagerTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, named with a fresh GUID so runs never share one,
        /// and Dispose deletes it recursively.
        /// </summary>
        private readonly DirectoryInfo work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "UpdateServer" + Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            work.Delete(true);
        }

        /// <summary>
        /// Binding to port 0 makes the OS assign a free loopback port, which is read from the
        /// endpoint and released before the server is started on it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UpdateOnTheServerIsFoundAndDownloadedWithItsHashVerified()
        {
            var packageManager = SystemManager.GetService<IPackageManager>();
            var package = packageManager.CreatePackage();
            packageManager.Import(package, new FileInfo(Path.Combine(Path.GetDirectoryName(typeof(DownloadManagerTests).Assembly.Location), "LDP", "SimulatedDrive.ldp")));
            var packageFile = packageManager.SavePackage(package, work, "SimulatedDrive.lpk", false);
            var repository = SystemManager.GetService<IPackageRepository>();
            // The content folder lies inside work/server, the root later passed to
            // PackageUpdateServer, so the package added here is what the server offers.
            var contentFolder = new DirectoryInfo(Path.Combine(work.FullName, "server", "updates", "LanrovelEngineering"));
            repository.AddPackage(repository.CreateDictionary(contentFolder), packageFile);

            var downloadManager = SystemManager.GetService<IDownloadManager>();
            // The original address is kept so the finally block can restore it on the shared
            // manager.
            var serverAddress = downloadManager.ServerAddress;
            IPackageRepositoryDictionary content = null;
            DownloadEventArgs completed = null;
            // The handlers only capture the event arguments. The asserts read them right after
            // each call, so the test expects these events to be raised before the calls return,
            // including DownloadPackageDictionaryAsync.
            EventHandler<DownloadContentEventArgs> onContent = (sender, e) => content = e.Dictionary;
            EventHandler<DownloadEventArgs> onCompleted = (sender, e) => completed = e;
            downloadManager.DownloadContentCompleted += onContent;
            downloadManager.DownloadCompleted += onCompleted;
            using (var server = new PackageUpdateServer(Path.Combine(work.FullName, "server"), FreePort()))
            {
                try
                {
                    downloadManager.ServerAddress = server.Address;
                    // The server has just been given a package, so after DownloadHash the manager
                    // must report UpdateAvailable.
                    downloadManager.DownloadHash();
                    Assert.Equal(DownloadState.UpdateAvailable, downloadManager.State);

                    downloadManager.DownloadPackageDictionaryAsync();
                    var manifest = content.PackageManifests.Single();
                    Assert.Equal(package.Manifest.Id, manifest.Id);

                    var downloaded = downloadManager.DownloadPackage(content, manifest);
                    Assert.Null(completed.Error);
                    Assert.Equal(package.Manifest.Id, packageManager.OpenPackage(downloaded).Manifest.Id);

                    // Appending text changes the bytes of the served file while the dictionary
                    // fetched above still carries the old data. The second download must therefore
                    // report an IOException through the completed event rather than throw.
                    File.AppendAllText(Path.Combine(contentFolder.FullName, "DeviceDescription", "SimulatedDrive.lpk"), "changed on the way");
                    downloadManager.DownloadPackage(content, manifest);
                    Assert.IsType<IOException>(completed.Error);

                    downloadManager.ResetHash();
                    Assert.Equal(DownloadState.UpToDate, downloadManager.State);
                }
                finally
                {
                    downloadManager.DownloadContentCompleted -= onContent;
                    downloadManager.DownloadCompleted -= onCompleted;
                    // Handlers are removed and the address is restored even when an assert fails,
                    // so later tests see the manager unchanged.
                    downloadManager.ServerAddress = serverAddress;
                }
            }
        }

        [Fact]
        public void OptionThatIsNoBooleanCountsAsNotSet()
        {
            var downloadManager = SystemManager.GetService<IDownloadManager>();
            var options = Path.Combine(SystemManager.GetService<IModuleRepository>().GlobalInstallationFolder.FullName, "Packages.options");
            // A null saved text means no options file existed, and in that case the finally block
            // deletes the written file instead of restoring it.
            var saved = File.Exists(options) ? File.ReadAllText(options) : null;
            try
            {
                // InstallAutomatically is set to "yes", which is not a boolean. The current server
                // address is copied in so that this element is the only thing that differs.
                File.WriteAllText(options, "<PackageOptions><ServerAddress>" + downloadManager.ServerAddress + "</ServerAddress><InstallAutomatically>yes</InstallAutomatically></PackageOptions>");
                Assert.False(downloadManager.InstallAutomatically);
            }
            finally
            {
                if (saved == null)
                {
                    File.Delete(options);
                }
                else
                {
                    File.WriteAllText(options, saved);
                }
            }
        }
    }
}
