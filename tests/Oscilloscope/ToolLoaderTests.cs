/*
 * Checks that ToolLoader takes the target platform from a device's description and creates a tool
 * bound to that same device. The test opens the shipped description package, takes its main
 * document, overrides the encoded type, and builds the description and device through the
 * registered services before asking ToolLoader for the platform and the tool.
 */
using System.IO;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Oscilloscope2.Implementations;
using Lanrovel.Services.Device;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.Oscilloscope
{
    [Collection("SystemManager")]
    public class ToolLoaderTests
    {
        [Fact]
        public void TheToolOfTheSelectedDevicesFamilyIsOpenedForIt()
        {
            // The shipped simulated drive, described as an 8400 (encoded type "E84...").
            var ldp = new LDP();
            ldp.Open(Path.Combine(Path.GetDirectoryName(typeof(ToolLoaderTests).Assembly.Location), "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType = "E84AVSCE";
            var description = (IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd);
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice(description);

            // GetTargetPlatform is called first because CreateTool takes the platform it returns
            // together with the same device.
            var platform = ToolLoader.GetTargetPlatform(device);
            var tool = ToolLoader.CreateTool(platform, device, new FrameStandIn());

            Assert.Equal("D8400", tool.TargetPlatformName);
            Assert.Same(device, tool.ContextObject);
        }
    }
}
