using Lanrovel.Model.Device;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The simulation channel's devices of the families whose add-ins the program loads (9400 with its MXI module, 8400,
    /// 9300, DrivePLC), each added through the identification dialog as Add online device adds it: identified by the
    /// strategy its description names, named by its family's device-name parameter, with its family's tabs and
    /// function strategies.
    /// </summary>
    [Collection("MainProgram")]
    public class SimulatedDeviceFamiliesTests
    {
        [Theory]
        [InlineData("Device 9400", "Drive 9400 (Simulated 9400)", "Diagnosis", "DiagnosisControl", "C179", "1250", "Run, Stop, Reset fault")]
        [InlineData("Device 8400", "Drive 8400 (Simulated 8400)", "Oscilloscope", "OscilloscopeView", null, null, "Reset fault")]
        [InlineData("Device 9300", "Drive 9300 (Simulated 9300)", null, null, null, null, "Reset fault")]
        [InlineData("Device PLC", "PLC (Simulated DrivePLC)", "Diagnosis", "DiagnosisControl", "C179", "830", "Run, Stop, Reset fault")]
        public void SimulatedDeviceIsIdentifiedNamedAndShowsItsFamilysTabs(string connection, string treeText, string familyTab, string control, string parameterId, string value, string commands)
        {
            var shown = ProgramSession.Current.AddSimulatedDevice(connection, familyTab, parameterId);
            Assert.Equal(treeText, shown[0]);
            if (familyTab != null)
            {
                Assert.Contains(familyTab, shown[1].Split(new[] { ", " }, System.StringSplitOptions.None));
            }

            Assert.Equal(new[] { control, value, commands }, new[] { shown[2], shown[3], shown[4] });
        }

        [Theory]
        [InlineData("Device 8400", 2, 19, 0, "1")]
        [InlineData("Device 9300", 43, 0, 5, "0")]
        [InlineData("Device PLC", 43, 0, 5, "0")]
        public void ResetFaultWritesTheFamilysResetCode(string connection, int code, int subCode, int fault, string reset)
        {
            Assert.Equal(reset, ProgramSession.Current.ResetFaultOfSimulatedDevice(connection, code, subCode, fault));
        }

        [Theory]
        [InlineData("Device 9400")]
        [InlineData("Device PLC")]
        public void ApplicationIsStoppedAndStartedAgain(string connection)
        {
            Assert.Equal(new[] { ApplicationState.Running, ApplicationState.Stopped, ApplicationState.Running }, ProgramSession.Current.StopAndRunApplication(connection));
        }
    }
}
