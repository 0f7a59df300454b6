/*
 * Checks the warning that the Information tab shows for a device that cannot be identified. It
 * tests this once through the running program and once through NotIdentifiedSection directly, with
 * mocked identification results.
 */
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Moq;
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

        [Fact]
        public void ReasonIsTheOneTheIdentificationResultGives()
        {
            // When no warning section is created for a result, the null-conditional gives a null
            // reason instead of throwing.
            string Reason(IIdentificationResult result) => NotIdentifiedSection.CreateWarningSection(result, "Device 9")?.Reason;
            Assert.Contains("has not been identified yet", Reason(null));
            // Mock.Of sets only the properties named in its expression and leaves the other flags
            // false, so these two mocks differ only in the flags they set.
            Assert.Contains("answers, but no installed device description matches it", Reason(Mock.Of<IIdentificationResult>(r => r.ResponseReceived && r.IsLanrovelDevice)));
            Assert.Contains("answers, but it is not a Lanrovel device", Reason(Mock.Of<IIdentificationResult>(r => r.ResponseReceived)));
            // A result that has a selected description yields no section at all, hence the null.
            Assert.Null(Reason(Mock.Of<IIdentificationResult>(r => r.SelectedDescription == Mock.Of<IDeviceDescription>())));
        }
    }
}
