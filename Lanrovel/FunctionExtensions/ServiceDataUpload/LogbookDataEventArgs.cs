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
    }
}
