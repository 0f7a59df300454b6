using System.Linq;
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The parameter list (114) and user menu (120) add-ins as the program loads them from its AddIns folder, their
    /// pages holding 056's list control (its WPF details box left out under Mono).
    /// </summary>
    [Collection("MainProgram")]
    public class ParameterListAddInTests
    {
        [Fact]
        public void ParameterListTabIsOfferedForADevice()
        {
            var program = ProgramSession.Current;
            Assert.Contains("All parameters: ParameterListAddInControl", program.SelectDeviceAndListTabs("SIMDRV"));
            Assert.DoesNotContain("All parameters", program.SelectOfflineFolderAndListTabs());
        }

        /// <summary>
        /// The drive's and the 9300's user menu is their code C517's values; the 9400's the file UserMenu.xml of its project
        /// folder, listed and read over GCI.
        /// </summary>
        [Theory]
        [InlineData("Device 1", "Acceleration time", "Operating mode", "Device name")]
        [InlineData("Device 9300", "Maximum speed", "Actual speed", "Device name")]
        [InlineData("Device 9400", "Actual speed", "DC-bus voltage", "Device name")]
        public void UserMenuTabListsTheParametersOfTheDevicesUserMenu(string connection, params string[] names)
        {
            Assert.Equal(names, ProgramSession.Current.ReadUserMenuTab(connection, names.Last()));
        }

        /// <summary>
        /// A value typed into the drive's Acceleration time cell (C11, 0 to 999.999 s) is written and read back from the
        /// device; one past its limit is taken back unwritten, as the pages refuse it.
        /// </summary>
        [Fact]
        public void ParameterListWritesAnEditedValueAndRefusesOnePastItsLimit()
        {
            Assert.Equal(new[] { "3", "3 (refused)" }, ProgramSession.Current.EnterInParameterList("Device 1", "Acceleration time", "3", "1000"));
        }

        [Fact]
        public void TwoParametersAddedToTheI500sFavouritesAreListedInItsUserMenuTab()
        {
            var names = ProgramSession.Current.AddToFavouritesAndReadUserMenuTab("Device name", "Firmware version");

            // Its eight keypad favourites, then the two added.
            Assert.Equal(10, names.Length);
            Assert.Equal("Output frequency", names[0]);
            Assert.Equal(new[] { "Device name", "Firmware version" }, new[] { names[8], names[9] });
        }
    }
}
