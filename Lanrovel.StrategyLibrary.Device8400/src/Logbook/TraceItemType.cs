namespace Lanrovel.StrategyLibrary.Device8400.Logbook
{
    /// <summary>
    /// Represents a single trace type with its data type and count.
    /// </summary>
    public class TraceItemType
    {
        /// <summary>
        /// Type, count and code are set once in the constructor and never changed afterwards.
        /// </summary>
        private string type;
        private int count;
        private int code;

        /// <summary>
        /// Only code in the same assembly can create trace item types; outside code reads them
        /// through the properties.
        /// </summary>
        internal TraceItemType(string type, int count, int code)
        {
            this.type = type;
            this.count = count;
            this.code = code;
        }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public string DataType
        {
            get { return type; }
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// Gets the code.
        /// </summary>
        public int Code
        {
            get { return code; }
        }
    }
}
