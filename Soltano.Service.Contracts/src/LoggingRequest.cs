/*
 * Two request messages that, unlike most request types, carry no client handle: one selects a
 * monitoring group by HandleGroup, and the other carries free log text in Txt.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class ListParametersInMonitoringGroupRequest
    {
        [DataMember]
        public uint HandleGroup { get; set; }
    }

    [DataContract]
    [Serializable]
    public class ClientLogRequest
    {
        [DataMember]
        public string Txt { get; set; }
    }
}
