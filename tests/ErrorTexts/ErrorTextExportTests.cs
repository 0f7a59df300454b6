/*
 * Checks that the error text export refuses an empty device list and returns true, with nothing to
 * write, for a device whose description has no error text extension.
 */
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTextsExportManager;
using LanrovelDocumentPackage;
using Xunit;

namespace Lanrovel.Tests.ErrorTexts
{
    [Collection("SystemManager")]
    public class ErrorTextExportTests
    {
        [Fact]
        public void ExportNeedsADeviceWithADescription()
        {
            var export = SystemManager.GetService<IExportProvider>();
            // With no device at all the export returns false.
            Assert.False(export.WriteExportErrorFile(new IDevice[0]));

            // The simulated drive has a description but no error text extension: nothing to write,
            // so no file dialog is opened.
            var ldp = new LDP();
            ldp.Open(Path.Combine(Path.GetDirectoryName(typeof(ErrorTextExportTests).Assembly.Location), "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice((IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd));
            // The same device passed twice is still accepted.
            Assert.True(export.WriteExportErrorFile(new[] { device, device }));
        }
    }
}
