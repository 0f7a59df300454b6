/*
 * Drives the OS loader's Main.Run with firmware made by FirmwareTests.WriteLfw, once in process
 * and once as a separate mono process, checking exit codes, log lines and the files copied into a
 * Medium folder used as the removable medium. Main.Run takes an optional /log: argument, the
 * firmware path, a connection type and its target, or a batch option followed by firmware, address
 * and log file. Each test works in its own temporary root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Lanrovel.Model.Firmware;
using Lanrovel.OSLoader;
using Lanrovel.Tests.Strategies;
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
            // 70000 bytes counting 0 to 255 over and over, so a copy with missing or shifted bytes
            // fails the byte comparison at the end.
            var binary = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
            var firmware = FirmwareTests.WriteLfw(Path.Combine(root, "Firmware", "c500"), "Controller.lfw", "E84CX510x31xxxxx", binary);
            var medium = Directory.CreateDirectory(Path.Combine(root, "Medium"));
            var log = Path.Combine(root, "OSLoader.log");

            // A controller firmware is loaded from a removable medium only, not over FTP.
            Assert.Equal(Main.ExitConnectionNotOffered, Main.Run(new[] { "/log:" + log, firmware, "FTP", "device" }));
            Assert.Contains("cannot be downloaded over FTP", File.ReadAllText(log));
            // The refusal leaves the medium empty.
            Assert.Empty(medium.GetFiles());

            // The download as the README starts it: the program in a process of its own from the folder the build leaves it in.
            var folder = Path.GetDirectoryName(typeof(OSLoaderTests).Assembly.Location);
            // The program is looked up three folders above the test output, in the loader
            // project's bin folder, under the same configuration folder name as the tests.
            var program = Path.Combine(folder, "..", "..", "..", "Lanrovel.OSLoader", "bin", Path.GetFileName(folder), "OSLoader.exe");
            var downloadLog = Path.Combine(root, "Download.log");
            // Standard output is redirected so the progress text can be read, and every path is
            // quoted because temporary paths can hold spaces.
            var start = new ProcessStartInfo("mono", $"\"{program}\" \"/log:{downloadLog}\" \"{firmware}\" RemovableDataMedia \"{medium.FullName}\"") { UseShellExecute = false, RedirectStandardOutput = true };
            // MONO_REGISTRY_PATH points mono's registry emulation into the temporary root, so the
            // child process's registry writes stay there.
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "Registry");
            using (var process = Process.Start(start))
            {
                // The output is read to its end before waiting, so a full pipe cannot stall the
                // child while the test waits; the wait gives up after 120000 ms, two minutes.
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), "the OS loader did not end");
                Assert.Equal(Main.ExitDownloaded, process.ExitCode);
                Assert.Contains("100 %", output);
            }

            // The file on the medium keeps the firmware's name and matches it byte for byte.
            Assert.Equal(File.ReadAllBytes(firmware), File.ReadAllBytes(Path.Combine(medium.FullName, "Controller.lfw")));
            // Its start registers the services the components it loads resolve.
            var logText = File.ReadAllText(downloadLog);
            Assert.DoesNotContain("Resolution failed", logText);
            Assert.Contains("Download of Controller.lfw: True", logText);
        }

        [Fact]
        public void ABatchCommandLineIsCheckedByItsFamilysValidationBeforeTheDownload()
        {
            LogbookStrategyTests.RegisterStrategyLibraries();
            var root = Path.Combine(Path.GetTempPath(), "OSLoaderTests", Guid.NewGuid().ToString("N"));
            var firmware = FirmwareTests.WriteLfw(Path.Combine(root, "Firmware", "c500"), "Controller.lfw", "E84CX510x31xxxxx", new byte[1000]);
            var medium = Directory.CreateDirectory(Path.Combine(root, "Medium"));
            var log = Path.Combine(root, "Batch.log");

            // An address that is neither an IP address nor a target folder is a syntax error.
            Assert.Equal(Main.ExitUsage, Main.Run(new[] { "-i900batch", firmware, "device-10", log }));
            Assert.Empty(medium.GetFiles());

            // The same batch line with a TargetDir= folder as its target downloads onto the medium
            // and writes its result to the given log file.
            Assert.Equal(Main.ExitDownloaded, Main.Run(new[] { "-i900batch", firmware, "TargetDir=" + medium.FullName, log }));
            Assert.True(File.Exists(Path.Combine(medium.FullName, "Controller.lfw")));
            Assert.Contains("Download of Controller.lfw: True", File.ReadAllText(log));
        }

        [Fact]
        public void An8400FirmwareThroughTheDiagnosisAdapterEndsWithNoAdapterConnected()
        {
            LogbookStrategyTests.RegisterStrategyLibraries();
            var root = Path.Combine(Path.GetTempPath(), "OSLoaderTests", Guid.NewGuid().ToString("N"));
            var firmware = FirmwareTests.WriteLfw(Path.Combine(root, "Firmware", "8400"), "Drive.lfw", "E8484XXXx31xxxxx", new byte[1000]);
            var log = Path.Combine(root, "OSLoader.log");

            // The 8400 download opens the FTDI adapter by its serial number: none is attached here.
            Assert.Equal(Main.ExitNotConnected, Main.Run(new[] { "/log:" + log, firmware, "DiagnosisAdapter", "FT000001" }));
            // The log holds exactly one line for the failed connection; its fields are separated
            // by tabs, and one of them is the numeric code of ENoDiagnosisAdaptorConnected.
            var line = File.ReadAllLines(log).Single(l => l.Contains("No connection to FT000001"));
            Assert.Contains("\t" + (int)FirmwareDownloadError.ENoDiagnosisAdaptorConnected + "\t", line);
        }
    }
}
