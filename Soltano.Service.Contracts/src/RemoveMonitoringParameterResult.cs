/*
 * Per-item result of removing a monitored parameter, keyed by its uint Handle so that batch
 * results can be matched to the requested handles.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class RemoveMonitoringParameterResult : ServerResult
    {
        [DataMember]
        public uint Handle { get; set; }

        /// <summary>
        /// Copies the status from res and keeps the given handle.
        /// </summary>
        public RemoveMonitoringParameterResult(uint handle, ServerResult res)
            : base(res)
        {
            this.Handle = handle;
        }

        public RemoveMonitoringParameterResult(Error error)
            : base(error)
        {
        }

        public RemoveMonitoringParameterResult(uint handle, Error error)
            : base(error)
        {
            this.Handle = handle;
        }

        /// <summary>
        /// Starts in the failed state: 0xDDEFFFFF &amp; 0xDDE10000 = 0xDDE10000, so InvalidErrCode
        /// counts as an error. A later SetError(Error.Empty()) marks the removal as successful.
        /// </summary>
        public RemoveMonitoringParameterResult(uint handle)
            : base(new Error(SoltanoErrSrv.InvalidErrCode))
        {
            this.Handle = handle;
        }

        /// <summary>
        /// Success and Failed follow the new error as on construction: empty and info codes succeed.
        /// </summary>
        public void SetError(Error err)
        {
            this.Error = err;
            this.Success = err.IsEmpty() || err.IsInfo();
            this.Failed = !this.Success;
        }
    }
}
