using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The main program's windows run alone, not beside other tests' windows.
    /// </summary>
    [CollectionDefinition("MainProgram", DisableParallelization = true)]
    public class MainProgramCollection
    {
    }

    /// <summary>
    /// The main program as it starts: the framework, the add-ins from its AddIns folder, the commands in its
    /// main window, and the licence that limits them.
    /// </summary>
    [Collection("MainProgram")]
    public class MainProgramTests
    {
        private static ProgramSession Program => ProgramSession.Current;

        [Fact]
        public void StartInitialisesTheFrameworkLoadsTheAddInsAndCreatesTheCommands()
        {
            Assert.True(Program.IsFrameworkInitialized);
            Assert.Contains(nameof(TestAddIn), Program.AddIns);
            Assert.Equal(new[] { "Open", "Save", "Save as", "Save copy as", "Add online device", "Upload", "Download", "Save parameter set", "Run", "Stop", "Reset fault", "Optical tracking", "Remove", "Settings", "Licence", "Survey" }, Program.Commands);
        }

        [Fact]
        public void SelectedElementShowsTheAddInTabsTheLicenceAllows()
        {
            Assert.Equal(new[] { "Free tab" }, Program.SelectOfflineFolderAndListTabs());
        }

        [Fact]
        public void SaveWritesTheOpenedFolderWhichOpensAgainWithItsDescription()
        {
            Assert.Equal("Line 1", Program.SaveFolderDescriptionAndOpenAgain("Line 1"));
        }

        [Fact]
        public void SaveAsWritesTheOpenedFolderIntoTheChosenOne()
        {
            Assert.Equal("Line 2", Program.SaveFolderAsAndOpenTheNewOne("Line 2"));
        }

        [Fact]
        public void WithoutLicenceSaveCopyAsAndOpeningMoreDevicesThanAllowedAreRefused()
        {
            Program.SelectOfflineFolderAndListTabs();
            Assert.True(Program.CanExecute("SaveAsCommand"));
            Assert.False(Program.CanExecute("SaveCopyAsCommand"));

            Assert.True(Program.CanExecute("OpenCommand"));
            Program.AddDevice();
            Assert.False(Program.CanExecute("OpenCommand"));
        }

        [Fact]
        public void OnlineDeviceAddedThroughTheSimulatedAdapterIsSelectedWithItsTabs()
        {
            // The simulation's Device 2 is identified by the description the program ships, the simulated i500: the
            // tree shows it with its type, and the i500 add-in gives it its tabs.
            var shown = Program.AddOnlineDeviceAndListTabs();
            Assert.EndsWith("(Simulated i550)", shown[0]);
            Assert.Contains("Diagnosis", shown);
            Assert.Contains("Settings", shown);
        }

        [Fact]
        public void StatusViewShowsTheSelectedOfflineDeviceHasNoConnection()
        {
            Assert.Equal(new[] { "No connection" }, Program.SelectDeviceAndListStatus());
        }

        [Fact]
        public void SurveyDeclinedStoresDoNotAskAgainInTheConfiguration()
        {
            Assert.True(Program.DeclineSurvey(true));
            Assert.False(Program.DeclineSurvey(false));
        }
    }
}
