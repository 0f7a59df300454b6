/*
 * Runs a set of transfers in parallel, one worker thread each, and tracks which ones are still
 * running so the process can tell when it is done. Start suspends data change on the communication
 * service and marks every worker active before starting the threads. Each worker calls
 * NotifyFinished when done, and the last one resumes data change and reports the whole process
 * finished. Abort asks the active workers to stop and waits for them within a shared ten-second
 * budget, while Terminate kills their threads outright, and both resume data change.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.Communication;
using Unity;

namespace Lanrovel.Implementations.DataTransferManager
{
    internal class TransferProcess : ITransferProcess
    {
        private ICommunication communication;

        /// <summary>
        /// The property is filled lazily: if nothing has set the field, the first read asks
        /// SystemManager to inject services into this object and then returns whatever the field
        /// holds.
        /// </summary>
        [Dependency]
        public ICommunication Communication
        {
            get
            {
                if (communication == null)
                    SystemManager.InjectServices(this);

                return communication;
            }
            set
            {
                communication = value;
            }
        }

        public ReadOnlyCollection<ITransfer> Transfers
        {
            get
            {
                List<ITransfer> transferList = new List<ITransfer>(transferWorkers.Count);
                foreach (TransferWorker worker in transferWorkers)
                    transferList.Add(worker.Transfer);

                return new ReadOnlyCollection<ITransfer>(transferList);
            }
        }

        public bool IsRunning => activeWorkers.Count > 0;

        /// <summary>
        /// This is true only if every transfer ends in the Successful state, and an empty process
        /// also yields true.
        /// </summary>
        public bool Successful
        {
            get
            {
                lock (transferWorkers)
                {
                    foreach (TransferWorker item in transferWorkers)
                    {
                        if (item.Transfer.State != TransferState.Successful)
                            return false;
                    }
                }

                return true;
            }
        }

        public ITransferMessageHandler MessageHandler { get; private set; }

        /// <summary>
        /// Transfers can be added only while no worker is active.
        /// </summary>
        public void Add(ITransfer transfer)
        {
            if (IsRunning)
                throw new InvalidOperationException("Transfer already running!");

            lock (transferWorkers)
            {
                TransferWorker transferWorker = new TransferWorker(transfer, this);
                transferWorkers.Add(transferWorker);
            }
        }

        public void Start(ITransferMessageHandler messageHandler)
        {
            if (IsRunning)
                throw new InvalidOperationException("Transfer already running!");

            // With no transfers, Start does nothing: it stores no handler, does not suspend data
            // change, and no finish notification follows.
            if (transferWorkers.Count == 0)
                return;

            MessageHandler = messageHandler;
            Communication.SuspendDataChange();

            lock (transferWorkers)
            {
                // Every worker is marked active before any thread starts. A fast worker's
                // NotifyFinished then finds it, and the count cannot reach zero while later
                // workers are still pending.
                lock (activeWorkers)
                {
                    activeWorkers.AddRange(transferWorkers);
                }

                foreach (TransferWorker worker in transferWorkers)
                    worker.Start();
            }
        }

        public void Abort()
        {
            MessageHandler.NotifyAborting(this);

            // For example, after 9.4 s of waiting the remaining span is 0.6 s, whose Seconds part
            // is 0, so the next worker still gets a full second. Once the budget is spent, each
            // remaining worker gets one second.
            TimeSpan ts = new TimeSpan(0, 0, 0, 10);
            DateTime stop = DateTime.Now;
            List<TransferWorker> workers = new List<TransferWorker>();
            lock (activeWorkers)
            {
                // The snapshot is waited on outside the lock, because finishing workers take that
                // lock in NotifyFinished to remove themselves.
                workers.AddRange(activeWorkers);

                foreach (TransferWorker worker in activeWorkers)
                    worker.Abort();
            }

            while (workers.Count > 0)
            {
                TimeSpan timeSpan = ts - (DateTime.Now - stop);
                if (timeSpan.Seconds < 1)
                    timeSpan = new TimeSpan(0, 0, 0, 1);

                workers[0].Wait(timeSpan);
                workers.RemoveAt(0);
            }

            Communication.ResumeDataChange(false);
        }

        public void Terminate()
        {
            lock (activeWorkers)
            {
                foreach (TransferWorker worker in activeWorkers)
                    worker.Terminate();

                activeWorkers.Clear();
            }

            Communication.ResumeDataChange(false);
        }

        public void NotifyError(TransferWorker worker, string message)
        {
            if (MessageHandler != null)
                MessageHandler.NotifyError(worker.Transfer, message);
        }

        public void NotifyFinished(TransferWorker worker)
        {
            bool resume;

            lock (activeWorkers)
            {
                // Removal and the count check share one lock, so two workers finishing at once
                // cannot both see a count of zero.
                activeWorkers.Remove(worker);
                resume = activeWorkers.Count == 0;
            }

            if (MessageHandler != null)
                MessageHandler.NotifyFinished(worker.Transfer);

            if (!resume)
                return;

            Communication.ResumeDataChange(false);

            if (MessageHandler != null)
                MessageHandler.NotifyProcessFinished(this);
        }

        private readonly List<TransferWorker> transferWorkers = new List<TransferWorker>();
        private readonly List<TransferWorker> activeWorkers = new List<TransferWorker>();
    }
}
