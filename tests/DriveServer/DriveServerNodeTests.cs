using Xunit;

namespace Lanrovel.Tests.DriveServer
{
    /// <summary>
    /// The drive server behind its SDK licence, on the simulated drive its server configuration file names. While it
    /// runs, it is an engineering tool of this machine (the package manager refuses to install): not beside the other
    /// framework tests.
    /// </summary>
    [Collection("SystemManager")]
    public class DriveServerNodeTests
    {
        /// <summary>
        /// One session with a trial: Mono does not survive unloading a second domain that held the simulation's
        /// service host, so the server's jobs on the drive are tried in one.
        /// </summary>
        [Fact]
        public void NodeManagerBuildsTheSimulatedDrivesParametersWhoseNodesReadWriteAndDownloadToTheDevice()
        {
            var file = Lanrovel.Tests.ApplicationLoader.ApplicationLoaderBatchTests.ParameterSetFile(1);
            DriveServerSession.Run(true, session =>
            {
                const string Folder = "Simulation/Device 1: Simulated drive/All parameters/";
                Assert.Equal(new[]
                {
                    Folder + "[C00002:000] - Device command", Folder + "[C00003:000] - Device type", Folder + "[C00004:000] - Software version",
                    Folder + "[C00008:000] - Status of the device command",
                    Folder + "[C00011:000] - Acceleration time", Folder + "[C00012:000] - Operating mode",
                    Folder + "[C00013:000] - Device name", Folder + "[C00014:000] - Control word",
                    Folder + "[C00517:001] - User menu", Folder + "[C00517:002] - User menu", Folder + "[C00517:003] - User menu", Folder + "[C00517:004] - User menu",
                    Folder + "[C00517:005] - User menu", Folder + "[C00517:006] - User menu", Folder + "[C00517:007] - User menu", Folder + "[C00517:008] - User menu",
                    Folder + "[C02108:000] - Application state"
                }, session.StartAndListParameterNodes());
                // The operating mode is "Off" (0) on the device; written through its node, the device holds 1.
                Assert.Equal(new[] { "0", "Good", "1", "1" }, session.ReadAndWriteThroughNode("[C00012:000] - Operating mode", 12, 1));
                // Monitored, the node holds the device's value, as its client is told.
                Assert.Equal(new[] { "1", "1" }, session.MonitorThroughNode("[C00012:000] - Operating mode"));
                // The device's download node for parameter sets, called with a file whose acceleration time is 20 s: the
                // device holds it in thousandths (its display factor).
                Assert.Equal(new[] { "Good", "20000" }, session.DownloadThroughNode("Parameter set download", file, 11, "20000"));
            });
        }

        [Fact]
        public void WithoutTrialTheNodeManagerIsRefusedAtTheLicenceLevel()
        {
            DriveServerSession.Run(false, session => Assert.Equal(new[]
            {
                "Main_Title", "ArgumentException", "UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_", "False"
            }, session.StartAnsweringTheMessage()));
        }
    }
}
