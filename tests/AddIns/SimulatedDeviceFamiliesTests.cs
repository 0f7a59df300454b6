using System.Linq;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The simulated devices of the program's Simulation folder for the families whose add-ins it loads, each identified
    /// by Add online device through the identification strategy its description names, named by its family's device-name
    /// strategy and shown with its add-in's tabs.
    /// </summary>
    [Collection("MainProgram")]
    public class SimulatedDeviceFamiliesTests
    {
        [Theory]
        [InlineData("Device I700", "Servo axis (Simulated i700)", new[] { "Diagnosis", "Controller settings" })]
        [InlineData("Device I400", "Conveyor (Simulated i400)", new[] { "Diagnosis", "Settings" })]
        [InlineData("Device IPC", "Cell controller (Simulated IPC)", new[] { "Diagnosis", "TabPageNameSettings" })]
        [InlineData("Device Safety", "Safety (Simulated safety controller)", new[] { "Diagnosis" })]
        [InlineData("Device IO1000", "Station 1 (Simulated slice-I/O station (CAN))", new[] { "Modules" })]
        public void SimulatedDeviceIsIdentifiedNamedAndShowsItsFamilysTabs(string connection, string treeText, string[] tabs)
        {
            var shown = ProgramSession.Current.AddSimulatedDeviceAndListTabs(connection);
            Assert.Equal(treeText, shown[0]);
            Assert.Equal(tabs, shown.Skip(1).Intersect(tabs));
        }

        [Fact]
        public void SimulatedIpcRunsAndStopsItsPlcProgram()
        {
            // Run and Stop are enabled for the IPC, whose description names the PLC application state; its simulation
            // runs the C18 commands they write, and the state read back from C620 is the one set.
            Assert.Equal(new[] { true, true, true, true }, ProgramSession.Current.RunAndStopSimulatedIpc());
        }
    }
}
