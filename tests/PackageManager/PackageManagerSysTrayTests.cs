using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// PackageManagerSysTray.exe run through its Main, as PackageManagerCmdTests runs its program.
    /// </summary>
    [Collection("SystemManager")]
    public class PackageManagerSysTrayTests
    {
        /// <summary>
        /// With installing automatically (the tray's default where no options file says otherwise),
        /// the tray's check at its start installs the server's package that is not installed; the
        /// tray runs on until -close ends it. (One tray run: the pipe that tells the first instance
        /// stays held in the program's domain, which is left loaded.)
        /// </summary>
        [Fact]
        public void StartInstallsTheServersNewPackageAndCloseEndsTheTray()
        {
            int? exitCode = null;
            var running = false;
            var work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PackageManagerSysTray" + Guid.NewGuid().ToString("N")));
            var installed = false;
            var packageId = PackageManagerRun.ServeOnePackage(work, (downloadManager, id) =>
            {
                // The options file that the server address was written to holds the option off.
                downloadManager.InstallAutomatically = true;
                try
                {
                    var tray = new Thread(() => exitCode = PackageManagerCmdTests.RunProgram("PackageManagerSysTray.exe")) { IsBackground = true };
                    tray.SetApartmentState(ApartmentState.STA);
                    tray.Start();
                    var watch = Stopwatch.StartNew();
                    while (!installed && tray.IsAlive && watch.Elapsed < TimeSpan.FromSeconds(60))
                    {
                        Thread.Sleep(500);
                        installed = IsInstalled(id);
                    }

                    running = tray.IsAlive;
                    watch.Restart();
                    while (tray.IsAlive && watch.Elapsed < TimeSpan.FromSeconds(60))
                    {
                        Assert.Equal(0, PackageManagerCmdTests.RunProgram("PackageManagerSysTray.exe", "-close"));
                        tray.Join(2000);
                    }

                    Assert.False(tray.IsAlive);
                }
                finally
                {
                    downloadManager.InstallAutomatically = false;
                }
            });
            try
            {
                Assert.True(installed);
                Assert.True(running);
                Assert.Equal(0, exitCode);
            }
            finally
            {
                SystemManager.GetService<IModuleRepository>().RemovePackage(packageId);
                work.Delete(true);
            }
        }

        /// <summary>
        /// Whether the package stands in the module repository's dictionary, which the tray may be
        /// writing meanwhile.
        /// </summary>
        private static bool IsInstalled(Guid packageId)
        {
            try
            {
                return PackageManagerRun.InstalledPackage(packageId) != null;
            }
            catch (Exception e) when (e is IOException || e is XmlException)
            {
                return false;
            }
        }
    }
}
