/*
 * Runs the device-application manager end to end against the simulated drive. A value is written
 * to the device, and the manager stores an application from it and saves it to an .lda file. The
 * file is then previewed and its values read back as a download preview. A file that is no archive
 * must give no preview.
 */
using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.DataTransfer
{
    [Collection("SystemManager")]
    public class DeviceApplicationManagerTests
    {
        [Fact]
        public void DeviceApplicationIsStoredSavedAndPreviewedWithTheDevicesValues()
        {
            // The program loads its description index at start, as the communication tests' set-up does.
            Assert.NotNull(Lanrovel.Tests.Communication.ProgramDevice.Adapter);
            var manager = SystemManager.GetService<IDeviceApplicationManager>();
            var parameters = SystemManager.GetService<IParameterManager>();
            IDevice device = SimulatedDrive.Create();
            IParameter parameter = parameters.GetParameter(device, new CodeId(11, 0));
            // 7.5 is written to code 11 first, so the value found in the download preview at the
            // end can be traced to this write.
            Assert.False(parameters.Write(parameters.CreateParameterValue(parameter, 7.5)).HasError);

            IDeviceApplication application = manager.StoreDeviceApplication(device);
            // GetDeviceApplication must return the very instance StoreDeviceApplication made for
            // this device.
            Assert.Same(application, manager.GetDeviceApplication(device));
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lda"));
            manager.SaveDeviceApplicationFile(device, application, file, new ModificationToolData("Tests", new Version(1, 0)));

            IDeviceApplicationPreview preview = manager.OpenPreview(new FileInfo(file.FullName));
            Assert.Equal("SIMDRV", preview.EncodedType);
            Assert.False(manager.HasDevicePassword(preview));
            var opened = SystemManager.GetService<IDeviceApplicationBuilder>().Open(new FileInfo(file.FullName));
            // Preview values are matched to the device's own IParameter by reference, so code 11
            // from the file must map back to the same parameter object.
            var values = SystemManager.GetService<IDeviceApplicationData>().GetParameterValuesAsDownloadPreview(opened, device);
            Assert.Equal(7.5, values.Single(v => v.Parameter == parameter).Value);

            // No device-application strategy knows the simulated drive, so no device is made from its file.
            var canCreate = manager.CanCreateDevice(preview);
            // CanCreateDevice reports failure through its result instead of throwing: ResultObject
            // is false and the message is in ErrorObject.
            Assert.False(canCreate.ResultObject);
            Assert.Equal("This device type is not supported.", canCreate.ErrorObject);
        }

        [Fact]
        public void FileThatIsNoDeviceApplicationGivesNoPreview()
        {
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lda"));
            File.WriteAllText(file.FullName, "no archive");

            // A plain text file is no archive, and OpenPreview gives null for it instead of
            // throwing.
            Assert.Null(SystemManager.GetService<IDeviceApplicationManager>().OpenPreview(file));
        }
    }
}
