namespace Lanrovel.AddIn.Device9400.Logbook
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This class defines the type of event args that are sent to the log book event handler when
    /// the state changes.
    /// </summary>
    internal class LogbookEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the reader state at the time the event was raised.
        /// </summary>
        private readonly LogbookReadState state;
        private readonly List<LogbookEntry> logbookEntries;

        public LogbookEventArgs(LogbookReadState state, List<LogbookEntry> logbookEntries)
        {
            this.state = state;
            // The list is stored by reference; for state changes it is the reader's live list.
            this.logbookEntries = logbookEntries;
        }

        public LogbookReadState State
        {
            get { return this.state; }
        }

        public IEnumerable<LogbookEntry> LogbookEntries
        {
            get { return this.logbookEntries; }
        }

        public int Count
        {
            get { return this.logbookEntries.Count; }
        }
    }
}
