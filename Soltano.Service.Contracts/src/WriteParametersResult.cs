using System.Collections.Generic;
using System.Runtime.Serialization;
using Soltano.Driver.Contracts;

namespace Soltano.Service.Contracts
{
    /// <summary>
    /// Contains all parameters used in WriteParameters
    /// and error state.
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    public class WriteParametersResult : ServerResult
    {
        /// <summary>
        /// All parameters used in WriteParameters operation.
        /// </summary>
        [DataMember]
        public IEnumerable<WriteParameterResult> WriteResults { get; private set; }

        /// <summary>
        /// Initializion with parameters and empty Error.
        /// </summary>
        /// <param name="writeResults">Operation results collection</param>
        public WriteParametersResult(IEnumerable<WriteParameterResult> writeResults)
        {
            // The collection is stored as given, not copied, so later changes to it show through.
            WriteResults = writeResults;
        }

        /// <summary>
        /// Iitializion with parameters and specified Error.
        /// </summary>
        /// <param name="writeResults">Operation results collection</param>
        /// <param name="error">Error state.</param>
        public WriteParametersResult(IEnumerable<WriteParameterResult> writeResults, Error error)
            : base(error)
        {
            // The overall error sits alongside per-parameter results, each of which can carry its
            // own error.
            WriteResults = writeResults;
        }

        /// <summary>
        /// Initialization without parameters and with
        /// specified Error.
        /// </summary>
        /// <param name="err">Error state.</param>
        public WriteParametersResult(Error err)
            :base(err)
        {
            // Callers must treat WriteResults as possibly null, not only empty.
            WriteResults = null;
        }

        /// <summary>
        /// Initialization without parameter and with
        /// empty error.
        /// </summary>
        public WriteParametersResult()
        {
        }
    }
}
