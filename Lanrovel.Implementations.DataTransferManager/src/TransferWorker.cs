/*
 * Runs one transfer on its own thread and reports the outcome to the owning TransferProcess.
 * Transfers flagged as sequential first take a single static semaphore with one slot, so across
 * all processes only one sequential transfer executes at a time, while other transfers run freely.
 * Failures are traced and passed to NotifyError, and the worker then reports itself finished.
 */
using System;
using System.Threading;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Engineering;

namespace Lanrovel.Implementations.DataTransferManager
{
    internal class TransferWorker
    {
        private readonly ITracing tracing;
        private readonly TransferProcess transferProcess;
        private Thread thread;
        private static Semaphore sequentialSemaphore;
        private static readonly string semaphoreLock = "semaphoreLock";

        public TransferWorker(ITransfer transfer, TransferProcess transferProcess)
        {
            Transfer = transfer;
            this.transferProcess = transferProcess;
            tracing = SystemManager.GetTracing(this);
        }

        public ITransfer Transfer { get; }

        public void Start()
        {
            // The new thread copies the caller's culture settings, so formatting inside the
            // transfer matches the starting thread.
            thread = new Thread(DoTransfer)
            {
                Name = "Transfer",
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            thread.Start();
        }

        public static Semaphore SequentialSemaphore
        {
            get
            {
                // Creation happens under a lock, so concurrent first callers share one semaphore
                // instead of each building its own.
                lock (semaphoreLock)
                {
                    if (sequentialSemaphore == null)
                        sequentialSemaphore = new Semaphore(1, 1);

                    return sequentialSemaphore;
                }
            }
        }

        private void DoTransfer()
        {
            if (Transfer == null)
                return;

            bool isSequential = Transfer.IsSequential;

            if (isSequential) SequentialSemaphore.WaitOne();

            try
            {
                tracing.Info("Executing tranfer: {0}", Transfer);
                Transfer.Execute(transferProcess.MessageHandler);
            }
            catch (Exception e)
            {
                tracing.Exception("Error in transfer!", e);
                transferProcess.NotifyError(this, e.Message);
            }
            finally
            {
                // Releasing in finally frees the slot even when Execute throws, so later
                // sequential transfers are not blocked.
                if (isSequential) SequentialSemaphore.Release();
            }

            tracing.Debug("Transfer finished!");
            transferProcess.NotifyFinished(this);
        }

        public void Abort()
        {
            Transfer.Abort();
        }

        /// <summary>
        /// This returns at once if the thread was never started or has already ended, and otherwise
        /// blocks for up to the given span.
        /// </summary>
        public void Wait(TimeSpan time)
        {
            if (thread == null)
                return;

            if (!thread.IsAlive)
                return;

            thread.Join(time);
        }

        public void Terminate()
        {
            if (thread == null)
                return;

            if (thread.IsAlive)
                thread.Abort();
        }
    }
}
