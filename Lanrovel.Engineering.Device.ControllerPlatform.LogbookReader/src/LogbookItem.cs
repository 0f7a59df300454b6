namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A logbook entry.
    /// </summary>
    public class LogbookItem
    {
        /// <summary>
        /// Parameters keep file order, because placeholders in the event text are filled in that
        /// same order.
        /// </summary>
        private readonly List<Parameter> parameterList = new List<Parameter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LogbookItem"/> class.
        /// </summary>
        /// <param name="logbook">The logbook.</param>
        public LogbookItem(Logbook logbook)
        {
            // The owning logbook is kept so that formatting can check the file version.
            this.Logbook = logbook;
        }

        /// <summary>
        /// Gets the logbook instance.
        /// </summary>
        public Logbook Logbook { get; private set; }

        /// <summary>
        /// Gets the lengt of the item.
        /// </summary>
        public ushort Length { get; set; }

        /// <summary>
        /// Gets the entry version.
        /// </summary>
        public byte EntryVersion { get; set; }

        /// <summary>
        /// Gets the entry number.
        /// </summary>
        public uint EntryNumber { get; set; }

        /// <summary>
        /// Gets the text list identifier.
        /// </summary>
        public ushort TextListId { get; set; }

        /// <summary>
        /// Gets the instance type identifier.
        /// </summary>
        public ushort InstanceTypeId { get; set; }

        /// <summary>
        /// Gets the event identifier.
        /// </summary>
        public ushort EventId { get; set; }
        
        /// <summary>
        /// Gets the event counter.
        /// </summary>
        public ushort EventCounter { get; set; }
        
        /// <summary>
        /// Gets the layer.
        /// </summary>
        public ushort Layer { get; set; }

        /// <summary>
        /// Gets the severity.
        /// </summary>
        public byte Severity { get; set; }

        /// <summary>
        /// Gets the time stamp low word in nano seconds.
        /// </summary>
        public uint TimeStampLowWord { get; set; }

        /// <summary>
        /// Gets the time stamp high word in seconds.
        /// </summary>
        public uint TimeStampHighWord { get; set; }

        /// <summary>
        /// Gets the checksum for the log entry.
        /// </summary>
        public uint Checksum { get; set; }

        /// <summary>
        /// Gets the date of the log entry.
        /// </summary>
        public DateTime EventTime
        {
            get
            {
                // Same conversion as for data event monitor records: seconds since the Unix epoch
                // plus nanoseconds cut down to whole milliseconds.
                DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                time = time + TimeSpan.FromSeconds(this.TimeStampHighWord);
                time = time.AddMilliseconds(this.TimeStampLowWord / 1000000);
                return time;
            }
        }

        /// <summary>
        /// Adds the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void AddParameter(Parameter parameter)
        {
            this.parameterList.Add(parameter);
        }

        /// <summary>
        /// Adds the parameter range.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void AddParameterRange(IEnumerable<Parameter> parameters)
        {
            this.parameterList.AddRange(parameters);
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        public IList<Parameter> Parameters
        {
            get { return this.parameterList; }
        }
    }
}
