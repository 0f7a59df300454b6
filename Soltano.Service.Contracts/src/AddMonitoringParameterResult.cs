/*
 * Result of adding one parameter to a monitoring group: the Handle and status come from
 * HandleResult, and the echoed Parameter is carried alongside them. AddMonitoringParametersResult
 * wraps batches of these, and SetHandle or SetError can update an item after it is constructed.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class AddMonitoringParameterResult : HandleResult
    {
        [DataMember]
        public Parameter Parameter { get; set; }

        public AddMonitoringParameterResult(Parameter parameter)
            : base(Error.Empty())
        {
            this.Parameter = parameter;
        }

        public AddMonitoringParameterResult(Parameter parameter, Error error)
            : base(error)
        {
            this.Parameter = parameter;
        }

        public AddMonitoringParameterResult(Error error)
            : base(error)
        {
            this.Parameter = null;
        }

        /// <summary>
        /// Marks the item as added by storing the handle and clearing any earlier error, so calling
        /// it after SetError discards that error.
        /// </summary>
        public void SetHandle(uint handle)
        {
            this.Handle = handle;
            this.Error = Error.Empty();
            this.Success = true;
            this.Failed = false;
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
