/*
 * Customizes an OPC UA StandardServer. At startup it chooses between a node manager built from
 * .lia files, found through an XML config folder, and a default drive node manager.
 * OnServerStarting loads the file list and requires either that list or the server config.
 * CreateMasterNodeManager then builds the node manager and captures the server and configuration.
 * OnServerStarted and OnServerStopping use that captured state to attach and detach the session
 * and certificate handlers. CreateSession records the client certificate by authentication token,
 * so later activation failures, identity rejections and certificate validation errors can be
 * raised to the host through ErrorOnActivateSession, and the closing paths remove those records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Lanrovel.DriveServer.Resources;
using Lanrovel.Engineering;
using Opc.Ua;
using Opc.Ua.Server;

namespace Lanrovel.DriveServer
{
	public class DriveServer : StandardServer
	{
		/// <summary>
		/// Set to true by CreateMasterNodeManager just before it is passed into the
		/// LiaBasedNodeManager constructor; nothing in this class sets it back to false.
		/// </summary>
		public bool WaitForInfoModel { get; internal set; }

		/// <summary>
		/// Captured in CreateMasterNodeManager; OnServerStarted subscribes to session events
		/// through it and OnServerStopping unsubscribes, so it stays null if node manager creation
		/// never ran.
		/// </summary>
		private IServerInternal usedServer;
		/// <summary>
		/// Kept so OnServerStopping detaches the validation handler from the same validator it was
		/// attached to.
		/// </summary>
		private ApplicationConfiguration usedConfiguration;

		/// <summary>
		/// Assigned only by OnServerStarting from GetLiaConfiguration; a non-empty list makes
		/// CreateMasterNodeManager use LiaBasedNodeManager instead of DriveServerNodeManager.
		/// </summary>
		private IList<FileInfo> LiaFiles { get; set; }

		/// <summary>
		/// Raised with the text "Items added" and 0 whenever the chosen node manager fires
		/// ItemsAdded.
		/// </summary>
		public event StatusEventHandler UpdateStatus;
		/// <summary>
		/// Raised with a copy of the certificate when a validation event ends with Accept still
		/// false and no other bad status returned early.
		/// </summary>
		public event RejectedCertificateEventHandler RejectedCertificate;
		/// <summary>
		/// Raised with the offending certificate and a ServiceResultException from three places:
		/// ActivateSession failures, identity rejections in SessionManagerImpersonateUser and
		/// certificate validation errors.
		/// </summary>
		public event ErrorOnActivateSessionEventHandler ErrorOnActivateSession;

		/// <summary>
		/// Maps a session's authentication token to the client certificate sent in CreateSession,
		/// so a failed ActivateSession can report which certificate was refused. Entries are
		/// removed in CloseSession or when the session manager closes the session.
		/// </summary>
		private readonly IDictionary<NodeId, X509Certificate2> handleRejectedClientCalls = new System.Collections.Generic.Dictionary<NodeId, X509Certificate2>();

		/// <summary>
		/// Maps a session id to its authentication token. Guarded by the same lock as handleRejectedClientCalls.
		/// </summary>
		private readonly IDictionary<NodeId, NodeId> sessionTokens = new System.Collections.Generic.Dictionary<NodeId, NodeId>();

		#region Protected Members

		/// <summary>
		/// Builds exactly one custom node manager: LiaBasedNodeManager when LiaFiles holds at least
		/// one file, otherwise DriveServerNodeManager. A ServiceResultException from either
		/// constructor is traced, and the method returns null before the certificate handler is
		/// attached. On success the validation handler is attached once here, which is why
		/// OnServerStopping detaches it through usedConfiguration.
		/// </summary>
		protected override MasterNodeManager CreateMasterNodeManager(IServerInternal server, ApplicationConfiguration configuration)
		{
			WaitForInfoModel = true;
			usedServer = server;
			usedConfiguration = configuration;

			var nodeManager = new List<INodeManager>();
			if(LiaFiles != null && LiaFiles.Any())
			{
				try
				{
					var liaNodeManager = new LiaBasedNodeManager(server, configuration, LiaFiles, WaitForInfoModel);

					liaNodeManager.ItemsAdded += DsNodeManagerOnItemsAdded;

					nodeManager.Add(liaNodeManager);
				}
				catch(ServiceResultException exception)
				{
					Trace.Instance.Log(TraceLevels.Error, TraceMasks.Operation, "EASYStarter.DriveServer.DriveServer.CreateMasterNodeManager", exception.LocalizedText.Text);

					return null;
				}
			}
			else
			{
				try
				{
					var driveServerNodeManager = new DriveServerNodeManager(server, configuration);

					driveServerNodeManager.ItemsAdded += DsNodeManagerOnItemsAdded;

					nodeManager.Add(driveServerNodeManager);
				}
				catch(ServiceResultException exception)
				{
					Trace.Instance.Log(TraceLevels.Error, TraceMasks.Operation, "EASYStarter.DriveServer.DriveServer.CreateMasterNodeManager", exception.LocalizedText.Text);

					return null;
				}
			}

			configuration.CertificateValidator.CertificateValidation += CertValidatorOnCertificateValidation;

			return new MasterNodeManager(server, configuration, null, nodeManager.ToArray());
		}

		/// <summary>
		/// Reads the LiaConfigFolder element from a fixed XML file under the common application
		/// data folder and lists files in the folder named by its Path attribute. Every problem
		/// yields null instead of an exception: an unreadable file, no root, zero or several
		/// LiaConfigFolder elements, a missing or empty Path, or a folder that does not exist. The
		/// file is read again on every get.
		/// </summary>
		public IList<FileInfo> GetLiaConfiguration
		{
			get
			{
				string configFileName = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel\\EASY OPC UA Server"), "EasyOpcUaConfig.xml");

				var serverConfigXml = new XmlDocument();

				try
				{
					serverConfigXml.Load(configFileName);
				}
				catch(Exception)
				{
					return null;
				}

				var rootNode = serverConfigXml.DocumentElement;
				if(rootNode == null)
				{
					return null;
				}

				// GetElementsByTagName searches all descendants, so a second LiaConfigFolder
				// anywhere in the document makes Count 2 and the property returns null.
				var folder = rootNode.GetElementsByTagName("LiaConfigFolder");
				if(folder.Count == 1)
				{
					var attributes = folder[0].Attributes;
					if(attributes != null)
					{
						var attribute = attributes["Path"];
						if(attribute != null && !string.IsNullOrEmpty(attribute.InnerText))
						{
							var liaFileFolder = new DirectoryInfo(attribute.InnerText);
							if(liaFileFolder.Exists)
							{
								// Keeps files whose extension ends with "lia": "a.lia" has
								// extension ".lia" and is kept, "a.txt" is not. Subfolders are not
								// searched, and an existing folder without matches gives an empty
								// list, which OnServerStarting and CreateMasterNodeManager treat
								// like null.
								return new List<FileInfo>(liaFileFolder.EnumerateFiles("*.*", SearchOption.TopDirectoryOnly).Where(s => s.Extension.EndsWith("lia")));
							}
						}
					}
				}

				return null;
			}
		}

		private void DsNodeManagerOnItemsAdded(object sender, EventArgs eventArgs)
		{
			UpdateStatus?.Invoke("Items added", 0);
		}

		/// <summary>
		/// Validates the request.
		/// </summary>
		/// <param name="requestHeader">The request header.</param>
		/// <param name="requestType">Type of the request.</param>
		/// <returns>
		/// The context to use with the request.
		/// </returns>
		/// <exception cref="ServiceResultException"></exception>
		protected override OperationContext ValidateRequest(RequestHeader requestHeader, RequestType requestType)
		{
			// Base validation runs first; if it throws, nothing is logged and the exception
			// propagates, so only validated requests are logged with their type and status.
			var operationContext = base.ValidateRequest(requestHeader, requestType);

			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, "ValidateRequest: {0} - {1}", requestType, operationContext.OperationStatus));

			return operationContext;
		}

		protected override void OnRequestComplete(OperationContext context)
		{
			// Only CreateSession completions are logged; the base handler still runs for every
			// request type.
			if(context.RequestType == RequestType.CreateSession)
				UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, "OnRequestComplete: {0}", context.SessionId));

			base.OnRequestComplete(context);
		}

		protected override void OnServerStarting(ApplicationConfiguration configuration)
		{
			// CreateMasterNodeManager reads LiaFiles, and only this method assigns it.
			LiaFiles = GetLiaConfiguration;

			// ReadServerConfig is called first on every start, even when .lia files exist. With
			// neither a server config nor at least one file, MissingConfigurationException stops
			// startup before the base method runs.
			if(UnderlyingSystem.ReadServerConfig() || (LiaFiles != null && LiaFiles.Any()))
			{
				base.OnServerStarting(configuration);
			}
			else
			{
				throw new MissingConfigurationException();
			}
		}

		protected override void OnServerStarted(IServerInternal server)
		{
			// Subscribes through usedServer, captured in CreateMasterNodeManager, and only after
			// the base start has returned.
			base.OnServerStarted(server);

			usedServer.SessionManager.SessionCreated += SessionManagerOnSessionCreated;
			usedServer.SessionManager.ImpersonateUser += SessionManagerImpersonateUser;
			usedServer.SessionManager.SessionActivated += SessionManagerOnSessionActivated;
			usedServer.SessionManager.SessionClosing += SessionManagerOnSessionClosing;
		}

		protected override void OnServerStopping()
		{
			base.OnServerStopping();

			// These null checks cover a start that ended before CreateMasterNodeManager captured
			// the server and configuration.
			if(usedServer != null)
			{
				usedServer.SessionManager.SessionCreated -= SessionManagerOnSessionCreated;
				usedServer.SessionManager.ImpersonateUser -= SessionManagerImpersonateUser;
				usedServer.SessionManager.SessionActivated -= SessionManagerOnSessionActivated;
				usedServer.SessionManager.SessionClosing -= SessionManagerOnSessionClosing;
			}

			if(usedConfiguration != null && usedConfiguration.CertificateValidator != null)
			{
				usedConfiguration.CertificateValidator.CertificateValidation -= CertValidatorOnCertificateValidation;
			}

			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, "Server is stopping"));
		}

		/// <summary>
		/// Lets the base create the session first, so sessionId and authenticationToken are known,
		/// then stores the client certificate under the token for ActivateSession to find. A null
		/// certificate records nothing, so ActivateSession raises no event for that session. An
		/// unparsable certificate throws CryptographicException, which is logged while the session
		/// response is still returned.
		/// </summary>
		public override ResponseHeader CreateSession(RequestHeader requestHeader, ApplicationDescription clientDescription, string serverUri, string endpointUrl, string sessionName, byte[] clientNonce, byte[] clientCertificate, double requestedSessionTimeout, uint maxResponseMessageSize, out NodeId sessionId, out NodeId authenticationToken, out double revisedSessionTimeout, out byte[] serverNonce, out byte[] serverCertificate, out EndpointDescriptionCollection serverEndpoints, out SignedSoftwareCertificateCollection serverSoftwareCertificates, out SignatureData serverSignature, out uint maxRequestMessageSize)
		{
			var response = base.CreateSession(requestHeader, clientDescription, serverUri, endpointUrl, sessionName, clientNonce, clientCertificate, requestedSessionTimeout, maxResponseMessageSize, out sessionId, out authenticationToken, out revisedSessionTimeout, out serverNonce, out serverCertificate, out serverEndpoints, out serverSoftwareCertificates, out serverSignature, out maxRequestMessageSize);

			try
			{
				if(clientCertificate != null)
				{
					var certificate = new X509Certificate2(clientCertificate);

					UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
						string.Format(CultureSettings.RegionalSettings, "CreateSession AuthenticationToken: {0}", authenticationToken));

					// Both maps are written under one lock so SessionManagerOnSessionClosing sees
					// either both entries or neither.
					lock(handleRejectedClientCalls)
					{
						handleRejectedClientCalls.Add(authenticationToken, certificate);
						sessionTokens[sessionId] = authenticationToken;
					}
				}
			}
			catch(System.Security.Cryptography.CryptographicException exception)
			{
				UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, "CryptographicException {0}", exception));
			}

			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, 
				"CreateSession: {0} ({1} - Handle: {2} {3}", sessionName, clientDescription.ApplicationName.Text, sessionId, response.ServiceResult));

			return response;
		}

		/// <summary>
		/// Only failures are intercepted: a ServiceResultException from the base call is logged and
		/// matched by the request's authentication token to the certificate stored in
		/// CreateSession. The match is reported through ErrorOnActivateSession, and the original
		/// exception is then rethrown with throw so the client gets the unchanged status and stack.
		/// </summary>
		public override ResponseHeader ActivateSession(RequestHeader requestHeader, SignatureData clientSignature, SignedSoftwareCertificateCollection clientSoftwareCertificates, StringCollection localeIds, ExtensionObject userIdentityToken, SignatureData userTokenSignature, out byte[] serverNonce, out StatusCodeCollection results,
			out DiagnosticInfoCollection diagnosticInfos)
		{
			ResponseHeader responseHeader;

			try
			{
				responseHeader = base.ActivateSession(requestHeader, clientSignature, clientSoftwareCertificates, localeIds, userIdentityToken, userTokenSignature, out serverNonce, out results, out diagnosticInfos);
			}
			catch(ServiceResultException exception)
			{
				UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, "ActivateSession exception: {0} - AuthenticationToken: {1}", exception.Message, requestHeader.AuthenticationToken));

				X509Certificate2 certificate;
				bool found;
				lock(handleRejectedClientCalls)
				{
					found = handleRejectedClientCalls.TryGetValue(requestHeader.AuthenticationToken, out certificate);
				}

				if(found)
				{
					if(UnderlyingSystem.LogFile != null)
					{
						UnderlyingSystem.LogFile.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
							string.Format(CultureSettings.RegionalSettings, "ActivateSession exception: {0} - Certificate: {1}", exception.Message, certificate.Thumbprint));

						// The event receives a separate exception with the same status and
						// message; the rethrow below still uses the original one.
						var serviceResultException = ServiceResultException.Create(exception.StatusCode, exception.Message);

						// Because the certificate validation does not detect wrong passwords, we need to check the exception for this type.
						if(IsSecurityError(exception.StatusCode))
						{
							// For codes accepted by IsSecurityError, the status code is kept but
							// the message becomes the localized invalid-security-settings text.
							serviceResultException = new ServiceResultException(exception.StatusCode, Texts.DriveServer_ActivateSession_Invalid_security_settings);
						}

						ErrorOnActivateSession?.Invoke(certificate, serviceResultException);
					}
				}

				UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, "ActivateSession: {0}", exception.Message));

				throw;
			}

			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, "ActivateSession: ({0})", responseHeader.ServiceResult));

			return responseHeader;
		}

		/// <summary>
		/// Drops the certificate entry after the base call; the ContainsKey check makes an unknown
		/// token a no-op, and sessionTokens is not touched here.
		/// </summary>
		public override ResponseHeader CloseSession(RequestHeader requestHeader, bool deleteSubscriptions)
		{
			var response = base.CloseSession(requestHeader, deleteSubscriptions);

			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, 
				"CloseSession: AuthenticationToken: {0} ({1})", requestHeader.AuthenticationToken, response.ServiceResult));

			lock(handleRejectedClientCalls)
			{
				if(handleRejectedClientCalls.ContainsKey(requestHeader.AuthenticationToken))
				{
					handleRejectedClientCalls.Remove(requestHeader.AuthenticationToken);
				}
			}

			return response;
		}

		protected override void OnNodeManagerStarted(IServerInternal server)
		{
			base.OnNodeManagerStarted(server);

			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, "Node Manager started"));
		}

		/// <summary>
		/// Returns the user token policies for the server.
		/// </summary>
		protected override UserTokenPolicyCollection GetUserTokenPolicies(ApplicationConfiguration configuration, EndpointDescription description)
		{
			// Minimum endpoint SecurityLevel: 1 normally, 0 when unsecured connections are
			// allowed. Example: an endpoint with SecurityLevel 0 is dropped when the flag is false
			// (0 < 1) and kept when it is true (0 < 0 is false).
			byte const_Security_Level = 1;

			if(UnderlyingSystem.AllowUnsecuredConnections)
			{
				const_Security_Level = 0;
			}

			// A null description is dropped as well, without a log line.
			if(description == null || description.SecurityLevel < const_Security_Level)
			{
				if(description != null)
				{
					UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
						string.Format(CultureSettings.RegionalSettings, "Security mode insufficent: {0}", description.SecurityMode));
				}

				// Ignore endpoint if it does not provide the necessary security level.
				return null;
			}

			if(description != null)
			{
				UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, 
						"Supported Security mode: {0}", description.SecurityMode));

				UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, 
						"Supported Security level: {0}", description.SecurityLevel));

				UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, 
						"Supported Security policy uri: {0}", description.SecurityPolicyUri));
			}

			// Endpoints that pass get the base token policies; which identity then succeeds is
			// decided in SessionManagerImpersonateUser.
			return base.GetUserTokenPolicies(configuration, description);
		}


		/// <summary>
		/// Sets the session identity by token type. A user name token passes only when both name
		/// and decrypted password equal the configured values, an anonymous token only when
		/// UseUaPassword is false, and an X509 token when VerifyCertificate does not throw. Other
		/// rejections, including unknown token types, raise ErrorOnActivateSession with the
		/// session's client certificate and throw BadUserAccessDenied. A failed X509 check throws
		/// from VerifyCertificate without raising the event.
		/// </summary>
		private void SessionManagerImpersonateUser(Session session, ImpersonateEventArgs args)
		{
			var token = args.NewIdentity as UserNameIdentityToken;

			if(token != null)
			{

				// The user name check runs regardless of UseUaPassword; string == compares
				// ordinally and case-sensitively.
				if(token.UserName == UnderlyingSystem.UaUserName && token.DecryptedPassword == UnderlyingSystem.UaPassword)
				{
					args.Identity = new UserIdentity(token);

					UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
						string.Format(CultureSettings.RegionalSettings, 
							"UserIdentity: UserNameIdentityToken - {0}", session.Id));
				}
                else
                {
                    ServiceResultException userNameIdentityTokenMismatch;

					userNameIdentityTokenMismatch = ServiceResultException.Create(StatusCodes.BadUserAccessDenied, Texts.NotConnectedMessage_UserNamePwd);

					ErrorOnActivateSession?.Invoke(session.ClientCertificate, userNameIdentityTokenMismatch);

					throw userNameIdentityTokenMismatch;
				}
			}
			else
			{
				var anonymousIdentityToken = args.NewIdentity as AnonymousIdentityToken;

				if(anonymousIdentityToken != null)
				{
					if(!UnderlyingSystem.UseUaPassword)
					{
						args.Identity = new UserIdentity(anonymousIdentityToken);

						UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
							string.Format(CultureSettings.RegionalSettings, 
								"UserIdentity: AnonymousIdentityToken - {0}", session.Id));
					}
					else
                    {
						var anonymousIdentityTokenError = ServiceResultException.Create(StatusCodes.BadUserAccessDenied, Texts.NotConnectedMessage_Anonymous);

						ErrorOnActivateSession?.Invoke(session.ClientCertificate, anonymousIdentityTokenError);

						throw anonymousIdentityTokenError;
					}
				}
				else
				{
					var x509Token = args.NewIdentity as X509IdentityToken;

					if(x509Token != null)
					{
						VerifyCertificate(x509Token.Certificate);

						args.Identity = new UserIdentity(x509Token);

						UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
							string.Format(CultureSettings.RegionalSettings, 
								"UserIdentity: X509IdentityToken - {0}", session.Id));
					}
					else
                    {
						var x509IdentityTokenError = ServiceResultException.Create(StatusCodes.BadUserAccessDenied, Texts.NotConnectedMessage_Certificate);

						ErrorOnActivateSession?.Invoke(session.ClientCertificate, x509IdentityTokenError);

						throw x509IdentityTokenError;
					}
				}
			}
		}

		/// <summary>
		/// Any exception from the configured validator becomes BadIdentityTokenRejected, with a
		/// translatable message naming the certificate subject; the original exception is passed
		/// into the ServiceResult.
		/// </summary>
		private void VerifyCertificate(X509Certificate2 certificate)
		{
			try
			{
				Configuration.CertificateValidator.Validate(certificate);
			}
			catch(Exception exception)
			{
				// construct translated response.
				var info = new TranslationInfo("InvalidCertificate", "en-US", "'{0}' is not a trusted user certificate.", certificate.Subject);

				var result = new ServiceResult(exception, StatusCodes.BadIdentityTokenRejected, "InvalidCertificate", "Lanrovel/OpcUaServer", new LocalizedText(info));

				throw new ServiceResultException(result);
			}
		}

		private void SessionManagerOnSessionCreated(Session session, SessionEventReason reason)
		{
			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, 
					"Session ceated: {0} {1} - ({2})", session.Identity.DisplayName, session.Id.Identifier, reason));
		}

		private void SessionManagerOnSessionActivated(Session session, SessionEventReason reason)
		{
			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, 
					"Session activated: {0} ({1} - {2})", session.Identity.DisplayName, session.Id.Identifier, reason));
		}

		/// <summary>
		/// Finds the token by session id and removes both entries in one locked step; sessions
		/// created without a certificate have no sessionTokens entry, so nothing is removed for
		/// them.
		/// </summary>
		private void SessionManagerOnSessionClosing(Session session, SessionEventReason reason)
		{
			UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
				string.Format(CultureSettings.RegionalSettings, 
					"Session closing: {0} ({1} - {2})", session.Identity.DisplayName, session.Id.Identifier, reason));

			lock(handleRejectedClientCalls)
			{
				NodeId token;
				if(sessionTokens.TryGetValue(session.Id, out token))
				{
					handleRejectedClientCalls.Remove(token);
					sessionTokens.Remove(session.Id);
				}
			}
		}

		/// <summary>
		/// Always logs a warning first, then handles a bad status in one of three ways.
		/// BadCertificateUntrusted falls through to the rejection check. BadCertificateTimeInvalid
		/// raises ErrorOnActivateSession with a localized validity text. Any other bad code raises
		/// it with the validator's own text. The last two return without raising
		/// RejectedCertificate. The handler never sets Accept, and any exception inside it is
		/// logged and swallowed.
		/// </summary>
		private void CertValidatorOnCertificateValidation(CertificateValidator sender, CertificateValidationEventArgs certificateValidationEventArgs)
		{
			try
			{
				var certificateString = string.Format(CultureSettings.RegionalSettings, 
					"{0} - {1} - {2}",
				certificateValidationEventArgs.Certificate.SubjectName.Name,
				certificateValidationEventArgs.Certificate.IssuerName.Name,
				certificateValidationEventArgs.Error.LocalizedText);

				UnderlyingSystem.LogFile?.WriteLogLineInternalWarning(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, 
						"Certificate not found: {0}", certificateString));

				if(ServiceResult.IsBad(certificateValidationEventArgs.Error))
				{
					UnderlyingSystem.LogFile?.WriteLogLineInternalInfo(MyMessageClass.DriveServer, 
						string.Format(CultureSettings.RegionalSettings, 
							"CertValidatorOnCertificateValidation: {0})", certificateValidationEventArgs.Error.StatusCode));

					switch(certificateValidationEventArgs.Error.StatusCode.Code)
					{
						case StatusCodes.BadCertificateUntrusted:
							break;

						case StatusCodes.BadCertificateTimeInvalid:
							{
								var untrustedCertificateError = ServiceResultException.Create(StatusCodes.BadCertificateTimeInvalid, Texts.DriveServer_CertValidatorOnCertificateValidation_Certificate_has_expired_or_is_not_yet_valid);

								ErrorOnActivateSession?.Invoke(certificateValidationEventArgs.Certificate, untrustedCertificateError);

								return;
							}

						default:
							{
								var serviceResultException = ServiceResultException.Create(certificateValidationEventArgs.Error.StatusCode.Code, certificateValidationEventArgs.Error.LocalizedText.Text);

								ErrorOnActivateSession?.Invoke(certificateValidationEventArgs.Certificate, serviceResultException);

								return;
							}
					}
				}

				// Example: an untrusted certificate with Accept still false reaches here and is
				// passed on as a new X509Certificate2 built from the event's certificate.
				if(!certificateValidationEventArgs.Accept && RejectedCertificate != null)
				{
					RejectedCertificate(new X509Certificate2(certificateValidationEventArgs.Certificate));
				}
			}
			catch(Exception exception)
			{
				UnderlyingSystem.LogFile?.WriteLogLineInternalWarning(MyMessageClass.DriveServer, 
					string.Format(CultureSettings.RegionalSettings, 
						"Certificate not found: {0}", exception.Message));
			}
		}

		/// <summary>
		/// Loads the server properties.
		/// </summary>
		protected override ServerProperties LoadServerProperties()
		{
			// Fixed manufacturer, product name and product URI, with version, build number and
			// build date read from the assembly.
			return new ServerProperties
			{
				ManufacturerName = "Lanrovel Automation GmbH",
				ProductName = "Lanrovel OPC UA server",
				ProductUri = "http://lanrovel.com/OpcUaServer/v1.0",
				SoftwareVersion = Utils.GetAssemblySoftwareVersion(),
				BuildNumber = Utils.GetAssemblyBuildNumber(),
				BuildDate = Utils.GetAssemblyTimestamp()
			};
		}
		#endregion
    }
}
