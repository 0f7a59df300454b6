/*
 * Records one log line: the time it was made, its message, an optional exception and its level,
 * with a formatted text form.
 */
using System;

namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>One line of the setup's log.</summary>
    public class LogEntry
    {
        public LogEntry(string message, Exception exception, LogLevelType level, bool showAsStep = false)
        {
            // Stamped in local time when the entry is constructed, not when it is written out.
            Timestamp = DateTime.Now;
            Message = message;
            Exception = exception;
            Level = level;
            ShowAsStep = showAsStep;
        }

        public DateTime Timestamp { get; }
        public string Message { get; }
        public Exception Exception { get; }
        public LogLevelType Level { get; }
        public bool ShowAsStep { get; }

        /// <summary>
        /// The G format uses the current culture's short date and long time, and the exception is
        /// left out of this text.
        /// </summary>
        public override string ToString() => $"{Timestamp:G} {Level}: {Message}";
    }
}
