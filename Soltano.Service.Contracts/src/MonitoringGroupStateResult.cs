/*
 * Result telling whether a monitoring group is active. The error and status-copy constructors
 * leave IsActive false, which cannot be told apart from an inactive group without checking
 * Success.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class MonitoringGroupStateResult : ServerResult
    {
        [DataMember]
        public bool IsActive { get; set; }

        public MonitoringGroupStateResult(bool isActive)
            : base()
        {
            this.IsActive = isActive;
        }

        public MonitoringGroupStateResult(Error error)
            : base(error)
        {
        }

        public MonitoringGroupStateResult(ServerResult res)
            : base(res)
        {
        }
    }
}
