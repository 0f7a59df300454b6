using System.Diagnostics;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// The parts' name for the event log writer, which <see cref="EventLogWriter"/> is.
    /// </summary>
    public static class EventLogging
    {
        public static void WriteLog(EventLogEntryType entryType, string format, params object[] args)
        {
            EventLogWriter.WriteLog(entryType, format, args);
        }
    }
}
