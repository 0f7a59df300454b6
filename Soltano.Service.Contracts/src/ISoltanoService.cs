/*
 * Declares the WCF contract for the Soltano service: each operation takes one request object and
 * returns a result object. Operations that create something (RegisterClient, OpenChannel,
 * OpenConnection, CreateMonitoringGroup, AddMonitoringParameter) return a HandleResult. Their
 * Unregister, Close and single Remove counterparts return only a plain ServerResult, and the
 * plural Remove returns its own result type.
 */
using System.ServiceModel;

namespace Soltano.Service.Contracts
{
    /// <summary>
    /// WCF exposes only methods marked [OperationContract], so a new method added without the
    /// attribute would not be callable by clients.
    /// </summary>
    [ServiceContract]
    public interface ISoltanoService
    {
        /// <summary>
        /// The only operation here that returns a HandleResult without opening or creating
        /// something; UnregisterClient takes its own request type.
        /// </summary>
        [OperationContract]
        HandleResult RegisterClient(RegisterClientRequest request);

        [OperationContract]
        ServerResult UnregisterClient(UnregisterClientRequest request);

        /// <summary>
        /// Returns a bare ServerResult, so the caller learns only the error state.
        /// </summary>
        [OperationContract]
        ServerResult ClientLifetime(ClientLifetimeRequest request);


        [OperationContract]
        AvailableDriversResult GetAvailableDrivers(GetAvailableDriversRequest request);

        [OperationContract]
        HandleResult OpenChannel(OpenChannelRequest request);

        [OperationContract]
        ServerResult CloseChannel(CloseChannelRequest request);

        /// <summary>
        /// Scan has its own ScanResult type, unlike the handle-returning operations around it.
        /// </summary>
        [OperationContract]
        ScanResult Scan(ScanRequest request);

        [OperationContract]
        HandleResult OpenConnection(OpenConnectionRequest request);

        [OperationContract]
        ServerResult CloseConnection(CloseConnectionRequest request);
        

        [OperationContract]
        ReadParameterResult ReadParameter(ReadParameterRequest request);

        [OperationContract]
        ReadParametersResult ReadParameters(ReadParametersRequest request);

        /// <summary>
        /// Returns the same ReadParametersResult type as ReadParameters, so one client code path
        /// can handle both replies.
        /// </summary>
        [OperationContract]
        ReadParametersResult ReadParametersOverrunData(ReadParametersOverrunDataRequest request);

        [OperationContract]
        WriteParameterResult WriteParameter(WriteParameterRequest request);

        [OperationContract]
        WriteParametersResult WriteParameters(WriteParametersRequest request);


        [OperationContract]
        HandleResult CreateMonitoringGroup(CreateMonitoringGroupRequest request);

        [OperationContract]
        ServerResult CloseMonitoringGroup(CloseMonitoringGroupRequest request);

        [OperationContract]
        HandleResult AddMonitoringParameter(AddMonitoringParameterRequest request);

        /// <summary>
        /// The plural form returns a dedicated result type, while the single form returns a
        /// HandleResult.
        /// </summary>
        [OperationContract]
        AddMonitoringParametersResult AddMonitoringParameters(AddMonitoringParametersRequest request);

        [OperationContract]
        ServerResult RemoveMonitoringParameter(RemoveMonitoringParameterRequest request);

        [OperationContract]
        RemoveMonitoringParametersResult RemoveMonitoringParameters(RemoveMonitoringParametersRequest request);

        [OperationContract]
        MonitoringResult GetMonitoringUpdates(GetMonitoringUpdatesRequest request);

        /// <summary>
        /// Shares MonitoringResult with GetMonitoringUpdates, so both replies can be processed
        /// alike.
        /// </summary>
        [OperationContract]
        MonitoringResult GetMonitoringUpdatesOverrunData(GetMonitoringUpdatesOverrunDataRequest request);

        [OperationContract]
        MonitoringGroupStateResult GetMonitoringGroupState(GetMonitoringGroupStateRequest request);

        /// <summary>
        /// Setters return only a ServerResult, while their getters return typed results.
        /// </summary>
        [OperationContract]
        ServerResult SetMonitoringGroupState(SetMonitoringGroupStateRequest request);
        
        [OperationContract]
        MonitoringGroupRefreshTimeResult GetMonitoringGroupRefreshTime(GetMonitoringGroupRefreshTimeRequest request);

        [OperationContract]
        ServerResult SetMonitoringGroupRefreshTime(SetMonitoringGroupRefreshTimeRequest request);
    }
}
