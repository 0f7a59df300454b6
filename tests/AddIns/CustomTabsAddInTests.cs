using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The custom-tabs add-in (067) with the custom-tab components (193) on the simulated drive.
    /// </summary>
    [Collection("MainProgram")]
    public class CustomTabsAddInTests
    {
        [Fact]
        public void ShippedCustomTabShowsTheDrivesParameterValue()
        {
            Assert.Contains("Drive settings", ProgramSession.Current.ShowSimulatedDriveTabs());
            // C11, the acceleration time: 5000 in the drive's units, shown as 5 (s), its box whole on the tab.
            Assert.Equal("5", ProgramSession.Current.OpenTabParameterValue("Drive settings"));
        }
    }
}
