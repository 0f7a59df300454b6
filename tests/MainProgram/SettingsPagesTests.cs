using Lanrovel.Gui.Deviceixxx.ParameterDialogs;
using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The settings pages of the simulated i500 (019's tree) and c550 (014's) in the running program: a value entered
    /// into a page's control is written to the device, one past the parameter's limits is refused.
    /// </summary>
    [Collection("MainProgram")]
    public class SettingsPagesTests
    {
        [Fact]
        public void I500AccelerationPageWritesAnEnteredTimeAndRefusesOnePastItsLimit()
        {
            // Acceleration time 1 (0x2917): 0 to 3600 s.
            Assert.Equal(
                new[] { "12.5", "12.5 (refused)" },
                ProgramSession.Current.EnterOnSettingsPage("Device 2", Defines.PdIdAccelerationDecelerationAndFrequencyLimits, "parCtrl_2917", "12.5", "parCtrl_2917", "3600.1"));
        }

        [Fact]
        public void C550SystemTimePageWritesTheTimeZoneOnceSynchronisationIsOff()
        {
            // The page lets the time zone (0x245B:2) be set only without synchronisation (mode 2).
            Assert.Equal(
                new[] { "2", "60" },
                ProgramSession.Current.EnterOnSettingsPage("Device 3", "PdIdSystemTime", "parameterControl0x245BSub1", "2", "parameterControl0x245BSub2", "60"));
        }
    }
}
