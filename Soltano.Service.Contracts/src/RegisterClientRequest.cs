/*
 * Request messages for the service operations, each a plain data contract with public setters and
 * no validation. Every type except RegisterClientRequest carries HandleClient. The other uint
 * handles select a channel, connection, monitoring group or monitored parameter, and Parameter
 * values carry their own connection handle.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    /// <summary>
    /// The only request here without a client handle; TimeoutLifetime is a uint whose unit this
    /// type does not fix.
    /// </summary>
    [DataContract]
    [Serializable]
    public class RegisterClientRequest
    {
        [DataMember]
        public String ClientId { get; set; }

        [DataMember]
        public uint TimeoutLifetime { get; set; }
    }

    /// <summary>
    /// The unregister and lifetime requests share this shape and differ only by type.
    /// </summary>
    [DataContract]
    [Serializable]
    public class UnregisterClientRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }
    }

    [DataContract]
    [Serializable]
    public class ClientLifetimeRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }
    }

    [DataContract]
    [Serializable]
    public class GetAvailableDriversRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }
    }

    /// <summary>
    /// IdDriver is free text; nothing in this type checks it against a known driver.
    /// </summary>
    [DataContract]
    [Serializable]
    public class OpenChannelRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public String IdDriver { get; set; }
    }

    [DataContract]
    [Serializable]
    public class CloseChannelRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleChannel { get; set; }
    }

    /// <summary>
    /// ConfigData is an unparsed string whose format is left to the receiver.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ScanRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleChannel { get; set; }

        [DataMember]
        public string ConfigData { get; set; }
    }

    /// <summary>
    /// IdConnection is a string, the same element type as ScanResult.AvailableConnections.
    /// </summary>
    [DataContract]
    [Serializable]
    public class OpenConnectionRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleChannel { get; set; }

        [DataMember]
        public String IdConnection { get; set; }
    }

    [DataContract]
    [Serializable]
    public class CloseConnectionRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleConnection { get; set; }
    }

    /// <summary>
    /// There is no separate connection handle because the Parameter holds HandleConnection, which
    /// names the connection to read from.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ReadParameterRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public Parameter Parameter { get; set; }
    }

    /// <summary>
    /// Each Parameter names its own connection, so one request may span several connections; this
    /// type allows the sequence to be null or empty.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ReadParametersRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public System.Collections.Generic.IEnumerable<Parameter> Parameters { get; set; }
    }

    /// <summary>
    /// Carries only the client handle, unlike ReadParametersRequest, so no parameters are named.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ReadParametersOverrunDataRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }
    }

    /// <summary>
    /// Value is typed object, so under data contract serialization its runtime type must be one the
    /// serializer knows, such as a primitive.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WriteParameterRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public Parameter Parameter { get; set; }

        [DataMember]
        public object Value { get; set; }
    }

    /// <summary>
    /// Keyed by Parameter, whose Equals also compares HandleConnection, so the same index on two
    /// connections gives two distinct entries.
    /// </summary>
    [DataContract]
    [Serializable]
    public class WriteParametersRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public System.Collections.Generic.IDictionary<Parameter, object> ParameterValues { get; set; }
    }

    /// <summary>
    /// RefreshTime is the same kind of uint carried by MonitoringGroupRefreshTimeResult and
    /// SetMonitoringGroupRefreshTimeRequest; this type does not fix its unit.
    /// </summary>
    [DataContract]
    [Serializable]
    public class CreateMonitoringGroupRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint RefreshTime { get; set; }
    }

    [DataContract]
    [Serializable]
    public class CloseMonitoringGroupRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }
    }

    /// <summary>
    /// Adds by Parameter value, while the removal requests address a monitored parameter by its
    /// uint handle.
    /// </summary>
    [DataContract]
    [Serializable]
    public class AddMonitoringParameterRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }

        [DataMember]
        public Parameter MonitoringParameter { get; set; }
    }

    [DataContract]
    [Serializable]
    public class AddMonitoringParametersRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }

        [DataMember]
        public System.Collections.Generic.IEnumerable<Parameter> MonitoringParameters { get; set; }
    }

    [DataContract]
    [Serializable]
    public class RemoveMonitoringParameterRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }

        [DataMember]
        public uint HandleMonitoringParameter { get; set; }
    }

    /// <summary>
    /// RemoveMonitoringParameterResult carries a Handle, so per-item results can be matched to
    /// these handles instead of by position.
    /// </summary>
    [DataContract]
    [Serializable]
    public class RemoveMonitoringParametersRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }

        [DataMember]
        public System.Collections.Generic.IEnumerable<uint> HandleMonitoringParameters { get; set; }
    }

    /// <summary>
    /// The updates request and the overrun-data request have the same fields and differ only by
    /// type.
    /// </summary>
    [DataContract]
    [Serializable]
    public class GetMonitoringUpdatesRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }
    }

    [DataContract]
    [Serializable]
    public class GetMonitoringUpdatesOverrunDataRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }
    }

    [DataContract]
    [Serializable]
    public class GetMonitoringGroupStateRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }
    }

    /// <summary>
    /// IsActive mirrors MonitoringGroupStateResult.IsActive.
    /// </summary>
    [DataContract]
    [Serializable]
    public class SetMonitoringGroupStateRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }

        [DataMember]
        public bool IsActive { get; set; }
    }

    [DataContract]
    [Serializable]
    public class GetMonitoringGroupRefreshTimeRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }
    }

    [DataContract]
    [Serializable]
    public class SetMonitoringGroupRefreshTimeRequest
    {
        [DataMember]
        public uint HandleClient { get; set; }

        [DataMember]
        public uint HandleGroup { get; set; }

        [DataMember]
        public uint RefreshTime { get; set; }
    }
}
