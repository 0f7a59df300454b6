using System;
using System.IO;
using System.Linq;
using Lanrovel.OSLoader;
using Xunit;

namespace Lanrovel.Tests.Firmware
{
    [Collection("SystemManager")]
    public class OSLoaderTests
    {
        [Fact]
        public void FirmwareIsRefusedOverAConnectionItDoesNotOfferAndLoadedOntoTheRemovableMedium()
        {
            var root = Path.Combine(Path.GetTempPath(), "OSLoaderTests", Guid.NewGuid().ToString("N"));
            var binary = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
            var firmware = FirmwareTests.WriteLfw(Path.Combine(root, "Firmware", "c500"), "Controller.lfw", "E84CX510x31xxxxx", binary);
            var medium = Directory.CreateDirectory(Path.Combine(root, "Medium"));
            var log = Path.Combine(root, "OSLoader.log");

            // A controller firmware is loaded from a removable medium only, not over FTP.
            Assert.Equal(Main.ExitConnectionNotOffered, Main.Run(new[] { "/log:" + log, firmware, "FTP", "device" }));
            Assert.Contains("cannot be downloaded over FTP", File.ReadAllText(log));
            Assert.Empty(medium.GetFiles());

            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(Main.ExitDownloaded, Main.Run(new[] { firmware, "RemovableDataMedia", medium.FullName }));
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Equal(File.ReadAllBytes(firmware), File.ReadAllBytes(Path.Combine(medium.FullName, "Controller.lfw")));
            Assert.Contains("100 %", output.ToString());
        }
    }
}
