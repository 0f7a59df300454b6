using System.Diagnostics;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// The parts' name for the event log writer, which <see cref="EventLogWriter"/> is; the
    /// package manager tray writes under the package manager's source.
    /// </summary>
    public static class EventLogging
    {
        public static EventSource CurrentEventSource
        {
            set
            {
                EventLogWriter.CurrentEventSource = ProductKind.PackageManager;
            }
        }

        public static void WriteLog(EventLogEntryType entryType, string format, params object[] args)
        {
            EventLogWriter.WriteLog(entryType, format, args);
        }
    }
}
