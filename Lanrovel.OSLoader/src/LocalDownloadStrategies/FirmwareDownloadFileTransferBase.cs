/*
 * Holds the state, events and helpers shared by file-copy download strategies. A subclass
 * implements Connect, Download and Disconnect. It calls StartProgress before moving bytes, sets
 * DownloadProgress as data goes out, and sets Message to announce a line of text. On a failed
 * connect it returns Refuse's result, so the error code stays readable in LastError afterwards.
 * None of these strategies talk to a boot loader.
 */
namespace Lanrovel.OSLoader.LocalDownloadStrategies
{
    using System.Collections.Generic;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Firmware;
    using Lanrovel.Strategies.Firmware;

    /// <summary>
    /// What the strategies that only carry the firmware file to its place share: progress from 0
    /// to 100, messages, the last error and the connection result they hand back.
    /// </summary>
    public abstract class FirmwareDownloadFileTransferBase : IFirmwareDownload, IFirmwareDownloadTransferConnect
    {
        private IMessageHandler message;

        private uint downloadProgress;

        public event ProgressLimitsChangedEventHandler ProgressLimitsChanged;

        public event ProgressChangedFirmwareEventHandler ProgressChanged;

        public event NewMessageEventHandler NewMsg;

        /// <summary>
        /// Fixed to false, not virtual, for every strategy built on this base.
        /// </summary>
        public bool UsesBootLoaderCommunication => false;

        public IMessageHandler Message
        {
            get => this.message;
            set
            {
                this.message = value;
                // A null handler is stored but announces nothing.
                if (value != null)
                {
                    this.NewMsg?.Invoke(value);
                }
            }
        }

        public uint DownloadProgress
        {
            get => this.downloadProgress;
            set
            {
                var oldValue = this.downloadProgress;
                this.downloadProgress = value;
                // Raised on every set, even when the value is unchanged, with the old value first.
                this.ProgressChanged?.Invoke(oldValue, value);
            }
        }

        /// <summary>
        /// Numeric value of a FirmwareDownloadError, left by the last failing step so a caller can
        /// read the cause after a false or refused result.
        /// </summary>
        public int LastError { get; protected set; }

        public abstract IResult<IDictionary<ConnectionResultType, object>> Connect(string communicationType, string ipAddress, string path, string user, SFftpAuthentication authenticationObject, ReadOnlyCollection<byte> additionalData);

        public abstract bool Download(IFirmware firmware, Dictionary<string, int> timeouts);

        public abstract bool Disconnect();

        protected void StartProgress(string text)
        {
            // The range is announced before progress is reset, so listeners know the 0 to 100
            // scale before the first value arrives.
            this.ProgressLimitsChanged?.Invoke(0, 100, text);
            this.DownloadProgress = 0;
        }

        protected IResult<IDictionary<ConnectionResultType, object>> Refuse(FirmwareDownloadError error)
        {
            this.LastError = (int)error;
            // A refused connection carries no result dictionary, only the error.
            return new Result<IDictionary<ConnectionResultType, object>>(null, error);
        }
    }
}
