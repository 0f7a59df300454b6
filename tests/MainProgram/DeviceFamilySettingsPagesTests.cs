using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The settings pages of the simulated devices of the other families in the running program: a value entered into
    /// a page's own control, or chosen in a module grid's cell, is written to the device and read back.
    /// </summary>
    [Collection("MainProgram")]
    public class DeviceFamilySettingsPagesTests
    {
        [Theory]
        // The i900's power supply page (144): the undervoltage error threshold 0x2540:3, 0 to 1000 V.
        [InlineData("Device 4", "PdIdPowerSupply", "parameterControl0x2540Sub3", "180", "1001")]
        // The i400's acceleration page (019's tree in its own tab): acceleration time 1 (0x2917), 0 to 3600 s.
        [InlineData("Device I400", "PdIdAccelerationDecelerationAndFrequencyLimits", "parCtrl_2917", "12.5", "3600.1")]
        public void SettingsPageWritesAnEnteredValueAndRefusesOnePastItsLimit(string connection, string page, string control, string entry, string pastLimit)
        {
            Assert.Equal(
                new[] { entry, entry + " (refused)" },
                ProgramSession.Current.EnterOnSettingsPage(connection, page, control, entry, control, pastLimit));
        }

        [Theory]
        // The i700's controller settings tab (206): the mode of operation 0x6060 in its signal flow's operation mode panel.
        [InlineData("Device I700", new[] { "Controller settings" }, "pcOperationMode", "8", "Cyclic sync position mode [8]")]
        // The IPC's motion settings tab (181 with 125's pages): the virtual axis' mechanics, its cycle length.
        [InlineData("Device IPC", new[] { "Settings", "Axis 1", "Settings", "MechanicDataName" }, "pcCycleLength", "360", "360")]
        public void DeviceTabPageWritesAnEnteredValue(string connection, string[] path, string control, string entry, string readBack)
        {
            Assert.Equal(new[] { readBack }, ProgramSession.Current.EnterOnTab(connection, path, control, entry));
        }

        [Theory]
        // The CAN station's digital input module: channel 1's inverting in row 4, bit 0 of 0x6002:1.
        [InlineData("Device IO1000", "Slot 01:  SIMIO-DI2", 4, 0x6002)]
        // The EtherCAT station's digital output module in slot 2: channel 1's state in row 3, 0x7001:1.
        [InlineData("Device X130S", "Slot 02:  EPM-S300", 3, 0x7001)]
        public void StationsModuleGridWritesTheValueChosenInItsCell(string connection, string module, int row, int index)
        {
            Assert.Equal("1", ProgramSession.Current.ChooseInModuleGrid(connection, module, row, "True", index, 1));
        }
    }
}
