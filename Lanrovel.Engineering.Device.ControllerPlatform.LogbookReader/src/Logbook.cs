namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    using System.Collections.Generic;

    /// <summary>
    /// The logbook.
    /// </summary>
    public class Logbook
    {
        /// <summary>
        /// Items keep the order in which they were read from the file.
        /// </summary>
        private readonly List<LogbookItem> items = new List<LogbookItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Logbook"/> class.
        /// </summary>
        /// <param name="logbookFileVersion">The log file version.</param>
        public Logbook(uint logbookFileVersion)
        {
            // The file version decides later whether event counters exist and which checksum
            // layout applies.
            this.LogbookFileVersion = logbookFileVersion;
        }

        /// <summary>
        /// Gets the log file version.
        /// </summary>
        public uint LogbookFileVersion { get; }

        /// <summary>
        /// Gets the items.
        /// </summary>
        public IEnumerable<LogbookItem> Items
        {
            get { return this.items; }
        }

        /// <summary>
        /// Gets or sets the checksum.
        /// </summary>
        public uint Checksum { get; set; }

        /// <summary>
        /// Adds the item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void AddItem(LogbookItem item)
        {
            this.items.Add(item);
        }
    }
}
