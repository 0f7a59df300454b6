/*
 * Result of polling a monitoring group: a sequence of MonitoringParameterResult updates plus the
 * overall status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class MonitoringResult : ServerResult
    {
        /// <summary>
        /// The parameterless constructor leaves MonitoringResults null.
        /// </summary>
        [DataMember]
        public IEnumerable<MonitoringParameterResult> MonitoringResults { get; private set; }

        public MonitoringResult(IEnumerable<MonitoringParameterResult> monitoringResults)
            : base()
        {
            this.MonitoringResults = monitoringResults;
        }

        /// <summary>
        /// Passing an info code such as InfoEmptyResult keeps Success true while still reporting
        /// the code, because ServerResult treats info codes as success.
        /// </summary>
        public MonitoringResult(IEnumerable<MonitoringParameterResult> monitoringResults, Error error)
            : base(error)
        {
            this.MonitoringResults = monitoringResults;
        }

        public MonitoringResult(Error error)
            : base(error)
        {
            this.MonitoringResults = null;
        }

        /// <summary>
        /// Copies only the status of another result, and the update list stays null.
        /// </summary>
        public MonitoringResult(ServerResult res)
            : base(res)
        {
            this.MonitoringResults = null;
        }

        /// <summary>
        /// base() runs implicitly, so this form is a success with an empty error.
        /// </summary>
        public MonitoringResult()
        {
        }
    }
}
