// The client side of the Soltano service's contract, as a service reference generates it from the
// service: the operations the adapter calls and their request and result data contracts, in the
// service's data contract namespace.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanrovel.Adapters.Communication.SOLTANO.ServiceReference
{
    /// <summary>
    /// Every data contract below uses this namespace. DataContractSerializer matches members by
    /// name and namespace, so it must equal the service's contract namespace or fields arrive as
    /// defaults.
    /// </summary>
    internal static class Contract
    {
        public const string Namespace = "http://schemas.datacontract.org/2004/07/Soltano.Service.Contracts";
    }

    /// <summary>
    /// The service contract keeps the WCF default namespace. This namespace and the operation names
    /// make up the SOAP actions, so renaming either breaks calls to the service.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface ISoltanoService
    {
        /// <summary>
        /// Operations that open or create something return a HandleResult whose Handle is the kind
        /// of value later requests carry in their handle fields. Operations that close or remove
        /// return a plain ServerResult, and the plural variants return one result per item. Every
        /// reply derives from ServerResult and so carries Success and Error.
        /// </summary>
        [OperationContract] HandleResult RegisterClient(RegisterClientRequest request);
        [OperationContract] ServerResult UnregisterClient(UnregisterClientRequest request);
        [OperationContract] ServerResult ClientLifetime(ClientLifetimeRequest request);
        [OperationContract] AvailableDriversResult GetAvailableDrivers(GetAvailableDriversRequest request);
        /// <summary>
        /// OpenChannel takes a driver identifier and answers with a HandleResult; CloseChannel
        /// later takes the channel back by HandleChannel.
        /// </summary>
        [OperationContract] HandleResult OpenChannel(OpenChannelRequest request);
        [OperationContract] ServerResult CloseChannel(CloseChannelRequest request);
        /// <summary>
        /// Scan and ScanExtended take the same ScanRequest; the first answers with connection
        /// strings, the extended one with dictionary entries.
        /// </summary>
        [OperationContract] ScanResult Scan(ScanRequest request);
        [OperationContract] ScanResultExtended ScanExtended(ScanRequest request);
        [OperationContract] ServerResult ConfigureDevice(ConfigureDeviceRequest request);
        [OperationContract] HandleResult OpenConnection(OpenConnectionRequest request);
        [OperationContract] OpenConnectionsResult OpenConnections(OpenConnectionsRequest request);
        [OperationContract] ServerResult CloseConnection(CloseConnectionRequest request);
        /// <summary>
        /// The request type is CloseConnectionRequests, plural, unlike the other batch request
        /// names.
        /// </summary>
        [OperationContract] CloseConnectionsResult CloseConnections(CloseConnectionRequests request);
        [OperationContract] ReadParameterResult ReadParameter(ReadParameterRequest request);
        [OperationContract] ReadParametersResult ReadParameters(ReadParametersRequest request);
        /// <summary>
        /// Takes only the client handle and answers in the same ReadParametersResult shape as
        /// ReadParameters.
        /// </summary>
        [OperationContract] ReadParametersResult ReadParametersOverrunData(ReadParametersOverrunDataRequest request);
        [OperationContract] WriteParameterResult WriteParameter(WriteParameterRequest request);
        [OperationContract] WriteParametersResult WriteParameters(WriteParametersRequest request);
        /// <summary>
        /// A monitoring group is created with a refresh time. Parameters are then added to it by
        /// group handle, updates are fetched per group, and SetMonitoringGroupState switches the
        /// group with IsActive.
        /// </summary>
        [OperationContract] HandleResult CreateMonitoringGroup(CreateMonitoringGroupRequest request);
        [OperationContract] ServerResult CloseMonitoringGroup(CloseMonitoringGroupRequest request);
        [OperationContract] HandleResult AddMonitoringParameter(AddMonitoringParameterRequest request);
        [OperationContract] AddMonitoringParametersResult AddMonitoringParameters(AddMonitoringParametersRequest request);
        [OperationContract] ServerResult RemoveMonitoringParameter(RemoveMonitoringParameterRequest request);
        [OperationContract] RemoveMonitoringParametersResult RemoveMonitoringParameters(RemoveMonitoringParametersRequest request);
        [OperationContract] MonitoringResultWithOverrun GetMonitoringUpdatesWithOverrun(GetMonitoringUpdatesRequest request);
        /// <summary>
        /// Unlike GetMonitoringUpdatesWithOverrun, the request also carries PreRxItemsCnt.
        /// </summary>
        [OperationContract] MonitoringResultWithOverrun GetMonitoringUpdatesOverrunDataWithOverrun(GetMonitoringUpdatesOverrunDataRequestWithPreRxItemsCnt request);
        [OperationContract] ServerResult SetMonitoringGroupState(SetMonitoringGroupStateRequest request);
    }

    /// <summary>
    /// The operations of this contract return void but are not marked IsOneWay, so each call still
    /// waits for the service's reply.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface ISoltanoServiceDebug
    {
        [OperationContract] void ClientLog(ClientLogRequest request);
        [OperationContract] void SetClientInfo(SetClientInfoRequest request);
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class AddMonitoringParameterResult : HandleResult
    {
        /// <summary>
        /// Derives from HandleResult, so each per-parameter result has Success, Error and Handle
        /// besides the Parameter it refers to.
        /// </summary>
        [DataMember] public Parameter Parameter { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class AddMonitoringParametersResult : ServerResult
    {
        /// <summary>
        /// Holds one result per added parameter, each with its own Success and Error beside the
        /// outer ones.
        /// </summary>
        [DataMember] public AddMonitoringParameterResult[] AddResults { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class AvailableDriversResult : ServerResult
    {
        /// <summary>
        /// Each driver comes back as a string, the same type OpenChannelRequest takes as IdDriver.
        /// </summary>
        [DataMember] public string[] AvailableDrivers { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class Error
    {
        /// <summary>
        /// An error is two unsigned numbers, a class and a code, with no message member in this
        /// declaration.
        /// </summary>
        [DataMember] public uint ErrorClass { get; set; }
        [DataMember] public uint ErrorCode { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class HandleResult : ServerResult
    {
        /// <summary>
        /// Handles are unsigned 32-bit values throughout the contract.
        /// </summary>
        [DataMember] public uint Handle { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ClientLogRequest
    {
        /// <summary>
        /// Free text sent through ClientLog.
        /// </summary>
        [DataMember] public string Txt { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class MonitoringParameterResult : ReadParameterResult
    {
        [DataMember] public uint HandleMonitoringParameter { get; set; }
        /// <summary>
        /// DataContractSerializer writes a DateTime with its kind: UTC as Z and local time with an
        /// offset.
        /// </summary>
        [DataMember] public DateTime TimeStamp { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class MonitoringResult : ServerResult
    {
        /// <summary>
        /// Inherits Success and Error; each entry adds its own monitoring-parameter handle and time
        /// stamp to a read result.
        /// </summary>
        [DataMember] public MonitoringParameterResult[] MonitoringResults { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class Parameter
    {
        /// <summary>
        /// Addresses a parameter by connection handle, index and subindex, with DataType beside
        /// them. The ushort Index holds 0 to 65535 and the byte SubIndex 0 to 255, so larger
        /// numbers cannot be put in a Parameter.
        /// </summary>
        [DataMember] public uint HandleConnection { get; set; }
        [DataMember] public ushort Index { get; set; }
        [DataMember] public byte SubIndex { get; set; }
        [DataMember] public ushort DataType { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ReadParameterResult : ServerResult
    {
        [DataMember] public Parameter Parameter { get; set; }
        /// <summary>
        /// Typed as object, so the serializer writes the runtime type with the value; primitive
        /// types pass, while other types must be known to the serializer on both sides.
        /// </summary>
        [DataMember] public object Value { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ReadParametersResult : ServerResult
    {
        /// <summary>
        /// Holds one result per requested parameter, each with its Parameter and Value.
        /// </summary>
        [DataMember] public ReadParameterResult[] ReadResults { get; set; }
        [DataMember] public bool DataOverrun { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class UnregisterClientRequest
    {
        [DataMember] public uint HandleClient { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ClientLifetimeRequest
    {
        [DataMember] public uint HandleClient { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class GetAvailableDriversRequest
    {
        [DataMember] public uint HandleClient { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class OpenChannelRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public string IdDriver { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class CloseChannelRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleChannel { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ScanRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleChannel { get; set; }
        /// <summary>
        /// ConfigData here is a single string, while ConfigureDeviceRequest carries a
        /// string-to-object dictionary under the same name.
        /// </summary>
        [DataMember] public string ConfigData { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class OpenConnectionRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        /// <summary>
        /// A connection is opened within a channel and named by the IdConnection string.
        /// </summary>
        [DataMember] public uint HandleChannel { get; set; }
        [DataMember] public string IdConnection { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ReadParameterRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public Parameter Parameter { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ReadParametersRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public Parameter[] Parameters { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ReadParametersOverrunDataRequest
    {
        [DataMember] public uint HandleClient { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class WriteParameterRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public Parameter Parameter { get; set; }
        [DataMember] public object Value { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class WriteParametersRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        /// <summary>
        /// DataContractSerializer writes a dictionary as a list of key/value pairs, so each
        /// Parameter key is serialized in full beside its value.
        /// </summary>
        [DataMember] public Dictionary<Parameter, object> ParameterValues { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class CreateMonitoringGroupRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint RefreshTime { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class CloseMonitoringGroupRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        /// <summary>
        /// Closing a group needs both the client handle and the group handle, like every group
        /// request.
        /// </summary>
        [DataMember] public uint HandleGroup { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class AddMonitoringParameterRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleGroup { get; set; }
        /// <summary>
        /// The single and plural add requests differ in MonitoringParameter versus the
        /// MonitoringParameters array, both under one group.
        /// </summary>
        [DataMember] public Parameter MonitoringParameter { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class AddMonitoringParametersRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleGroup { get; set; }
        [DataMember] public Parameter[] MonitoringParameters { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class RemoveMonitoringParameterRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleGroup { get; set; }
        [DataMember] public uint HandleMonitoringParameter { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class RemoveMonitoringParametersRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleGroup { get; set; }
        /// <summary>
        /// Removes several parameters of one group by their monitoring handles in a single call.
        /// </summary>
        [DataMember] public uint[] HandleMonitoringParameters { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class GetMonitoringUpdatesRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleGroup { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class SetMonitoringGroupStateRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleGroup { get; set; }
        /// <summary>
        /// IsActive sets the group's state as one boolean.
        /// </summary>
        [DataMember] public bool IsActive { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class RemoveMonitoringParameterResult : ServerResult
    {
        /// <summary>
        /// Declares its own Handle rather than deriving from HandleResult, so code that tests for
        /// HandleResult does not match it.
        /// </summary>
        [DataMember] public uint Handle { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class RemoveMonitoringParametersResult : ServerResult
    {
        [DataMember] public RemoveMonitoringParameterResult[] RemoveResults { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ScanResult : ServerResult
    {
        /// <summary>
        /// Connections come back as strings, the same type OpenConnectionRequest takes as
        /// IdConnection.
        /// </summary>
        [DataMember] public string[] AvailableConnections { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ServerResult
    {
        /// <summary>
        /// The base of every result type here: Success and Error travel on every reply, and derived
        /// results add their data beside them.
        /// </summary>
        [DataMember] public bool Success { get; set; }
        [DataMember] public Error Error { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class WriteParameterResult : ServerResult
    {
        [DataMember] public Parameter Parameter { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class WriteParametersResult : ServerResult
    {
        /// <summary>
        /// Holds one result per written parameter, each carrying the Parameter it refers to.
        /// </summary>
        [DataMember] public WriteParameterResult[] WriteResults { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ScanResultEntry
    {
        /// <summary>
        /// Each extended scan entry is a free-form bag of named values of any serializable type.
        /// </summary>
        [DataMember] public Dictionary<string, object> Items { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ScanResultExtended : ServerResult
    {
        [DataMember] public ScanResultEntry[] Entries { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class ConfigureDeviceRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleChannel { get; set; }
        [DataMember] public Dictionary<string, object> ConfigData { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class OpenConnectionsRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        /// <summary>
        /// Each inner request carries its own HandleClient and HandleChannel beside the outer
        /// HandleClient.
        /// </summary>
        [DataMember] public OpenConnectionRequest[] ConnRequests { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class OpenConnectionResult : HandleResult
    {
        /// <summary>
        /// Carries the request it answers, so a caller can pair results with requests without
        /// relying on their order.
        /// </summary>
        [DataMember] public OpenConnectionRequest Request { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class OpenConnectionsResult : ServerResult
    {
        [DataMember] public OpenConnectionResult[] SingleConnectionResults { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class CloseConnectionRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleConnection { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class CloseConnectionRequests
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint[] HandleConnections { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class CloseConnectionResult : ServerResult
    {
        /// <summary>
        /// Carries the CloseConnectionRequest it answers, while the batch request sends only bare
        /// handles.
        /// </summary>
        [DataMember] public CloseConnectionRequest Request { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class CloseConnectionsResult : ServerResult
    {
        [DataMember] public CloseConnectionResult[] SingleConnectionResults { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class MonitoringResultWithOverrun : MonitoringResult
    {
        /// <summary>
        /// Adds the overrun flag to a monitoring result; both GetMonitoringUpdates operations
        /// return this type.
        /// </summary>
        [DataMember] public bool DataOverrun { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class GetMonitoringUpdatesOverrunDataRequestWithPreRxItemsCnt
    {
        [DataMember] public uint HandleClient { get; set; }
        [DataMember] public uint HandleGroup { get; set; }
        /// <summary>
        /// A signed count, unlike the unsigned handles beside it.
        /// </summary>
        [DataMember] public int PreRxItemsCnt { get; set; }
    }

    [DataContract(Namespace = Contract.Namespace)]
    public partial class SetClientInfoRequest
    {
        [DataMember] public uint HandleClient { get; set; }
        /// <summary>
        /// Free text sent through the debug contract's SetClientInfo.
        /// </summary>
        [DataMember] public string Info { get; set; }
    }
}
