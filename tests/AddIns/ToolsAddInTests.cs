using System.Globalization;
using System.Linq;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The tools' tabs (Lanrovel.AddIn.Tools) as the program loads them from its AddIns folder: the oscilloscope of a
    /// device family that has a tool (ToolLoader, 147's adapters, 068's view), the datalogger of any device (158's data
    /// sets in a session on 191's adapters and host adapter).
    /// </summary>
    [Collection("MainProgram")]
    public class ToolsAddInTests
    {
        [Fact]
        public void I500OscilloscopeTabRecordsTheDevicesValues()
        {
            // The simulated i500 as the program identifies it online; its output frequency, 12.5 Hz, is 125 in the
            // device, its status word 32816. Both channels drawn, each on the scale autoscale gives it.
            var shown = ProgramSession.Current.RecordI500InOscilloscopeTab(12.5);
            Assert.Contains("Oscilloscope", shown[0]);
            Assert.Contains("Datalogger", shown[0]);
            Assert.Equal(Enumerable.Repeat("125", 10), shown[2]);
            Assert.Equal(Enumerable.Repeat("32816", 10), shown[3]);
            Assert.Equal(new[] { "1", "2" }, shown[4]);
        }

        [Fact]
        public void I500RecordingSavedWithoutCommentLoadsBack()
        {
            var shown = ProgramSession.Current.SaveI500RecordingAndLoadIt(12.5);
            // The online oscillogram is named by its device (tab title, proposed file name); the file loaded back has
            // no comments and both channels' values.
            Assert.Equal(new[] { "Inverter", "Inverter.los" }, shown[5]);
            Assert.Equal(new[] { string.Empty }, shown[6]);
            Assert.Equal(new[] { shown[2], shown[3] }, shown.Skip(7));
        }

        [Fact]
        public void Device8400OscilloscopeTabRecordsTwoOfItsVariables()
        {
            // The simulated 8400's motor control variables: its output frequency C50, which moves (0 to 500, 0.1 Hz),
            // and its DC-bus voltage C53 (560 V); the dialog's tabs are titled from the tool's texts.
            var shown = ProgramSession.Current.Record8400InOscilloscopeTab(null, "nOutputFrequency", "nDCBusVoltage");
            Assert.Equal(new[] { "Application Variables", "Motor Control Variables", "Formulae" }, shown[1]);
            var frequency = shown[2].Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToList();
            Assert.Equal(1001, frequency.Count);
            Assert.All(frequency, value => Assert.InRange(value, 0, 500));
            Assert.True(frequency.Distinct().Count() > 1);
            Assert.Equal(Enumerable.Repeat("560", 1001), shown[3]);
            // Triggered at once, with no values before it: the trigger is the first value.
            Assert.Equal("0", shown.Last().Single());
        }

        [Fact]
        public void Device8400OscilloscopeTriggersOnTheRisingEdgeWithTheValuesBeforeIt()
        {
            // The output frequency rising through 25 Hz, typed as the trigger's value (250 in the device's values): half of
            // the 1001 values before the trigger, which is at 500.
            var shown = ProgramSession.Current.Record8400InOscilloscopeTab(25, "nOutputFrequency");
            var frequency = shown[2].Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToList();
            Assert.Equal("500", shown.Last().Single());
            Assert.Equal(1001, frequency.Count);
            Assert.True(frequency[499] < 250 && frequency[500] >= 250);
        }

        [Theory]
        [InlineData("Device 4", "DC link circuit voltage", "565")]
        [InlineData("Device I700", "nHeatsinkTemperature", "41")]
        public void ISeriesOscilloscopeTabRecordsTwoOfTheDevicesValues(string connection, string steady, string steadyValue)
        {
            // The simulated i900 and i700 as the program identifies them online, 200 values a millisecond apart: the
            // velocity actual value moves (a sine of amplitude 3000 in steps of 20 ms); the i900's DC link voltage stays
            // at 565 V, the i700's heatsink temperature at 41 °C (an internal variable of its manufacturer view).
            var shown = ProgramSession.Current.RecordISeriesInOscilloscopeTab(connection, null, "Velocity actual value", steady);
            Assert.Contains("Oscilloscope", shown[0]);
            Assert.Equal(200, shown[2].Length);
            Assert.True(shown[2].Distinct().Count() > 2);
            Assert.All(shown[2], value => Assert.InRange(double.Parse(value, CultureInfo.InvariantCulture), -3000, 3000));
            Assert.Equal(Enumerable.Repeat(steadyValue, 200), shown[3]);
        }

        [Theory]
        [InlineData("Device 4")]
        [InlineData("Device I700")]
        public void ISeriesRecordingHoldsTheValuesBeforeAndAfterTheRisingEdgeOfItsTriggerChannel(string connection)
        {
            // Half of the 200 values before the moving velocity rises through 0 (the i700's tool gives the edges other
            // trigger types than the i900's).
            var shown = ProgramSession.Current.RecordISeriesInOscilloscopeTab(connection, 0, "Velocity actual value");
            var values = shown[2].Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(200, values.Length);
            Assert.Equal("100", shown.Last().Single());
            Assert.True(values[99] < 0 && values[100] >= 0);
        }

        [Fact]
        public void SelectingAnotherElementWhileTheDelayIsTypedLeavesTheProgramRunning()
        {
            // The i900's tab torn down while its delay box has the focus: the box is left before the tool is cleaned
            // up (it ended the program), and the device's tab opened again shows the stored delay.
            var shown = ProgramSession.Current.SelectAnotherElementWhileTheDelayIsTyped("Device 4", 30);
            Assert.Equal(new[] { "True", "0" }, shown);
        }

        [Fact]
        public void DeviceFamilyWithoutToolGetsTheDataloggerTabAlone()
        {
            var tabs = ProgramSession.Current.SelectDeviceAndListTabs("SIMDRV");
            Assert.Contains("Datalogger: DataloggerAddInControl", tabs);
            Assert.DoesNotContain(tabs, tab => tab.StartsWith("Oscilloscope"));
        }

        [Fact]
        public void DataloggerTabRecordsAParameterOfTheOnlineDrive()
        {
            var samples = ProgramSession.Current.RecordDriveInDataloggerTab(12.0);
            Assert.True(samples.Length >= 3);
            Assert.Equal(12, samples.Distinct().Single());
        }

        [Fact]
        public void DataloggerRecordingPrintedThroughTheHostsPrintDialog()
        {
            var report = ProgramSession.Current.PrintDataloggerRecording();
            // The time and channel configurations, the channel's legend (its symbol in an image column) and the graph
            // (an image on a page of its own).
            Assert.Contains("Sample rate: 100 ms", report);
            Assert.Contains(report, text => text.Contains("Acceleration time"));
            Assert.Contains("Channel 1:", report);
            Assert.Equal(new[] { "2", "2" }, report.Skip(report.Length - 2));
        }

        [Fact]
        public void OscilloscopeToolOffersTheRecordingInItsTabAlone()
        {
            // The i500's Oscilloscope tab left at once for its Datalogger tab: the offer waits for the Oscilloscope tab,
            // declined there; the Datalogger tab opened, then the Online folder selected: no tool asks again, and none is
            // made again for the device left (its tabs removed one by one).
            Assert.Equal(new[] { 0, 1, 0, 0 }, ProgramSession.Current.OffersToLoadTheRecording("Device 2"));
        }
    }
}
