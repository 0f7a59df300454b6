using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The parameter list (114) and user menu (120) add-ins as the program loads them from its AddIns folder. Both
    /// pages hold 056's list control, whose WPF details view Mono cannot load: the program leaves their tabs empty,
    /// and what the pages show is followed through the code.
    /// </summary>
    [Collection("MainProgram")]
    public class ParameterListAddInTests
    {
        private const string ListControlNotLoaded = "ParameterListControl:parameterDetailsControl";

        [Fact]
        public void ParameterListTabIsOfferedForADevice()
        {
            var program = ProgramSession.Current;
            Assert.Contains("All parameters: ", program.SelectDeviceAndListTabs("SIMDRV"));
            Assert.Contains(ListControlNotLoaded, program.GetSelectedDeviceTabControl("All parameters"));
            Assert.DoesNotContain("All parameters", program.SelectOfflineFolderAndListTabs());
        }

        [Fact]
        public void UserMenuTabIsOfferedForADeviceWithAUserMenu()
        {
            var program = ProgramSession.Current;
            Assert.DoesNotContain("User menu: ", program.SelectDeviceAndListTabs("SIMDRV"));
            Assert.Contains("User menu: ", program.SelectDeviceWithUserMenuAndListTabs());
            Assert.Contains(ListControlNotLoaded, program.GetSelectedDeviceTabControl("User menu"));
        }
    }
}
