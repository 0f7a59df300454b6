/*
 * Batch result for adding several monitoring parameters. The list holds one
 * AddMonitoringParameterResult per item, each with its own status, while the inherited Success and
 * Error describe the call as a whole.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class AddMonitoringParametersResult : ServerResult
    {
        /// <summary>
        /// Property with a private setter: it is set only in the constructors and by the serializer.
        /// </summary>
        [DataMember]
        public IEnumerable<AddMonitoringParameterResult> AddResults { get; private set; }

        /// <summary>
        /// The batch counts as successful with an empty error even when items in the list failed,
        /// so each item's own Success has to be checked.
        /// </summary>
        public AddMonitoringParametersResult(IEnumerable<AddMonitoringParameterResult> addResults)
            : base()
        {
            this.AddResults = addResults;
        }

        public AddMonitoringParametersResult(IEnumerable<AddMonitoringParameterResult> addResults, Error error)
            : base(error)
        {
            this.AddResults = addResults;
        }

        public AddMonitoringParametersResult(Error error)
            : base(error)
        {
            this.AddResults = null;
        }

        /// <summary>
        /// Copies only the status of another result, and the item list stays null.
        /// </summary>
        public AddMonitoringParametersResult(ServerResult res)
            : base(res)
        {
            this.AddResults = null;
        }
    }
}
