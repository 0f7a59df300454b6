using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Lanrovel.Tests.DriveServer
{
    /// <summary>
    /// The drive server's start, run through its Main in an application domain of its own.
    /// </summary>
    public class DriveServerStartTests
    {
        [Fact]
        public void StartEndsAtTheRefusedSdkLicenceWithoutStartingTheServer()
        {
            var folder = Path.GetDirectoryName(typeof(DriveServerStartTests).Assembly.Location);
            var domain = AppDomain.CreateDomain("DriveServer", null, new AppDomainSetup { ApplicationBase = folder });
            // Past the licence activation, Main would start the server and run its tray until the user ends it.
            var start = Task.Run(() => domain.ExecuteAssembly(Path.Combine(folder, "Lanrovel.DriveServer.exe")));

            Assert.True(start.Wait(TimeSpan.FromSeconds(60)), "the drive server went on past its SDK licence");
            Assert.Equal(0, start.Result);
        }
    }
}
