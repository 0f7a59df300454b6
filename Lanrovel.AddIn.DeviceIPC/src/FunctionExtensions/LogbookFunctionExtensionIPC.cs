/*
 * Exposes the device logbook as a function strategy by driving a LogReader background worker and
 * passing its events on. ReadLogbookEntries creates the reader once, bound to Context as a device,
 * and starts a run on each call. Progress from the reader is passed on as LogbookEntriesAdded.
 * Finished entries are stored, given a header line and passed on as LogbookEntriesReady. Abort
 * requests cancellation and raises LogbookAborted.
 */
namespace Lanrovel.AddIn.DeviceIPC.FunctionExtensions
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;

    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.AddIn.DeviceIPC.Logbook;
    using Lanrovel.Engineering;
    using Lanrovel.FunctionExtensions.ServiceDataUpload;
    using Lanrovel.Model.Device;

    #endregion

    public class LogbookFunctionExtensionIPC : ILogbookFunctionExtension
    {
        #region fields
        private LogReader logReader;
        private List<string> logbookEntries = new List<string>();
        #endregion

        #region Interface

        #region IFunctionStrategy
        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        public object Context { get; set; }
        #endregion

        /// <summary>
        /// Handlers are attached only when the reader is created, so repeated calls do not
        /// subscribe twice; the same reader is reused, so its last read index carries over between
        /// runs.
        /// </summary>
        public void ReadLogbookEntries()
        {
            if (this.logReader == null)
            {
                // Context must be set before the first call; if it is not an IDevice, the reader
                // gets null.
                this.logReader = new LogReader(this.Context as IDevice);

                this.logReader.LogbookEntriesReady += this.logReader_LogbookEntriesReady;
                this.logReader.ProgressChanged += this.logReader_ProgressChanged;
            }

            // Calling again while a run is still busy makes BackgroundWorker throw
            // InvalidOperationException.
            this.logReader.RunWorkerAsync();
        }

        private void logReader_LogbookEntriesReady(object sender, LogbookDataEventArgs e)
        {
            // This replaces the stored list rather than appending to it, so it holds only the
            // entries of the latest completed run.
            this.logbookEntries = new List<string>(e.LogbookEntries);
            this.NotifyReadOperationComplete();
        }

        private void logReader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // LogReader reports the zero-based index of the entry just read, so ProgressPercentage
            // is an index, not a percentage; after the third entry Count is 2.
            this.NotifyLoglinesAdded(e.ProgressPercentage);
        }

        private void NotifyLoglinesAdded(int logEntriesAdded)
        {
            LogbookDataEventArgs dataEventArgs = new LogbookDataEventArgs { Count = logEntriesAdded };
            if (this.LogbookEntriesAdded != null)
            {
                this.LogbookEntriesAdded(this, dataEventArgs);
            }
        }

        public void Abort()
        {
            if (this.logReader != null)
            {
                this.logReader.CancelAsync();
            }

            // Raised at once, before the worker has seen the cancellation request, and also when
            // no read was ever started.
            if (this.LogbookAborted != null)
            {
                this.LogbookAborted(this, new EventArgs());
            }
        }

        private void NotifyReadOperationComplete()
        {
            // The header goes first and is counted, so 5 read entries give Count 6; its fields
            // follow the same semicolon order as each entry line.
            this.logbookEntries.Insert(0, this.CreateHeaderText());
            LogbookDataEventArgs dataEventArgs = new LogbookDataEventArgs
                                                     {
                                                         LogbookEntries =
                                                             new ReadOnlyCollection<string>(this.logbookEntries), 
                                                         Count = this.logbookEntries.Count
                                                     };
            if (this.LogbookEntriesReady != null)
            {
                this.LogbookEntriesReady(this, dataEventArgs);
            }
        }

        private string CreateHeaderText()
        {
            CultureInfo.CurrentUICulture.ClearCachedData();
            return StringResources.Number + ";" + StringResources.Time + ";" + StringResources.Event + ";"
                   + StringResources.Application + ";" + StringResources.ProcessID + ";" + StringResources.Facility
                   + ";" + StringResources.Severity;
        }

        /// <summary>
        /// Notifies that the logbook entries are ready for display.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesReady;

        /// <summary>
        /// Notifies that logReader added logbook entries.
        /// </summary>
        public event EventHandler<LogbookDataEventArgs> LogbookEntriesAdded;

        /// <summary>
        /// Occurs when logbook is aborted.
        /// </summary>
        public event EventHandler LogbookAborted;

        #endregion

    }
}
