using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The Information tab (017) of a device found online but not identified.
    /// </summary>
    [Collection("MainProgram")]
    public class InformationTabTests
    {
        [Fact]
        public void UnidentifiedDeviceShowsInItsInformationTabWhyItIsNotIdentified()
        {
            // No simulated device has the address: its connection opens, nothing answers the identification.
            Assert.Equal(
                new[] { "Device 9", "The device at Device 9 does not answer, so it cannot be identified. Check its address and its connection." },
                ProgramSession.Current.AddUnidentifiedDeviceAndReadInformation("Device 9"));
        }
    }
}
