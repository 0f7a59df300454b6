/*
 * Sends firmware to a controller over FTP or SFTP, then sends a configuration blob after it.
 * Connect must run first: it sets the transfer type, the target in AddressObject (an IP string for
 * FTP, an SFtpSession for SFTP), the remote directory, the credentials and the config stream.
 * Download then sends either one firmware file or a list of external files and archive entries,
 * and finally writes the config data as FwDlConfig_new.cfrm. Progress text goes into a locked
 * queue that a background thread empties into Message, which raises NewMsg. Disconnect stops that
 * thread, and Dispose releases the config stream and the SFTP session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;
using Lanrovel.Strategies.Firmware;
using Xceed.SSH.Client;
using CommunicationHelper = Lanrovel.OSLoader.CommunicationHelper;

namespace Lanrovel.OSLoader.LocalDownloadStrategies
{
    /// <summary>
    /// The firmware download to controller.
    /// </summary>
    public class FirmwareDownloadToController : IFirmwareDownload, IDisposable, IFirmwareDownloadTransferConnect
    {
        #region constructor / deconstructor

        /// <summary>
        /// Shared between callers of SetMessage and the worker thread, with enqueue and dequeue
        /// both done under a lock on the queue itself.
        /// </summary>
        private readonly Queue<IMessageHandler> messageQueue = new Queue<IMessageHandler>();
        /// <summary>
        /// Created and started in the constructor, so messages can be queued as soon as the
        /// instance exists.
        /// </summary>
        private readonly Thread messageThread;
        private IMessageHandler message;
        /// <summary>
        /// Set only by Disconnect and read by the worker loop to decide when to stop.
        /// </summary>
        private bool stopWorker;
        private uint downloadProgress;

        public FirmwareDownloadToController()
        {
            // The worker copies the creating thread's cultures because NewMsg handlers run on this
            // thread.
            this.messageThread = new Thread(this.MessageHandling)
            {
                IsBackground = true,
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            this.messageThread.Start();
        }

        /// <summary>
        /// The worker loop polls the queue. While not stopped it never exits: it sleeps 10 between
        /// empty polls and dequeues otherwise. Once stopWorker is set, it returns as soon as the
        /// queue is empty, or after five more dequeues. For example, with 8 messages queued at stop
        /// time, 5 are delivered and 3 stay queued.
        /// </summary>
        protected void MessageHandling()
        {
            int counter = 0;

            do
            {
                if (this.messageQueue == null)
                {
                    return;
                }
                
                if (this.messageQueue.Count == 0)
                {
                    if (this.stopWorker)
                    {
                        return;
                    }

                    Thread.Sleep(10);
                }
                else
                {
                    try
                    {
                        if (this.stopWorker)
                        {
                            // Counts the messages handled after a stop request, which bounds how
                            // long Disconnect can keep the loop busy.
                            counter++;
                        }

                        Thread.Sleep(0);

                        lock (this.messageQueue)
                        {
                            // Assigning Message raises NewMsg synchronously, so every handler runs
                            // here on the background thread and delays the next dequeue.
                            this.Message = this.messageQueue.Dequeue();
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
            while (counter < 5);
        }

        /// <summary>
        /// Queues a progress message for the worker thread. Messages are delivered in the order
        /// they were queued.
        /// </summary>
        private void SetMessage(MessageHandler messageHandler)
        {
            if (this.messageQueue == null)
            {
                return;
            }
            
            //if same message is already in queue, do not insert it
            if (this.messageQueue.Contains(messageHandler))
            {
                return;
            }

            lock (this.messageQueue)
            {
                //put messages in queue. Messages are handled sequential
                this.messageQueue.Enqueue(messageHandler);
            }
        }

        #region IMessageProvider

        /// <summary>
        /// Message to bubble up to the progress dialog.
        /// </summary>
        public IMessageHandler Message
        {
            get
            {
                return this.message;
            }

            // Storing null raises nothing. Any other value is passed to NewMsg.
            set
            {
                this.message = value;

                if (this.message != null)
                {
                    try
                    {
                        // If no handler is attached, NewMsg is null and invoking it throws
                        // NullReferenceException, which the catch below absorbs. The catch also
                        // absorbs such an exception thrown from inside a handler.
                        this.NewMsg(this.message);
                    }
                    catch (NullReferenceException)
                    {
                        //no listeners attached, nothing else to do here
                    }
                }
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Connect stores an IP string here for FTP or an SFtpSession for SFTP. TransferData and
        /// Dispose interpret it according to that choice.
        /// </summary>
        private object AddressObject { get; set; }

        /// <summary>
        /// Remote directory on the controller. Download concatenates it directly with file names.
        /// </summary>
        private string IpcPath { get; set; }

        private string User { get; set; }

        private string Password { get; set; }

        /// <summary>
        /// Owned by this instance: created in Connect, sent last by Download, and disposed in
        /// Dispose.
        /// </summary>
        private MemoryStream ConfigData { get; set; }

        #endregion

        #region dispose methods

        /// <summary>
        /// Standard Dispose used by IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose function.
        /// </summary>
        /// <param name="disposing">Free the resources last used from this instance immediately.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Without a finalizer that passes false, only explicit Dispose calls do any work here.
            if (!disposing)
            {
                return;
            }
            
            if (this.ConfigData != null)
            {
                this.ConfigData.Dispose();
            }

            // Only the SFTP path stores a session here, so for FTP this cast yields null and
            // nothing is disconnected.
            var sFtpSession = this.AddressObject as SFtpSession;
            if (sFtpSession != null)
            {
                CommunicationHelper.DisconnectSftp(sFtpSession);
            }

            // Ends the worker without waiting for queued messages. Disconnect is the method that
            // lets the worker drain the queue first.
            if (this.messageThread != null && this.messageThread.IsAlive)
            {
                this.messageThread.Abort();
            }
        }

        #endregion

        #endregion

        #region IFirmwareDownload

        /// <summary>
        /// Always false for this class.
        /// </summary>
        public bool UsesBootLoaderCommunication { get; } = false;

        #endregion

        /// <summary>
        /// Event trigerred when progress limits are changed.
        /// Example:
        /// Max value of 100 with 10 stages will have stages of 10%.
        /// </summary>
        public event ProgressLimitsChangedEventHandler ProgressLimitsChanged;
        
        #region firmware download progress event

        /// <summary>
        /// Progress event of the firmware download.
        /// </summary>
        public event ProgressChangedFirmwareEventHandler ProgressChanged;

        /// <summary>
        /// Gets/Sets current download position.
        /// </summary>
        public uint DownloadProgress
        {
            get
            {
                return this.downloadProgress;
            }

            set
            {
                // The field is updated before the event fires, so both arguments carry the new
                // value. Setting 50 raises ProgressChanged(50, 50). The event is raised on every
                // set, even when the value is unchanged.
                this.downloadProgress = value;

                if (this.ProgressChanged != null)
                {
                    this.ProgressChanged(this.downloadProgress, value);
                }
            }
        }

        #endregion

        #region new messages

        /// <summary>
        /// Event for messages of the firmware download.
        /// </summary>
        public event NewMessageEventHandler NewMsg;

        #endregion

        #region methods

        #region download methods

        #region DownloadFirmware

        /// <summary>
        /// Download the firmware in this case is copying the file to the ftp or sftp location.
        /// </summary>
        /// <param name="firmware">The firmware that will be copied to the target.</param>
        /// <param name="timeouts">Various timeouts.</param>
        /// <returns>bool</returns>
        public bool Download(IFirmware firmware, Dictionary<string, int> timeouts)
        {
            // Firmware that is not IDownloadToController, or has DownloadToControllerSupported
            // false, is rejected before any progress event or message.
            var lowLevelDownload = firmware as IDownloadToController;
            
            if (lowLevelDownload == null || !lowLevelDownload.DownloadToControllerSupported)
            {
                return false;
            }

            // A true value selects the single-file path below. False selects the loop over
            // ListOfExternalFiles.
            var result = true;
            // Stays false unless a transfer succeeds. If the external file list is empty, the
            // config data is never sent and the method returns false.
            var isTransferSuccessfully = false;

            var fileName = firmware.FileName;
            var fullFileName = firmware.FullFileName;

            // IExternalBin firmware has three cases. ExternalBinUsable sends the raw file in place
            // of FileName. Otherwise ExternalFilesUsable switches to the list path. If neither
            // flag is set, the method returns false. Other firmware types use FileName and
            // FullFileName unchanged.
            var externalFile = firmware as IExternalBin;

            if (externalFile != null)
            {
                if (externalFile.ExternalBinUsable)
                {
                    fileName = externalFile.RawFirmwareFile.Name;
                    fullFileName = externalFile.RawFirmwareFile.FullName;
                }
                else if (externalFile.ExternalFilesUsable)
                {
                    result = false;
                }
                else
                {
                    return false;
                }
            }

            // The FTP URL needs a host only for socket transfer. SFTP sends the files through the
            // session in AddressObject instead, and there the URL only names the file in messages.
            string destinationIpAddress = string.Empty;

            // Assumes Connect succeeded. A type other than the two listed leaves the host empty.
            switch (this.TransferType)
            {
                case DataTransferType.DataTransferSocket:
                    destinationIpAddress = Convert.ToString(this.AddressObject);
                    break;

                case DataTransferType.DataTransferFile:
                    break;
            }

            if (this.ProgressLimitsChanged != null)
            {
                // Fixes the progress range at 0 to 100 so the values 50 and 100 set below mean
                // percentages.
                this.ProgressLimitsChanged(0, 100, string.Empty);
            }
            
            if (result)
            {
                var ftpUrlPath = string.Format(CultureInfo.InvariantCulture, "ftp://{0}{1}{2}", destinationIpAddress, this.IpcPath, fileName);

                // Under SFTP the file is streamed through the open session by TransferFile. Under
                // FTP the helper opens its own connection from the URL and credentials, with the
                // same 5000 timeout value used by every transfer here.
                isTransferSuccessfully = this.TransferType == DataTransferType.DataTransferFile
                    ? this.TransferFile(fullFileName, fileName)
                    : CommunicationHelper.WriteFiletoFtpServer(
                            new Uri(ftpUrlPath),
                            fullFileName,
                            this.User,
                            this.Password,
                            5000,
                            EnvironmentInitialisation.LogFile);
                // Queued after the transfer whatever its outcome. Progress then jumps straight to
                // 50.
                this.SetMessage(new MessageHandler(50, MessageQualityTypes.Information16, string.Format(CultureInfo.InvariantCulture, "Write file: {0}", ftpUrlPath), 99, ftpUrlPath));
                this.DownloadProgress = 50;
            }
            else
            {
                foreach (var externalFileItem in externalFile.ListOfExternalFiles)
                {
                    String path;

                    // Archive entries are sent from memory through TransferData. Only entries that
                    // have an archive path and are marked as firmware files are sent. The first
                    // failed entry stops the rest of that archive and the files after it.
                    if (externalFileItem.IsArchive && (externalFileItem.ArchiveFiles.Any()))
                        //a compressed file (pkg or some other type)
                    {
                        foreach (var extractedFile in externalFileItem.ArchiveFiles)
                        {
                            if (String.IsNullOrEmpty(extractedFile.ArchiveFilePath) == false)
                            {
                                var resolveDirectory = extractedFile.ArchiveFilePath.Split('/', '\\');
                                path = String.Empty;

                                foreach (var directory in resolveDirectory)
                                {
                                    path = Path.Combine(path, directory);
                                }
                            }
                        }

                        //given those files - transfer them
                        foreach (var extractedFile in externalFileItem.ArchiveFiles)
                        {
                            // Entries are written under their archive name. The one marked
                            // IsContentFile is renamed to the firmware's ContentFile name instead.
                            string archiveFileName = extractedFile.ArchiveFileName;

                            if ((string.IsNullOrEmpty(extractedFile.ArchiveFilePath) == false) &&
                                (extractedFile.IsFirmwareFile))
                            {
                                if (extractedFile.IsContentFile)
                                {
                                    archiveFileName = externalFile.ContentFile;
                                }

                                // For archive entries the message is queued before the transfer.
                                // Plain files queue theirs after the transfer.
                                this.SetMessage(new MessageHandler(50, MessageQualityTypes.Information16,
                                                                   string.Format(CultureInfo.InvariantCulture,
                                                                                 "Write file: {0}", archiveFileName),
                                                                   99, archiveFileName));
                                // An empty remotePath puts each entry directly in IpcPath. If no
                                // entry qualifies, the flag keeps its earlier value, which is
                                // false for the first item, so the loop stops.
                                isTransferSuccessfully = this.TransferData(this.TransferType,
                                    this.AddressObject,
                                    extractedFile.MemoryDataStream,
                                    string.Empty, archiveFileName);

                                if (isTransferSuccessfully == false)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else //a pure PLC compatible file
                    {
                        var ftpUrlPath = string.Format(CultureInfo.InvariantCulture, "ftp://{0}{1}", destinationIpAddress,
                                                       Path.Combine(IpcPath, externalFileItem.File.Name));

                        isTransferSuccessfully = this.TransferType == DataTransferType.DataTransferFile
                            ? this.TransferFile(externalFileItem.File.FullName, externalFileItem.File.Name)
                            : CommunicationHelper.WriteFiletoFtpServer(
                            new Uri(ftpUrlPath),
                            externalFileItem.File.FullName,
                            this.User,
                            this.Password,
                            5000,
                            EnvironmentInitialisation.LogFile);

                        this.SetMessage(new MessageHandler(50, MessageQualityTypes.Information16,
                                                           string.Format(CultureInfo.InvariantCulture,
                                                                         "Write file: {0}", ftpUrlPath),
                                                           99, ftpUrlPath));
                    }

                    if (isTransferSuccessfully == false)
                    {
                        break;
                    }
                }

            }

            if (isTransferSuccessfully)
            {
                // The config data is written only when the last firmware transfer succeeded, and
                // its outcome becomes the method's return value.
                isTransferSuccessfully = this.TransferData(this.TransferType,
                                                           this.AddressObject,
                                                           this.ConfigData,
                                                           string.Empty,
                                                           "FwDlConfig_new.cfrm");

                this.SetMessage(new MessageHandler(51, MessageQualityTypes.Information16,
                                                          string.Format(CultureInfo.InvariantCulture,
                                                                        "Write file: {0}", "FwDlConfig_new.cfrm"),
                                                          99, "FwDlConfig_new.cfrm"));
                Thread.Sleep(100);
            }

            // Reached on every path except the early rejections, so listeners see 100 even when a
            // transfer failed.
            this.DownloadProgress = 100;
            return isTransferSuccessfully;
        }

        /// <summary>
        /// Gets the last error from firmware download.
        /// </summary>
        public int LastError { get; private set; }

        #endregion

        #region Disconnect

        /// <summary>
        /// Stops the message handling.
        /// </summary>
        /// <returns>
        /// Always true.
        /// </returns>
        public bool Disconnect()
        {
            // Asks the worker to stop and waits at most 1000 for it to empty the queue or hit its
            // five-message limit. The SFTP session stays open until Dispose.
            if ((this.messageThread != null) && (this.messageThread.IsAlive))
            {
                this.stopWorker = true;
                this.messageThread.Join(1000);
            }
            return true;
        }

        #endregion

        #endregion

        #region connect methods

        /// <summary>
        /// Starts as DataTransferNoConnect. Connect resets it to that value before choosing Socket
        /// for FTP or File for SFTP.
        /// </summary>
        private DataTransferType TransferType { get; set; }

        /// <summary>
        /// Sends a stream to IpcPath/remotePath/fileName. It returns false for null data, for a
        /// failed URL build, for a failed transfer, and for any transfer type other than the two
        /// handled.
        /// </summary>
        private bool TransferData(DataTransferType transferType, object address, Stream data, string remotePath, string fileName)
        {
            var transmissionStatus = false;

            if (data == null)
            {
                return false;
            }

            switch (transferType)
            {
                case DataTransferType.DataTransferSocket:
                    {
                        //constructing full ftp url from ip-address, path and file name
                        var ipAddress = Convert.ToString(address);
                        var ftpUrlPath = "ftp://" + ipAddress + "/" + this.IpcPath;
                        var relativeFilePath = this.IpcPath;
                        if (String.IsNullOrEmpty(remotePath) == false)
                        {
                            relativeFilePath = Path.Combine(relativeFilePath, remotePath);
                        }
                        relativeFilePath = Path.Combine(relativeFilePath, fileName);

                        if (Uri.TryCreate(new Uri(ftpUrlPath), relativeFilePath,
                                          out var parsedFtpUri))
                        {
                            // The FTP helper takes a byte array, so the stream is buffered in
                            // memory in full before sending.
                            var bytes = new byte[data.Length];
                            data.Read(bytes, 0, (int)data.Length);
                            transmissionStatus = CommunicationHelper.WriteDatatoFtpServer(parsedFtpUri,
                                bytes,
                                this.User,
                                this.Password,
                                5000,
                                EnvironmentInitialisation.LogFile);
                        }
                    }

                    break;

                case DataTransferType.DataTransferFile:
                    // For SFTP the directory parts are passed separately and the data is written
                    // through the session that Connect opened.
                    transmissionStatus = CommunicationHelper.WriteMemoryDataToSftpServer(
                        address as SFtpSession,
                        data,
                        this.IpcPath,
                        remotePath,
                        fileName,
                        5000,
                        EnvironmentInitialisation.LogFile);
                    break;
            }

            return transmissionStatus;
        }

        /// <summary>
        /// Sends a file from disk through TransferData into IpcPath, as the config file is sent.
        /// </summary>
        private bool TransferFile(string fullFileName, string fileName)
        {
            // The file stays open only for the duration of the transfer. A missing file makes
            // File.OpenRead throw, and that exception leaves Download uncaught.
            using (var data = File.OpenRead(fullFileName))
            {
                return this.TransferData(this.TransferType, this.AddressObject, data, string.Empty, fileName);
            }
        }

        /// <summary>
        /// Connection to device.
        /// </summary>
        /// <param name="communicationType">
        /// Example: Controller_FTP, Controller_SFTP.
        /// </param>
        /// <param name="ipAddress">
        /// Valid ip-address. Example: 192.168.30.20.
        /// </param>
        /// <param name="path">
        /// Target path on the device, a default is used when empty.
        /// </param>
        /// <param name="user">
        /// User.
        /// </param>
        /// <param name="authenticationObject">
        /// Authentication object to establish connection.
        /// </param>
        /// <param name="additionalData">
        /// Configuration data that is written to the device after the firmware.
        /// </param>
        /// <returns>
        /// The connection data, or an error message if connect was not possible.
        /// </returns>
        public IResult<IDictionary<ConnectionResultType, object>> Connect(string communicationType, string ipAddress, string path, string user, SFftpAuthentication authenticationObject, ReadOnlyCollection<byte> additionalData)
        {
            // Returns taken before the switch, and the default case, leave this as NoConnect, so
            // TransferData sends nothing. A failed SFTP connect has already switched it to File.
            this.TransferType = DataTransferType.DataTransferNoConnect;

            // The result always carries the target address. Only FTP adds the credentials.
            Dictionary<ConnectionResultType, object> connectionResult = new Dictionary<ConnectionResultType, object>()
            {
                {ConnectionResultType.GatewayIpAddressOrPort, ipAddress}
            };

            // Config data is mandatory for both protocols, because Download always writes it after
            // the firmware.
            if (additionalData == null || additionalData.Any() == false)
            {
                return new Result<IDictionary<ConnectionResultType, object>>(null, "Config data missing");
            }
            try
            {
                this.ConfigData = new MemoryStream(additionalData.ToArray());
            }
            catch (ArgumentNullException)
            {
                return new Result<IDictionary<ConnectionResultType, object>>(null, "Config data exception");
            }
            // The caller gets the same stream instance. This object still owns it and disposes it
            // in Dispose.
            connectionResult.Add(ConnectionResultType.ConfigurationDataStream, this.ConfigData);

            switch (communicationType)
            {
                case "Controller_FTP":
                    {
                        this.TransferType = DataTransferType.DataTransferSocket;
                        // FTP opens no connection here. Each transfer connects on its own using
                        // the IP string, user and password stored here.
                        this.AddressObject = ipAddress;

                        if (string.IsNullOrEmpty(path))
                        {
                            path = "/USBStorage/IPC/PLC/Firmware/";
                        }

                        this.IpcPath = path;
                        this.User = user;
                        this.Password = string.Empty;

                        // Without an authentication object, FTP transfers use an empty password.
                        if (authenticationObject != null)
                        {
                            this.Password = authenticationObject.AuthenticationPassword;
                        }

                        //data for upcoming ftp connections
                        connectionResult.Add(ConnectionResultType.User, user);
                        connectionResult.Add(ConnectionResultType.Password, this.Password);
                    }
                    break;

                case "Controller_SFTP":
                    {
                        this.TransferType = DataTransferType.DataTransferFile;
                        this.User = user;

                        // SFTP needs the authentication object to open the session, so a null
                        // value fails before any connection attempt.
                        if (authenticationObject == null)
                        {
                            return new Result<IDictionary<ConnectionResultType, object>>(null, "Communication not possible");
                        }

                        if (string.IsNullOrEmpty(path))
                        {
                            path = "/sdcard/firmware/updowngradegateway/";
                        }

                        this.IpcPath = path;

                        // The session is opened once here and reused by every SFTP transfer until
                        // Dispose disconnects it.
                        this.AddressObject = CommunicationHelper.ConnectSftp(
                            ipAddress, CommunicationHelper.SftpPort, user, authenticationObject, CommunicationHelper.SftpTimeout, EnvironmentInitialisation.LogFile);

                        if (this.AddressObject == null)
                        {
                            return new Result<IDictionary<ConnectionResultType, object>>(null, "Communication not possible");
                        }
                    }
                    break;

                default:
                    return new Result<IDictionary<ConnectionResultType, object>>(null, "Wrong communication type");
            }

            // Success carries the dictionary and no error text. Every failure above returns null
            // data with a message.
            return new Result<IDictionary<ConnectionResultType, object>>(connectionResult, null);
        }

        #endregion

        #endregion
    }
}
