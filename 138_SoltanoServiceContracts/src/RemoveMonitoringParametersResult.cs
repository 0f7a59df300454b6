using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    /// <summary>
    /// Batch remove; RemoveResults is null on the error and copy paths.
    /// </summary>
    [DataContract]
    [Serializable]
    public class RemoveMonitoringParametersResult : ServerResult
    {
        /// <summary>
        /// Getter-only: it can be set only in the constructors.
        /// </summary>
        [DataMember]
        public IEnumerable<RemoveMonitoringParameterResult> RemoveResults { get; }

        public RemoveMonitoringParametersResult(IEnumerable<RemoveMonitoringParameterResult> removeResults)
            : base()
        {
            this.RemoveResults = removeResults;
        }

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

        public RemoveMonitoringParametersResult(ServerResult res)
            : base(res)
        {
            this.RemoveResults = null;
        }
    }
}
