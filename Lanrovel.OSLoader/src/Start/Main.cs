namespace Lanrovel.OSLoader
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Firmware;
    using Lanrovel.Services.Configuration;
    using Lanrovel.Services.Firmware;
    using Lanrovel.Strategies.Firmware;

    /// <summary>
    /// The OS loader's run: reads the firmware file, refuses a download connection the firmware
    /// does not offer, and downloads it with the strategy for that connection, showing progress
    /// and messages. Arguments: file, connection (e.g. FTP, SFTP, Controller_FTP,
    /// RemovableDataMedia, DiagnosisAdapter), the device's address (the medium's folder, the
    /// diagnosis adapter's serial number), then user, password
    /// and target path where the connection needs them.
    /// </summary>
    internal static class Main
    {
        internal const int ExitDownloaded = 0;

        internal const int ExitUsage = 1;

        internal const int ExitNoFirmware = 2;

        internal const int ExitConnectionNotOffered = 3;

        internal const int ExitNotConnected = 4;

        internal const int ExitDownloadFailed = 5;

        /// <summary>
        /// Set while a download runs that may leave the device without a working firmware.
        /// </summary>
        internal static bool DownloadWarning { get; set; }

        internal static int Run(string[] args)
        {
            var arguments = EnvironmentInitialisation.Initialise(args);
            if (arguments.Count < 3)
            {
                Console.WriteLine("OSLoader [/log:file] [/debug] [/nocodecheck] firmware connection address [user] [password] [path]");
                return ExitUsage;
            }

            var provider = SystemManager.GetService<IFirmwareProvider>();
            // A batch run ("-i900batch firmware address ... log file") has the validation of its
            // firmware family read the command line, which gives the download's values.
            var batch = provider.GetBatchValidationStrategy(arguments[0]);
            if (batch != null)
            {
                if (batch.RunValidation(new[] { "OSLoader" }.Concat(arguments).ToArray()) != (int)ReturnLevel.NoError)
                {
                    Console.WriteLine("OSLoader {0} firmware address|TargetDir=folder [/Controller] [user password] logfile", arguments[0]);
                    return ExitUsage;
                }

                EnvironmentInitialisation.LogFile = new OldStyleLogFile(Path.GetFullPath(batch.LogFile), EnvironmentInitialisation.LogFile.DebugMessages);
                arguments = new List<string> { batch.LfwFile, batch.CommunicationType, batch.CommunicationDefine, batch.FtpUser, batch.FtpPassword };
            }

            var log = EnvironmentInitialisation.LogFile;
            var file = new FileInfo(arguments[0]);
            // The provider reads the product folders of a firmware folder: the file's folder is one of them.
            var firmwareFolder = file.Exists ? file.Directory.Parent : null;
            var firmwareFiles = firmwareFolder == null ? new List<IFirmware>() : provider.GetFirmwareFiles(new[] { firmwareFolder.FullName }, firmwareFolder.FullName, null).Where(f => f != null).ToList();
            var firmware = firmwareFiles.FirstOrDefault(f => f.FullFileName == file.FullName);
            if (firmware == null)
            {
                log.WriteLogLineInternalError(0, string.Format(CultureInfo.InvariantCulture, "No firmware: {0}", file.FullName), (int)FirmwareDownloadError.ErrorOpenFirmware);
                return ExitNoFirmware;
            }

            var connection = arguments[1];
            var offered = provider.GetDownloadCommunication(firmware);
            if (offered == null || !offered.Contains(CommunicationHelper.ElementalCommunicationDefine(connection)))
            {
                log.WriteLogLineInternalError(0, string.Format(CultureInfo.InvariantCulture, "{0} {1} cannot be downloaded over {2}", firmware.ModelName, firmware.Version, connection), 0);
                return ExitConnectionNotOffered;
            }

            var strategy = CommunicationHelper.GetFirmwareDownloadStrategy(firmware, connection, provider);
            if (strategy == null)
            {
                return ExitConnectionNotOffered;
            }

            strategy.ProgressChanged += (oldValue, newValue) => Console.WriteLine("{0} %", newValue);
            strategy.NewMsg += message => Console.WriteLine(message.Message);
            var transferConnect = strategy as IFirmwareDownloadTransferConnect;
            if (transferConnect != null)
            {
                var address = arguments[2];
                var user = arguments.Count > 3 ? arguments[3] : null;
                var authentication = arguments.Count > 4 ? new SFftpAuthentication(arguments[4]) : null;
                var path = arguments.Count > 5 ? arguments[5] : null;
                var connected = transferConnect.Connect(connection, address, path, user, authentication, null);
                if (connected.HasError)
                {
                    log.WriteLogLineInternalError(0, string.Format(CultureInfo.InvariantCulture, "No connection to {0}: {1}", address, connected.ErrorObject), strategy.LastError);
                    strategy.Disconnect();
                    return ExitNotConnected;
                }
            }

            // The boot loader downloads go through the diagnosis adapter (or the onboard USB port)
            // whose serial number is the address, the 9400 falling back on the other 9400 files; the
            // Global Drive through the serial port named by the address, at the firmware's rates.
            var bootConnect = strategy as IFirmwareDownloadConnect8400;
            var bootConnect9400 = strategy as IFirmwareDownloadConnect9400;
            var serialConnect = strategy as IFirmwareDownloadConnectGlobalDrive;
            var globalDrive = firmware as IFirmwareGlobalDrive;
            if ((bootConnect != null && !bootConnect.Connect(arguments[2]))
                || (bootConnect9400 != null && !bootConnect9400.Connect(arguments[2], firmwareFiles.OfType<IFirmware9400>().Where(f => f != firmware).ToList()))
                || (serialConnect != null && globalDrive != null && !serialConnect.Connect(arguments[2], (int)globalDrive.LastBaudRateBootStrap, (int)globalDrive.LastBaudRateTransfer, string.Empty, globalDrive.SetBootStrapByDtr)))
            {
                log.WriteLogLineInternalError(0, string.Format(CultureInfo.InvariantCulture, "No connection to {0}", arguments[2]), strategy.LastError != 0 ? strategy.LastError : (int)FirmwareDownloadError.ENoDiagnosisAdaptorConnected);
                strategy.Disconnect();
                return ExitNotConnected;
            }

            var downloaded = strategy.Download(firmware, CommunicationHelper.GetTimeouts(firmware, SystemManager.GetService<IConfiguration>()));
            strategy.Disconnect();
            log.WriteLogLineInternalInfo(0, string.Format(CultureInfo.InvariantCulture, "Download of {0}: {1}", firmware.FileName, downloaded), strategy.LastError, string.Empty);
            return downloaded ? ExitDownloaded : ExitDownloadFailed;
        }
    }
}
