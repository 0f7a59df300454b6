namespace Lanrovel.Model.DataTransferManager
{
    /// <summary>
    /// Receives the progress, messages and errors of the transfers of a process.
    /// </summary>
    public interface ITransferMessageHandler
    {
        void NotifyProgress(ITransfer transfer, int current, int max, string message = null);

        void NotifyError(ITransfer transfer, string message);

        void NotifyMessage(ITransfer transfer, string message);

        void NotifyFinished(ITransfer transfer);

        void NotifyAborting(ITransferProcess transferProcess);

        void NotifyProcessFinished(ITransferProcess transferProcess);
    }
}
