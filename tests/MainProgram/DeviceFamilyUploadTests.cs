using System;
using System.IO;
using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Upload of the device application file and of the service information in the main program's Device menu, on the
    /// simulated devices of the families whose add-ins or strategies take paths of their own.
    /// </summary>
    [Collection("MainProgram")]
    public class DeviceFamilyUploadTests
    {
        private static ProgramSession Program => ProgramSession.Current;

        /// <summary>
        /// One row a family's upload: the 8400's (its parameter set upload strategy on the code parameters, its write
        /// options asked), the i400's (its parameter set upload strategy on the objects, the i500 platform's file), the
        /// 9400's (its add-in's upload of the project files over GCI, the parameter set from Par000.psf), the i900's (the
        /// application archive the device builds on 0x2022:42, read over GCI and unpacked: its parameter set gives the
        /// values, its device name as text).
        /// </summary>
        [Theory]
        [InlineData("Device 8400", true, "E84AFGS0000", "C199:1: Drive 8400")]
        [InlineData("Device I400", false, "IOFW52_0001", "I2001:0: Conveyor")]
        [InlineData("Device 9400", true, "E94AFHB0000", "C199:0: Drive 9400")]
        [InlineData("Device 4", false, "1900#000001#01", "I2001:0: Servo inverter")]
        public void DeviceApplicationFileHoldsTheDeviceParameterSet(string connection, bool asksWriteOptions, string encodedType, string name)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lda");

            var application = Program.UploadDeviceApplicationWithOptions(connection, asksWriteOptions, file);

            Assert.Equal(encodedType, application[0]);
            Assert.Contains(name, application);
        }

        /// <summary>
        /// The i500's device application (the parameter set upload strategy its description names), taken back by
        /// File > Open where the brand adds the function: the offline device holds the uploaded value its description
        /// has no default for.
        /// </summary>
        [Fact]
        public void DeviceApplicationFileOfTheI500OpensOfflineWithItsValues()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            Program.UploadDeviceApplicationWithOptions("Device 2", false, Path.Combine(folder, "i500.lda"));

            var opened = Program.OpenDeviceApplicationWhereTheBrandAddsIt(folder);

            Assert.Equal("i500_0001", opened[0]);
            Assert.Contains("I2598:29: 2048", opened);
        }

        /// <summary>
        /// One row a way of reading the service data: the identification menu of the description and the 9400's
        /// logbook over GCI, the 9300's fault history C168-C170 (its description's adapter list names the strategy),
        /// the i700's EtherCAT diagnosis history 0x10F3; the i500 add-in's identification objects and the
        /// i500 platform's diagnosis history 0x2006 on the i400; the IPC's log file (its add-in's logbook function
        /// extension: the C18 export command, the file over GCI, the texts of its description's LogDescription.xml).
        /// </summary>
        [Theory]
        [InlineData("Device 9400", "199,0,Drive 9400,", ";DC-bus undervoltage;1;1:02:05;")]
        [InlineData("Device 9300", "1216,0,Drive 9300,", "11;1210;2")]
        [InlineData("Device I700", "0x1008,0,i700 servo inverter,", ";Mains phase failure")]
        [InlineData("Device I400", "0x2000,1,I4DAE137F,", ";Mains phase failure")]
        [InlineData("Device IPC", "13,0,Cell controller,", ";Axis 1: following error of 250 increments.;Motion;00000520;Axis;Warning")]
        public void ServiceInformationHoldsTheIdentificationAndTheLogbook(string connection, string identification, string logbookEntry)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");

            var text = Program.UploadServiceInformation(connection, file);

            Assert.Contains(identification, text);
            Assert.Contains(logbookEntry, text);
        }
    }
}
