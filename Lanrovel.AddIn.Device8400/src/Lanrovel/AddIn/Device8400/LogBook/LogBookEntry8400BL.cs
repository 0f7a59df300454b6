namespace Lanrovel.AddIn.Device8400
{
    using System;
    using DorsaVo;
    using Lanrovel.Model.Device;

    /// <summary>
    /// One entry of an 8400 BaseLine logbook (written for the build from its callers and the 8400 strategy
    /// library's BaseLine logbook): byte 0 the ring index the device answers for, byte 5 the counter,
    /// bytes 8-11 the error number, bytes 12-15 the operating time in seconds; no activity flag and no
    /// trace values.
    /// </summary>
    public class LogBookEntry8400BL : IComparable<LogBookEntry8400BL>
    {
        private readonly LogBookEntry8400 entry;

        public LogBookEntry8400BL(IDevice device)
        {
            this.entry = new LogBookEntry8400(device, null, null, null);
        }

        public LogBookEntry8400BL(LogBookEntry8400BL other, LXDErrorList errorList)
        {
            this.entry = new LogBookEntry8400(other.entry) { ErrorList = errorList };
        }

        public int Position { get => this.entry.Position; set => this.entry.Position = value; }

        public int ResponseIndex => this.entry.ResponseIndex;

        public bool IsEmpty => this.entry.IsEmpty;

        public uint LogEntryId => this.entry.LogEntryId;

        public uint Time => this.entry.Time;

        public int Counter => this.entry.Counter;

        public string ErrorTypeText => this.entry.ErrorTypeText;

        public string ErrorSubjectText => this.entry.ErrorSubjectText;

        public string ErrorText => this.entry.ErrorText;

        public string TimeAsString => this.entry.TimeAsString;

        public string ErrorNumberDecimal => this.entry.ErrorNumberDecimal;

        public void Read(byte[] entryData)
        {
            this.entry.Read(entryData);
        }

        public bool ContainsSameData(LogBookEntry8400BL other) => this.entry.ContainsSameData(other.entry);

        public int CompareTo(LogBookEntry8400BL other) => this.entry.CompareTo(other.entry);
    }
}
