using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace Lanrovel.Tests.PackageManager
{
    /// <summary>
    /// PackageManagerSysTray.exe run through its Main, as PackageManagerCmdTests runs its program.
    /// </summary>
    [Collection("SystemManager")]
    public class PackageManagerSysTrayTests
    {
        [Fact]
        public void CloseEndsTheRunningInstance()
        {
            int? exitCode = null;
            var tray = new Thread(() => exitCode = PackageManagerCmdTests.RunProgram("PackageManagerSysTray.exe")) { IsBackground = true };
            tray.SetApartmentState(ApartmentState.STA);
            tray.Start();
            Assert.False(tray.Join(5000));

            var watch = Stopwatch.StartNew();
            while (tray.IsAlive && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Assert.Equal(0, PackageManagerCmdTests.RunProgram("PackageManagerSysTray.exe", "-close"));
                tray.Join(2000);
            }

            Assert.False(tray.IsAlive);
            Assert.Equal(0, exitCode);
        }
    }
}
