/*
 * One monitoring update: a ReadParameterResult (parameter, value and status) extended with the
 * monitored parameter's handle and a time stamp. The main constructor copies status, parameter and
 * value from an existing read result. The error and parameterless forms leave the handle at 0 and
 * TimeStamp at DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class MonitoringParameterResult : ReadParameterResult
    {
        [DataMember]
        public uint HandleMonitoringParameter { get; set; }

        [DataMember]
        public DateTime TimeStamp { get; set; }

        public MonitoringParameterResult(uint handleMonitoringParameter, ReadParameterResult readParameterResult, DateTime timeStamp)
            : base(readParameterResult)
        {
            HandleMonitoringParameter = handleMonitoringParameter;
            TimeStamp = timeStamp;
        }

        public MonitoringParameterResult(Error errorResult)
            : base (errorResult)
        {
        }

        public MonitoringParameterResult()
            : base()
        {
        }
    }
}
