using System.Linq;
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

            // Two devices identified together: the command inserts the one the licence allows.
            Assert.Equal(1, Program.AddOnlineDevicesTogether("Device 1", "Device 3"));
        }

        /// <summary>
        /// One row a device of the simulation's Simulation folder: its connection, the type (its description's product)
        /// and name (read through its family's device-name strategy; none where its description names none) the tree
        /// shows it with, and the tabs its family's add-ins give it, each as "tab" or "tab: a text it shows once opened".
        /// </summary>
        [Theory]
        [InlineData("Device 1", "Simulated drive", "Drive", new[] { "Drive settings" })]
        [InlineData("Device 2", "Simulated i550", "Inverter", new[] { "Diagnosis: Not ready to switch on", "Settings" })]
        [InlineData("Device 3", "Simulated c550", "Controller", new[] { "Diagnosis", "Settings" })]
        [InlineData("Device 4", "Simulated i900", "Servo inverter", new[] { "Diagnosis: Switch on disabled", "Settings: Servo inverter" })]
        [InlineData("Device X130S", "Simulated IO1000 EtherCAT station", "I/O station", new[] { "Modules: True" })]
        [InlineData("Device I700", "Simulated i700", "Servo axis", new[] { "Diagnosis", "Controller settings" })]
        [InlineData("Device I400", "Simulated i400", "Conveyor", new[] { "Diagnosis", "Settings" })]
        [InlineData("Device IPC", "Simulated IPC", "Cell controller", new[] { "Diagnosis", "Settings" })]
        [InlineData("Device Safety", "Simulated safety controller", "Safety", new[] { "Diagnosis" })]
        [InlineData("Device IO1000", "Simulated slice-I/O station (CAN)", "Station 1", new[] { "Modules" })]
        [InlineData("Device 9400", "Simulated 9400", "Drive 9400", new[] { "Diagnosis: 1250" })]
        [InlineData("Device 8400", "Simulated 8400", "Drive 8400", new[] { "Oscilloscope" })]
        [InlineData("Device 9300", "Simulated 9300", "Drive 9300", new string[0])]
        [InlineData("Device PLC", "Simulated DrivePLC", "PLC", new[] { "Diagnosis: 830" })]
        public void AddsTheSimulationsDevicesThroughTheIdentificationDialogAsTheCommandDoesAndChecksEachFamilysDeviceIsIdentifiedWithItsNameAndItsAddInsTabs(
            string connection, string type, string name, string[] tabs)
        {
            var shown = Program.AddOnlineDeviceAndListTabs(connection);
            try
            {
                if (name == null)
                {
                    Assert.EndsWith($"({type})", shown[0]);
                }
                else
                {
                    Assert.Equal($"{name} ({type})", shown[0]);
                }

                foreach (var tab in tabs.Select(entry => entry.Split(new[] { ": " }, 2, System.StringSplitOptions.None)))
                {
                    Assert.Contains(tab[0], shown.Skip(1));
                    if (tab.Length > 1)
                    {
                        Assert.Contains(tab[1], Program.OpenTabAndReadTexts(tab[0], tab[1]));
                    }
                }
            }
            finally
            {
                Program.RemoveSelectedDevice();
            }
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
