namespace Lanrovel.OSLoader
{
    using System;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// The OS loader's log: one tab-separated line an entry (time, step, kind, error number, text,
    /// detail), appended to the log file. Without a file it writes nothing.
    /// </summary>
    public class OldStyleLogFile
    {
        private readonly object writeLock = new object();

        public OldStyleLogFile(string logFilePath, bool debugMessages)
        {
            this.LogFilePath = logFilePath;
            this.DebugMessages = debugMessages;
        }

        public string LogFilePath { get; }

        /// <summary>
        /// Whether the debug entries (kind 8) and debug copies are written too.
        /// </summary>
        public bool DebugMessages { get; }

        public void WriteLogLine(int step, int kind, DateTime time, string text, int errorNumber, string detail)
        {
            if (this.LogFilePath == null || (kind == 8 && !this.DebugMessages))
            {
                return;
            }

            var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}\t{4}\t{5}", time, step, kind, errorNumber, text, detail);
            lock (this.writeLock)
            {
                File.AppendAllText(this.LogFilePath, line + Environment.NewLine);
            }
        }

        public void WriteLogLineInternalError(int step, string text, int errorNumber)
        {
            this.WriteLogLine(step, 1, DateTime.Now, text, errorNumber, string.Empty);
        }

        /// <summary>
        /// An SFTP error, its number marked as one of <see cref="CommSftpErrorNumbers"/> where <paramref name="sftp"/> is set.
        /// </summary>
        public void WriteLogLineInternalError(int step, string text, CommSftpErrorNumbers errorNumber, bool sftp)
        {
            this.WriteLogLine(step, 1, DateTime.Now, text, (int)errorNumber, sftp ? "SFTP " + errorNumber : string.Empty);
        }

        public void WriteLogLineInternalInfo(int step, string text, int number, string detail)
        {
            this.WriteLogLine(step, 4, DateTime.Now, text, number, detail);
        }
    }
}
