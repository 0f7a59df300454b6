/*
 * Copies firmware to a device over SFTP. Connect opens an SFTP session through CommunicationHelper
 * and remembers the target folder. Download writes the firmware file through that session. While
 * it writes, a handler on CommunicationHelper's static SFtpProgress event turns the reported block
 * sizes into a percentage. Disconnect closes the session. Connect must succeed before Download.
 */
namespace Lanrovel.OSLoader.LocalDownloadStrategies
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Firmware;
    using Lanrovel.OSLoader.Properties;

    using Xceed.SSH.Client;

    /// <summary>
    /// Download over SFTP: the firmware file is written into the device's target folder through an
    /// SFTP session on the device's SFTP port, from which the device programs itself.
    /// </summary>
    public class FirmwareDownloadSftpTcp : FirmwareDownloadFileTransferBase
    {
        /// <summary>
        /// Null until Connect succeeds and again after Disconnect.
        /// </summary>
        private SFtpSession session;

        /// <summary>
        /// Empty when Connect got no path.
        /// </summary>
        private string targetDir;

        /// <summary>
        /// Running total of bytes reported for the current transfer; reset before each write.
        /// </summary>
        private uint sentBytes;

        public override IResult<IDictionary<ConnectionResultType, object>> Connect(string communicationType, string ipAddress, string path, string user, SFftpAuthentication authenticationObject, ReadOnlyCollection<byte> additionalData)
        {
            if (CommunicationHelper.ElementalCommunicationDefine(communicationType) != "SFTP")
            {
                return this.Refuse(FirmwareDownloadError.ConnectionNotPossible);
            }

            // The port comes from the authentication object when it holds a positive one;
            // otherwise the default SFTP port is used.
            var port = authenticationObject != null && authenticationObject.Port > 0 ? authenticationObject.Port : CommunicationHelper.SftpPort;
            this.session = CommunicationHelper.ConnectSftp(ipAddress, port, user, authenticationObject, CommunicationHelper.SftpTimeout, EnvironmentInitialisation.LogFile);
            if (this.session == null)
            {
                // A null session means the connection failed; EConnectingSftp is left in
                // LastError.
                return this.Refuse(FirmwareDownloadError.EConnectingSftp);
            }

            this.targetDir = string.IsNullOrEmpty(path) ? string.Empty : path;
            // The caller gets back the address and user that worked.
            return new Result<IDictionary<ConnectionResultType, object>>(
                new Dictionary<ConnectionResultType, object> { { ConnectionResultType.LastIpAddress, ipAddress }, { ConnectionResultType.UserName, user } }, null);
        }

        public override bool Download(IFirmware firmware, Dictionary<string, int> timeouts)
        {
            var file = new FileInfo(firmware.FullFileName);
            if (!CommunicationHelper.WriteFileToSftpServer(this.session, this.targetDir, file.FullName, CommunicationHelper.SftpTimeout, EnvironmentInitialisation.LogFile))
            {
                this.LastError = (int)FirmwareDownloadError.ESftpLoadFile;
                return false;
            }

            this.StartProgress(Resources.LocalDownloadStrategies_TransferFirmware);
            this.sentBytes = 0;
            // Each reported block adds to the total; with 4096-byte blocks on a 10000-byte file,
            // the first block gives 409600 / 10000 = 40.
            CommunicationHelper.FtpTransferProgress progress = blockSize =>
            {
                this.sentBytes += blockSize;
                this.DownloadProgress = (uint)(this.sentBytes * 100L / System.Math.Max(1L, file.Length));
            };
            // The event is static, so the handler is attached only for this write and removed in
            // finally even on an exception; left attached, it would hold this instance and count
            // other transfers.
            CommunicationHelper.SFtpProgress += progress;
            bool written;
            try
            {
                using (var data = file.OpenRead())
                {
                    written = CommunicationHelper.WriteMemoryDataToSftpServer(this.session, data, this.targetDir, string.Empty, file.Name, CommunicationHelper.SftpTimeout, EnvironmentInitialisation.LogFile);
                }
            }
            finally
            {
                CommunicationHelper.SFtpProgress -= progress;
            }

            if (!written)
            {
                this.LastError = (int)FirmwareDownloadError.ESftpLoadFile;
                return false;
            }

            // The message names only the file, not the target folder.
            this.Message = new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Write file: {0}", file.Name), 99);
            this.DownloadProgress = 100;
            return true;
        }

        public override bool Disconnect()
        {
            CommunicationHelper.DisconnectSftp(this.session);
            // Forgetting the session means Connect must run again before another Download.
            this.session = null;
            return true;
        }
    }
}
