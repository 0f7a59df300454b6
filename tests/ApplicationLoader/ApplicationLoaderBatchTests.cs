using System;
using System.Diagnostics;
using System.IO;
using Lanrovel.Tests.DriveServer;
using Xunit;

namespace Lanrovel.Tests.ApplicationLoader
{
    /// <summary>
    /// The application loader's batch mode, run as the README starts it: in a process of its own from the folder the
    /// build leaves it in, on a command file, with a registry of its own (a trial registered, or none), downloading to
    /// the simulated drive of its Simulation folder. In the SystemManager collection, as the registry is written
    /// with the run's registry place set aside for a moment.
    /// </summary>
    [Collection("SystemManager")]
    public class ApplicationLoaderBatchTests
    {
        /// <summary>
        /// A parameter set of the simulated drive as GDC writes it (its description a PDB), with the operating mode
        /// (C12) given.
        /// </summary>
        internal static string ParameterSetFile(int operatingMode)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gdc");
            File.WriteAllText(file, "VarHeader\n{\nPdbName=SIMDRV.pdb\nVarVersion=1.1\nPDBId=PDBSIMDRV0000V010\nName=Simulated drive\n}\n\n" +
                "ParamSet1\n{\nIdCount=2\nId0=11;0;20.0\nId1=12;0;" + operatingMode + "\n}\n");
            return file;
        }

        /// <summary>
        /// Runs the loader's batch mode on a command file of the lines given.
        /// </summary>
        /// <returns>The exit code and the log's messages with their codes (the last two columns of its lines).</returns>
        private static Tuple<int, string[]> RunBatch(bool trial, params string[] commandLines)
        {
            var folder = Path.GetDirectoryName(typeof(ApplicationLoaderBatchTests).Assembly.Location);
            var program = Path.Combine(folder, "..", "..", "..", "Lanrovel.ApplicationLoader", "bin", Path.GetFileName(folder), "Lanrovel.ApplicationLoader.exe");
            var commandFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cmd");
            var logFile = Path.ChangeExtension(commandFile, ".log");
            File.WriteAllLines(commandFile, commandLines);
            var start = new ProcessStartInfo("mono", "\"" + program + "\" -batch \"" + commandFile + "\" \"" + logFile + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = DriveServerSession.PrepareRegistry(trial ? "ApplicationLoaderTrialRegistry" : "ApplicationLoaderRegistry", trial);
            using (var process = Process.Start(start))
            {
                Assert.True(process.WaitForExit(120000), "the loader did not end");
                var log = File.Exists(logFile) ? File.ReadAllLines(logFile) : new string[0];
                return Tuple.Create(process.ExitCode, Array.ConvertAll(log, line => line.Split('|')[3].Trim() + "|" + line.Split('|')[4].Trim()));
            }
        }

        [Fact]
        public void BatchRunDownloadsTheParameterSetToTheSimulatedDriveAndWritesTheLog()
        {
            var run = RunBatch(true, "ServerName=Simulation;ServerAddressData=Device 1;ParameterSetFile=" + ParameterSetFile(1));

            Assert.Contains("Number of devices: 1|0", run.Item2);
            Assert.Contains("Info_ParameterDownload_Success|0", run.Item2);
            // The loader then has the drive save its parameters (its C2 save command).
            Assert.Contains("Info_ParameterSet_Saved|0", run.Item2);
            Assert.Equal(0, run.Item1);
        }

        [Fact]
        public void BadLineIsReportedInTheLogWithItsReturnCode()
        {
            var run = RunBatch(true, "ServerName=Simulation;Device=1");

            Assert.Equal("Error during  parsing the script file: 3|3", run.Item2[run.Item2.Length - 1]);
            Assert.Equal(3, run.Item1);
        }

        [Fact]
        public void BatchModeIsRefusedWithoutLicenceOrTrial()
        {
            var run = RunBatch(false, "ServerName=Simulation;ServerAddressData=Device 1;ParameterSetFile=" + ParameterSetFile(1));

            Assert.Equal(new[] { "BatchHandler_Run_License_EASY_Advanced_or_higher_required_|1" }, run.Item2);
            Assert.Equal(1, run.Item1);
        }
    }
}
