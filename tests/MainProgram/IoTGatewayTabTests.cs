using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The IoT gateway tab (162) of a device added online.
    /// </summary>
    [Collection("MainProgram")]
    public class IoTGatewayTabTests
    {
        /// <summary>
        /// The topic keeps the device's client id (its name, the box's default), which the file holds only on its topics.
        /// </summary>
        [Fact]
        public void TwoParametersPickedInTheListAreAddedToTheTopic()
        {
            Assert.Equal(
                new[] { "Motor", "C11:0 Acceleration time", "C13:0 Device name", "Drive" },
                ProgramSession.Current.AddOnlineDeviceAndAddTopicParameters("Device 1", "Motor", "C11:0", "C13:0"));
        }
    }
}
