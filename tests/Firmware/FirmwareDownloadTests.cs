/*
 * Checks the boot protocol's CRC-16 helper against the standard check value and checks the
 * -i900batch command-line validation of the firmware provider. The validation object is fetched
 * once and run on several argument lists; its CommunicationType is read after each accepted run.
 */
using System.Linq;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.Engineering.StrategyLibrary.Firmware;
using Lanrovel.Services.Firmware;
using Lanrovel.Strategies.Firmware;
using Lanrovel.Tests.Strategies;
using Xunit;

namespace Lanrovel.Tests.Firmware
{
    [Collection("SystemManager")]
    public class FirmwareDownloadTests
    {
        [Fact]
        public void TheBootProtocolsChecksumIsCrc16IbmLowByteFirst()
        {
            // The standard check value of CRC-16/IBM over "123456789" is 0xBB3D.
            var frame = Encoding.ASCII.GetBytes("123456789").Concat(new byte[2]).ToArray();
            // The checksum is computed over the first nine bytes only; the two zero bytes after
            // them are its slot in the frame.
            var checksum = Crc16Ibm.ComputeChecksumBytes(frame, 9);
            Assert.Equal(new byte[] { 0x3D, 0xBB }, checksum);

            // With the checksum written low byte first into that slot the whole frame checks as
            // valid, and flipping one bit of a data byte makes the check fail.
            checksum.CopyTo(frame, 9);
            Assert.True(Crc16Ibm.CheckChecksum(frame));
            frame[4] ^= 0x01;
            Assert.False(Crc16Ibm.CheckChecksum(frame));
        }

        [Fact]
        public void TheI900BatchValidationAcceptsItsCommandLinesAndRefusesOthers()
        {
            // Registers the strategy libraries so the provider can find a validation for the
            // -i900batch option.
            LogbookStrategyTests.RegisterStrategyLibraries();
            var validation = SystemManager.GetService<IFirmwareProvider>().GetBatchValidationStrategy("-i900batch");

            // Firmware, device address and log file: a download over SFTP.
            Assert.Equal((int)ReturnLevel.NoError, validation.RunValidation(new[] { "OSLoader.exe", "-i900batch", "i950.lfw", "192.168.5.10", "download.log" }));
            Assert.Equal("SFTP", ((BatchValidationI900)validation).CommunicationType);

            // The option /Controller, wherever it stands, makes it the controller's FTP with user and password.
            Assert.Equal((int)ReturnLevel.NoError, validation.RunValidation(new[] { "OSLoader.exe", "-i900batch", "i950.lfw", "/Controller", "192.168.5.10", "admin", "secret", "download.log" }));
            Assert.Equal("Controller_FTP", ((BatchValidationI900)validation).CommunicationType);

            // device-10 is no IP address, so the line is a syntax error; the next line, which ends
            // with a target folder and no log file, is refused as well.
            Assert.Equal((int)ReturnLevel.SyntaxError, validation.RunValidation(new[] { "OSLoader.exe", "-i900batch", "i950.lfw", "device-10", "download.log" }));
            Assert.Equal((int)ReturnLevel.SyntaxError, validation.RunValidation(new[] { "OSLoader.exe", "-i900batch", "i950.lfw", "TargetDir=/media/card" }));
            // A question mark asks for the batch help instead of a download.
            Assert.Equal((int)ReturnLevel.BatchHelp, validation.RunValidation(new[] { "OSLoader.exe", "-i900batch", "?" }));
        }
    }
}
