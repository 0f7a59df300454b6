/*
 * The calls fit together in order: create a process, add transfers to it, start it with a message
 * handler, and abort or terminate it when needed.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Services.DataTransferManager
{
    /// <summary>
    /// Groups transfers into processes and runs them.
    /// </summary>
    [Service]
    public interface IDataTransferManager
    {
        ITransferProcess CreateTransferProcess();

        void Add(ITransferProcess transferProcess, ITransfer transfer);

        void Start(ITransferProcess transferProcess, ITransferMessageHandler messageHandler);

        void Abort(ITransferProcess transferProcess);

        void Terminate(ITransferProcess transferProcess);
    }
}
