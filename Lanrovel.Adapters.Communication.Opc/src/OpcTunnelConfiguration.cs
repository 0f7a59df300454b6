/*
 * Keeps a tunnel server's XML configuration file in step with the device connections in use.
 * AddConnection derives a server id from the first segment of a connection path and records the
 * connection in an in-memory list. It then either refreshes the attributes of an existing Server
 * element or appends a new one. RemoveConnection and ClearConnections delete only server elements
 * that this instance appended and that no remaining connection still shares. Every change reloads
 * the file through OpenServerConfiguration, writes it back through SaveConfiguration, signals
 * named reload events and waits one second. The file location comes from the registry and is
 * cached after the first successful lookup; a missing file is created from a template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;

using Lanrovel.Engineering;

using Microsoft.Win32;

namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// Provides the configuration for the OPC Tunneling, the OPC Server (OCT – Softing).
    /// </summary>
    public class OpcTunnelConfiguration
    {
        private readonly ITracing tracing;
        /// <summary>
        /// Full path of the configuration file, filled in lazily by ConfigFile. It stays null when
        /// the registry key or its Installdir value is missing, and then every public operation
        /// returns without changing anything.
        /// </summary>
        private string configFileName;

        /// <summary>
        /// Prefix of the server ids derived from connection paths, e.g. a first path segment
        /// "PHY_10_0_0_5" yields the id EASY_STARTER_to_IPC_10_0_0_5.
        /// </summary>
        private const string EasyStarterIdPrefix = "EASY_STARTER_to_IPC";
        /// <summary>
        /// Element and attribute names used to find Server entries in the file and to read or set
        /// their id.
        /// </summary>
        private const string ServerElementName = "Server";
        private const string IdAttributeName = "ID";
        /// <summary>
        /// Key under the local machine hive whose Installdir value names the folder that holds
        /// OCT.xml.
        /// </summary>
        private const string registryKeySoftware = @"SOFTWARE\Lanrovel\Lanrovel Digitec OPC Tunnel";

        /// <summary>
        /// Desired access passed to OpenEvent so that the named reload events can be set.
        /// </summary>
        private const uint GenericWrite = 0x40000000;

        /// <summary>
        /// Win32 interop used by SetConfigurationEvent to open, signal and close the named events
        /// that make the server reload its configuration.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, String lpName);

        [DllImport("kernel32.dll")]
        static extern bool SetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern Int32 CloseHandle(IntPtr hObject);

        /// <summary>
        /// Connections added by this instance, looked up by connection path; the
        /// ConfigurationCreated flags stored here decide which server elements may later be deleted
        /// from the file.
        /// </summary>
        private readonly ConnectionList configuredConnections = new ConnectionList();

        /// <summary>
        /// Initializes a new instance of the <see cref="OpcTunnelConfiguration" /> class.
        /// </summary>
        public OpcTunnelConfiguration()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Adds a connection using the given connection path.
        /// <code>
        /// DM.{DirectoryName}.{DeviceName}.{SlaveName}
        /// </code>
        /// </summary>
        /// <param name="connectionPath">The connection path.</param>
        public void AddConnection(string connectionPath)
        {
            tracing.EnterMethod(connectionPath);

            // Adding a path that is already recorded does nothing, so the file is changed once per
            // path until that path is removed again.
            if (configuredConnections.Contains(connectionPath))
            {
                tracing.LeaveMethod();
                return;
            }

            // Null means no file location is known; the connection is then not recorded, so a
            // later RemoveConnection for this path also does nothing.
            XmlElement serverConfiguration = OpenServerConfiguration();
            if (serverConfiguration == null)
            {
                tracing.LeaveMethod();
                return;
            }

            // Starts with ConfigurationCreated false; the flag is set only below, when this call
            // appends the server element itself.
            var configuredConnection = new ConnectionConfiguration(connectionPath, false);
            if (configuredConnection.ServerId == null)
            {
                tracing.LeaveMethod();
                return;
            }

            tracing.Debug("Add configuration");
            configuredConnections.Add(configuredConnection);

            // When an element with this id already exists, created earlier by another connection
            // or outside this instance, only its attributes are refreshed and the flag stays
            // false, so removing this connection never deletes that element.
            if (GetServerIds(serverConfiguration).Contains(configuredConnection.ServerId))
            {
                UpdateConnectionAttributes(serverConfiguration, configuredConnection.ServerId);
            } else
            {
                AddServerElement(serverConfiguration, connectionPath, configuredConnection.ServerId);
                configuredConnection.ConfigurationCreated = true;
            }

            // Saved in both branches; saving also signals the reload events and blocks for one
            // second.
            SaveConfiguration(serverConfiguration);

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Removes the connection.
        /// </summary>
        /// <param name="connectionPath">The connection path.</param>
        public void RemoveConnection(string connectionPath)
        {
            tracing.EnterMethod(connectionPath);

            RemoveConnection(connectionPath, false);

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Removes the connection.
        /// </summary>
        /// <param name="connectionPath">The connection path.</param>
        /// <param name="leaveConfiguration">if set to <c>true</c> [leave configuration].</param>
        public void RemoveConnection(string connectionPath, bool leaveConfiguration)
        {
            tracing.EnterMethod(connectionPath, leaveConfiguration);

            // The string indexer of ConnectionList returns the first entry with this path, or null
            // when the path was never added.
            ConnectionConfiguration configuredConnection = configuredConnections[connectionPath];

            if (configuredConnection == null)
            {
                tracing.LeaveMethod();
                return;
            }

            // The file is opened before the entry is dropped from the list, so when no file
            // location is known the entry stays recorded.
            XmlElement serverConfiguration = OpenServerConfiguration();
            if (serverConfiguration == null)
            {
                tracing.LeaveMethod();
                return;
            }

            // Drops every entry with this path, not just the one found above.
            configuredConnections.Remove(connectionPath);

            // With leaveConfiguration true the connection is only forgotten; its server element
            // stays in the file even if this instance appended it.
            if (leaveConfiguration)
            {
                tracing.LeaveMethod();
                return;
            }

            // If no corresponding server elements found, remove the given server element id
            // from the current OCT configuration.
            var removeServer = configuredConnection.ConfigurationCreated;
            // Several paths share one server id when their first segment is equal, e.g.
            // PHY_10_0_0_5.A and PHY_10_0_0_5.B. If any remaining connection uses the id, the
            // element is kept and the created flag is passed on to that connection, so the last
            // one removed still deletes the element.
            foreach (ConnectionConfiguration remainingConnection in configuredConnections)
            {
                // A configured server in use!
                if (remainingConnection.ServerId == configuredConnection.ServerId)
                {
                    remainingConnection.ConfigurationCreated |= configuredConnection.ConfigurationCreated;
                    removeServer = false;
                    break;
                }
            }

            // Remove configured server element id from OCT configuration.
            if (removeServer == true)
            {
                tracing.Debug("Remove server element");
                // The file is saved, and the reload events are signalled, only when an element was
                // actually removed.
                if (RemoveServerElement(serverConfiguration, configuredConnection.ServerId))
                {
                    SaveConfiguration(serverConfiguration);
                }
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Clears the connections.
        /// </summary>
        public void ClearConnections()
        {
            tracing.EnterMethod();

            // With nothing recorded the file is not even opened.
            if (configuredConnections.Count == 0)
            {
                tracing.LeaveMethod();
                return;
            }

            XmlElement serverConfiguration = OpenServerConfiguration();
            if (serverConfiguration == null)
            {
                tracing.LeaveMethod();
                return;
            }

            // Collects each distinct server id whose element this instance appended; elements that
            // existed beforehand stay in the file.
            var removedServerIds = new List<string>();

            // Remove all OCT server configurations, which participate in EES.
            foreach (var configuredConnection in configuredConnections)
            {
                if (configuredConnection.ConfigurationCreated && !removedServerIds.Contains(configuredConnection.ServerId))
                {
                    removedServerIds.Add(configuredConnection.ServerId);
                }
            }

            // Remove all configured server elements from OCT configuration.
            foreach (var serverId in removedServerIds)
            {
                RemoveServerElement(serverConfiguration, serverId);
            }

            // Save OCT configuration.
            if (removedServerIds.Count > 0)
            {
                // A single save after all removals, so the one-second wait in SaveConfiguration
                // happens at most once here.
                SaveConfiguration(serverConfiguration);
            }

            // The list is emptied even when no element was removed, but the early return above
            // keeps it when no file location is known.
            configuredConnections.Clear();

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Loads the file into a new document on every call and returns its Servers element.
        /// Returns null when no location is known, creates the file from the template when it does
        /// not exist, and throws when the document holds zero or several Servers elements.
        /// </summary>
        private XmlElement OpenServerConfiguration()
        {
            tracing.EnterMethod();

            // The OCT configuration file is inside the Windows user profile. Depending on the mode of the Easy
            // Starter the file will not exist, because the windows user is not Administrator (e.g. in EE3 mode).
            if (ConfigFile == null)
            {
                tracing.LeaveMethod();
                return null;
            }

            if (!ConfigFile.Exists)
            {
                CreateNewConfigFile();
            }

            var xmlDocument = new XmlDocument();
            // Because each call builds a new XmlDocument, edits survive only if SaveConfiguration
            // later writes this same document back.
            xmlDocument.Load(ConfigFile.FullName);

            // GetElementsByTagName searches the whole document by qualified name, so a Servers
            // element at any depth counts toward the single one required.
            XmlNodeList nodes = xmlDocument.GetElementsByTagName("Servers");
            if ((nodes == null) || (nodes.Count != 1))
            {
                throw new Exception(string.Format("Unexpected number of XML element 'Servers' in file <{0}>", ConfigFile));
            }

            tracing.LeaveMethod(nodes[0]);
            return (nodes[0] as XmlElement);
        }

        /// <summary>
        /// Collects the non-empty ID attributes of all Server elements below the given element, at
        /// any depth and in document order; duplicate ids are kept.
        /// </summary>
        private IEnumerable<string> GetServerIds(XmlElement serverConfiguration)
        {
            tracing.EnterMethod(serverConfiguration);

            var serverIds = new List<string>();
            XmlDocument document = serverConfiguration.OwnerDocument;
            if (document == null)
            {
                return serverIds;
            }

            XmlNodeList nodes = serverConfiguration.GetElementsByTagName(ServerElementName);
            foreach (XmlElement serverElement in nodes)
            {
                string id = serverElement.GetAttribute(IdAttributeName);
                if (!string.IsNullOrEmpty(id))
                {
                    serverIds.Add(id);
                }
            }

            tracing.LeaveMethod(serverIds);
            return serverIds;
        }

        private void AddServerElement(XmlElement serverConfiguration, string connectionPath, string serverId)
        {
            tracing.EnterMethod(serverConfiguration, connectionPath, serverId);

            if (serverConfiguration.OwnerDocument == null)
            {
                throw new ArgumentException("Server configuration is not part of an XML document");
            }


            // First part of the given connection path is the physical port id.
            string[] paths = connectionPath.Split('.');
            if (paths.Length < 1)
            {
                tracing.LeaveMethod();
                return;
            }

            // Remove "PHY_" prefix
            string portId = paths[0].Substring(4);
            // Replace underline with dots to get the IP address.
            string hostip = portId.Replace('_', '.');

            // Created in the parent's namespace so that the new element shares the namespace of
            // the existing Server elements in the file.
            XmlElement serverElement = serverConfiguration.OwnerDocument.CreateElement(ServerElementName, serverConfiguration.NamespaceURI);

            serverElement.SetAttribute(IdAttributeName, serverId);
            serverElement.SetAttribute("URL", string.Format("tpda://{0}:{1}", hostip, 56765));

            serverElement.SetAttribute("ItemPrefix", string.Format("IPC:{0}", portId));

            // The connection attributes are set after ID, URL and ItemPrefix, so an entry in
            // OCTConfig.txt with one of those names overwrites the value set above.
            foreach (KeyValuePair<string, string> attribute in GetConnectionAttributes())
            {
                serverElement.SetAttribute(attribute.Key, attribute.Value);
            }

            serverConfiguration.AppendChild(serverElement);

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Re-applies the connection attributes to an existing Server element found by id through
        /// an XPath query with a namespace prefix; when the query finds nothing, the element is
        /// left unchanged.
        /// </summary>
        private void UpdateConnectionAttributes(XmlElement serverConfiguration, string serverId)
        {
            tracing.EnterMethod(serverConfiguration, serverId);

            XmlDocument document = serverConfiguration.OwnerDocument;
            if (document == null)
            {
                tracing.LeaveMethod();
                return;
            }

            var namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("oct", "http://www.softing.com/OCT/V1.39");

            // For id X the query is "oct:Server[@ID='X']", evaluated relative to the Servers
            // element, so it matches only its direct children.
            var query = string.Format(System.Globalization.CultureInfo.InvariantCulture, "oct:{0}[@{1}='{2}']", ServerElementName, IdAttributeName, serverId);
            XmlElement serverElement = serverConfiguration.SelectSingleNode(query, namespaceManager) as XmlElement;
            if (serverElement != null)
            {
                foreach (KeyValuePair<string, string> attribute in GetConnectionAttributes())
                {
                    serverElement.SetAttribute(attribute.Key, attribute.Value);
                }
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Removes the Server elements whose ID equals the given id and reports whether any was
        /// removed; returns false at once when no Server element carries that id.
        /// </summary>
        private bool RemoveServerElement(XmlElement serverConfiguration, string configurationId)
        {
            tracing.EnterMethod(serverConfiguration, configurationId);

            if (!GetServerIds(serverConfiguration).Contains(configurationId))
            {
                tracing.LeaveMethod(false);
                return false;
            }

            XmlNodeList serverElements = serverConfiguration.GetElementsByTagName(ServerElementName);

            // Matches are gathered first and removed afterwards, because the XmlNodeList from
            // GetElementsByTagName is live and would change while it is being iterated.
            var removedElements = new List<XmlElement>();

            foreach (XmlElement serverElement in serverElements)
            {
                string id = serverElement.GetAttribute(IdAttributeName);
                if (!string.IsNullOrEmpty(id) && (id == configurationId))
                {
                    removedElements.Add(serverElement);
                }
            }

            foreach (XmlElement serverElement in removedElements)
            {
                serverConfiguration.RemoveChild(serverElement);
            }

            tracing.LeaveMethod(removedElements.Count > 0);
            return removedElements.Count > 0;
        }

        /// <summary>
        /// Writes the document back to the configuration file, then signals the reload events and
        /// blocks the calling thread for one second before returning.
        /// </summary>
        private void SaveConfiguration(XmlElement serverConfiguration)
        {
            tracing.EnterMethod(serverConfiguration);

            if (serverConfiguration.OwnerDocument != null)
            {
                serverConfiguration.OwnerDocument.Save(ConfigFile.FullName);

                SetConfigurationEvent();
                Thread.Sleep(1000);
            }

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Builds the attributes set on every Server element: four defaults, which lines of the
        /// form Key=Value in OCTConfig.txt next to the executing assembly may override or extend.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetConnectionAttributes()
        {
            tracing.EnterMethod();

            var attributes = new Dictionary<string, string>();

            // default attributes
            attributes.Add("ProvideItems", "dynamic");
            attributes.Add("ConnectionCheckPeriod", "3000");
            attributes.Add("EstablishConnection", "always");
            attributes.Add("RequestTimeout", "5000");

            // read additional attributes from file

            try
            {
                var file = new FileInfo(Assembly.GetExecutingAssembly().Location);

                if (file.Directory != null)
                {
                    var configFile = new FileInfo(Path.Combine(file.Directory.FullName, "OCTConfig.txt"));

                    if (configFile.Exists)
                    {
                        using (TextReader textReader = configFile.OpenText())
                        {
                            string attributeString;

                            while ((attributeString = textReader.ReadLine()) != null)
                            {
                                // The split happens at every '=', so "RequestTimeout=8000" sets
                                // that key to "8000", text after a second '=' is dropped, lines
                                // without '=' are skipped, and for a repeated key the last line
                                // wins.
                                var attribute = attributeString.Split('=');
                                if (attribute.Length >= 2)
                                {
                                    attributes[attribute[0]] = attribute[1];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A read failure is only traced; the defaults plus any lines already read are
                // still returned.
                tracing.Exception("Reading OCT attributes failed.", exception);
            }

            tracing.LeaveMethod(attributes);
            return attributes;
        }

        /// <summary>
        /// Looks up the path in the registry while none is cached; after one successful lookup it
        /// is kept, while a failed lookup is repeated on the next access. A new FileInfo is
        /// returned on every access.
        /// </summary>
        private FileInfo ConfigFile
        {
            get
            {
                tracing.EnterMethod();

                if (configFileName == null)
                {
                    // A missing key means there is no installation, and configFileName stays null.
                    RegistryKey registryKey = RegistryReader.GetKeyFromLocalMachine(registryKeySoftware, false, true);
                    // No OCT installation!
                    if (registryKey != null)
                    {
                        var installFolder = registryKey.GetValue("Installdir") as String;
                        if (!string.IsNullOrEmpty(installFolder))
                        {
                            configFileName = Path.Combine(installFolder, "OCT.xml");
                        }
                    }
                }

                FileInfo configFile = configFileName != null ? new FileInfo(configFileName) : null;

                tracing.LeaveMethod(configFile);
                return configFile;
            }
        }

        /// <summary>
        /// Writes the template configuration to configFileName. OpenServerConfiguration calls it
        /// only after ConfigFile has set that path and the file was found missing.
        /// </summary>
        internal void CreateNewConfigFile()
        {
            tracing.EnterMethod();

            // The Servers section of the template already holds Settings and FilterFile children;
            // GetServerIds and RemoveServerElement look only at elements named Server, so these
            // are never touched.
            const string ConfigFileContent =
                @"<?xml version=""1.0"" encoding=""UTF-8""?>
		<OCT xmlns=""http://www.softing.com/OCT/V1.30"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:schemaLocation=""http://www.softing.com/OCT/V1.30 OCT.xsd"">
		<Trace>
			<TraceFile />
		</Trace>
		<Settings>
			<Identity />
			<SystemItems />
			<Users />
		</Settings>
		<Servers>
			<Settings>
			<SystemItems />
			</Settings>
			<FilterFile Path="""" />
		</Servers>
		<Storage>
		<Settings>
		<SystemItems />
		</Settings>
		<StorageFile Path=""Storage.txt"" />
			 </Storage>
		</OCT>";

            // StreamWriter with a path creates or overwrites the file and writes UTF-8, matching
            // the encoding declared in the template.
            var streamWriter = new StreamWriter(configFileName);
            streamWriter.Write(ConfigFileContent);
            streamWriter.Close();

            tracing.LeaveMethod();
        }

        /// <summary>
        /// Signals the reload event under two names, one plain and one in the Global namespace, and
        /// sets both when both exist; an event that cannot be opened gives a zero handle and is
        /// skipped.
        /// </summary>
        private void SetConfigurationEvent()
        {
            tracing.EnterMethod();

            // Try to open OCT config event in COM environment.
            IntPtr handle = OpenEvent(GenericWrite, false, "OCTLanrovelDigitecReloadCfgEvent");
            if (handle != IntPtr.Zero)
            {
                SetEvent(handle);
                CloseHandle(handle);
            }

            // Try to open OCT config event in NET environment.
            handle = OpenEvent(GenericWrite, false, @"Global\OCTLanrovelDigitecReloadCfgEvent");
            if (handle != IntPtr.Zero)
            {
                SetEvent(handle);
                CloseHandle(handle);
            }

            tracing.LeaveMethod();
        }

        #region Nested class ConnectionConfiguration

        /// <summary>
        /// Record of one added connection: its path and whether this instance appended the server
        /// element used by it.
        /// </summary>
        private class ConnectionConfiguration
        {
            /// <summary>
            /// Initializes a new instance of the ConnectionConfiguration class.
            /// </summary>
            /// <param name="connectionPath"></param>
            /// <param name="configurationCreated"></param>
            public ConnectionConfiguration(string connectionPath, bool configurationCreated)
            {
                ConnectionPath = connectionPath;
                ConfigurationCreated = configurationCreated;
            }

            /// <summary>
            /// Gets the connection path.
            /// </summary>
            public string ConnectionPath { get; private set; }

            /// <summary>
            /// Gets the server id.
            /// </summary>
            public string ServerId
            {
                // Recomputed on each access from the first dot-separated segment minus its first
                // four characters, e.g. "PHY_10_0_0_5.Dir.Dev" gives EASY_STARTER_to_IPC_10_0_0_5.
                get
                {
                    // First part of the given connection path is the physical port id.
                    string[] paths = ConnectionPath.Split('.');
                    if (paths.Length < 1)
                    {
                        return null;
                    }

                    // Remove "PHY_" prefix
                    string portId = paths[0].Substring(4);

                    return string.Format("{0}_{1}", EasyStarterIdPrefix, portId);
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether [configuration created].
            /// </summary>
            public bool ConfigurationCreated { get; set; }
        }

        #endregion

        #region Nested class ConnectionList

        /// <summary>
        /// List of connection records with lookup by path; the string overloads of Contains and
        /// Remove sit beside the inherited overloads that take a record.
        /// </summary>
        private class ConnectionList : List<ConnectionConfiguration>
        {
            /// <summary>
            /// Linear search with ordinal string equality; returns the first record with the path,
            /// or null.
            /// </summary>
            public ConnectionConfiguration this[string connectionPath]
            {
                get
                {
                    foreach (ConnectionConfiguration configuredConnection in this)
                    {
                        if (configuredConnection.ConnectionPath == connectionPath)
                        {
                            return configuredConnection;
                        }
                    }

                    return null;
                }
            }

            public bool Contains(string connectionPath)
            {
                return (this[connectionPath] != null);
            }

            /// <summary>
            /// Removes every record with the given path; records are collected first because the
            /// list cannot change during its own foreach.
            /// </summary>
            public void Remove(string connectionPath)
            {
                if (!Contains(connectionPath))
                {
                    return;
                }

                var removedConnections = new List<ConnectionConfiguration>();

                foreach (ConnectionConfiguration connection in this)
                {
                    if (connection.ConnectionPath == connectionPath)
                    {
                        removedConnections.Add(connection);
                    }
                }

                foreach (ConnectionConfiguration connection in removedConnections)
                {
                    // The argument is a record, so this resolves to the inherited List Remove, not
                    // to this string overload.
                    Remove(connection);
                }
            }
        }
        #endregion
    }
}
