/*
 * Diagnostic WCF contract listing the service's clients, drivers, channels, connections and
 * monitoring groups. Most operations return void but are not marked IsOneWay, so callers still
 * wait for the reply.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Soltano.Service.Contracts
{
    /// <summary>
    /// WCF interface served by hosted service
    /// used by client.
    /// </summary>
    [ServiceContract]
    public interface ISoltanoServiceDebug
    {
        [OperationContract]
        void ListClients();

        [OperationContract]
        void ListDrivers();

        [OperationContract]
        void ListChannels();

        [OperationContract]
        void ListConnections();

        [OperationContract]
        void ListMonitoringGroups();

        [OperationContract]
        void ListParametersInMonitoringGroup(ListParametersInMonitoringGroupRequest request);

        [OperationContract]
        void ClientLog(ClientLogRequest request);

        /// <summary>
        /// Only the getter carries [OperationContract], so WCF exposes it as a read-only operation.
        /// </summary>
        IEnumerable<string> RegisteredClients
        { [OperationContract] get; }
    }
}
