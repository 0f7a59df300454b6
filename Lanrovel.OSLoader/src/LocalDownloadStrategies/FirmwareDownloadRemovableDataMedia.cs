/*
 * Copies firmware to a folder on a removable medium. Connect checks the communication type and
 * that the folder exists, then keeps it. Download copies the firmware file into that folder block
 * by block, reporting percentages. Disconnect forgets the folder. Connect must succeed before
 * Download; after Disconnect, Download fails with the target-not-found error.
 */
namespace Lanrovel.OSLoader.LocalDownloadStrategies
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Firmware;
    using Lanrovel.OSLoader.Properties;

    /// <summary>
    /// Download to a removable data medium: the firmware file is copied into the medium's target
    /// folder, from which the device loads it.
    /// </summary>
    public class FirmwareDownloadRemovableDataMedia : FirmwareDownloadFileTransferBase
    {
        /// <summary>
        /// Set only by a successful Connect; null means there is no usable target.
        /// </summary>
        private DirectoryInfo targetFolder;

        /// <summary>
        /// The medium's target folder comes as the path, or else as the address.
        /// </summary>
        public override IResult<IDictionary<ConnectionResultType, object>> Connect(string communicationType, string ipAddress, string path, string user, SFftpAuthentication authenticationObject, ReadOnlyCollection<byte> additionalData)
        {
            // Any other communication type is refused, with ConnectionNotPossible left in
            // LastError.
            if (CommunicationHelper.ElementalCommunicationDefine(communicationType) != "RemovableDataMedia")
            {
                return this.Refuse(FirmwareDownloadError.ConnectionNotPossible);
            }

            // A non-empty path wins; the address is used only when the path is null or empty.
            var folder = string.IsNullOrEmpty(path) ? ipAddress : path;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return this.Refuse(FirmwareDownloadError.EDataMediaOrTargetDirNotFound);
            }

            this.targetFolder = new DirectoryInfo(folder);
            // The caller gets back the folder's full path under Address.
            return new Result<IDictionary<ConnectionResultType, object>>(new Dictionary<ConnectionResultType, object> { { ConnectionResultType.Address, this.targetFolder.FullName } }, null);
        }

        public override bool Download(IFirmware firmware, Dictionary<string, int> timeouts)
        {
            // Reached when Connect was not called, failed, or Disconnect was called since.
            if (this.targetFolder == null)
            {
                this.LastError = (int)FirmwareDownloadError.EDataMediaOrTargetDirNotFound;
                return false;
            }

            this.StartProgress(Resources.LocalDownloadStrategies_TransferFirmware);
            // The copy keeps the firmware's file name; File.Create overwrites a file of that name
            // already in the folder.
            var target = Path.Combine(this.targetFolder.FullName, firmware.FileName);
            try
            {
                using (var source = File.OpenRead(firmware.FullFileName))
                using (var destination = File.Create(target))
                {
                    // The copy goes in 32 KB blocks so progress can be reported between them.
                    var buffer = new byte[32768];
                    int read;
                    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        destination.Write(buffer, 0, read);
                        // Percentage of bytes written so far; for a 100000-byte file, after the
                        // first 32768 bytes this gives 3276800 / 100000 = 32. Math.Max keeps the
                        // divisor at least 1.
                        this.DownloadProgress = (uint)(destination.Length * 100 / Math.Max(1, source.Length));
                    }
                }
            }
            catch (IOException exception)
            {
                // Only IOException is turned into a false result; other exceptions leave the
                // method.
                EnvironmentInitialisation.LogFile.WriteLogLineInternalError(1, exception.Message, (int)FirmwareDownloadError.ELoadingToRemovableDevice);
                this.LastError = (int)FirmwareDownloadError.ELoadingToRemovableDevice;
                return false;
            }

            // Announced only after both files are closed, then progress is forced to 100.
            this.Message = new MessageHandler(string.Format(CultureInfo.InvariantCulture, "Write file: {0}", target), 99);
            this.DownloadProgress = 100;
            return true;
        }

        public override bool Disconnect()
        {
            // Only forgets the folder; files already copied stay on the medium.
            this.targetFolder = null;
            return true;
        }
    }
}
