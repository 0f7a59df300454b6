/*
 * Writes formatted entries to the Windows event log "Lanrovel Engineering" under an event source
 * named after a ProductKind member. CreateEventSources registers a source for each member name.
 * WriteLog then writes through one shared EventLog instance whose source is switched per call, and
 * any failure to write is swallowed.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Lanrovel.Engineering
{
    internal static class EventLogWriter
    {
        internal const string EventLogName = @"Lanrovel Engineering";
        private static EventLog eventLog;

        /// <summary>
        /// Source used by the overload without an explicit source; ProductKind.None suppresses
        /// writing.
        /// </summary>
        public static ProductKind CurrentEventSource { get; set; }

        public static void CreateEventSources()
        {
            // Iterates every member name, None included, although WriteLog never writes under
            // None.
            foreach (var eventSource in Enum.GetNames(typeof(ProductKind)))
            {
                try
                {
                    if (!EventLog.SourceExists(eventSource))
                    {
                        EventLog.CreateEventSource(eventSource, EventLogName);
                    }
                }
                catch
                {
                    // maybe the user does not have sufficient privileges 
                }
            }
        }


        public static void WriteLog(EventLogEntryType entryType, string format,params object[] args)
        {
            WriteLog(CurrentEventSource, entryType, format, args);
        }

        public static void WriteLog(ProductKind eventSource, EventLogEntryType entryType, string format, params object[] args)
        {
            // Empty and whitespace-only formats are rejected too, and this check runs before the
            // None test, so it throws even when nothing would be written.
            if (string.IsNullOrWhiteSpace(format))
                throw new ArgumentNullException("format");

            if (eventSource == ProductKind.None)
                return;

            try
            {
                // The EventLog is created once, and its source is set to eventSource on each write.
                if (eventLog == null)
                {
                    eventLog = new EventLog
                                   {
                                       Source = eventSource.ToString()
                                   };
                }
                eventLog.Source = eventSource.ToString();

                // Formatted with the invariant culture; e.g. format "Failed {0}" with argument 3
                // writes "Failed 3".
                eventLog.WriteEntry(string.Format(CultureInfo.InvariantCulture, format, args), entryType);
            }
            catch
            {
                // already registered ?
            }
        }

    }
}
