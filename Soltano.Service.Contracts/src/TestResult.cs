/*
 * A ServerResult that also carries a sequence of MonitoringParameterResult entries, built from an
 * existing ServerResult passed to the base constructor. The one-argument constructor fills
 * SingleResults with one entry of zeros and DateTime.MinValue, so the sequence is never null or
 * empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [System.SerializableAttribute()]
    public class TestResult:ServerResult
    {
        /// <summary>
        /// IsRequired = false lets deserialization accept a message without this member.
        /// </summary>
        [DataMember(IsRequired = false)]
        public IEnumerable<MonitoringParameterResult> SingleResults { get; private set; }

        public TestResult(ServerResult result, IEnumerable<MonitoringParameterResult> results)
            :base(result)
        {
            SingleResults = results;
        }

        public TestResult(ServerResult result)
            : base(result)
        {
            var results = new List<MonitoringParameterResult>()
            {
                new MonitoringParameterResult(0, new ReadParameterResult(new Parameter(0, 0, 0, 0), 0), System.DateTime.MinValue)
            };
            SingleResults = results;
        }
    }
}
