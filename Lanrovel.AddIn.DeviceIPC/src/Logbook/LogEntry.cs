namespace Lanrovel.AddIn.DeviceIPC.Logbook
{
    #region Using Directives

    using System;

    #endregion

    /// <summary>
    /// A single entry of the device logbook.
    /// </summary>
    internal class LogEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class.
        /// </summary>
        /// <param name="number">The entry number.</param>
        /// <param name="time">The time stamp.</param>
        /// <param name="message">The message text.</param>
        /// <param name="applicationText">The application text.</param>
        /// <param name="process">The process id.</param>
        /// <param name="facility">The facility text.</param>
        /// <param name="severity">The severity text.</param>
        public LogEntry(uint number, DateTime time, string message, string applicationText, string process, string facility, string severity)
        {
            // Values are stored as given; nothing here checks for null text or an out-of-range
            // number, so callers decide what an unknown id turns into. The setters are private, so
            // an entry never changes after it is built.
            this.Number = number;
            this.Time = time;
            this.Message = message;
            this.ApplicationText = applicationText;
            this.Process = process;
            this.Facility = facility;
            this.Severity = severity;
        }

        /// <summary>
        /// Gets the entry number.
        /// </summary>
        public uint Number { get; private set; }

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        public DateTime Time { get; private set; }

        /// <summary>
        /// Gets the message text.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the application text.
        /// </summary>
        public string ApplicationText { get; private set; }

        /// <summary>
        /// Gets the process id.
        /// </summary>
        public string Process { get; private set; }

        /// <summary>
        /// Gets the facility text.
        /// </summary>
        public string Facility { get; private set; }

        /// <summary>
        /// Gets the severity text.
        /// </summary>
        public string Severity { get; private set; }
    }
}
