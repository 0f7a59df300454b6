using System;
using Engineering.ComponentModel.FunctionStrategies;

namespace Lanrovel.FunctionExtensions.ServiceDataUpload
{
    /// <summary>
    /// A device's logbook read by its function extension; the entries come back through the events.
    /// </summary>
    public interface ILogbookFunctionExtension : IFunctionStrategy
    {
        void ReadLogbookEntries();

        void Abort();

        event EventHandler<LogbookDataEventArgs> LogbookEntriesReady;

        event EventHandler<LogbookDataEventArgs> LogbookEntriesAdded;

        event EventHandler LogbookAborted;
    }
}
