/*
 * Result of scanning a channel: the connection identifiers found, as strings, plus the usual
 * status. FromDriverResult maps the driver's scan result into it.
 */
using Soltano.Driver.Contracts;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class ScanResult : ServerResult
    {
        [DataMember]
        public IEnumerable<string> AvailableConnections { get; private set; }

        public ScanResult(IEnumerable<string> availableConnections)
            : base()
        {
            this.AvailableConnections = availableConnections;
        }

        public ScanResult(Error error)
            : base(error)
        {
        }

        public ScanResult(ServerResult res)
            : base(res)
        {
        }

        /// <summary>
        /// The driver type is written fully qualified because an unqualified ScanResult here
        /// resolves to this class: types of the enclosing namespace take precedence over using
        /// directives.
        /// </summary>
        public static ScanResult FromDriverResult(Driver.Contracts.ScanResult driverResult)
        {
            if (driverResult.Success)
            {
                return new ScanResult(driverResult.Connections);
            }
            else
            {
                return new ScanResult(new Error(driverResult));
            }
        }
    }
}
