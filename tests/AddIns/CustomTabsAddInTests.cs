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
        [Fact(Skip = "193 waits on 056's list control project (GUI branch) and CodeListController; the program finds its Custom folder next to its exe (Application.StartupPath), the runner's folder under the tests")]
        public void ShippedCustomTabShowsTheDrivesParameterValue()
        {
            Assert.Contains("Drive settings", ProgramSession.Current.ShowSimulatedDriveTabs());
            Assert.Equal("5000", ProgramSession.Current.OpenTabParameterValue("Drive settings"));
        }
    }
}
