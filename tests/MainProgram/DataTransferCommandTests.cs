/*
 * Drives the main program's data transfer commands through the shared ProgramSession against
 * simulated devices. The commands covered are upload, edit and download of a parameter set,
 * refusing a device application of another type, saving, aborting an upload, uploading service
 * information and printing the parameter list. ProgramSession.Current is one program for all of
 * these tests, so the MainProgram collection runs them one at a time. Every file the program
 * writes goes to a GUID-named path in the temp folder, so runs do not collide.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// Upload, Download and Save parameter set in the main program's Device menu, on the simulated drive.
    /// </summary>
    [Collection("MainProgram")]
    public class DataTransferCommandTests
    {
        private static ProgramSession Program => ProgramSession.Current;

        [Fact]
        public void UploadedParameterSetFileEditedAndDownloadedChangesTheDrive()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gdc");

            // The test expects the second value passed in to come back from the drive after the
            // round trip through the file.
            Assert.Equal(20.0, Program.UploadEditAndDownload(file, 12.5, 20.0, 3.0));
        }

        [Fact]
        public void DeviceApplicationOfAnotherTypeIsRefusedWithTheCheckCodesMessage()
        {
            var state = Program.DownloadDeviceApplicationOfAnotherType("OTHERTYPE");

            Assert.Contains("The device application does not fit the device.", state);
            Assert.Contains("(code 2: Simulated drive (SIMDRV), OTHERTYPE)", state);
        }

        [Fact]
        public void SaveParameterSetOnTheSimulatedDriveWritesItsSaveCommand()
        {
            // The result holds the command's title, its final state and an empty third entry.
            // DeviceCommandOf then shows what the save left in the device's command.
            Assert.Equal(new[] { "Save the parameter set of the selected devices", "Done", string.Empty }, Program.SaveParameterSet("SimulatedDrive", "Device 1"));
            Assert.Equal("11", Program.DeviceCommandOf("Device 1"));
        }

        [Fact]
        public void SaveParameterSetOnADeviceWithoutSaveEndsInError()
        {
            var save = Program.SaveParameterSet("SimulatedC550", "Device 3");

            // Only the title and the state are compared exactly; the third entry is checked by its
            // ending alone.
            Assert.Equal(new[] { "The selected device does not support saving its parameter set", "Error" }, save.Take(2));
            Assert.EndsWith(": The device has no strategy for this parameter set transfer.", save[2]);
        }

        [Fact]
        public void UploadClosedWhileRunningIsAborted()
        {
            Assert.Equal("Aborted", Program.AbortUpload());
        }

        [Fact]
        public void ServiceInformationOfTheI900HoldsItsIdentificationAndLogbook()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");

            var text = Program.UploadServiceInformation("Device 4", file);

            // The add-in's service data: the parameters of the device's identification menu.
            Assert.Contains("0x2001,0,Servo inverter,", text);
            // The controller platform's logbook strategy: its columns, then the device's entries with their texts.
            Assert.Contains("Number;Time;Counter;Severity;Id;Event;Layer", text);
            Assert.Contains("2;12/13/2026 08:05:30.000;3;", text);
            Assert.Contains(";0x00010002;Overcurrent: 42 A;Motor", text);
            Assert.Contains(";0x00010003;Motor overtemperature;Motor", text);
        }

        [Fact]
        public void ServiceInformationOfTheDriveHoldsItsIdentificationAndTheLogbookItGivesLineByLine()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");

            var text = Program.UploadServiceInformation("Device 1", file);

            // The parameters of its identification menu, then its logbook (code 171 selects a line, 167 gives it) up to
            // the first empty line, with the texts of its error list.
            Assert.Contains("Number of parameters,3", text);
            Assert.Contains("4,0,01.00.00.00,", text);
            Assert.Contains("1;X;3;Trouble;Unknown;Overcurrent;00001.02.05;02.0000.00001;", text);
            Assert.Contains("2;;1;Warning;Unknown;Overtemperature;00002.00.00;05.0000.00002;", text);
            // Counts the logbook lines. The text from the No.; header onwards is split at line
            // breaks, the header is skipped and blank lines are ignored, which leaves exactly the
            // two entries checked above.
            Assert.Equal(2, text.Substring(text.IndexOf("No.;", StringComparison.Ordinal)).Split('\n').Skip(1).Count(line => line.Trim().Length > 0));
        }

        [Fact]
        public void PrintParameterListUploadsTheDeviceParameterSetFirst()
        {
            Assert.Contains("Acceleration time: 12.5", Program.PrintParameterListAfterUpload(12.5));
        }
    }
}
