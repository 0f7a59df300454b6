using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The IoT gateway tab (162) of a device added online.
    /// </summary>
    [Collection("MainProgram")]
    public class IoTGatewayTabTests
    {
        [Fact]
        public void TwoParametersPickedInTheListAreAddedToTheTopic()
        {
            Assert.Equal(
                new[] { "Motor", "C11:0 Acceleration time", "C13:0 Device name" },
                ProgramSession.Current.AddOnlineDeviceAndAddTopicParameters("Device 1", "Motor", "C11:0", "C13:0"));
        }
    }
}
