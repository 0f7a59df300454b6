using System;
using System.IO;
using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// File > Open of a parameter set uploaded from the simulated i500, and the project of its offline device saved
    /// (Save as, Save copy as) and opened again.
    /// </summary>
    [Collection("MainProgram")]
    public class OfflineProjectTests
    {
        private static ProgramSession Program => ProgramSession.Current;

        private static string NewFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        [Fact]
        public void UploadedParameterSetOpensAsAnOfflineDeviceWithItsValues()
        {
            // The speed filter time is 100 in the i500's description; the device held 250 when it was uploaded.
            Assert.Equal(new[] { "Simulated i550", "250" }, Program.UploadAndOpen(NewFolder(), 250));
        }

        [Fact]
        public void OfflineDeviceSavedAsOpensAgainInANewStartWithItsChangedValue()
        {
            Program.UploadAndOpen(NewFolder(), 250);

            Assert.Equal("300", Program.SaveDeviceAsAndOpenAgain(NewFolder(), 300));
        }

        [Fact]
        public void SaveCopyAsWithATrialWritesTheCopyAndTheProjectKeepsItsFolder()
        {
            var folder = NewFolder();
            Program.UploadAndOpen(folder, 250);

            Assert.Equal(new[] { folder, "350" }, Program.SaveCopyAsAndOpenTheCopy(NewFolder(), 350));
        }
    }
}
