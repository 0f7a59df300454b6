using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The 9400 add-in (168) as the program loads it from its AddIns folder, for the simulated drive
    /// described as a 9400 drive or power supply module.
    /// </summary>
    [Collection("MainProgram")]
    public class Device9400AddInTests
    {
        [Fact]
        public void Device9400GetsItsDiagnosisTabAndPowerSupplyModuleItsOwn()
        {
            var program = ProgramSession.Current;
            Assert.Contains("Device9400AddIn", program.AddIns);
            Assert.Contains("Diagnosis: DiagnosisControl", program.SelectDeviceAndListTabs("E94AMHE0000"));
            Assert.Contains("Diagnosis: DiagnosisControl9400PowerSupply", program.SelectDeviceAndListTabs("E94APNE0000"));
            Assert.DoesNotContain(program.SelectDeviceAndListTabs("SIMDRV"), tab => tab.Contains("DiagnosisControl"));
        }

        [Fact]
        public void SettingsTreeOpensTheBasicSetupPage()
        {
            Assert.Equal(new[] { "Overview", "Basic setup", "BasicSetupControl" }, ProgramSession.Current.Open9400SettingsPage("E94AMHE0000", "PdIdBasicSetup"));
        }

        [Fact]
        public void LogbookIsReadToItsEndAndWaitsForNewEntries()
        {
            // The simulated 9400's log over GCI: its two entries with their texts.
            Assert.Equal(new[] { "If new entries occur, reading will be resumed", "DC-bus undervoltage", "Motor temperature too high" }, ProgramSession.Current.Read9400Logbook());
        }

        [Fact]
        public void FieldbusButtonOpensTheControlOfTheMxiSlotsModule()
        {
            Assert.Equal(new[] { "Device9400MxiEthernetIPFieldbusControl", "Extension module 1", "C13861:0" }, ProgramSession.Current.Open9400FieldbusDiagnosis(true));
            // Without a module in the extension slot there is nothing to show.
            Assert.Null(ProgramSession.Current.Open9400FieldbusDiagnosis(false));
        }
    }

}
