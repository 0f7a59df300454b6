// Stand-in for the OPC UA SDK's server classes ServerBase (Opc.Ua) and StandardServer
// (Opc.Ua.Server): a plain in-process host with no network listener. Start runs the start-up
// steps in the SDK's order (OnServerStarting, CreateMasterNodeManager, address space,
// OnNodeManagerStarted, OnServerStarted); the session services validate the client
// certificate, impersonate the user through the session manager's events and close sessions,
// so the drive server's (part 194) overrides run as they would.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Opc.Ua.Server;

namespace Opc.Ua
{
    /// <summary>The features an SDK licence can be activated for.</summary>
    public enum LicenseFeature { OpcUaServer, OpcUaClient }

    /// <summary>A server's life cycle and its endpoints.</summary>
    public abstract class ServerBase : IDisposable
    {
        private EndpointDescriptionCollection endpoints = new EndpointDescriptionCollection();

        public ApplicationConfiguration Configuration { get; private set; }
        public bool IsRunning { get; private set; }

        public void Start(ApplicationConfiguration configuration)
        {
            Configuration = configuration;
            OnServerStarting(configuration);
            endpoints = CreateEndpoints(configuration);
            StartApplication(configuration);
            IsRunning = true;
        }

        public void Stop()
        {
            if (!IsRunning) return;
            OnServerStopping();
            IsRunning = false;
        }

        public EndpointDescriptionCollection GetEndpoints() { return endpoints; }

        /// <summary>True for the status codes that report failed security: checks, certificates, user identity.</summary>
        protected static bool IsSecurityError(StatusCode code)
        {
            switch (code.Code)
            {
                case StatusCodes.BadSecurityChecksFailed:
                case StatusCodes.BadCertificateTimeInvalid:
                case StatusCodes.BadCertificateUntrusted:
                case StatusCodes.BadCertificateRevocationUnknown:
                case StatusCodes.BadUserAccessDenied:
                case StatusCodes.BadIdentityTokenInvalid:
                case StatusCodes.BadIdentityTokenRejected:
                    return true;
            }
            return false;
        }

        protected virtual void OnServerStarting(ApplicationConfiguration configuration) { }
        protected virtual void StartApplication(ApplicationConfiguration configuration) { }
        protected virtual void OnServerStopping() { }

        /// <summary>Anonymous, user name and certificate logins.</summary>
        protected virtual UserTokenPolicyCollection GetUserTokenPolicies(ApplicationConfiguration configuration, EndpointDescription description)
        {
            // Always the same three policies with PolicyId 0 to 2, and both arguments are ignored.
            // The SDK builds the policies from the server configuration's user token policies.
            return new UserTokenPolicyCollection
            {
                new UserTokenPolicy(UserTokenType.Anonymous) { PolicyId = "0" },
                new UserTokenPolicy(UserTokenType.UserName) { PolicyId = "1" },
                new UserTokenPolicy(UserTokenType.Certificate) { PolicyId = "2" }
            };
        }

        /// <summary>For each base address, one unsecured endpoint (level 0) and one signed and encrypted (level 1).</summary>
        private EndpointDescriptionCollection CreateEndpoints(ApplicationConfiguration configuration)
        {
            var list = new EndpointDescriptionCollection();
            var certificate = configuration.SecurityConfiguration?.ApplicationCertificate?.Certificate;
            foreach (string address in configuration.BaseAddresses)
            {
                // Always these two modes for each address, whatever the configuration says. The
                // SDK makes one endpoint for each security policy configured for the server and
                // works out each endpoint's security level from the policy.
                foreach (var mode in new[] { MessageSecurityMode.None, MessageSecurityMode.SignAndEncrypt })
                {
                    var description = new EndpointDescription
                    {
                        EndpointUrl = address,
                        SecurityMode = mode,
                        SecurityPolicyUri = mode == MessageSecurityMode.None ? "http://opcfoundation.org/UA/SecurityPolicy#None" : "http://opcfoundation.org/UA/SecurityPolicy#Basic256Sha256",
                        SecurityLevel = (byte)(mode == MessageSecurityMode.None ? 0 : 1),
                        EncodingSupport = address.StartsWith("opc.tcp", StringComparison.OrdinalIgnoreCase) ? BinaryEncodingSupport.Required : BinaryEncodingSupport.Optional,
                        Server = new ApplicationDescription { ApplicationName = configuration.ApplicationName, ApplicationUri = configuration.ApplicationUri, ApplicationType = ApplicationType.Server },
                        ServerCertificate = certificate?.RawData
                    };
                    description.UserIdentityTokens = GetUserTokenPolicies(configuration, description);
                    list.Add(description);
                }
            }
            return list;
        }

        public void Dispose() { Stop(); }
    }
}

namespace Opc.Ua.Server
{
    /// <summary>The standard server: builds the address space and serves sessions in this process.</summary>
    public class StandardServer : ServerBase
    {
        private ServerInternal serverInternal;

        /// <summary>What the node managers see of the server; null until the server starts.</summary>
        public IServerInternal CurrentInstance { get { return serverInternal; } }
        public ServerProperties ServerProperties { get; private set; }

        protected override void StartApplication(ApplicationConfiguration configuration)
        {
            ServerProperties = LoadServerProperties();
            serverInternal = new ServerInternal();
            // Index 1 is the server's own namespace, so the node managers' namespaces start at 2.
            serverInternal.NamespaceUris.GetIndexOrAppend(configuration.ApplicationUri ?? "urn:" + configuration.ApplicationName);
            var master = CreateMasterNodeManager(serverInternal, configuration);
            if (master == null)
                throw new ServiceResultException(StatusCodes.BadConfigurationError, "No node manager could be created.");
            serverInternal.NodeManager = master;
            master.Startup();
            OnNodeManagerStarted(serverInternal);
            OnServerStarted(serverInternal);
        }

        protected override void OnServerStopping()
        {
            serverInternal?.NodeManager?.Shutdown();
        }

        protected virtual MasterNodeManager CreateMasterNodeManager(IServerInternal server, ApplicationConfiguration configuration)
        {
            return new MasterNodeManager(server, configuration, null);
        }

        /// <summary>
        /// Gives empty properties. The SDK's StandardServer fills in the product name,
        /// manufacturer, software version and build details.
        /// </summary>
        protected virtual ServerProperties LoadServerProperties() { return new ServerProperties(); }
        protected virtual void OnNodeManagerStarted(IServerInternal server) { }
        protected virtual void OnServerStarted(IServerInternal server) { }

        /// <summary>Finds the request's session (except for CreateSession) and opens the operation.</summary>
        protected virtual OperationContext ValidateRequest(RequestHeader requestHeader, RequestType requestType)
        {
            if (serverInternal == null) throw new ServiceResultException(StatusCodes.BadInternalError, "Server is not started.");
            Session session = requestType == RequestType.CreateSession ? null : serverInternal.SessionManager.Find(requestHeader?.AuthenticationToken);
            return new OperationContext(requestHeader, requestType, session);
        }

        protected virtual void OnRequestComplete(OperationContext context) { }

        public virtual ResponseHeader CreateSession(RequestHeader requestHeader, ApplicationDescription clientDescription, string serverUri, string endpointUrl, string sessionName, byte[] clientNonce, byte[] clientCertificate, double requestedSessionTimeout, uint maxResponseMessageSize, out NodeId sessionId, out NodeId authenticationToken, out double revisedSessionTimeout, out byte[] serverNonce, out byte[] serverCertificate, out EndpointDescriptionCollection serverEndpoints, out SignedSoftwareCertificateCollection serverSoftwareCertificates, out SignatureData serverSignature, out uint maxRequestMessageSize)
        {
            var context = ValidateRequest(requestHeader, RequestType.CreateSession);
            try
            {
                X509Certificate2 certificate = clientCertificate == null ? null : new X509Certificate2(clientCertificate);
                if (certificate != null) Configuration.CertificateValidator.Validate(certificate);

                var session = serverInternal.SessionManager.Create(sessionName, certificate);
                sessionId = session.Id;
                authenticationToken = session.AuthenticationToken;
                // The client's requested timeout is returned unchanged. The SDK's session manager
                // limits it to the server's configured minimum and maximum session timeouts.
                revisedSessionTimeout = requestedSessionTimeout;
                serverNonce = NewNonce();
                serverCertificate = Configuration.SecurityConfiguration?.ApplicationCertificate?.Certificate?.RawData;
                serverEndpoints = GetEndpoints();
                serverSoftwareCertificates = new SignedSoftwareCertificateCollection();
                // An empty signature. On secured endpoints the SDK signs the client certificate
                // and client nonce with the server's private key.
                serverSignature = new SignatureData();
                maxRequestMessageSize = maxResponseMessageSize;
                return new ResponseHeader { Timestamp = DateTime.UtcNow, RequestHandle = requestHeader?.RequestHandle ?? 0, ServiceResult = StatusCodes.Good };
            }
            finally
            {
                OnRequestComplete(context);
            }
        }

        public virtual ResponseHeader ActivateSession(RequestHeader requestHeader, SignatureData clientSignature, SignedSoftwareCertificateCollection clientSoftwareCertificates, StringCollection localeIds, ExtensionObject userIdentityToken, SignatureData userTokenSignature, out byte[] serverNonce, out StatusCodeCollection results, out DiagnosticInfoCollection diagnosticInfos)
        {
            var context = ValidateRequest(requestHeader, RequestType.ActivateSession);
            try
            {
                var token = userIdentityToken?.Body as UserIdentityToken ?? new AnonymousIdentityToken();
                // The client signature, software certificates, locale ids and user token signature
                // are never checked. The SDK verifies the signatures on secured sessions and
                // rejects the request if they fail.
                serverInternal.SessionManager.Activate(context.Session, token);
                serverNonce = NewNonce();
                results = new StatusCodeCollection();
                diagnosticInfos = new DiagnosticInfoCollection();
                return new ResponseHeader { Timestamp = DateTime.UtcNow, RequestHandle = requestHeader.RequestHandle, ServiceResult = StatusCodes.Good };
            }
            finally
            {
                OnRequestComplete(context);
            }
        }

        public virtual ResponseHeader CloseSession(RequestHeader requestHeader, bool deleteSubscriptions)
        {
            var context = ValidateRequest(requestHeader, RequestType.CloseSession);
            try
            {
                serverInternal.SessionManager.Close(context.Session);
                serverInternal.NodeManager.SessionClosing(context, context.Session.Id, deleteSubscriptions);
                return new ResponseHeader { Timestamp = DateTime.UtcNow, RequestHandle = requestHeader.RequestHandle, ServiceResult = StatusCodes.Good };
            }
            finally
            {
                OnRequestComplete(context);
            }
        }

        private static byte[] NewNonce()
        {
            var nonce = new byte[32];
            using (var random = RandomNumberGenerator.Create()) random.GetBytes(nonce);
            return nonce;
        }

        private sealed class ServerInternal : IServerInternal
        {
            public ServerInternal()
            {
                NamespaceUris = new NamespaceTable();
                SessionManager = new SessionManager();
                DefaultSystemContext = new ServerSystemContext(this);
            }
            public NamespaceTable NamespaceUris { get; }
            public SessionManager SessionManager { get; }
            public MasterNodeManager NodeManager { get; set; }
            public ServerSystemContext DefaultSystemContext { get; }
        }
    }
}
