using Lanrovel.Engineering;

namespace Lanrovel.Model.DataTransferManager
{
    /// <summary>
    /// A batch of transfers started, aborted or terminated together.
    /// </summary>
    public interface ITransferProcess
    {
        ReadOnlyCollection<ITransfer> Transfers { get; }

        bool IsRunning { get; }

        /// <summary>
        /// True when every transfer ended successfully.
        /// </summary>
        bool Successful { get; }
    }
}
