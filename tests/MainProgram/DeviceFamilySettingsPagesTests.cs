using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The settings pages of the simulated devices of the other families in the running program: a value entered into
    /// a page's own control is written to the device and read back.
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

        [Fact]
        public void CanStationsModuleGridWritesTheChannelInvertingChosenInItsCell()
        {
            // Row 4 of the digital input module's grid: channel 1's inverting, bit 0 of 0x6002:1.
            Assert.Equal("1", ProgramSession.Current.ChooseInModuleGrid("Device IO1000", 4, "True", 0x6002, 1));
        }
    }
}
