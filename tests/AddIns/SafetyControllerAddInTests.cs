/*
 * Checks, in the running program, that the safety-controller add-in is loaded and that the two
 * device kinds it covers, chosen by encoded type, get their own diagnosis controls, while "SIMDRV"
 * gets no IO diagnosis control.
 */
using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The safety controller add-in (045) as the program loads it from its AddIns folder.
    /// </summary>
    [Collection("MainProgram")]
    public class SafetyControllerAddInTests
    {
        [Fact]
        public void SafetyControllerAndIOModuleGetTheirDiagnosisTabs()
        {
            var program = ProgramSession.Current;
            Assert.Contains("SafetyControllerAddIn", program.AddIns);
            Assert.Contains("Diagnosis: DiagnosisControllerControl", program.SelectDeviceAndListTabs("430051530000"));
            Assert.Contains("Diagnosis: DiagnosisIOControl", program.SelectDeviceAndListTabs("430004020000"));
            Assert.DoesNotContain("Diagnosis: DiagnosisIOControl", program.SelectDeviceAndListTabs("SIMDRV"));
        }
    }
}
