/*
 * Builds a device application through the builder service and saves it as a temporary .lda
 * archive. It then checks that the application-data provider classifies that file as an LDA
 * archive and reads back its ident, firmware version, application credit and contained file names.
 * A second test writes a two-byte .lc9 file and checks that it is classified as an LC9 curve. Both
 * tests resolve their services from SystemManager, and the xUnit "SystemManager" collection runs
 * them one after another with the other tests of that collection.
 */
using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.DeviceApplication;
using Xunit;

namespace Lanrovel.Tests.DataTransfer
{
    /// <summary>
    /// The application-data provider (012) reading the files the program's own writers make.
    /// </summary>
    [Collection("SystemManager")]
    public class ApplicationDataProviderTests
    {
        /// <summary>
        /// A device application the builder makes for the device type, as an upload does: its parameter set, its
        /// loader configuration (version 1.0, 5 application credits) and a program file.
        /// </summary>
        internal static FileInfo DeviceApplicationFile(string encodedType)
        {
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            var application = builder.CreateDeviceApplication();
            // The one explicit value is address 11, sub-address 0, 12500; the test that reads the
            // archive back never checks it.
            var parameterset = builder.ParametersetBuilder.CreateParameterset(application, AddressType.Code);
            builder.ParametersetBuilder.AddDeviceIdentification(parameterset, encodedType, new Version(1, 0, 0, 0));
            builder.ParametersetBuilder.SetAndFillUpParameterValues(parameterset, new[] { new ParameterValue { Address = 11, SubAddress = 0, Value = 12500u } });
            builder.AddParametersetFile(application, parameterset);
            // The type and "1.0" given here are what the test expects back as
            // LforceLoaderIdentFirmware and LforceLoaderFirmwareVersion.
            var configuration = builder.LoaderConfigurationBuilder.Create(encodedType, "1.0");
            // The credit is passed as the string "5", and the test compares it as text.
            builder.LoaderConfigurationBuilder.SetApplicationCredit(configuration, "5");
            builder.AddLoaderConfigurationFile(application, configuration);
            // The test expects this name to be the only entry in ApplicationDataFiles, although
            // the archive also holds the parameter set and loader configuration files.
            builder.AddFile(application, new byte[] { 1, 2, 3 }, FileType.Binary, "program.bin");
            // A random name in the temp folder keeps repeated runs from colliding.
            var file = new FileInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lda"));
            builder.Save(application, file, new ModificationToolData("Tests", new Version(1, 0)));
            return file;
        }

        [Fact]
        public void DeviceApplicationOfTheBuilderIsReadBackWithItsIdentCreditAndFiles()
        {
            var file = DeviceApplicationFile("SIMDRV");

            var data = SystemManager.GetService<IApplicationDataProvider>().DetermineApplicationDataType(file.FullName);

            Assert.Equal(ApplicationIndexes.LdaArchive, data.DataType.Index);
            Assert.True(data.FileState);
            Assert.Equal("SIMDRV", data.GetDataText(ApplicationDataIndex.LforceLoaderIdentFirmware));
            Assert.Equal("1.0", data.GetDataText(ApplicationDataIndex.LforceLoaderFirmwareVersion));
            // The credit is looked up in FileInfo by its index cast to int rather than through
            // GetDataText. Single throws unless exactly one entry has that index.
            Assert.Equal("5", data.FileInfo.Single(info => info.DataIndex == (int)ApplicationDataIndex.LforceLoaderApplicationCredit).DataText);
            Assert.Equal(new[] { "program.bin" }, data.ApplicationDataFiles.ToArray());
        }

        [Fact]
        public void CurveFileIsReadAsAnLc9CurveWithItsOwnExtension()
        {
            // The file holds only two zero bytes under a random .lc9 name.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".lc9");
            File.WriteAllBytes(file, new byte[2]);

            var data = SystemManager.GetService<IApplicationDataProvider>().DetermineApplicationDataType(file);

            Assert.Equal(ApplicationIndexes.LC9Curve, data.DataType.Index);
            // The expected extension comes from ApplicationDataType for the same index, so the
            // check does not hard-code the extension text.
            Assert.Equal(ApplicationDataType.GetExtensionForIndex(ApplicationIndexes.LC9Curve), data.DataType.Extension);
            File.Delete(file);
        }
    }
}
