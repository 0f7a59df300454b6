using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The open-files dialog and the device tree's toolbar, run in the main program as their WPF windows run them, and
    /// the devices' names in the project tree.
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
        public void RenamingADeviceInTheTreeWritesItsNameToTheDevice()
        {
            // The drive's name is its C13, the i500's and the c550's their object 0x2001.
            Assert.Equal(new[] { "Drive (Simulated drive)", "Axis 7 (Simulated drive)", "Axis 7" }, Program.AddOnlineDeviceAndRename("Device 1", "Axis 7"));
            Assert.Equal(new[] { "Inverter (Simulated i550)", "Conveyor (Simulated i550)", "Conveyor" }, Program.AddOnlineDeviceAndRename("Device 2", "Conveyor"));
            Assert.Equal(new[] { "Controller (Simulated c550)", "PLC 1 (Simulated c550)", "PLC 1" }, Program.AddOnlineDeviceAndRename("Device 3", "PLC 1"));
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
