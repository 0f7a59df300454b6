/*
 * Batch result of reading several parameters: one ReadParameterResult per item, a DataOverrun flag
 * and the overall status.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class ReadParametersResult : ServerResult
    {
        [DataMember]
        public IEnumerable<ReadParameterResult> ReadResults { get; set; }

        /// <summary>
        /// Stays false unless a constructor taking dataOverrun sets it or it is set later through
        /// the public setter.
        /// </summary>
        [DataMember]
        public bool DataOverrun { get; set; }

        public ReadParametersResult(IEnumerable<ReadParameterResult> readResults)
            : base()
        {
            ReadResults = readResults;
        }

        public ReadParametersResult(IEnumerable<ReadParameterResult> readResults, bool dataOverrun)
            : base()
        {
            ReadResults = readResults;
            DataOverrun = dataOverrun;
        }

        /// <summary>
        /// Forms that take an error derive Success from its code; forms without one always succeed,
        /// whatever the items report.
        /// </summary>
        public ReadParametersResult(IEnumerable<ReadParameterResult> readResults, Error error)
            : base(error)
        {
            ReadResults = readResults;
        }

        public ReadParametersResult(IEnumerable<ReadParameterResult> readResults, bool dataOverrun, Error error)
            : base(error)
        {
            ReadResults = readResults;
            DataOverrun = dataOverrun;
        }

        public ReadParametersResult(Error error)
            : base(error)
        {
            this.ReadResults = null;
        }

        /// <summary>
        /// Parameterless form: success, an empty error and no results.
        /// </summary>
        public ReadParametersResult()
        {
            this.ReadResults = null;
        }
    }
}
