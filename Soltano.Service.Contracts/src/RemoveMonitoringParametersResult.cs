/*
 * Batch result for removing several monitored parameters: a sequence of per-handle
 * RemoveMonitoringParameterResult items plus the status of the call as a whole.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class RemoveMonitoringParametersResult : ServerResult
    {
        /// <summary>
        /// Private setter: set in the constructors and by the serializer.
        /// </summary>
        [DataMember]
        public IEnumerable<RemoveMonitoringParameterResult> RemoveResults { get; private set; }

        /// <summary>
        /// Success with an empty error, whatever the items report, so each item's own Success has
        /// to be checked.
        /// </summary>
        public RemoveMonitoringParametersResult(IEnumerable<RemoveMonitoringParameterResult> removeResults)
            : base()
        {
            this.RemoveResults = removeResults;
        }

        /// <summary>
        /// An info code such as InfoAnyParameterError, described as a parameter-specific error in a
        /// summarized access, keeps the batch's Success true.
        /// </summary>
        public RemoveMonitoringParametersResult(IEnumerable<RemoveMonitoringParameterResult> removeResults, Error error)
            : base(error)
        {
            this.RemoveResults = removeResults;
        }

        public RemoveMonitoringParametersResult(Error error)
            : base(error)
        {
            this.RemoveResults = null;
        }

        /// <summary>
        /// Copies only the status of another result, and RemoveResults stays null.
        /// </summary>
        public RemoveMonitoringParametersResult(ServerResult res)
            : base(res)
        {
            this.RemoveResults = null;
        }
    }
}
