using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Save parameter set through 160's C2 save strategy, which the strategy manager creates with the program's
    /// error text manager, on a simulated 9400.
    /// </summary>
    [Collection("MainProgram")]
    public class SaveParameterSetC2Tests
    {
        [Fact]
        public void SaveWritesCommand11ToC2AndIsDoneWhenC3ReportsNoError()
        {
            Assert.Equal(new[] { "Done", string.Empty, "11" }, ProgramSession.Current.SaveParameterSetOfSimulated9400(0));
        }

        [Fact]
        public void SaveFailingInTheDriveShowsTheErrorTextTheDescriptionsGiveOrItsClassAndCode()
        {
            var program = ProgramSession.Current;
            Assert.Equal(new[] { "Error", "Drive 9400: Parameter set not saved", "11" }, program.SaveParameterSetOfSimulated9400(17));
            Assert.Equal("Drive 9400: Error 0x100/0x8", program.SaveParameterSetOfSimulated9400(8)[1]);
        }
    }
}
