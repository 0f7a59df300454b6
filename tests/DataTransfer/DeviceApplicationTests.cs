/*
 * Exercises the device-application builder directly. A parameter set with a device identification
 * and two values, plus a binary file, is saved and opened again; the address type, the values and
 * the file must survive. An empty parameter set must yield no values, and a supplement must be
 * found by its exact file name.
 */
using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.DeviceApplication;
using Xunit;

namespace Lanrovel.Tests.DataTransfer
{
    [Collection("SystemManager")]
    public class DeviceApplicationTests
    {
        [Fact]
        public void DeviceApplicationIsCreatedSavedAndOpenedWithItsParameterValues()
        {
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            var application = builder.CreateDeviceApplication();
            var parameterset = builder.ParametersetBuilder.CreateParameterset(application, AddressType.Code);
            builder.ParametersetBuilder.AddDeviceIdentification(parameterset, "SIMDRV", new Version(1, 0, 0, 0));
            // The values keep their types through save and open. Assert.Equal compares the boxed
            // objects, so 12500u must come back as a uint, not merely as an equal number, and
            // "Axis 1" as a string.
            builder.ParametersetBuilder.SetAndFillUpParameterValues(parameterset, new[]
            {
                new ParameterValue { Address = 11, SubAddress = 0, Value = 12500u },
                new ParameterValue { Address = 13, SubAddress = 0, Value = "Axis 1" },
            });
            builder.AddParametersetFile(application, parameterset);
            builder.AddFile(application, new byte[] { 1, 2, 3 }, FileType.Binary, "program.bin");
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lda"));

            builder.Save(application, file, new ModificationToolData("Tests", new Version(1, 0)));
            var opened = builder.Open(new FileInfo(file.FullName));

            Assert.Equal(AddressType.Code, opened.Parameterset.AddressType);
            // ToDictionary keys by Address alone and throws on a duplicate address; here every
            // value has subaddress 0 and a distinct address.
            var values = builder.ParametersetBuilder.GetParameterValues(opened.Parameterset).ToDictionary(v => v.Address, v => v.Value);
            Assert.Equal(12500u, values[11]);
            Assert.Equal("Axis 1", values[13]);
            // FileExists takes both the name and the type, so the file is looked up as
            // FileType.Binary.
            Assert.True(builder.FileExists(opened, "program.bin", FileType.Binary));
        }

        [Fact]
        public void NewParametersetHasNoParameterValues()
        {
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            var parameterset = builder.ParametersetBuilder.CreateParameterset(builder.CreateDeviceApplication(), AddressType.Code);

            Assert.Empty(builder.ParametersetBuilder.GetParameterValues(parameterset));
            // An address with no value gives null rather than throwing.
            Assert.Null(builder.ParametersetBuilder.GetParameterValue(parameterset, 11, 0));
        }

        [Fact]
        public void SupplementIsReadFromTheFileOfThatName()
        {
            // "myprogram.bin" holds the name "program.bin" and comes first.
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            var application = builder.CreateDeviceApplication();
            // AddFile returns the file entry, and the supplement is attached to it, so each file
            // keeps its own Crc.
            builder.SetSupplement(builder.AddFile(application, new byte[] { 1 }, FileType.Binary, "myprogram.bin"), "Crc", "1");
            builder.SetSupplement(builder.AddFile(application, new byte[] { 2 }, FileType.Binary, "program.bin"), "Crc", "2");

            // The lookup must match the whole name. A substring or suffix match would stop at
            // "myprogram.bin", which comes first, and give "1".
            Assert.Equal("2", builder.GetSupplement(application, "program.bin", "Crc"));
        }
    }
}
