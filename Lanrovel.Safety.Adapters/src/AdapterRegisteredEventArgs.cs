/*
 * Event data holding the adapter passed to its constructor, readable afterwards but settable only
 * from inside the class.
 */
using System;

namespace Lanrovel.Safety.Adapters
{
    public class AdapterRegisteredEventArgs : EventArgs
    {
        public AdapterRegisteredEventArgs(ISafetyAdapter registeredAdapter)
        {
            this.RegisteredAdapter = registeredAdapter;
        }

        public ISafetyAdapter RegisteredAdapter { get; private set; }
    }
}
