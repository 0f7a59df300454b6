using Lanrovel.Model.Device;

namespace Lanrovel.Model.DataTransferManager
{
    /// <summary>
    /// One job of a transfer process (a download, upload or save for one device), run by the data-transfer manager on a thread of its own.
    /// </summary>
    public interface ITransfer
    {
        IDevice Device { get; }

        TransferState State { get; }

        /// <summary>
        /// True when the job must not run at the same time as another sequential job.
        /// </summary>
        bool IsSequential { get; }

        void Execute(ITransferMessageHandler messageHandler);

        void Abort();
    }
}
