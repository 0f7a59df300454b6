/*
 * Relays logbook reading from a LogReader under this object's name. ReadLogbookEntries creates the
 * reader on its first call and subscribes to it once, then reinitialises it with the current
 * Context and starts it on every call. Entries are passed on as they arrive. When the reader
 * reports they are ready, the event is relayed and the reader closed. Abort closes the reader and
 * raises LogbookAborted, and Dispose disposes the reader if one was ever created.
 */
using Lanrovel.AddIn.Device8400.Logbook;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using System;


namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    public class LogbookFunctionExtension8400: ILogbookFunctionExtension, IDisposable
    {
        #region Implementation of IFunctionStrategy

        public object Context { get; set; }

        #endregion

        #region Public methods

        public void ReadLogbookEntries()
        {
            // Lazy creation keeps the event handlers from being attached twice across repeated
            // calls.
            if (logReader == null)
            {
                logReader = new LogReader();
                logReader.LogbookEntriesAdded += logReader_LogbookEntriesAdded;
                logReader.LogbookEntriesReady += logReader_LogbookEntriesReady;
            }
            // Context is read at each call, so a changed Context takes effect on the next read; a
            // non-device context reaches Init as null.
            logReader.Init(Context as Model.Device.IDevice);
            logReader.StartLogbook();
        }

        void logReader_LogbookEntriesReady(object sender, LogbookDataEventArgs e)
        {
            if (LogbookEntriesReady != null)
            {
                // Subscribers see the sender as this extension, not the reader.
                LogbookEntriesReady(this, e);
            }
            // The reader is closed only after subscribers have handled the ready event, so they
            // get the data before it closes.
            logReader.Close(true);
        }

        void logReader_LogbookEntriesAdded(object sender, LogbookDataEventArgs e)
        {
            if (LogbookEntriesAdded != null)
            {
                LogbookEntriesAdded(this, e);
            }
        }

        /// <summary>
        /// The reader, if one was started, is closed before LogbookAborted is raised.
        /// </summary>
        public void Abort()
        {
            // Abort works before any read too: with no reader only the event is raised.
            logReader?.Close(true);

            if (LogbookAborted != null)
            {
                LogbookAborted(this, new EventArgs());
            }
        }

        #endregion

        #region Implementation of ILogbookFunctionExtension

        public event EventHandler<LogbookDataEventArgs> LogbookEntriesReady;

        public event EventHandler<LogbookDataEventArgs> LogbookEntriesAdded;

        public event EventHandler LogbookAborted;

        #endregion

        #region Implementation of IDisposable

        protected virtual void Dispose(bool disposing)
        {
            // Without disposing, or with no reader created, nothing is released.
            if (disposing && logReader != null)
            {
                logReader.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private LogReader logReader;
    }
}
