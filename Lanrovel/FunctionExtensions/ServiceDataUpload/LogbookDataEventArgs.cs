using System;
using Lanrovel.Engineering;

namespace Lanrovel.FunctionExtensions.ServiceDataUpload
{
    /// <summary>
    /// The logbook entries read so far, or their count.
    /// </summary>
    public class LogbookDataEventArgs : EventArgs
    {
        public ReadOnlyCollection<string> LogbookEntries { get; set; }

        public int Count { get; set; }

        /// <summary>The entries as the device's log reader gives them.</summary>
        public System.Collections.IEnumerable LogEntries { get; set; }

        /// <summary>A message for the user about the reading.</summary>
        public string MessageText { get; set; }

        /// <summary>Gets or sets the device's operating time as the logbook shows it.</summary>
        public string OperationTimeText { get; set; }
    }
}
