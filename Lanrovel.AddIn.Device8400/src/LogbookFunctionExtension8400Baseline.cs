/*
 * Adapts LogReader to the ILogbookFunctionExtension events: ReadLogbookEntries starts a read for
 * the device held in Context, and the reader's added and ready events are forwarded with this
 * object as sender. One LogReader is created on the first read and reused afterwards. Both the
 * ready path and Abort destroy the reader's current run, and Dispose releases the reader.
 */
#region Using directives

using System;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.AddIn.Device8400.LogbookBaseline;

#endregion

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    public class LogbookFunctionExtension8400Baseline : ILogbookFunctionExtension
    {
        private LogReader logReader;

        public LogbookFunctionExtension8400Baseline()
        {
        }

        #region ILogbookFunctionExtension Members

        public object Context { get; set; }

        /// <summary>
        /// Reads the Logbook-entries out of a device and provides them through the event LogbookEntriesReady
        /// </summary>
        public void ReadLogbookEntries()
        {
            // Handlers are attached only when the reader is first created, so repeated reads do
            // not subscribe twice.
            if (logReader == null)
            {
                logReader = new Lanrovel.AddIn.Device8400.LogbookBaseline.LogReader();
                logReader.LogbookEntriesAdded += new EventHandler<LogbookDataEventArgs>(logReader_LogbookEntriesAdded);
                logReader.LogbookEntriesReady += new EventHandler<LogbookDataEventArgs>(logReader_LogbookEntriesReady);
            }
            // A Context that is not an IDevice reaches Init as null.
            logReader.Init(Context as Lanrovel.Model.Device.IDevice);
        }

        private void logReader_LogbookEntriesReady(object sender, LogbookDataEventArgs e)
        {
            // The reader is destroyed before listeners are told, and the field stays set, so the
            // next ReadLogbookEntries calls Init on the same instance.
            logReader.Destroy();
            if (LogbookEntriesReady != null)
                LogbookEntriesReady(this, e);
        }

        private void logReader_LogbookEntriesAdded(object sender, LogbookDataEventArgs e)
        {
            if (LogbookEntriesAdded != null)
                LogbookEntriesAdded(this, e);
        }

        public void Abort()
        {
            // LogbookAborted is raised even when no read was ever started.
            if (logReader != null)
                logReader.Destroy();
            if (LogbookAborted != null)
                LogbookAborted(this, new EventArgs());
        }

        public event EventHandler<LogbookDataEventArgs> LogbookEntriesReady;
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesAdded;
        public event EventHandler LogbookAborted;
        #endregion

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && logReader != null)
                logReader.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
