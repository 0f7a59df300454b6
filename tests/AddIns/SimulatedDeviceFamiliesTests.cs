using Lanrovel.Tests.MainProgram;
using Xunit;

namespace Lanrovel.Tests.AddIns
{
    /// <summary>
    /// The function strategies of the simulation channel's devices of the families whose add-ins the program loads, each
    /// added through the identification dialog as Add online device adds it (their identification, names and tabs are
    /// MainProgramTests' table).
    /// </summary>
    [Collection("MainProgram")]
    public class SimulatedDeviceFamiliesTests
    {
        [Theory]
        [InlineData("Device 8400", 2, 19, 0, "1")]
        [InlineData("Device 9300", 43, 0, 5, "0")]
        [InlineData("Device 9400", 2, 0, 0, "43")]
        public void ResetFaultWritesTheFamilysResetCode(string connection, int code, int subCode, int fault, string reset)
        {
            Assert.Equal(reset, ProgramSession.Current.ResetFaultOfSimulatedDevice(connection, code, subCode, fault));
        }
    }
}
