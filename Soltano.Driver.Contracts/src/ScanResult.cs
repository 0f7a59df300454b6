/*
 * Returns the connection strings a scan found, or a DriverResult error status.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Contracts
{
    public class ScanResult : DriverResult
    {
        public Collection<string> Connections { get; }

        public ScanResult(Collection<string> connections)
        {
            Connections = connections;
        }

        /// <summary>
        /// Collection&lt;string&gt; wraps the given list rather than copying it, so later changes
        /// to that list show in Connections.
        /// </summary>
        public ScanResult(IList<string> connections)
        {
            Connections = new Collection<string>(connections);
        }

        /// <summary>
        /// This and the other error constructors leave Connections null.
        /// </summary>
        public ScanResult(uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo) : base(errorCode, errorClass, errorInfo)
        {
        }

        public ScanResult(uint errorCode, LanrovelExtErrorClass errorClass) : base(errorCode, errorClass)
        {
        }

        public ScanResult(uint errorCode) : base(errorCode)
        {
        }

        public ScanResult(DriverError err) : base(err)
        {
        }

        public ScanResult(DriverResult res) : base(res)
        {
        }
    }
}
