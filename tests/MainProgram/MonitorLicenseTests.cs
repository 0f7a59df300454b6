using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The monitor view under the main window's add-in tabs (165 in 086's tab) and the licence dialog (177).
    /// </summary>
    [Collection("MainProgram")]
    public class MonitorLicenseTests
    {
        private static ProgramSession Program => ProgramSession.Current;

        [Fact]
        public void MonitorViewShowsADroppedParameterAndItsNewValue()
        {
            // C11, the acceleration time: 5 (s) in the drive's description, then the value written.
            Assert.Equal(new[] { "Acceleration time", "5", "12.5" }, Program.MonitorParameterAndWrite(12.5));
        }

        [Fact]
        public void MonitorTileFollowsAMovingValueWhileItsDeviceStaysSelected()
        {
            // The simulated i900's velocity actual value moves (a sine); the tile shows its changes, not only the value
            // it was dropped with.
            Assert.True(Program.MonitorMovingValue().Length >= 3);
        }

        [Fact]
        public void SubscriberGetsAMovingValueUntilItUnsubscribes()
        {
            var counts = Program.SubscribeMovingValueAndUnsubscribe();
            Assert.True(counts[0] >= 3, "values while subscribed: " + counts[0]);
            Assert.Equal(0, counts[1]);
        }

        [Fact]
        public void LicenseDialogShowsNoLicenceAndRefusesANumberTheLicenceCodeDoesNotDecode()
        {
            Assert.Equal(new object[] { "", "", "", true, false, false }, Program.EnterLicenseNumber("ABCD-EFGH-IJKL-MNOP"));
        }
    }
}
