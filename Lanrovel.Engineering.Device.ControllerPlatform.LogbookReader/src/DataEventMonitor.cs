namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The event details of an data event monitor event.
    /// </summary>
    public class DataEventMonitor
    {

        /// <summary>
        /// Gets or sets the event location.
        /// </summary>
        public byte EventLocation { get; set; }

        /// <summary>
        /// Gets or sets the type of the event.
        /// </summary>
        public byte EventType { get; set; }

        /// <summary>
        /// Gets or sets the event number low word.
        /// </summary>
        public ushort EventNumberLowWord { get; set; }

        /// <summary>
        /// Gets or sets the event number high word.
        /// </summary>
        public ushort EventNumberHighWord { get; set; }

        /// <summary>
        /// Gets the event number.
        /// </summary>
        public uint EventNumber
        {
            // The high word fills bits 16 to 31 and the low word bits 0 to 15, so high 0x0001 and
            // low 0x0002 give 0x00010002 (65538).
            get { return ((uint)this.EventNumberHighWord << 16) | this.EventNumberLowWord; }
        }

        /// <summary>
        /// Gets or sets the time stamp low word in nano seconds.
        /// </summary>
        public uint TimeStampLowWord { get; set; }

        /// <summary>
        /// Gets or sets the time stamp high word in seconds.
        /// </summary>
        public uint TimeStampHighWord { get; set; }

        /// <summary>
        /// The the date of the log entry.
        /// </summary>
        public DateTime EventTime
        {
            get
            {
                // Seconds count from the Unix epoch; the DateTime has Kind Unspecified, so no time
                // zone conversion is applied.
                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                time = time + TimeSpan.FromSeconds(this.TimeStampHighWord);
                // Integer division turns nanoseconds into whole milliseconds before they are
                // added, so 1,234,567,890 ns adds 1234 ms and the sub-millisecond part is dropped.
                time = time.AddMilliseconds(this.TimeStampLowWord / 1000000);
                return time;
            }
        }

        /// <summary>
        /// Gets or sets the severity.
        /// </summary>
        public byte EventStatus { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        public IEnumerable<Parameter> Parameters { get; set; }

        /// <summary>
        /// Gets or sets the checksum.
        /// </summary>
        public uint Checksum { get; set; }
    }
}
