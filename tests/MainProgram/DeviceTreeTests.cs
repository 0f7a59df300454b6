using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The open-files dialog and the device tree's toolbar, run in the main program as their WPF windows run them.
    /// </summary>
    [Collection("MainProgram")]
    public class DeviceTreeTests
    {
        private static ProgramSession Program => ProgramSession.Current;

        [Fact]
        public void OnlineDevicesAreNotAddedWithoutTheStandardLicence()
        {
            Assert.Equal(new[] { false, false }, Program.OfferOnlineDevicesInOpenDialog());
        }

        [Fact]
        public void AddDeviceAddsTheIdentifiedDeviceToAnOnlineFolder()
        {
            Assert.True(Program.AddIdentifiedDevice());
        }

        [Fact]
        public void LinkingDevicesNeedsTheAdvancedLicence()
        {
            var commands = Program.LinkCommandsForSelectedDevice();

            Assert.False(commands.Item1);
            Assert.False(commands.Item2);
            Assert.Equal("Linking online and offline devices needs the advanced licence.", commands.Item3);
        }
    }
}
