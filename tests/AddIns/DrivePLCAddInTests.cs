using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The DrivePLC add-in (151) as the program loads it from its AddIns folder.
    /// </summary>
    [Collection("MainProgram")]
    public class DrivePLCAddInTests
    {
        [Fact]
        public void DrivePLCGetsItsDiagnosisTab()
        {
            var program = ProgramSession.Current;
            Assert.Contains("DeviceDrivePLCAddIn", program.AddIns);
            Assert.Contains("Diagnosis: DiagnosisControl", program.SelectDeviceAndListTabs("9391I_0000"));
            Assert.DoesNotContain("Diagnosis: DiagnosisControl", program.SelectDeviceAndListTabs("SIMDRV"));
        }

        [Fact]
        public void DiagnosisTabsDeleteButtonClearsTheFaultLog()
        {
            // The simulated DrivePLC's latest fault, 71, is gone once C167 is written.
            Assert.Equal(new[] { "71", "0" }, ProgramSession.Current.DeleteDrivePLCFaultLog());
        }
    }
}
