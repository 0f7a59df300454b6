using System.Linq;
using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Run and Stop in the main program's Device menu, on the simulated devices whose families have an application
    /// state.
    /// </summary>
    [Collection("MainProgram")]
    public class ApplicationStateCommandTests
    {
        private static ProgramSession Program => ProgramSession.Current;

        /// <summary>
        /// One row an application-state strategy: the drive's C2108 value, the 9400's C2 commands with the state in C155,
        /// the IPC's PLC commands of C18 with the state in C620.
        /// </summary>
        [Theory]
        [InlineData("SimulatedDrive", "Device 1")]
        [InlineData("Simulated9400", "Device 9400")]
        [InlineData("SimulatedIpc", "Device IPC")]
        public void RunAndStopAskAndChangeTheApplicationState(string package, string connection)
        {
            // The first Run leaves the device running, whatever state the other tests left it in.
            var results = Program.RunAndStop(package, connection, "Run", "Stop?", "Stop", "Run");

            Assert.Equal("True/True", results[0]);
            Assert.EndsWith(": Running", results[1]);
            Assert.Equal(new[] { "Stop application: Running", "Stop application: Stopped", "Start application: Running" }, results.Skip(2));
        }

        [Fact]
        public void RunAndStopAreEnabledOnlyForDevicesWhoseFamilyHasAnApplicationState()
        {
            // The c550's application state (0x5810:1) is read, with its product code's technology application.
            Assert.Equal(new[] { "True/True", ": Running" }, Program.RunAndStop("SimulatedC550", "Device 3", "Run"));
            Assert.Equal(new[] { "False/False" }, Program.RunAndStop("SimulatedI500", "Device 2"));
        }
    }
}
