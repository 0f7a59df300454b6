/*
 * Drives the OS loader's Main in two ways, in-process through Main.Run and as a separate mono
 * process, with firmware files written by FirmwareTests.WriteLfw. The tests check exit codes, log
 * lines and what lands in a folder that serves as the removable medium. The last test leaves Main
 * aside and drives FirmwareDownloadToController directly against a minimal FTP server on loopback.
 * That server is a control listener and a passive data listener, served by a background thread.
 * Each test works in its own temporary folder, named by a fresh GUID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lanrovel.Model.Firmware;
using Lanrovel.OSLoader;
using Lanrovel.OSLoader.LocalDownloadStrategies;
using Lanrovel.Tests.Strategies;
using Moq;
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
            // Bytes 0 to 255 repeat over 70000 bytes, so the final byte-for-byte comparison
            // catches data that is dropped, doubled or shifted.
            var binary = Enumerable.Range(0, 70000).Select(i => (byte)i).ToArray();
            // The ekz names model CX510, which makes this the controller firmware of the next
            // step.
            var firmware = FirmwareTests.WriteLfw(Path.Combine(root, "Firmware", "c500"), "Controller.lfw", "E84CX510x31xxxxx", binary);
            var medium = Directory.CreateDirectory(Path.Combine(root, "Medium"));
            var log = Path.Combine(root, "OSLoader.log");

            // A controller firmware is loaded from a removable medium only, not over FTP.
            Assert.Equal(Main.ExitConnectionNotOffered, Main.Run(new[] { "/log:" + log, firmware, "FTP", "device" }));
            Assert.Contains("cannot be downloaded over FTP", File.ReadAllText(log));
            // A refused download leaves the medium folder empty.
            Assert.Empty(medium.GetFiles());

            // The download as the README starts it: the program in a process of its own from the folder the build leaves it in.
            var folder = Path.GetDirectoryName(typeof(OSLoaderTests).Assembly.Location);
            // Steps three levels up from the test's output folder into the loader project's bin
            // folder, then into the subfolder named like the test's own last folder, such as
            // Debug.
            var program = Path.Combine(folder, "..", "..", "..", "Lanrovel.OSLoader", "bin", Path.GetFileName(folder), "OSLoader.exe");
            var downloadLog = Path.Combine(root, "Download.log");
            // UseShellExecute must be false for standard output to be redirected, and each
            // argument is quoted because the temporary paths may hold spaces.
            var start = new ProcessStartInfo("mono", $"\"{program}\" \"/log:{downloadLog}\" \"{firmware}\" RemovableDataMedia \"{medium.FullName}\"") { UseShellExecute = false, RedirectStandardOutput = true };
            // Mono keeps its registry data under the folder this variable names, so the run's
            // registry writes stay inside the test's temporary folder.
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "Registry");
            using (var process = Process.Start(start))
            {
                // Reading all output before waiting avoids a stall: the child could block on a
                // full output pipe while the test waits for it to exit.
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), "the OS loader did not end");
                Assert.Equal(Main.ExitDownloaded, process.ExitCode);
                // The console output must show the progress reaching 100 %.
                Assert.Contains("100 %", output);
            }

            // The file on the medium must be byte-identical to the whole lfw file, header and
            // binary.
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

            // The TargetDir= prefix marks the address as a target folder, so this command line
            // passes validation and downloads.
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
            // Exactly one log line must name the missing adapter; Single fails on none or on
            // several.
            var line = File.ReadAllLines(log).Single(l => l.Contains("No connection to FT000001"));
            // The error code is logged as its integer value between tab characters, so it is
            // matched as a whole field and not as part of a longer number.
            Assert.Contains("\t" + (int)FirmwareDownloadError.ENoDiagnosisAdaptorConnected + "\t", line);
        }

        /// <summary>
        /// A controller's external firmware files are sent over its FTP, here a server that stores each file it gets;
        /// the first of them is gone from the disk, so its transfer fails while the next one's would succeed.
        /// </summary>
        [Fact]
        public void AFailedExternalFileEndsTheControllerDownloadWithoutItsConfiguration()
        {
            // Only Second.bin is written; First.bin is never created.
            var root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "OSLoaderTests", Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllBytes(Path.Combine(root, "Second.bin"), new byte[100]);
            // Port 0 lets the system pick free ports; the control listener takes the commands and
            // the data listener takes the passive transfers.
            var control = new TcpListener(IPAddress.Loopback, 0);
            var data = new TcpListener(IPAddress.Loopback, 0);
            control.Start();
            data.Start();
            var port = ((IPEndPoint)data.LocalEndpoint).Port;
            var answers = new Dictionary<string, string>
            {
                { "USER", "331 Password" }, { "PASS", "230 Logged in" }, { "PWD", "257 \"/\"" }, { "CWD", "250 OK" }, { "QUIT", "221 Bye" },
                { "PASV", string.Format(CultureInfo.InvariantCulture, "227 Passive (127,0,0,1,{0},{1})", port / 256, port % 256) }, { "STOR", "226 Done" }
            };
            // The server thread fills this list and the test reads it, so both sides lock it.
            var stored = new List<string>();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Connections are served one at a time, and a new one is accepted only
                        // after the client has closed the last.
                        using (var client = control.AcceptTcpClient())
                        {
                            var reader = new StreamReader(client.GetStream());
                            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                            writer.WriteLine("220 Ready");
                            for (var command = reader.ReadLine(); command != null; command = reader.ReadLine())
                            {
                                // A STOR gets 150 first, then the data connection is accepted and
                                // drained until the client closes it; only then is the name
                                // recorded and 226 sent.
                                if (command.StartsWith("STOR", StringComparison.Ordinal))
                                {
                                    writer.WriteLine("150 Opening");
                                    using (var transfer = data.AcceptTcpClient())
                                    {
                                        transfer.GetStream().CopyTo(Stream.Null);
                                    }

                                    lock (stored)
                                    {
                                        // Substring(5) drops "STOR " and keeps the file name.
                                        stored.Add(command.Substring(5));
                                    }
                                }

                                // Commands missing from the table are answered with 200 OK.
                                writer.WriteLine(answers.TryGetValue(command.Split(' ')[0], out var answer) ? answer : "200 OK");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The listeners are stopped at the test's end.
                }
            }) { IsBackground = true }.Start();
            // Through As, the mock also takes on IDownloadToController and IExternalBin, so
            // casting the firmware to either interface succeeds.
            var firmware = new Mock<IFirmware>();
            firmware.As<IDownloadToController>().Setup(f => f.DownloadToControllerSupported).Returns(true);
            var externalBin = firmware.As<IExternalBin>();
            externalBin.Setup(f => f.ExternalFilesUsable).Returns(true);
            // Both entries point into root, so the first of them refers to a file that does not
            // exist.
            externalBin.Setup(f => f.ListOfExternalFiles).Returns(new Lanrovel.Engineering.ReadOnlyCollection<IExternalFile>(
                new[] { "First.bin", "Second.bin" }.Select(name => Mock.Of<IExternalFile>(file => file.File == new FileInfo(Path.Combine(root, name))))));

            using (var download = new FirmwareDownloadToController())
            {
                var address = "127.0.0.1:" + ((IPEndPoint)control.LocalEndpoint).Port;
                // The connection must succeed, so any later failure comes from the transfer
                // itself.
                Assert.False(download.Connect("Controller_FTP", address, "/", "user", null, new Lanrovel.Engineering.ReadOnlyCollection<byte>(new byte[] { 1, 2, 3 })).HasError);
                // Download is expected to report false, because First.bin cannot be sent.
                Assert.False(download.Download(firmware.Object, new Dictionary<string, int>()));
            }

            // Stopping the listeners makes the pending accept throw, which ends the server thread
            // through its catch.
            control.Stop();
            data.Stop();
            lock (stored)
            {
                // The configuration file must never be stored once an external file has failed.
                Assert.DoesNotContain("FwDlConfig_new.cfrm", stored);
            }
        }
    }
}
