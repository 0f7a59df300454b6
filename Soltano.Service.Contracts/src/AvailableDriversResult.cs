/*
 * Result listing driver identifiers as strings. On failure the error constructor leaves
 * AvailableDrivers null, and Success follows the error code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class AvailableDriversResult : ServerResult
    {
        [DataMember]
        public IEnumerable<String> AvailableDrivers { get; private set; }

        /// <summary>
        /// Success with an empty error; the list is stored as given, which may be empty.
        /// </summary>
        public AvailableDriversResult(IEnumerable<String> availableDrivers)
            : base()
        {
            this.AvailableDrivers = availableDrivers;
        }

        public AvailableDriversResult(Error error)
            : base(error)
        {
        }
    }
}
