/*
 * Exposes the transfer-process operations as a component service by checking arguments and
 * forwarding each call to the internal TransferProcess class. Callers create a process, add
 * transfers to it, then start it with a message handler, and Abort or Terminate stop a running
 * process. Each method brackets its work with tracing enter and leave calls.
 */
using System;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Engineering;

namespace Lanrovel.Implementations.DataTransferManager
{
    [Component]
    public class DataTransferManagerComponent : IDataTransferManager
    {
        private readonly ITracing tracing;

        public DataTransferManagerComponent()
        {
            tracing = SystemManager.GetTracing(this);
        }

        public ITransferProcess CreateTransferProcess()
        {
            tracing.EnterService();
            TransferProcess transferProcess = new TransferProcess();
            tracing.LeaveService(transferProcess);
            return transferProcess;
        }

        /// <summary>
        /// The cast requires a process made by CreateTransferProcess, because any other
        /// ITransferProcess implementation throws InvalidCastException. A null argument throws
        /// after EnterService, so LeaveService is not traced for that call.
        /// </summary>
        public void Add(ITransferProcess transferProcess, ITransfer transfer)
        {
            tracing.EnterService(transferProcess, transfer);
            if (transferProcess == null)
                throw new ArgumentNullException("transferProcess");

            if (transfer == null)
                throw new ArgumentNullException("transfer");

            ((TransferProcess) transferProcess).Add(transfer);
            tracing.LeaveService();
        }

        /// <summary>
        /// Start returns once the worker threads are launched, and completion is reported later
        /// through the message handler.
        /// </summary>
        public void Start(ITransferProcess transferProcess, ITransferMessageHandler messageHandler)
        {
            tracing.EnterService(transferProcess, messageHandler);
            if (transferProcess == null)
                throw new ArgumentNullException("transferProcess");

            if (messageHandler == null)
                throw new ArgumentNullException("messageHandler");

            ((TransferProcess) transferProcess).Start(messageHandler);
            tracing.LeaveService();
        }

        public void Abort(ITransferProcess transferProcess)
        {
            tracing.EnterService(transferProcess);
            if (transferProcess == null)
                throw new ArgumentNullException("transferProcess");

            ((TransferProcess) transferProcess).Abort();
            tracing.LeaveService();
        }

        public void Terminate(ITransferProcess transferProcess)
        {
            tracing.EnterService(transferProcess);
            if (transferProcess == null)
                throw new ArgumentNullException("transferProcess");

            ((TransferProcess) transferProcess).Terminate();
            tracing.LeaveService();
        }
    }
}
