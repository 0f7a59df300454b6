/*
 * Loads OPC UA server settings once, in the ServerConfigurationAccess constructor, from a fixed
 * XML file under the common application data folder. A single top-level Settings element supplies
 * the unsecured-connection flag and the UA user name and password. Each top-level Connection
 * element becomes one ServerConfigElement. The Channels, Connections, UserNames and Passwords
 * properties project that list field by field in file order, so index i in each list describes the
 * same connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// One connection entry; every field starts as an empty string, so a missing child element
    /// reads as "" rather than null.
    /// </summary>
    internal class ServerConfigElement
    {
        public string Channel
        {
            get; internal set;
        }

        public string Connection
        {
            get; internal set;
        }

        public string UserName
        {
            get; internal set;
        }

        public string Password
        {
            get; internal set;
        }

        public ServerConfigElement()
        {
            Channel = "";
            Connection = "";
            UserName = "";
            Password = "";
        }
    }

    public class ServerConfigurationAccess
    {
        /// <summary>
        /// False when the file is missing or fails to load; when it is missing, every other
        /// property keeps its default and the lists are empty.
        /// </summary>
        public bool Valid
        {
            get; internal set;
        }

        /// <summary>
        /// True only when a Settings child named UseUnsecureConnections holds "True" in any letter
        /// case.
        /// </summary>
        public bool AllowUnsecureConnections
        {
            get; internal set;
        }

        /// <summary>
        /// Set together with UaPassword when a non-empty UaPassword element is found; otherwise
        /// false, and UaPassword stays null.
        /// </summary>
        public bool UseUaPassword
        {
            get; internal set;
        }

        public string UaPassword
        {
            get; internal set;
        }

        /// <summary>
        /// Null unless a non-empty UaUserName element is present.
        /// </summary>
        public string UaUserName
        {
            get; internal set;
        }

        /// <summary>
        /// Builds a new list on each get, so changes to the returned list do not affect this
        /// object.
        /// </summary>
        public IList<string> Channels
        {
            get
            {
                List<string> result = new List<string>();

                foreach (ServerConfigElement serverConfigElement in serverConfigElements)
                    result.Add(serverConfigElement.Channel);

                return result;
            }
        }

        public IList<string> Connections
        {
            get
            {
                List<string> result = new List<string>();

                foreach (ServerConfigElement serverConfigElement in serverConfigElements)
                    result.Add(serverConfigElement.Connection);

                return result;
            }
        }

        public IList<string> UserNames
        {
            get
            {
                List<string> result = new List<string>();

                foreach (ServerConfigElement serverConfigElement in serverConfigElements)
                    result.Add(serverConfigElement.UserName);

                return result;
            }
        }

        public IList<string> Passwords
        {
            get
            {
                List<string> result = new List<string>();

                foreach (ServerConfigElement serverConfigElement in serverConfigElements)
                    result.Add(serverConfigElement.Password);

                return result;
            }
        }

        /// <summary>
        /// Filled only by the constructor, with one entry per accepted Connection element.
        /// </summary>
        private readonly IList<ServerConfigElement> serverConfigElements = new List<ServerConfigElement>();

        public ServerConfigurationAccess()
        {
            string configFileName = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lanrovel\\EASY Starter"), "OPC_UA_Server_Config.xml");

            var fileInfo = new FileInfo(configFileName);

            Valid = fileInfo.Exists;

            if (!Valid)
                return;

            // create a parser for the configuration file.
            var serverConfigXml = new XmlDocument();

            // A load failure marks the object invalid but does not return; the root check below
            // ends parsing when no document element was loaded.
            try
            {
                serverConfigXml.Load(configFileName);
            }
            catch (Exception)
            {
                Valid = false;
            }

            var rootNode = serverConfigXml.DocumentElement;
            if (rootNode == null)
                return;

            var settingsList = rootNode.GetElementsByTagName("Settings");

            // Settings is read only when exactly one such element exists anywhere in the document
            // and it sits directly under the root; with two Settings elements, neither is read.
            if (settingsList.Count == 1)
            {
                var node = settingsList[0];

                if (node.HasChildNodes && node.ParentNode == rootNode)
                {
                    XmlNodeList nodeList = node.ChildNodes;

                    // This code here is to make sure the variable 'node' really contains a deeper structure and not just a value.
                    // So it is intended to be an error check.
                    if (nodeList.Count != 0)
                    {
                        foreach (XmlNode node1 in nodeList)
                        {
                            if (node1 == null)
                                continue;

                            // Flags are only ever set, never cleared: a later "False" entry does
                            // not undo an earlier "True".
                            if (string.Compare(node1.Name, "UseUnsecureConnections", StringComparison.OrdinalIgnoreCase) == 0 && string.Compare(node1.InnerText, "True", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                AllowUnsecureConnections = true;
                            }

                            if (string.Compare(node1.Name, "UaPassword", StringComparison.OrdinalIgnoreCase) == 0 && !string.IsNullOrEmpty(node1.InnerText))
                            {
                                UseUaPassword = true;
                                UaPassword = node1.InnerText;
                            }

                            if (string.Compare(node1.Name, "UaUserName", StringComparison.OrdinalIgnoreCase) == 0 && !string.IsNullOrEmpty(node1.InnerText))
                            {
                                UaUserName = node1.InnerText;
                            }
                        }
                    }
                }
            }

            // GetElementsByTagName returns descendants at any depth, including the Connection
            // child inside each entry. The parent check keeps only top-level elements, so that
            // inner Connection is read as a field below and does not become a new entry.
            foreach (XmlElement connectionParams in rootNode.GetElementsByTagName("Connection"))
            {
                if (connectionParams.HasChildNodes && connectionParams.ParentNode == rootNode)
                {
                    XmlNodeList nodeList = connectionParams.ChildNodes;

                    // This code here is to make sure the variable 'node' really contains a deeper structure and not just a value.
                    // So it is intended to be an error check.
                    if (nodeList.Count != 0)
                    {
                        var serverConfigElement = new ServerConfigElement();

                        // Child names match case-insensitively, a repeated child overwrites the
                        // earlier value, and unknown children are ignored.
                        foreach (XmlNode node1 in nodeList)
                        {
                            if (node1 == null)
                                continue;

                            if (string.Compare(node1.Name, "Channel", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                serverConfigElement.Channel = node1.InnerText;
                            }

                            if (string.Compare(node1.Name, "Connection", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                serverConfigElement.Connection = node1.InnerText;
                            }

                            if (string.Compare(node1.Name, "UserName", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                serverConfigElement.UserName = node1.InnerText;
                            }

                            if (string.Compare(node1.Name, "Password", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                serverConfigElement.Password = node1.InnerText;
                            }
                        }

                        // An entry is added even when none of its children matched, leaving all
                        // four fields as empty strings.
                        serverConfigElements.Add(serverConfigElement);
                    }
                }
            }
        }
    }
}
