using Xunit;

namespace Lanrovel.Tests.DriveServer
{
    /// <summary>
    /// The drive server behind its SDK licence, on the simulated drive its server configuration file names.
    /// </summary>
    public class DriveServerNodeTests
    {
        [Fact]
        public void NodeManagerBuildsTheSimulatedDrivesParametersWhoseNodesReadAndWriteTheDevice()
        {
            var session = DriveServerSession.Create(true);

            const string Folder = "Simulation/Device 1: Simulated drive/All parameters/";
            Assert.Equal(new[]
            {
                Folder + "[C00011:000] - Acceleration time", Folder + "[C00012:000] - Operating mode",
                Folder + "[C00013:000] - Device name", Folder + "[C00014:000] - Control word"
            }, session.StartAndListParameterNodes());
            // The operating mode is "Off" (0) on the device; written through its node, the device holds 1.
            Assert.Equal(new[] { "0", "Good", "1", "1" }, session.ReadAndWriteThroughNode("[C00012:000] - Operating mode", 12, 1));
        }

        [Fact]
        public void WithoutTrialTheNodeManagerIsRefusedAtTheLicenceLevel()
        {
            var session = DriveServerSession.Create(false);

            Assert.Equal(new[]
            {
                "Main_Title", "ArgumentException", "UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_", "False"
            }, session.StartAnsweringTheMessage());
        }
    }
}
