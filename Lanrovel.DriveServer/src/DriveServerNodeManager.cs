/*
 * Publishes the channels, connections and parameters reported by an UnderlyingSystem instance as
 * an OPC UA address space under the server's Objects folder. The constructor ties the system to
 * this manager, and CreateAddressSpace builds a single root object, subscribes to the system's
 * ScanDone event and starts the system with Init. When a scan finishes, EasyStarterScanDone walks
 * channels, connections and, optionally, their menus, creating folders, methods and variables. It
 * then registers the whole tree with AddPredefinedNode and raises ItemsAdded. Client reads and
 * writes go to the system through OnReadVariableValue and OnWriteVariableValue, which record the
 * outcome in each variable's LastValue, Error and ErrorText properties, while monitored items are
 * handed to the system as they are created and deleted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Linq;
using System.Dynamic;

using Opc.Ua;
using Opc.Ua.Server;
using Opc.Ua.Configuration;
using Lanrovel.DriveServer.Resources;
using Lanrovel.Engineering;

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Node manager for one namespace whose nodes are built from the data the shared easyStarter
    /// instance reports, rather than from a model file; nodes become visible to clients only after
    /// EasyStarterScanDone has registered them.
    /// </summary>
    public class DriveServerNodeManager : CustomNodeManager2
    {
        /// <summary>
        /// Constructs an instance of Lanrovel OPC-UA server.
        /// </summary>
        /// <param name="server">UA server's instance.</param>
        /// <param name="configuration">Server's configuration.</param>
        public DriveServerNodeManager(IServerInternal server, ApplicationConfiguration configuration)
            : base(server, configuration, "Lanrovel/OpcUaServer")
        {
            // New below returns the node's own NodeId, so every node must have its NodeId set
            // before it is registered; the string ids built in this class are the ids clients see.
            SystemContext.NodeIdFactory = this;

            // The system gets a reference to this manager before anything else, and the same
            // instance is used for the whole life of the manager.
            easyStarter = new UnderlyingSystem(this);
            // When the configuration yields no extension object, a default-constructed one is
            // used, so m_configuration is never null after the constructor.
            m_configuration = configuration.ParseExtension<DriveServerConfiguration>();

            if (m_configuration == null)
            {
                m_configuration = new DriveServerConfiguration();
            }
        }
        #region Override methods.
        /// <summary>
        /// The system is uninitialised only on an explicit Dispose (disposing true), not on the
        /// finaliser path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                easyStarter.UnInit();
            }
        }
        
        /// <summary>
        /// Keeps the id already assigned to the node instead of generating one, which is why every
        /// Add method below sets NodeId first.
        /// </summary>
        public override NodeId New(ISystemContext context, NodeState node)
        {
            return node.NodeId;
        }

        /// <summary>
        /// Builds only the root object here; all children are added later, when the system raises
        /// ScanDone.
        /// </summary>
        public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            lock (Lock)
            {
                // The root has a fixed string id in this manager's namespace, so the path prefix
                // that AddFolder derives from it is the same on every start.
                BaseObjectState root = new BaseObjectState(null)
                {
                    NodeId = new NodeId("LanrovelOpcUaServer", this.NamespaceIndex),
                    BrowseName = new QualifiedName("Lanrovel OPC UA server", this.NamespaceIndex)
                };
                root.DisplayName = (LocalizedText)root.BrowseName.Name;
                root.Description = (LocalizedText)"Lanrovel OPC UA Server";
                // The handler is attached before Init so that a ScanDone raised by Init itself
                // still reaches EasyStarterScanDone.
                easyStarter.ScanDone += new EventHandler(EasyStarterScanDone);

                IList<IReference> references = null;
                // The Objects folder belongs to another node manager, so the link to it is made
                // through the shared externalReferences list, created here if no manager has added
                // one yet.
                if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out references))
                {
                    externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
                }

                // The root gets the inverse Organizes reference and the Objects folder gets the
                // forward one through the list, so browsing works from either side.
                root.AddReference(ReferenceTypeIds.Organizes, true, ObjectIds.ObjectsFolder);
                references.Add(new NodeStateReference(ReferenceTypeIds.Organizes, false, root.NodeId));

                // Makes the root an event source that clients can subscribe to and registers it in
                // its own notifier list.
                root.EventNotifier = EventNotifiers.SubscribeToEvents;
                root.AddNotifier(SystemContext, ReferenceTypeIds.HasNotifier, true, root);

                // RootNode must be set before Init, because the ScanDone handler builds every
                // folder underneath it.
                easyStarter.RootNode = root;
                easyStarter.Init();
            }
        }
        #endregion
        /// <summary>
        /// Runs on whichever thread raises ScanDone. The tree is built while holding a lock on
        /// easyStarter, and the manager's Lock is taken only for the final registration, so clients
        /// cannot resolve any of the new nodes until AddPredefinedNode has run.
        /// </summary>
        private void EasyStarterScanDone(object sender, EventArgs e)
        {
            lock (easyStarter)
            {
                // The root's display text is the path prefix for folder ids, so folders with the
                // same name under different connections get different NodeIds.
                string rootTxt = easyStarter.RootNode.GetDisplayText();

                foreach (string cId in easyStarter.GetChannelIds)
                {
                    // Channel folders are created with an empty path, so their ids come only from
                    // the root's display text and the channel name.
                    FolderState channelFolder = AddFolder(easyStarter.RootNode, easyStarter.GetChannelName(cId), "");
                    foreach (string conId in easyStarter.GetConnectionIds(cId))
                    {
                        // Each connection folder is shown as "connection: device"; for connection
                        // A and device B the display text is "A: B".
                        var connectionFolder = AddFolder(channelFolder, string.Format(CultureSettings.RegionalSettings, "{0}: {1}", easyStarter.GetConnectionName(conId), easyStarter.GetDeviceName(conId)), rootTxt);
                        // Root text and connection text are concatenated with no separator, and
                        // the result is the path for every menu folder of this connection.
                        var menuFolderPath = rootTxt + connectionFolder.GetDisplayText();
                        // Methods are added only when the static AddMethods switch is on, and
                        // optical tracking only for connections that report support for it.
                        if (UnderlyingSystem.AddMethods)
                        {
                            if (easyStarter.SupportsOpticalTracking(conId))
                            {
                                AddOpticalTracking(connectionFolder, conId);
                            }
                            // One method node is created for each download the connection
                            // supports.
                            foreach (var download in easyStarter.GetSupportedDownloads(conId))
                            {
                                AddDownload(connectionFolder, conId, download);
                            }
                        }
                        // With BuildMenuTree the parameters are grouped by the device's menus;
                        // otherwise every parameter handle goes straight under the connection
                        // folder.
                        if (UnderlyingSystem.BuildMenuTree)
                        {
                            var menuContent = easyStarter.GetMenus(conId);
                            if (menuContent != null)
                            {
                                // For devices flagged as IPS, a submenu's own items are added even
                                // when it also has submenus.
                                var isIPS = menuContent.IsIpsDevice;
                                foreach (var subMenu in menuContent.SubMenus)
                                {
                                    if (subMenu != null)
                                    {
                                        var menuSubFolder = AddFolder(connectionFolder, subMenu.MenuName, menuFolderPath);
                                        // AddFolder returns null for a null menu name, and such a
                                        // submenu is skipped along with all its items.
                                        if (menuSubFolder == null) continue;
                                        var menuSubFolderPath = menuFolderPath + menuSubFolder.GetDisplayText();
                                        // Without the IPS flag, items are added only at the lowest
                                        // level of a submenu, that is, when it has no submenus of
                                        // its own.
                                        if (subMenu.SubMenus == null || isIPS)
                                        {
                                            foreach (string mId in subMenu.MenuItemHandles)
                                            {
                                                // ServerVariableList holds one variable per NodeId,
                                                // which is built from the handle. The first menu to
                                                // name a handle creates the variable, and later
                                                // menus only reference it, so one parameter appears
                                                // in several folders as a single node.
                                                if (!easyStarter.ServerVariableList.ContainsKey(new NodeId(mId, this.NamespaceIndex)))
                                                {
                                                    // AddVariable returns null for a hidden parameter;
                                                    // it then stays out of the list, and the next menu
                                                    // naming the same handle runs the same visibility
                                                    // check again.
                                                    BaseDataVariableState var = AddVariable(menuSubFolder, mId, easyStarter.GetParameterDataType(mId));
                                                    if (var != null)
                                                    {
                                                        // Read and write handlers connect the node to the
                                                        // device; without them clients would only see the
                                                        // initial value.
                                                        var.OnSimpleWriteValue = new NodeValueSimpleEventHandler(OnWriteVariableValue);
                                                        var.OnSimpleReadValue = new NodeValueSimpleEventHandler(OnReadVariableValue);
                                                        easyStarter.ServerVariableList.Add(var.NodeId, var);
                                                    }
                                                }
                                                else
                                                {
                                                    // The already created variable is linked into this
                                                    // folder by an Organizes reference instead of being
                                                    // created a second time.
                                                    var s = easyStarter.ServerVariableList[new NodeId(mId, this.NamespaceIndex)];
                                                    AddReference(ReferenceTypeIds.Organizes, menuSubFolder, s);
                                                }
                                            }
                                        }
                                        // Exactly two menu levels below the connection are walked.
                                        // A second-level submenu's items are added only if it has
                                        // no submenus of its own or the device is IPS, and deeper
                                        // submenus are not visited.
                                        if (subMenu.SubMenus != null)
                                        {
                                            foreach (var subsubMenu in subMenu.SubMenus)
                                            {
                                                if (subsubMenu != null)
                                                {
                                                    var submenuSubFolder = AddFolder(menuSubFolder, subsubMenu.MenuName, menuSubFolderPath);
                                                    if (submenuSubFolder == null)
                                                    {
                                                        // A second-level submenu with a null name is logged
                                                        // and skipped, together with its items.
                                                        UnderlyingSystem.LogFile.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "menuSubFolder (folder Path): {0} ({1}) ", menuSubFolder, menuSubFolderPath), 0, "");
                                                    }
                                                    else
                                                    {
                                                        if (subsubMenu.SubMenus == null || isIPS)
                                                        {
                                                            foreach (string mId in subsubMenu.MenuItemHandles)
                                                            {
                                                                if (!easyStarter.ServerVariableList.ContainsKey(new NodeId(mId, this.NamespaceIndex)))
                                                                {
                                                                    BaseDataVariableState var = AddVariable(submenuSubFolder, mId, easyStarter.GetParameterDataType(mId));
                                                                    if (var != null)
                                                                    {
                                                                        var.OnSimpleWriteValue = new NodeValueSimpleEventHandler(OnWriteVariableValue);
                                                                        var.OnSimpleReadValue = new NodeValueSimpleEventHandler(OnReadVariableValue);
                                                                        easyStarter.ServerVariableList.Add(var.NodeId, var);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    var s = easyStarter.ServerVariableList[new NodeId(mId, this.NamespaceIndex)];
                                                                    AddReference(ReferenceTypeIds.Organizes, submenuSubFolder, s);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In flat mode every parameter handle of the connection becomes a
                            // variable directly under the connection folder, with no check for a
                            // handle already in the list.
                            foreach (string pHandle in easyStarter.GetParameterHandle(conId))
                            {
                                BaseDataVariableState var = AddVariable(connectionFolder, pHandle, easyStarter.GetParameterDataType(pHandle));
                                if (var != null)
                                {
                                    easyStarter.ServerVariableList.Add(var.NodeId, var);
                                    var.OnSimpleWriteValue = new NodeValueSimpleEventHandler(OnWriteVariableValue);
                                    var.OnSimpleReadValue = new NodeValueSimpleEventHandler(OnReadVariableValue);
                                }
                            }
                        }
                    }
                }
            }
            // Registration takes the manager's Lock because GetManagerHandle reads PredefinedNodes
            // under that lock; the root and the tree built above become reachable only from this
            // point.
            lock (Lock)
            {
                AddPredefinedNode(SystemContext, easyStarter.RootNode);
            }
            UnderlyingSystem.LogFile.WriteLogLineInternalInfo(1, string.Format(CultureSettings.RegionalSettings, "AddPredefinedNode"), 0, string.Empty);
            // Subscribers are told about the new nodes only after registration, so they can
            // already look them up.
            if (ItemsAdded != null)
                ItemsAdded(this, new EventArgs());
        }
        /// <summary>
        /// Create a property node.
        /// </summary>
        private PropertyState AddProperty(NodeState folder, NodeState parent, string key, BuiltInType dataType)
        {
            // Returns null for a missing parent and on out-of-memory; callers check for null
            // before setting the value.
            if (parent == null)
            {
                return null;
            }
            try
            {
                PropertyState property = new PropertyState(parent);

                // The id is the parent's printed NodeId plus "." and the key: for a variable that
                // prints as ns=2;s=P1, the key Error gives ns=2;s=P1.Error. The read and write
                // handlers build the same string to find the property with SetChildValue.
                property.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, key), this.NamespaceIndex);               

                string nameKey = string.Format(CultureInfo.InvariantCulture, "Property_{0}", key);
                // The display name comes from the resource entry "Property_" plus the key;
                // ResourceManager returns null when no such entry exists.
                string name = Texts.ResourceManager.GetString(nameKey);

                // The browse name uses the same string as the id, and the handlers match on it.
                property.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, key), this.NamespaceIndex);
                property.DisplayName = name;
                property.TypeDefinitionId = VariableTypeIds.PropertyType;
                property.ReferenceTypeId = ReferenceTypeIds.HasProperty;
                property.DataType = (uint)dataType;
                property.ValueRank = ValueRanks.Scalar;
                property.AccessLevel = AccessLevels.CurrentReadOrWrite;
                // The server may write the property, but clients see it as read-only; the handlers
                // update it through SetChildValue.
                property.UserAccessLevel = AccessLevels.CurrentRead;

                // When a folder is given, the property hangs under that folder, although its id
                // and constructor parent are still the variable.
                if (folder != null)
                {
                    folder.AddChild(property);
                }
                else
                {
                    parent.AddChild(property);
                }
                return property;
            }
            catch (System.OutOfMemoryException)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds a localized-text array property with id parent + "." + enumName, its display name
        /// from the resources, its Handle set to the parent node, and read and write access for
        /// clients as well.
        /// </summary>
        private PropertyState<LocalizedText[]> AddEnumStrings(NodeState parent, string enumName)
        {
            if (parent == null)
            {
                return null;
            }
            try
            {
                PropertyState<LocalizedText[]> allowedValues = new PropertyState<LocalizedText[]>(parent);

                allowedValues.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex);

                allowedValues.DataType = DataTypeIds.Enumeration;
                allowedValues.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex);
                string nameKey = string.Format(CultureInfo.InvariantCulture, "Property_{0}", enumName);
                string name = Texts.ResourceManager.GetString(nameKey);

                allowedValues.DisplayName = name;
                allowedValues.TypeDefinitionId = VariableTypeIds.PropertyType;
                allowedValues.ReferenceTypeId = ReferenceTypeIds.HasProperty;
                allowedValues.ValueRank = ValueRanks.Scalar;
                allowedValues.AccessLevel = AccessLevels.CurrentReadOrWrite;
                allowedValues.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
                allowedValues.Handle = parent;
                parent.AddChild(allowedValues);
                return allowedValues;
            }
            catch (System.OutOfMemoryException)
            {
                return null;
            }
        }
        private PropertyState<object[]> AddEnumValues(NodeState parent, string enumName)
        {
            if (parent == null)
            {
                return null;
            }
            PropertyState<object[]> values = new PropertyState<object[]>(parent);
            values.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex);

            values.DataType = DataTypeIds.Enumeration;
            values.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, enumName), this.NamespaceIndex);
            string nameKey = string.Format(CultureInfo.InvariantCulture, "Property_{0}", enumName);
            string name = Texts.ResourceManager.GetString(nameKey);
            values.DisplayName = name;
            values.TypeDefinitionId = VariableTypeIds.PropertyType;
            values.ReferenceTypeId = ReferenceTypeIds.HasProperty;
            values.ValueRank = ValueRanks.Scalar;
            values.AccessLevel = AccessLevels.CurrentRead;
            values.UserAccessLevel = AccessLevels.CurrentRead;
            parent.AddChild(values);
            return values;
        }
        /// <summary>
        /// Builds the Range property, id parent + ".Range", typed with the parameter's own built-in
        /// type and read-only.
        /// </summary>
        private PropertyState<Range> AddRange(NodeState parent, BuiltInType dataType)
        {
            if (parent == null)
            {
                return null;
            }
            PropertyState<Range> range = new PropertyState<Range>(parent);

            range.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, "Range"), this.NamespaceIndex);

            range.DataType = (uint)dataType;
            range.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, "Range"), this.NamespaceIndex);
            range.DisplayName = (LocalizedText)Resources.Texts.PropertyRange;
            range.TypeDefinitionId = VariableTypeIds.PropertyType;
            range.ReferenceTypeId = ReferenceTypeIds.HasProperty;
            range.ValueRank = ValueRanks.Scalar;
            range.AccessLevel = AccessLevels.CurrentRead;
            range.UserAccessLevel = AccessLevels.CurrentRead;
            parent.AddChild(range);
            return range;
        }
        /// <summary>
        /// The connection id is stored in the method's Handle, and OnOpticalTracking reads it back
        /// from there, so one handler serves every connection.
        /// </summary>
        private MethodState AddOpticalTracking(NodeState parent, string connectionId)
        {
            if (parent == null)
            {
                return null;
            }
            var optTracking = new MethodState(parent);

            optTracking.NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, "MethodOpticalTracking"), this.NamespaceIndex);
            
            optTracking.BrowseName = new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", parent.NodeId, "MethodOpticalTracking"), this.NamespaceIndex);
            optTracking.DisplayName = (LocalizedText)"Optical Tracking";
            optTracking.ReferenceTypeId = ReferenceTypeIds.HasComponent;
            optTracking.UserExecutable = true;
            optTracking.Executable = true;
            optTracking.Handle = connectionId;

            // A single UInt16 argument carries the tracking time in seconds.
            optTracking.InputArguments = AddInputArguments(optTracking, new Argument[]
            {
                new Argument()
                {
                    Name = "Time",
                    DataType = DataTypeIds.UInt16,
                    ValueRank = ValueRanks.Scalar,
                    Description = (LocalizedText) "Tracking time in seconds."
                }
            });
            optTracking.OnCallMethod = new GenericMethodCalledEventHandler(OnOpticalTracking);
            parent.AddChild(optTracking);
            return optTracking;
        }
        /// <summary>
        /// Adds a download the device supports (application, parameter set, program, curve data) as a method of its
        /// connection folder: its input arguments are the files the download names, its handle the device, and a
        /// client's call runs the download's <see cref="DownloadHandling.OnTransfer"/>.
        /// </summary>
        private MethodState AddDownload(NodeState parent, string connectionId, DownloadHandling download)
        {
            // The id is the connection folder's printed NodeId plus ".Method" and the transfer
            // type, so each transfer type of each connection gets its own method node.
            var method = new MethodState(parent);
            var name = string.Format(CultureSettings.RegionalSettings, "{0}.Method{1}", parent.NodeId, download.Transfer);
            method.NodeId = new NodeId(name, this.NamespaceIndex);
            method.BrowseName = new QualifiedName(name, this.NamespaceIndex);
            method.DisplayName = (LocalizedText)download.ActionName;
            method.ReferenceTypeId = ReferenceTypeIds.HasComponent;
            method.UserExecutable = true;
            method.Executable = true;
            // The handle carries the device and the transfer type, so the shared OnTransfer
            // callback can tell which device and transfer a call is for.
            method.Handle = new DownloadHandling.DownloadDataStruct { Device = easyStarter.GetDevice(connectionId), Type = download.Transfer };
            // Each name in ArgumentNames becomes a scalar String argument, in the same order.
            method.InputArguments = AddInputArguments(method, download.ArgumentNames
                .Select(file => new Argument { Name = file, DataType = DataTypeIds.String, ValueRank = ValueRanks.Scalar }).ToArray());
            method.OnCallMethod = new GenericMethodCalledEventHandler(download.OnTransfer);
            parent.AddChild(method);
            return method;
        }
        /// <summary>
        /// Adds a method's input arguments property, holding the arguments given.
        /// </summary>
        private PropertyState<Argument[]> AddInputArguments(MethodState method, Argument[] arguments)
        {
            // Uses the standard InputArguments browse name, which is how clients find a method's
            // argument list; its value is a one-dimensional Argument array.
            var inputArguments = new PropertyState<Argument[]>(method)
            {
                NodeId = new NodeId(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", method.NodeId, "InputArguments"), this.NamespaceIndex),
                BrowseName = (QualifiedName)BrowseNames.InputArguments,
                DisplayName = (LocalizedText)"Input parameters",
                TypeDefinitionId = Opc.Ua.VariableTypeIds.PropertyType,
                ReferenceTypeId = Opc.Ua.ReferenceTypeIds.HasProperty,
                DataType = DataTypeIds.Argument,
                ValueRank = ValueRanks.OneDimension,
                Value = arguments
            };
            method.AddChild(inputArguments);
            return inputArguments;
        }
        /// <summary>
        /// Starts tracking for the connection stored in the method's Handle. The time defaults to
        /// 10 seconds when no argument is given or when the argument cannot be converted; for
        /// example, 70000 or -1 overflow UInt16 and give 10.
        /// </summary>
        private ServiceResult OnOpticalTracking(ISystemContext context, MethodState method, IList<object> inputarguments, IList<object> outputarguments)
        {
            ushort time = 10;
            if (inputarguments.Count > 0)
            {
                try
                {
                    time = Convert.ToUInt16(inputarguments[0], CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    time = 10;
                }
            }
            // A missing or empty handle and a failed system call both end with Bad status.
            var connectionId = method.Handle as string;
            if (!string.IsNullOrEmpty(connectionId) && easyStarter.OpticalTrackingCall(connectionId, time))
            {
                return ServiceResult.Good;
            }
            // Not and instance-node error nessesary but an user error:
            return StatusCodes.Bad;
        }
                
        /// <summary>
        /// Records both a forward and an inverse reference of the given type on the source node,
        /// both pointing at destNode; destNode itself is not changed.
        /// </summary>
        private static void AddReference(NodeId referenceType, NodeState sourceNode, NodeState destNode)
        {
            sourceNode.AddReference(referenceType, false, destNode.NodeId);
            sourceNode.AddReference(referenceType, true, destNode.NodeId);
        }

        /// <summary>
        /// Returns null for a hidden parameter unless DisplayInvisible is set. Otherwise it builds
        /// a node whose kind depends on the parameter's option type, then attaches static
        /// properties in their own folder and the three dynamic properties directly under the
        /// variable.
        /// </summary>
        private BaseDataVariableState AddVariable(NodeState parent, string handle, BuiltInType dataType, int valueRank = ValueRanks.Scalar)
        {
            if (!easyStarter.DisplayInvisible)
            {
                if (!easyStarter.IsParameterVisible(handle))
                {
                    return null;
                }
            }
            BaseDataVariableState variable;
            var pOption = easyStarter.GetOptionType(handle);
            // Any option type other than the three listed, including null, gives a plain variable;
            // only that path uses valueRank, and the others are always scalar.
            switch (pOption)
            {
                case "AllowedValueList":
                    variable = AddVariableAllowedValueList(parent, handle, dataType);
                    break;
                case "LinearValue":
                    variable = AddVariableLinearValue(parent, handle, dataType);
                    break;
                case "BitField":
                    variable = AddVariableBitField(parent, handle);
                    break;
                default:
                    variable = AddVariableBasis(parent, handle, dataType, valueRank);
                    break;
            }
            var staticProperties = easyStarter.GetParameterStaticProperties(handle);
            if (staticProperties != null)
            {
                // Static properties go in their own folder under the variable. Its id path is
                // the parameter handle, so the id is unique for each variable.
                var staticPropertiesFolder = AddFolder(variable, Texts.StaticPropertiesFolder, handle);
                foreach (var sp in staticProperties)
                {
                    var staticProperty = AddProperty(staticPropertiesFolder, variable, sp.Key, BuiltInType.String);
                    // Each static property is stored as a String, and its value is the text the
                    // system supplied.
                    if (staticProperty != null) staticProperty.Value = sp.Value;
                }
            }

            // The dictionary is built fresh on each access, so every variable starts with
            // LastValue, Error and ErrorText set to the not-accessed text.
            var dynamicProperties = GetDynamicProperties;
            if (dynamicProperties != null)
            {
                foreach (var dp in dynamicProperties)
                {
                    // A null folder puts these properties directly under the variable; the read
                    // and write handlers address them there by name.
                    var dynamicProperty = AddProperty(null, variable, dp.Key, BuiltInType.String);
                    if (dynamicProperty != null)
                    {
                        dynamicProperty.Value = dp.Value;
                    }
                }
            }
            return variable;
        }
        /// <summary>
        /// Plain variable with a BaseDataVariableType definition and id and browse name equal to
        /// the handle; it is writable by clients only when the parameter's write attribute is set.
        /// </summary>
        private BaseDataVariableState AddVariableBasis(NodeState parent, string handle, BuiltInType dataType, int valueRank)
        {
            BaseDataVariableState variable = new BaseDataVariableState(parent)
            {
                TypeDefinitionId = VariableTypeIds.BaseDataVariableType
            };
            variable.NodeId = new NodeId(handle, this.NamespaceIndex);

            variable.BrowseName = new QualifiedName(handle, this.NamespaceIndex);
            variable.DisplayName = easyStarter.GetParameterText(handle);
            variable.ReferenceTypeId = ReferenceTypeIds.Organizes;
            variable.DataType = (uint)dataType;
            variable.ValueRank = valueRank;
            if (easyStarter.GetParameterAttributeWrite(handle))
            {
                variable.AccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
            }
            else
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }
            // Starts at 0 with Good status and a local-time stamp; the read handler supplies the
            // device value afterwards.
            variable.Value = new Variant(0);
            variable.StatusCode = StatusCodes.Good;
            variable.Timestamp = DateTime.Now;

            if (parent != null) parent.AddChild(variable);            
            return variable;
        }
        private BaseDataVariableState AddVariableAllowedValueList(NodeState parent, string handle,  BuiltInType dataType)
        {
            // Parameters with an allowed-value list become multi-state discrete nodes, and their
            // attributes cannot be written (WriteMask None).
            MultiStateDiscreteState variable = new MultiStateDiscreteState(parent);

            variable.NodeId = new NodeId(handle, this.NamespaceIndex);

            variable.BrowseName = new QualifiedName(handle, this.NamespaceIndex);
            variable.DisplayName = easyStarter.GetParameterText(handle);
            variable.WriteMask = AttributeWriteMask.None;
            variable.UserWriteMask = AttributeWriteMask.None;
            variable.ReferenceTypeId = ReferenceTypeIds.Organizes;
            variable.DataType = (uint)dataType;
            variable.ValueRank = ValueRanks.Scalar;
            if (easyStarter.GetParameterAttributeWrite(handle))
            {
                variable.AccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
            }
            else
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }
            variable.Historizing = false;
            // The initial value is a UInt32 0, whatever data type the parameter reports.
            variable.Value = (UInt32)0;
            variable.StatusCode = StatusCodes.Good;
            variable.Timestamp = DateTime.Now;

            // The texts keep the list's order. The index advances only when a text was created, so
            // if the second of three fails the array is [first, third, null].
            var axValues = easyStarter.GetAllowedValueList(handle);
            LocalizedText[] texts = new LocalizedText[axValues.Count];
            int i = 0;
            foreach (var value in axValues)
            {
                try
                {
                    texts[i] = new LocalizedText(value.ValueText);
                }
                catch (OutOfMemoryException)
                {
                    continue;
                }
                i++;
                
            }
            // The texts go into a SelectList property, whose display name comes from the
            // Property_SelectList resource.
            var selectList = AddEnumStrings(variable, "SelectList");
            selectList.Value = texts;

            if (parent != null) parent.AddChild(variable);
            return variable;
        }
        /// <summary>
        /// Linear-value parameters become analog items carrying a Range property with the
        /// parameter's limits.
        /// </summary>
        private BaseDataVariableState AddVariableLinearValue(NodeState parent, string handle, BuiltInType dataType)
        {            
            AnalogItemState variable = new AnalogItemState(parent);

            variable.NodeId = new NodeId(handle, this.NamespaceIndex);

            variable.BrowseName = new QualifiedName(handle, this.NamespaceIndex);
            variable.DisplayName = easyStarter.GetParameterText(handle);
            variable.WriteMask = AttributeWriteMask.None;
            variable.UserWriteMask = AttributeWriteMask.None;
            variable.ReferenceTypeId = ReferenceTypeIds.Organizes;
            variable.DataType = (uint)dataType;
            variable.ValueRank = ValueRanks.Scalar;
            if (easyStarter.GetParameterAttributeWrite(handle))
            {
                variable.AccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
            }
            else
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }
            variable.Historizing = false;
            variable.Value = (UInt32)0;
            variable.StatusCode = StatusCodes.Good;
            variable.Timestamp = DateTime.Now;

            // Both limits are converted to double with the invariant culture, whatever type the
            // system returns them as.
            var minDisplay = Convert.ToDouble(easyStarter.GetRangeLowLimit(handle).Value, CultureInfo.InvariantCulture);
            var maxDisplay = Convert.ToDouble(easyStarter.GetRangeHighLimit(handle).Value, CultureInfo.InvariantCulture);

            try
            {
                var range = AddRange(variable, dataType);
                // Range takes the high limit first; with limits 0 and 100 the property holds Low 0
                // and High 100.
                range.Value = new Range(maxDisplay, minDisplay);
            }
            catch (OutOfMemoryException)
            {
            }

            if (parent != null) parent.AddChild(variable);
            return variable;
        }
        /// <summary>
        /// Bit-field parameters are always typed UInt32, and their bit names go into a BitTextList
        /// property.
        /// </summary>
        private BaseDataVariableState AddVariableBitField(NodeState parent, string handle)
        {
            MultiStateDiscreteState variable = new MultiStateDiscreteState(parent);

            variable.NodeId = new NodeId(handle, this.NamespaceIndex);

            variable.BrowseName = new QualifiedName(handle, this.NamespaceIndex);
            variable.DisplayName = easyStarter.GetParameterText(handle);
            variable.WriteMask = AttributeWriteMask.None;
            variable.UserWriteMask = AttributeWriteMask.None;
            variable.ReferenceTypeId = ReferenceTypeIds.Organizes;
            variable.DataType = DataTypeIds.UInt32;
            variable.ValueRank = ValueRanks.Scalar;
            if (easyStarter.GetParameterAttributeWrite(handle))
            {
                variable.AccessLevel = AccessLevels.CurrentReadOrWrite;
                variable.UserAccessLevel = AccessLevels.CurrentReadOrWrite;
            }
            else
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }
            variable.Historizing = false;
            variable.Value = (UInt32)0;
            variable.StatusCode = StatusCodes.Good;
            variable.Timestamp = DateTime.Now;

            // One text per bit name, in the order the system returns them.
            var bitList = easyStarter.GetBitText(handle);
            LocalizedText[] bitStrings = new LocalizedText[bitList.Count];
            int i = 0;
            foreach(var bit in bitList)
            {
                bitStrings[i] = new LocalizedText(bit);
                i ++;
            }
            var stringProperty = AddEnumStrings(variable, "BitTextList");
            stringProperty.Value = bitStrings;

            if (parent != null) parent.AddChild(variable);
            return variable;
        }
        /// <summary>
        /// Forwards a client write to the system. On failure with a result, that result is written
        /// to the Error property and "Write error" to ErrorText, and the write is reported as
        /// BadCommunicationError. If either property cannot be found, BadNotFound is returned
        /// instead, and a successful write leaves the properties unchanged.
        /// </summary>
        private ServiceResult OnWriteVariableValue(ISystemContext context, NodeState node, ref object value)
        {
            object result = null;
            if (!easyStarter.WriteParameter(node, value, ref result))
            {
                if (result != null)
                {
                    // The property name is rebuilt exactly as in AddProperty: printed NodeId, ".",
                    // suffix.
                    if (!node.SetChildValue(this.SystemContext, new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", node.NodeId, DynamicPropertyError), NamespaceIndex), System.Convert.ToString(result, CultureSettings.RegionalSettings), false))
                    { return StatusCodes.BadNotFound; }
                    if (!node.SetChildValue(this.SystemContext, new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", node.NodeId, DynamicPropertyErrorText), NamespaceIndex), "Write error", false))
                    { return StatusCodes.BadNotFound; }
                }
                return StatusCodes.BadCommunicationError;
            }
            return StatusCodes.Good;
        }

        /// <summary>
        /// These suffixes are the keys of GetDynamicProperties and the names the handlers look up,
        /// so they must stay in step.
        /// </summary>
        private const string DynamicPropertyLastValue = "LastValue";
        private const string DynamicPropertyError = "Error";
        private const string DynamicPropertyErrorText = "ErrorText";
        private static IDictionary<string, string> GetDynamicProperties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                properties.Add(DynamicPropertyLastValue, Resources.Texts.PropertyValueNotAccessed);
                properties.Add(DynamicPropertyError, Resources.Texts.PropertyValueNotAccessed);
                properties.Add(DynamicPropertyErrorText, Resources.Texts.PropertyValueNotAccessed);
                return properties;
            }
        }

        /// <summary>
        /// A successful read stores the value in LastValue and returns Good. A failed read with a
        /// null value sets Error to -1, and a failed read with a value treats that value as the
        /// error and stores it as text in Error. Both failures set ErrorText to "Read Error" and
        /// return BadCommunicationError, and a missing property gives BadNotFound.
        /// </summary>
        private ServiceResult OnReadVariableValue(ISystemContext context, NodeState node, ref object value)
        {
            if (easyStarter.ReadParameter(node, ref value))
            {
                if (!node.SetChildValue(this.SystemContext, new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", node.NodeId, DynamicPropertyLastValue), NamespaceIndex), value, false))
                { return StatusCodes.BadNotFound; }
                return StatusCodes.Good;
            }
            if (value == null)
            {
                if (!node.SetChildValue(this.SystemContext, new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", node.NodeId, DynamicPropertyError), NamespaceIndex), -1, false))
                { return StatusCodes.BadNotFound; }
                if (!node.SetChildValue(this.SystemContext, new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", node.NodeId, DynamicPropertyErrorText), NamespaceIndex), "Read Error", false))
                { return StatusCodes.BadNotFound; }
                return StatusCodes.BadCommunicationError;
            }
            if (!node.SetChildValue(this.SystemContext, new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", node.NodeId, DynamicPropertyError), NamespaceIndex), System.Convert.ToString(value, CultureSettings.RegionalSettings), false))
            { return StatusCodes.BadNotFound; }
            if (!node.SetChildValue(this.SystemContext, new QualifiedName(string.Format(CultureSettings.RegionalSettings, "{0}.{1}", node.NodeId, DynamicPropertyErrorText), NamespaceIndex), "Read Error", false))
            { return StatusCodes.BadNotFound; }
            return StatusCodes.BadCommunicationError;
        }
        /// <summary>
        /// Returns null when the parent or the name is null, and a name that is blank but not null
        /// is shown as "Empty". The id is path.parentDisplay.name, each part passed through
        /// BuildDataBaseConformString, and is used as the browse name too. Folders of the same name
        /// under parents with the same display text and path would therefore get the same id.
        /// </summary>
        private FolderState AddFolder(NodeState parent, string name, string folderPath)
        {            
            if (parent == null)
            {
                return null;
            }
            if (name == null)
            {
                return null;
            }
            if (string.IsNullOrWhiteSpace(name))
            {
                name = "Empty";
            }
            FolderState folder = new FolderState(parent);
            string nodeIdName = string.Format(CultureSettings.RegionalSettings, "{0}.{1}.{2}", Helper.BuildDataBaseConformString(folderPath), Helper.BuildDataBaseConformString(parent.DisplayName.Text), Helper.BuildDataBaseConformString(name));
            folder.NodeId = new NodeId(nodeIdName, this.NamespaceIndex);
            folder.BrowseName = new QualifiedName(nodeIdName, this.NamespaceIndex);
            folder.DisplayName = (LocalizedText)name;
            folder.ReferenceTypeId = ReferenceTypeIds.Organizes;
            folder.TypeDefinitionId = ObjectTypeIds.FolderType;
            parent.AddChild(folder);
            return folder;
        }

        /// <summary>
        /// Only detaches the scan handler, so later scans no longer add nodes.
        /// </summary>
        public override void DeleteAddressSpace()
        {
            lock (Lock)
            {
                easyStarter.ScanDone -= EasyStarterScanDone;
            }
        }

        /// <summary>
        /// Resolves only ids in this namespace that were registered with AddPredefinedNode; any
        /// other id, for example one used before the scan finished, gives null. If PredefinedNodes
        /// is null, the handle is returned with a null Node.
        /// </summary>
        protected override NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache)
        {
            lock (this.Lock)
            {
                if (!IsNodeIdInNamespace(nodeId))
                {
                    return null;
                }

                NodeState node = null;

                if (this.PredefinedNodes != null && !this.PredefinedNodes.TryGetValue(nodeId, out node))
                {
                    return null;
                }

                return new NodeHandle
                {
                    NodeId = nodeId,
                    Node = node,
                    Validated = true
                };
            }
        }

        /// <summary>
        /// Trusts the Validated flag set in GetManagerHandle and does no further lookup in the
        /// cache.
        /// </summary>
        protected override NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache)
        {
            if (handle == null)
            {
                return null;
            }
            if (handle.Validated)
            {
                return handle.Node;
            }
            return null;
        }

        /// <summary>
        /// Each new monitored item is handed to the system before the base class finishes its own
        /// handling; the cast assumes the server created MonitoredItem instances.
        /// </summary>
        protected override void OnCreateMonitoredItemsComplete(ServerSystemContext context, IList<IMonitoredItem> monitoredItems)
        {
            foreach (IMonitoredItem m in monitoredItems)
            {
                MonitoredItem monitoredItem = (MonitoredItem)m;
                easyStarter.Add2Monitor(monitoredItem);
            }
            base.OnCreateMonitoredItemsComplete(context, monitoredItems);
        }

        /// <summary>
        /// Mirrors creation: the system stops tracking each deleted item before the base class
        /// completes.
        /// </summary>
        protected override void OnDeleteMonitoredItemsComplete(ServerSystemContext context, IList<IMonitoredItem> monitoredItems)
        {
            foreach (IMonitoredItem m in monitoredItems)
            {
                MonitoredItem monitoredItem = (MonitoredItem)m;
                easyStarter.RemoveFromMonitor(monitoredItem);
            }
            base.OnDeleteMonitoredItemsComplete(context, monitoredItems);
        }

        /// <summary>
        /// Shared with the system: the root node, the variable list and the scan event all live on
        /// this instance.
        /// </summary>
        private UnderlyingSystem easyStarter;
        private DriveServerConfiguration m_configuration;
        /// <summary>
        /// Raised once per completed scan, after the new nodes have been registered.
        /// </summary>
        public event EventHandler ItemsAdded;
    }
}
