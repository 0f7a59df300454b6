// Stand-in for the OPC UA SDK's server library (namespace Opc.Ua.Server): a plain in-process
// host, not a network server. StandardServer runs its start-up steps and session services in
// the order the drive server (part 194) overrides them; node managers build, keep and find
// their nodes; the master node manager reads, writes, calls methods and creates monitored items
// on them for a caller in the same process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Opc.Ua;

namespace Opc.Ua.Server
{
    public enum RequestType { Unknown = 0, CreateSession, ActivateSession, CloseSession, Read, Write, Call, CreateMonitoredItems, DeleteMonitoredItems }

    public enum SessionEventReason { Created, Activated, Impersonating, Closing }

    /// <summary>A client session with its identity and certificate.</summary>
    public class Session
    {
        internal Session(NodeId id, NodeId authenticationToken, string sessionName, X509Certificate2 clientCertificate)
        {
            Id = id; AuthenticationToken = authenticationToken; SessionName = sessionName; ClientCertificate = clientCertificate;
        }
        public NodeId Id { get; }
        public NodeId AuthenticationToken { get; }
        public string SessionName { get; }
        public X509Certificate2 ClientCertificate { get; }
        public IUserIdentity Identity { get; internal set; }
        public bool Activated { get; internal set; }
    }

    public class ImpersonateEventArgs : EventArgs
    {
        public ImpersonateEventArgs(UserIdentityToken newIdentity) { NewIdentity = newIdentity; }
        public UserIdentityToken NewIdentity { get; }
        public IUserIdentity Identity { get; set; }
        public ServiceResult IdentityValidationError { get; set; }
    }

    public delegate void SessionEventHandler(Session session, SessionEventReason reason);
    public delegate void ImpersonateEventHandler(Session session, ImpersonateEventArgs args);

    /// <summary>Keeps the sessions and tells of their changes.</summary>
    public class SessionManager
    {
        private readonly Dictionary<NodeId, Session> sessions = new Dictionary<NodeId, Session>();

        public event SessionEventHandler SessionCreated;
        public event SessionEventHandler SessionActivated;
        public event SessionEventHandler SessionClosing;
        public event ImpersonateEventHandler ImpersonateUser;

        public IList<Session> GetSessions() { lock (sessions) return sessions.Values.ToList(); }

        internal Session Create(string sessionName, X509Certificate2 clientCertificate)
        {
            var session = new Session(new NodeId(Guid.NewGuid(), 1), new NodeId(Guid.NewGuid(), 0), sessionName, clientCertificate);
            session.Identity = new UserIdentity(new AnonymousIdentityToken());
            lock (sessions) sessions.Add(session.AuthenticationToken, session);
            SessionCreated?.Invoke(session, SessionEventReason.Created);
            return session;
        }

        internal Session Find(NodeId authenticationToken)
        {
            Session session = null;
            if (authenticationToken != null) lock (sessions) sessions.TryGetValue(authenticationToken, out session);
            if (session == null) throw new ServiceResultException(StatusCodes.BadSessionIdInvalid, "Session is not known.");
            return session;
        }

        internal void Activate(Session session, UserIdentityToken token)
        {
            // Activation runs only the ImpersonateUser handler and checks no client signature,
            // nonce or token policy, which the SDK verifies before raising that event. If no
            // handler sets Identity, the session keeps its earlier identity, which is anonymous
            // from Create.
            var args = new ImpersonateEventArgs(token);
            ImpersonateUser?.Invoke(session, args);
            if (ServiceResult.IsBad(args.IdentityValidationError)) throw new ServiceResultException(args.IdentityValidationError);
            session.Identity = args.Identity ?? session.Identity;
            session.Activated = true;
            SessionActivated?.Invoke(session, SessionEventReason.Activated);
        }

        internal void Close(Session session)
        {
            SessionClosing?.Invoke(session, SessionEventReason.Closing);
            lock (sessions) sessions.Remove(session.AuthenticationToken);
        }
    }

    /// <summary>What the server shares with its node managers.</summary>
    public interface IServerInternal
    {
        NamespaceTable NamespaceUris { get; }
        SessionManager SessionManager { get; }
        MasterNodeManager NodeManager { get; }
        ServerSystemContext DefaultSystemContext { get; }
    }

    /// <summary>The namespace URIs; a URI's index is its place in the table.</summary>
    public class NamespaceTable
    {
        private readonly List<string> uris = new List<string> { "http://opcfoundation.org/UA/" };

        public int GetIndex(string uri) { lock (uris) return uris.IndexOf(uri); }

        public ushort GetIndexOrAppend(string uri)
        {
            lock (uris)
            {
                int index = uris.IndexOf(uri);
                if (index < 0) { uris.Add(uri); index = uris.Count - 1; }
                return (ushort)index;
            }
        }

        public string GetString(int index) { lock (uris) return index >= 0 && index < uris.Count ? uris[index] : null; }
    }

    public class ServerSystemContext : SystemContext
    {
        public ServerSystemContext(IServerInternal server) { Server = server; }
        public IServerInternal Server { get; }
        public OperationContext OperationContext { get; set; }
    }

    /// <summary>One request being served.</summary>
    public class OperationContext
    {
        public OperationContext(RequestHeader requestHeader, RequestType requestType, Session session)
        {
            RequestHeader = requestHeader; RequestType = requestType; Session = session;
            OperationStatus = StatusCodes.Good;
        }
        public RequestHeader RequestHeader { get; }
        public RequestType RequestType { get; }
        public Session Session { get; }
        public NodeId SessionId { get { return Session?.Id; } }
        public StatusCode OperationStatus { get; set; }
    }

    public class NodeHandle
    {
        public NodeId NodeId { get; set; }
        public NodeState Node { get; set; }
        public bool Validated { get; set; }
    }

    public interface IMonitoredItem
    {
        uint Id { get; }
        NodeId NodeId { get; }
        Session Session { get; }
    }

    /// <summary>A client's watch on a node's value: values queued for it are kept until taken.</summary>
    public class MonitoredItem : IMonitoredItem
    {
        private readonly Queue<DataValue> values = new Queue<DataValue>();

        public MonitoredItem(Session session, uint id, NodeId nodeId, double samplingInterval)
        {
            Session = session; Id = id; NodeId = nodeId; SamplingInterval = samplingInterval;
        }

        public uint Id { get; }
        public NodeId NodeId { get; }
        public Session Session { get; }
        public double SamplingInterval { get; private set; }
        /// <summary>Set when queued values are ready to be published.</summary>
        public bool IsReadyToPublish { get; private set; }

        public void SetSamplingInterval(double samplingInterval) { SamplingInterval = samplingInterval; }

        public void QueueValue(DataValue value, ServiceResult error)
        {
            if (ServiceResult.IsBad(error)) value = new DataValue(value?.WrappedValue ?? new Variant(null), error.StatusCode, DateTime.UtcNow, DateTime.UtcNow);
            lock (values) values.Enqueue(value);
        }

        public void SetTriggered() { IsReadyToPublish = true; }

        /// <summary>Takes the queued values, oldest first.</summary>
        public IList<DataValue> Publish()
        {
            lock (values)
            {
                var list = values.ToList();
                values.Clear();
                IsReadyToPublish = false;
                return list;
            }
        }
    }

    public interface INodeManager : IDisposable
    {
        IEnumerable<string> NamespaceUris { get; }
        void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences);
        void DeleteAddressSpace();
        NodeState Find(NodeId nodeId);
        void SessionClosing(OperationContext context, NodeId sessionId, bool deleteSubscriptions);
        MonitoredItem CreateMonitoredItem(OperationContext context, uint id, NodeId nodeId, double samplingInterval);
        void DeleteMonitoredItem(OperationContext context, MonitoredItem monitoredItem);
    }

    /// <summary>
    /// A node manager for one or more namespaces: keeps its nodes in PredefinedNodes, finds them
    /// through GetManagerHandle and ValidateNode, and tells of monitored items.
    /// </summary>
    public class CustomNodeManager2 : INodeManager, INodeIdFactory
    {
        private readonly string[] namespaceUris;

        protected CustomNodeManager2(IServerInternal server, ApplicationConfiguration configuration, params string[] namespaceUris)
        {
            Server = server;
            this.namespaceUris = namespaceUris ?? new string[0];
            NamespaceIndexes = this.namespaceUris.Select(uri => server.NamespaceUris.GetIndexOrAppend(uri)).ToArray();
            SystemContext = new ServerSystemContext(server) { NodeIdFactory = this };
        }

        public IServerInternal Server { get; }
        public ServerSystemContext SystemContext { get; }
        public object Lock { get; } = new object();
        public IEnumerable<string> NamespaceUris { get { return namespaceUris; } }
        public ushort[] NamespaceIndexes { get; }
        public ushort NamespaceIndex { get { return NamespaceIndexes.Length > 0 ? NamespaceIndexes[0] : (ushort)0; } }
        protected NodeIdDictionary<NodeState> PredefinedNodes { get; private set; }

        public virtual NodeId New(ISystemContext context, NodeState node)
        {
            return new NodeId(Guid.NewGuid(), NamespaceIndex);
        }

        public virtual void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            lock (Lock) { if (PredefinedNodes == null) PredefinedNodes = new NodeIdDictionary<NodeState>(); }
        }

        public virtual void DeleteAddressSpace()
        {
            lock (Lock) { PredefinedNodes?.Clear(); }
        }

        /// <summary>Adds the node and all its children to PredefinedNodes, giving ids to those without.</summary>
        protected virtual void AddPredefinedNode(ISystemContext context, NodeState node)
        {
            lock (Lock)
            {
                if (PredefinedNodes == null) PredefinedNodes = new NodeIdDictionary<NodeState>();
                if (node.NodeId == null) node.NodeId = (context.NodeIdFactory ?? this).New(context, node);
                PredefinedNodes[node.NodeId] = node;
                var children = new List<BaseInstanceState>();
                node.GetChildren(context, children);
                foreach (var child in children) AddPredefinedNode(context, child);
            }
        }

        protected virtual void RemovePredefinedNode(ISystemContext context, NodeState node)
        {
            // Only the node itself leaves PredefinedNodes. Its children stay findable and
            // references to it from other nodes remain, whereas the SDK also removes the children
            // and those references.
            lock (Lock) { PredefinedNodes?.Remove(node.NodeId); }
        }

        protected bool IsNodeIdInNamespace(NodeId nodeId)
        {
            return nodeId != null && NamespaceIndexes.Contains(nodeId.NamespaceIndex);
        }

        protected virtual NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache)
        {
            lock (Lock)
            {
                NodeState node;
                if (!IsNodeIdInNamespace(nodeId) || PredefinedNodes == null || !PredefinedNodes.TryGetValue(nodeId, out node)) return null;
                return new NodeHandle { NodeId = nodeId, Node = node, Validated = true };
            }
        }

        protected virtual NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache)
        {
            return handle == null || !handle.Validated ? null : handle.Node;
        }

        /// <summary>The node with that id, found through GetManagerHandle and ValidateNode.</summary>
        public NodeState Find(NodeId nodeId)
        {
            var cache = new Dictionary<NodeId, NodeState>();
            return ValidateNode(SystemContext, GetManagerHandle(SystemContext, nodeId, cache), cache);
        }

        public virtual void SessionClosing(OperationContext context, NodeId sessionId, bool deleteSubscriptions) { }

        public MonitoredItem CreateMonitoredItem(OperationContext context, uint id, NodeId nodeId, double samplingInterval)
        {
            var cache = new Dictionary<NodeId, NodeState>();
            var handle = GetManagerHandle(SystemContext, nodeId, cache);
            if (ValidateNode(SystemContext, handle, cache) == null) return null;
            // No initial value is read or queued, so the new item's queue stays empty until the
            // node manager queues a value. The SDK queues the node's current value when it creates
            // the item.
            var item = new MonitoredItem(context.Session, id, nodeId, samplingInterval);
            OnMonitoredItemCreated(SystemContext, handle, item);
            OnCreateMonitoredItemsComplete(SystemContext, new List<IMonitoredItem> { item });
            return item;
        }

        public void DeleteMonitoredItem(OperationContext context, MonitoredItem monitoredItem)
        {
            OnDeleteMonitoredItemsComplete(SystemContext, new List<IMonitoredItem> { monitoredItem });
        }

        protected virtual void OnMonitoredItemCreated(ServerSystemContext context, NodeHandle handle, MonitoredItem monitoredItem) { }
        protected virtual void OnMonitoredItemModified(ServerSystemContext context, NodeHandle handle, MonitoredItem monitoredItem) { }
        protected virtual void OnCreateMonitoredItemsComplete(ServerSystemContext context, IList<IMonitoredItem> monitoredItems) { }
        protected virtual void OnDeleteMonitoredItemsComplete(ServerSystemContext context, IList<IMonitoredItem> monitoredItems) { }

        public void Dispose() { Dispose(true); }
        protected virtual void Dispose(bool disposing) { }
    }

    /// <summary>A dictionary keyed by node id.</summary>
    public class NodeIdDictionary<T> : Dictionary<NodeId, T> { }

    /// <summary>
    /// Hands each request to the node manager that owns the node: finds nodes, reads and writes
    /// values, calls methods and creates monitored items.
    /// </summary>
    public class MasterNodeManager : IDisposable
    {
        private readonly INodeManager[] nodeManagers;
        private uint nextMonitoredItemId;

        public MasterNodeManager(IServerInternal server, ApplicationConfiguration configuration, string dynamicNamespaceUri, params INodeManager[] additionalManagers)
        {
            Server = server;
            // The configuration and dynamicNamespaceUri are ignored and no core node manager is
            // made. Standard nodes such as the Objects folder or the Server object exist only if
            // one of the given managers creates them, unlike the SDK, which builds namespace 0
            // itself.
            nodeManagers = additionalManagers ?? new INodeManager[0];
        }

        public IServerInternal Server { get; }
        public IList<INodeManager> NodeManagers { get { return nodeManagers; } }

        /// <summary>Lets every node manager build its address space; references into other managers' nodes are added to those nodes.</summary>
        public virtual void Startup()
        {
            var externalReferences = new Dictionary<NodeId, IList<IReference>>();
            foreach (var manager in nodeManagers) manager.CreateAddressSpace(externalReferences);
            foreach (var pair in externalReferences)
            {
                var source = FindNode(pair.Key);
                // With no core node manager, a reference that a manager files under a standard
                // node such as ObjectsFolder finds no source and is dropped here.
                if (source == null) continue;
                foreach (var reference in pair.Value) source.AddReference(reference.ReferenceTypeId, reference.IsInverse, reference.TargetId);
            }
        }

        public virtual void Shutdown()
        {
            foreach (var manager in nodeManagers) manager.DeleteAddressSpace();
        }

        public NodeState FindNode(NodeId nodeId)
        {
            // Managers are asked in the order given and the first hit wins. The SDK instead routes
            // each id to a manager by its namespace index.
            foreach (var manager in nodeManagers)
            {
                var node = manager.Find(nodeId);
                if (node != null) return node;
            }
            return null;
        }

        private INodeManager Owner(NodeId nodeId)
        {
            return nodeManagers.FirstOrDefault(m => m.Find(nodeId) != null);
        }

        public DataValue Read(OperationContext context, NodeId nodeId)
        {
            var variable = FindNode(nodeId) as BaseVariableState;
            // Only a variable's Value can be read here. Any other node, even one that exists,
            // gives BadNodeIdUnknown, where the SDK answers a Value read on an object with
            // BadAttributeIdInvalid.
            if (variable == null) return new DataValue(new Variant(null), StatusCodes.BadNodeIdUnknown, DateTime.UtcNow, DateTime.UtcNow);
            return variable.ReadValue(Context(context));
        }

        public ServiceResult Write(OperationContext context, NodeId nodeId, object value)
        {
            var variable = FindNode(nodeId) as BaseVariableState;
            if (variable == null) return StatusCodes.BadNodeIdUnknown;
            return variable.WriteValue(Context(context), value);
        }

        public ServiceResult Call(OperationContext context, NodeId methodId, IList<object> inputArguments, IList<object> outputArguments)
        {
            var method = FindNode(methodId) as MethodState;
            if (method == null) return StatusCodes.BadMethodInvalid;
            return method.Call(Context(context), inputArguments, outputArguments);
        }

        public MonitoredItem CreateMonitoredItem(OperationContext context, NodeId nodeId, double samplingInterval)
        {
            return Owner(nodeId)?.CreateMonitoredItem(context, ++nextMonitoredItemId, nodeId, samplingInterval);
        }

        public void DeleteMonitoredItem(OperationContext context, MonitoredItem monitoredItem)
        {
            Owner(monitoredItem.NodeId)?.DeleteMonitoredItem(context, monitoredItem);
        }

        internal void SessionClosing(OperationContext context, NodeId sessionId, bool deleteSubscriptions)
        {
            foreach (var manager in nodeManagers) manager.SessionClosing(context, sessionId, deleteSubscriptions);
        }

        private ISystemContext Context(OperationContext context)
        {
            return new ServerSystemContext(Server) { OperationContext = context };
        }

        public void Dispose()
        {
            foreach (var manager in nodeManagers) manager.Dispose();
        }
    }

    public class ServerProperties
    {
        public string ManufacturerName { get; set; }
        public string ProductName { get; set; }
        public string ProductUri { get; set; }
        public string SoftwareVersion { get; set; }
        public string BuildNumber { get; set; }
        public DateTime BuildDate { get; set; }
    }
}
