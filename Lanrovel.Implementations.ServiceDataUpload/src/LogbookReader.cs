using Lanrovel.Engineering;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.ServiceDataUpload;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Lanrovel.Model.Device;
using Lanrovel.Model.ServiceDataUpload;

namespace Lanrovel.Implementations.ServiceDataUpload
{
    /// <summary>
    /// Log book reader.
    /// </summary>
    public class LogbookReader : ILogbookReader, ILogbookReaderObserver
    {
        #region Private Fields

        /// <summary>
        /// Clients are notified in subscription order; each client is held at most once because
        /// Subscribe skips duplicates.
        /// </summary>
        private readonly List<ILogbookReaderObserver> _clients = new List<ILogbookReaderObserver>();
        private ILogbookStrategy _logbookStrategy;
        private Thread _readingThread;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LogbookReader"/> class.
        /// </summary>
        /// <param name="device">The device for which the log book shall be read.</param>
        public LogbookReader(IDevice device)
        {
            Device = device;
            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            // A null strategy here is allowed; HasStrategy reports it and Read or ReadAsync turn
            // it into an Error state for the clients.
            _logbookStrategy = deviceStrategyManager.GetStrategy<ILogbookStrategy>(Device); ;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Indicates that a device strategy for log book was found. If there is no strategy this should be reported to the user.
        /// </summary>
        public bool HasStrategy
        {
            get { return _logbookStrategy != null; }
        }

        /// <summary>
        /// Read log book synchron.
        /// </summary>
        /// <returns></returns>
        public ILogbook Read()
        {
            // Without a strategy the clients get an Error state before null is returned, so
            // callers must handle a null logbook.
            if (_logbookStrategy == null)
            {
                OnStateChanged(LogbookReaderState.Error, Resources.LoadLogbookStrategyFailed, null);
                return null;
            }
            else
            {
                // The reader passes itself as observer, so strategy callbacks are forwarded to
                // every subscribed client on the calling thread.
                return _logbookStrategy.Read(this);
            }
        }

        /// <summary>
        /// Read log book asynchron. Use after the progress events ended.
        /// </summary>
        public void ReadAsync()
        {
            // Waiting for a running read before starting another keeps two threads from reading
            // through the same strategy at once.
            if(_readingThread != null && _readingThread.IsAlive)
            {
                _readingThread.Join();//safe the data from unwanted cleaning...Critical for immediately afterwards reading!
            }
            if (_logbookStrategy == null)
            {
                OnStateChanged(LogbookReaderState.Error, Resources.LoadLogbookStrategyFailed, null);
            }
            else
            {
                // The new thread copies the caller's culture so texts and numbers reported during
                // the read are formatted the same as on the calling thread.
                _readingThread = new Thread(ReadLogBook)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };
                _readingThread.Start();
            }
        }

        /// <summary>
        /// Read the log book in an own thread.
        /// </summary>
        private void ReadLogBook()
        {
            // Data change notification is suspended for the whole read and resumed in the finally
            // block, so a failing read still resumes it.
            ICommunication communication = SystemManager.GetService<ICommunication>();
            communication.SuspendDataChange();
            try
            {
                _logbookStrategy.Read(this);
            }
            finally
            {
                communication.ResumeDataChange(false);
            }
        }

        /// <summary>
        /// This method stops an executed log book read. The result of the action has to set into the reader state asynchron.
        /// </summary>
        public void Abort()
        {
            // Abort only forwards to the strategy; the outcome arrives later through
            // OnStateChanged, and without a strategy nothing happens.
            if (_logbookStrategy != null)
            {
                _logbookStrategy.Abort();
            }
        }

        /// <summary>
        /// Not used in Log book
        /// </summary>
        public void StartMonitor()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not used in Log book
        /// </summary>
        public void StopMonitor()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This property specify a cyclic update time.
        /// </summary>
        public int MonitorPeriod
        {
            get;
            set;
        }

        /// <summary>
        /// The device for that this log book reader was created.
        /// </summary>
        public IDevice Device
        {
            get;
            private set;
        }

        /// <summary>
        /// Access the columns of the log book.
        /// </summary>
        public ReadOnlyCollection<LogbookColumn> LogbookColumns
        {
            // With no strategy this throws a NullReferenceException, so check HasStrategy first.
            get { return _logbookStrategy.LogbookColumns; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Subscribe a client to the log book.
        /// </summary>
        /// <param name="client">The client to subscribe.</param>
        public void Subscribe(ILogbookReaderObserver client)
        {
            lock (_clients)
            {
                if (!_clients.Contains(client))
                {
                    _clients.Add(client);
                }
            }
        }

        /// <summary>
        /// Unsubscribe a client from the log book.
        /// </summary>
        /// <param name="client">The client to unsubscribe.</param>
        public void Unsubscribe(ILogbookReaderObserver client)
        {
            lock (_clients)
            {
                if (_clients.Contains(client))
                {
                    _clients.Remove(client);
                }
            }
        }

        /// <summary>
        /// Returns a copy of the subscribed clients taken under the list lock.
        /// </summary>
        private ILogbookReaderObserver[] GetClients()
        {
            lock (_clients)
            {
                return _clients.ToArray();
            }
        }

        /// <summary>
        /// Search a strategy to use with the next start of log book read.
        /// </summary>
        /// <param name="strategyName">The name of the log book strategy.</param>
        public void SearchStrategy(string strategyName)
        {
            // The found strategy replaces the current one, possibly with null, and is used from
            // the next read on.
            IDeviceStrategyManager deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            _logbookStrategy = deviceStrategyManager.GetStrategy<ILogbookStrategy>(Device, strategyName);
        }

        /// <summary>
        /// Can an existing log book deleted?
        /// </summary>
        public bool CanDeleteLogbook
        {
            get
            {
                if (!HasStrategy)
                {
                    return false;
                }
                else
                {
                    return _logbookStrategy.CanDeleteLogbook;
                }
            }
        }

        /// <summary>
        /// Delete the existing log book.
        /// </summary>
        /// <returns>If valid true otherwise false.</returns>
        public IResult<bool> DeleteLogbook()
        {
            if (!HasStrategy)
            {
                // Without a strategy the result is false and carries no further data.
                return new Result<bool>(false, null); 
            }
            else
            {
                return _logbookStrategy.DeleteLogbook();
            }
        }
        #endregion
        #region ILogbookReaderObserver Member

        /// <summary>
        /// Called from project component when the state changed.
        /// </summary>
        /// <param name="state">The new reader state.</param>
        /// <param name="text">The describing text.</param>
        /// <param name="stateImage">The description image.</param>
        public void OnStateChanged(LogbookReaderState state, string text, Image stateImage)
        {
            // A copy of the client list is enumerated, so subscribing or unsubscribing from
            // another thread during a read does not disturb this loop.
            foreach (ILogbookReaderObserver client in GetClients())
            {
                client.OnStateChanged(state, text, stateImage);
            }
        }

        /// <summary>
        /// Called from project component when the progress changed.
        /// </summary>
        /// <param name="maximum">The maximum progress value.</param>
        /// <param name="progressValue">The current progress value.</param>
        public void OnProgressChanged(int maximum, int progressValue)
        {
            foreach (ILogbookReaderObserver client in GetClients())
            {
                client.OnProgressChanged(maximum, progressValue);
            }
        }

        /// <summary>
        /// A log book item was read
        /// </summary>
        /// <param name="logbookItem"></param>
        public void OnItemRead(ILogbookItem logbookItem)
        {
            foreach (ILogbookReaderObserver client in GetClients())
            {
                client.OnItemRead(logbookItem);
            }
        }

        #endregion
    }
}
