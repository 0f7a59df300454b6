/*
 * Builds lfw firmware files byte by byte in temporary folders and checks what the firmware
 * provider, resolved through SystemManager, reads back from their headers, including a file too
 * short to parse. The second test constructs a provider inside a new application domain, so its
 * error list is read before any scan in that domain has run. WriteLfw is also used by the OS
 * loader tests to make firmware for them to download.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;
using Lanrovel.Services.Firmware;
using Xunit;

namespace Lanrovel.Tests.Firmware
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so tests that share
    /// SystemManager's services never run at the same time.
    /// </summary>
    [Collection("SystemManager")]
    public class FirmwareTests
    {
        /// <summary>
        /// Writes an lfw file: version and build number, the 16 characters of its ekz (model at 3 to
        /// 7, version digits at 9 and 10), author, surname and date fields, its comment and binary.
        /// </summary>
        internal static string WriteLfw(string folder, string name, string ekz, byte[] binary)
        {
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(3);
                writer.Write(1234);
                writer.Write(0);
                // The ekz is padded or cut to exactly 16 characters, so the header keeps its size
                // whatever string is passed.
                writer.Write(Encoding.UTF8.GetBytes(ekz.PadRight(16).Substring(0, 16)));
                writer.Write(0);
                writer.Write(0);
                foreach (var field in new[] { "Ada", "Lovelace", "2026-12-13" })
                {
                    // Each field is padded with NUL characters to 100, so the three fields make up
                    // 300 of the header's bytes.
                    writer.Write(Encoding.UTF8.GetBytes(field.PadRight(100, '\0')));
                }
                var comment = Encoding.UTF8.GetBytes("test firmware");
                writer.Write(0u);
                writer.Write((uint)comment.Length);
                writer.Write(comment);
                writer.Write(binary);
            }
            return path;
        }

        [Fact]
        public void FirmwareFilesHeadersAreReadFromTheSearchPaths()
        {
            var root = Path.Combine(Path.GetTempPath(), "FirmwareTests", Guid.NewGuid().ToString("N"));
            WriteLfw(Path.Combine(root, "i550"), "Cabinet.lfw", "E84IX510x31xxxxx", new byte[1000]);
            Directory.CreateDirectory(Path.Combine(root, "8400"));
            File.WriteAllBytes(Path.Combine(root, "8400", "Damaged.lfw"), new byte[10]);

            var provider = SystemManager.GetService<IFirmwareProvider>();
            // Both files lie in subfolders of the one search path, so the scan is expected to
            // descend into them.
            var firmware = provider.GetFirmwareFiles(new[] { root }, root, null);

            var cabinet = (IFirmwareiX00)firmware.Single(f => f != null && f.FileName == "Cabinet.lfw");
            // From the ekz E84IX510x31xxxxx, characters 3 to 7 give IX510 and the characters at 9
            // and 10 give version 3.1.
            Assert.Equal("IX510", cabinet.ModelName);
            Assert.Equal("3.1", cabinet.Version);
            // 357 is every byte written before the binary: five ints (20), the ekz (16), three
            // fields (300), two uints (8) and the 13-byte comment.
            Assert.Equal(357u, cabinet.SizeHeader);
            Assert.Equal(1000u, cabinet.SizeBin);
            Assert.Equal(1234, cabinet.BuildNumber);
            Assert.False(cabinet.ExternalBinUsable);
            // A file too short for its header gives no firmware.
            Assert.Contains(null, firmware);
        }

        [Fact]
        public void TheLastErrorsAreEmptyBeforeAnyScan()
        {
            // A domain of its own, as a program starts, where no scan has recorded an error yet.
            var folder = Path.GetDirectoryName(typeof(FirmwareTests).Assembly.Location);
            var domain = AppDomain.CreateDomain("Firmware", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                domain.DoCallBack(ReadLastErrors);
            }
            finally
            {
                // Unloading in finally frees the domain even when the callback's assertion fails.
                AppDomain.Unload(domain);
            }
        }

        private static void ReadLastErrors()
        {
            Assert.Empty(new Lanrovel.Implementations.Firmware.FirmwareProvider().LastErrors);
        }
    }
}
