namespace Lanrovel.OSLoader
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Firmware;
    using Lanrovel.Services.Firmware;
    using Lanrovel.Strategies.Firmware;

    /// <summary>
    /// The OS loader's run: reads the firmware file, refuses a download connection the firmware
    /// does not offer, and downloads it with the strategy for that connection, showing progress
    /// and messages. Arguments: file, connection (e.g. FTP, SFTP, Controller_FTP,
    /// RemovableDataMedia), the device's address (or the medium's folder), then user, password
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

            var log = EnvironmentInitialisation.LogFile;
            var provider = SystemManager.GetService<IFirmwareProvider>();
            var file = new FileInfo(arguments[0]);
            // The provider reads the product folders of a firmware folder: the file's folder is one of them.
            var firmwareFolder = file.Exists ? file.Directory.Parent : null;
            var firmware = firmwareFolder == null ? null : provider.GetFirmwareFiles(new[] { firmwareFolder.FullName }, firmwareFolder.FullName, null).FirstOrDefault(f => f != null && f.FullFileName == file.FullName);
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
                    return ExitNotConnected;
                }
            }

            var downloaded = strategy.Download(firmware, null);
            strategy.Disconnect();
            log.WriteLogLineInternalInfo(0, string.Format(CultureInfo.InvariantCulture, "Download of {0}: {1}", firmware.FileName, downloaded), strategy.LastError, string.Empty);
            return downloaded ? ExitDownloaded : ExitDownloadFailed;
        }
    }
}
