/*
 * Result carrying a monitoring group's refresh time as a uint. The error and status-copy
 * constructors leave RefreshTime at 0, so read it only when Success is true.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class MonitoringGroupRefreshTimeResult : ServerResult
    {
        [DataMember]
        public uint RefreshTime { get; set; }

        public MonitoringGroupRefreshTimeResult(uint refreshTime)
            : base()
        {
            this.RefreshTime = refreshTime;
        }

        public MonitoringGroupRefreshTimeResult(Error error)
            : base(error)
        {
        }

        public MonitoringGroupRefreshTimeResult(ServerResult res)
            : base(res)
        {
        }
    }
}
