/*
 * Wraps one OPC DA server reached through COM as a channel. Connect creates the server from its
 * CLSID, sets a client name, adds a single group named "AdminGroup" and subscribes this object to
 * that group's data-change callbacks; Disconnect releases all of it. The item methods here add,
 * read, write and remove items through that one group, and itemsByClientHandle maps client handles
 * back to OpcItem objects so OnDataChange can turn server callbacks into results raised through
 * OpcAdapter.FireOnDataChange. GetAvailableConnections finds devices by triggering a bus scan and
 * reading a semicolon-separated scan result, and falls back to a recursive walk of the server's
 * address space. Several steps branch on the exact Name string, and Connect must run before the
 * item methods because they use the COM interfaces it sets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using OpcRcw.Comn;
using OpcRcw.Da;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Services.ErrorTexts;


namespace Lanrovel.Adapters.Communication.Opc
{
    /// <summary>
    /// Implements IOPCDataCallback itself, so the server calls back into this instance while other
    /// methods may be running; the item map is locked on both sides for that reason.
    /// </summary>
    public class OpcChannel : IChannel, IOPCDataCallback
    {        
        private readonly ITracing tracing;
        private readonly Guid clsid;
        /// <summary>
        /// Client names passed to IOPCCommon.SetClientName in Connect; the second is chosen for
        /// four specific server names, the first for every other name.
        /// </summary>
        private const string LanrovelClientName = "{1FC97B70-47AB-11d6-B652-0050DA3F121C}";
        private const string LanrovelClientName2 = "{E8D755CC-E59F-4A21-B0A1-8C0387305D01}";
        /// <summary>
        /// Item IDs used by ScanBus and ReadScanResultItem, either bare or, for the tunnel with a
        /// ScanPath, prefixed with the path and '.'; the ADS server uses its own "/Scan" and
        /// "/Scanned" names instead of the first two.
        /// </summary>
        private const string ItemIdScanBus = "DS_ScanBus";
        private const string ItemIdBusScanned = "DS_BusScanned";
        private const string ItemIdBusScanResult = "BusScanResult";
        private readonly string progId;
        private readonly string name;
        /// <summary>
        /// Connections added through RegisterConnection; cleared, together with the tunnel
        /// configuration's list, on every Connect and Disconnect.
        /// </summary>
        private readonly List<OpcConnection> activeConnections = new List<OpcConnection>();
        /// <summary>
        /// Maps the client handle given to each added item back to its OpcItem so OnDataChange can
        /// resolve phClientItems; also serves as the lock for the handle counter and for the
        /// AddItems and RemoveItems calls. 10000 is only the initial capacity.
        /// </summary>
        private readonly Dictionary<int, OpcItem> itemsByClientHandle = new Dictionary<int, OpcItem>(10000);
        /// <summary>
        /// Server handle of the admin group, set by AddGroup and used by RemoveGroup and the
        /// SetState calls.
        /// </summary>
        private int handleAdminGroup;
        /// <summary>
        /// server is the root COM object; the interface fields below are casts of it or of the
        /// admin group and are set by Connect.
        /// </summary>
        private IOPCServer server;
        private IOPCGroupStateMgt groupStateMgt;
        private IOPCItemMgt adminGroup;
        private IOPCSyncIO syncIo;
        private IOPCBrowseServerAddressSpace browse;
        private IOPCItemProperties itemProperties;
        private IConnectionPoint connectionPoint;
        private IOPCCommon common;
        /// <summary>
        /// Cookie returned by Advise, needed for Unadvise in Disconnect.
        /// </summary>
        private int dwCookie;
        /// <summary>
        /// Last client handle issued by GetClientHandle; Connect does not reset it, so handles stay
        /// distinct across reconnects.
        /// </summary>
        private int clientHandle;
        /// <summary>
        /// Created only for the tunnel server; every use is guarded by the same Name test or a null
        /// check.
        /// </summary>
        private OpcTunnelConfiguration opcTunnelConfiguration;
        /// <summary>
        /// Cleared once GetItemProperties throws, after which GetErrorObject stops querying the
        /// server's error properties; nothing sets it back.
        /// </summary>
        private bool lanrovelErrorSupported = true;


        /// <summary>
        /// Takes no COM action; the server is only created when Connect runs. The tunnel name is
        /// matched here by the same literal the later branches test, which keeps
        /// opcTunnelConfiguration non-null whenever those branches run.
        /// </summary>
        public OpcChannel(CommunicationAdapterOpc adapter, Guid clsid, string progId, string name)
        {
            this.tracing = SystemManager.GetTracing(this);
            this.OpcAdapter = adapter;
            this.clsid = clsid;
            this.progId = progId;
            this.name = name;

            if (name == "Lanrovel Digitec OPC Tunnel")
            {
                this.opcTunnelConfiguration = new OpcTunnelConfiguration();
            }
        }

        /// <summary>
        /// Runs Disconnect so COM references are released even when the owner never disconnects;
        /// Disconnect catches and traces exceptions from its steps.
        /// </summary>
        ~OpcChannel()
        {
            Disconnect();
        }


        #region IChannel Memebers


        public CommunicationAdapterOpc OpcAdapter { get; }


        public ICommunicationAdapter CommunicationAdapter
        {
            get {
                return OpcAdapter;
            }
        }


        /// <summary>
        /// The server CLSID in Guid's default hyphenated form.
        /// </summary>
        public string Id
        {
            get
            {
                return clsid.ToString();
            }
        }


        public string Name
        {
            get
            {
                return this.name;
            }
        }


        public string GetDisplayName()
        {
            if (!string.IsNullOrEmpty(this.name) && this.name.StartsWith("Lanrovel"))
            {
                // The first five characters are removed, then whitespace is trimmed, for names
                // that start with "Lanrovel".
                return this.name.Substring(5).Trim();
            }
            return this.name;
        }


        /// <summary>
        /// Open only means a server object is held; whether the server still responds is what
        /// CheckState probes.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return (this.server != null);
            }
        }


        /// <summary>
        /// Bus path used by ScanBus, ReadScanResultItem and BrowseNamespace for the ADS and tunnel
        /// servers; null or empty means the unprefixed item names and the address-space root.
        /// </summary>
        public string ScanPath { get; set; }


        /// <summary>
        /// Updated only by CheckState.
        /// </summary>
        public bool IsOperational { get; private set; }


        /// <summary>
        /// Returns at once if a server already exists, so repeated calls do nothing. A failed CLSID
        /// lookup and a created object that is not an IOPCServer both raise
        /// InvalidOperationException; the later interface casts throw InvalidCastException if the
        /// server lacks them, leaving the fields set so far for Disconnect to release.
        /// </summary>
        public void Connect()
        {
            tracing.EnterMethod();

            if (this.server != null)
                return;

            Type tOPCServer = Type.GetTypeFromCLSID(this.clsid);
            if (tOPCServer == null)
                throw new InvalidOperationException("Server not found: " + this.clsid.ToString());

            tracing.WriteIf("OPC", "Connecting to Server {0}", tOPCServer);

            this.server = Activator.CreateInstance(tOPCServer) as IOPCServer;
            if (this.server == null)
                throw new InvalidOperationException("Could not create Server: " + tOPCServer.Name);

            tracing.WriteIf("OPC", "Connected to Server {0}", this.server);

            // browse and common are casts of the same COM object as server.
            this.browse = (IOPCBrowseServerAddressSpace)this.server;
            this.common = (IOPCCommon)this.server;

            string szClientName;
            switch (this.Name)
            {
                case "Lanrovel OPC ADS Ethercat Server":
                case "Lanrovel OPC Systembus Server":
                case "Lanrovel OPC Diagnostics Server":
                case "Lanrovel OPC Ethernet Server":
                    szClientName = LanrovelClientName2;
                    break;

                default:
                    szClientName = LanrovelClientName;
                    break;
            }

            tracing.WriteIf("OPC", "IOPCCommon.SetClientName {0}", szClientName);
            this.common.SetClientName(szClientName);
            tracing.WriteIf("OPC", "IOPCCommon.SetClientName finished");
            
            // create an administrative group (used for validation and cleanup later).
            Guid iid = typeof(IOPCItemMgt).GUID;

            object objGroup;

            int revisedUpdateRate;

            tracing.WriteIf("OPC", "IOPCServer.AddGroup");
            // Arguments in order: group name, active flag -1, requested update rate 0, client
            // group handle 0, no time bias or deadband, locale 0; the group's server handle goes
            // to handleAdminGroup and the revised rate is only traced.
            this.server.AddGroup(
                "AdminGroup",
                -1,
                0,
                0,
                IntPtr.Zero,
                IntPtr.Zero,
                0,
                out this.handleAdminGroup,
                out revisedUpdateRate,
                ref iid,
                out objGroup);
            tracing.WriteIf("OPC", "IOPCServer.AddGroup finished (revisedUpdateRate = {0})", revisedUpdateRate);

            // syncIo and groupStateMgt are further interfaces of the same group object;
            // itemProperties comes from the server.
            this.adminGroup = (IOPCItemMgt)objGroup;
            this.syncIo = (IOPCSyncIO)this.adminGroup;
            this.groupStateMgt = (IOPCGroupStateMgt)this.adminGroup;
            this.itemProperties = (IOPCItemProperties)this.server;

            //Advise subscribe to data change updates
            Guid id = typeof(IOPCDataCallback).GUID;
            // If no connection point is found, Advise is skipped and no OnDataChange calls arrive;
            // dwCookie then keeps its previous value.
            IConnectionPointContainer container = (IConnectionPointContainer)this.adminGroup;

            if (container != null)
            {
                container.FindConnectionPoint(ref id, out this.connectionPoint);
            }

            if (this.connectionPoint != null)
            {
                // Registers this instance as the callback sink; the cookie is what Disconnect
                // passes to Unadvise.
                connectionPoint.Advise(this, out this.dwCookie);
            }

            // Connections registered before this connect are dropped, both here and in the tunnel
            // configuration.
            activeConnections.Clear();
            if (opcTunnelConfiguration != null)
            {
                opcTunnelConfiguration.ClearConnections();
            }

            tracing.LeaveMethod();
        }


        /// <summary>
        /// Each resource is released in its own try block so one failure does not stop the rest,
        /// and each field is nulled even when its release throws, so a second call, such as the
        /// finalizer's, finds nothing left to do. Unadvise comes first so the sink is detached
        /// before the group goes, and RemoveGroup runs while server is still held.
        /// </summary>
        public void Disconnect()
        {
            tracing.EnterMethod();

            try
            {
                activeConnections.Clear();
                if (opcTunnelConfiguration != null)
                {
                    opcTunnelConfiguration.ClearConnections();
                }

                if (this.connectionPoint != null)
                {
                    try
                    {
                        connectionPoint.Unadvise(this.dwCookie);
                        Marshal.ReleaseComObject(connectionPoint);
                    }
                    catch (Exception exc)
                    {
                        tracing.Exception(exc);
                    }
                    this.connectionPoint = null;
                }

                if (this.adminGroup != null)
                {
                    try
                    {
                        tracing.WriteIf("OPC", "IOPCServer.RemoveGroup");
                        // Passes the group's server handle with the force flag set to -1.
                        this.server.RemoveGroup(this.handleAdminGroup, -1);
                        tracing.WriteIf("OPC", "IOPCServer.RemoveGroup finished");
                        // FinalReleaseComObject drops every reference the runtime wrapper holds,
                        // not just one.
                        Marshal.FinalReleaseComObject(this.adminGroup);
                    }
                    catch (Exception exc)
                    {
                        tracing.Exception(exc);
                    }
                    this.adminGroup = null;
                }

                if (this.syncIo != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(this.syncIo);
                    }
                    catch (Exception exc)
                    {
                        tracing.Exception(exc);
                    }
                    this.syncIo = null;
                }

                if (this.browse != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(this.browse);
                    }
                    catch (Exception exc)
                    {
                        tracing.Exception(exc);
                    }
                    this.browse = null;
                }

                if (this.itemProperties != null)
                {
                    try
                    {
                        Marshal.ReleaseComObject(this.itemProperties);
                    }
                    catch (Exception exc)
                    {
                        tracing.Exception(exc);
                    }
                    this.itemProperties = null;
                }

                if (this.common != null)
                {
                    try
                    {
                        Marshal.FinalReleaseComObject(this.common);
                    }
                    catch (Exception exc)
                    {
                        tracing.Exception(exc);
                    }
                    this.common = null;
                }

                if (this.server != null)
                {
                    try
                    {
                        Marshal.FinalReleaseComObject(this.server);
                    }
                    catch (Exception exc)
                    {
                        tracing.Exception(exc);
                    }
                    this.server = null;
                }
            }
            catch (Exception exc)
            {
                tracing.Exception(exc);
            }
            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Frees what a VARIANT holds; called after Marshal.GetObjectForNativeVariant has copied a
        /// server-allocated VARIANT into a managed object and before the surrounding CoTaskMem
        /// block is freed.
        /// </summary>
        [DllImport("oleaut32.dll")]
        public static extern int VariantClear(IntPtr addrOfVariant);
            
        
        
        /// <summary>
        /// Connects on demand. For the tunnel, ScanPath is added to the tunnel configuration for
        /// the duration of the scan and removed again afterwards.
        /// </summary>
        public Lanrovel.Engineering.ReadOnlyCollection<IConnection> GetAvailableConnections()
        {
            tracing.EnterMethod();

            if (!this.IsOpen)
            {
                Connect();
            }

            bool isTunnel = false;
            if (Name == "Lanrovel Digitec OPC Tunnel")
            {
                opcTunnelConfiguration.AddConnection(ScanPath);
                isTunnel = true;
            }

            List<IConnection> connections = new List<IConnection>();

            IResult<IChannel, bool> result = null;
            // The S7 server skips the bus scan; result stays null and the scan result item is read
            // directly.
            if (Name != "Lanrovel OPC S7 Server")
            {
                result = ScanBus();
            }

            // Only an error from ScanBus, which comes from a failed trigger write, leaves the list
            // empty without reading or browsing.
            if (result == null || !result.HasError)
            {
                connections = ReadScanResultItem();
                // Null means the scan result item was unreadable or not a string; an empty list
                // from it is kept and does not lead to browsing.
                if (connections == null)
                {
                    connections = BrowseNamespace();
                }
            }

            if (isTunnel)
            {
                // Runs whether or not the scan succeeded.
                opcTunnelConfiguration.RemoveConnection(ScanPath, true);
            }

            tracing.LeaveMethod(connections);
            return new Lanrovel.Engineering.ReadOnlyCollection<IConnection>(connections);
        }


        /// <summary>
        /// Deactivates the admin group by writing 0 into the active flag passed to SetState, which
        /// under OPC DA stops data-change callbacks for the group until ResumeUpdates makes it
        /// active again. SetState takes pointers, so each argument is a 4-byte CoTaskMem block; the
        /// requested rate is 100 and the last block carries handleAdminGroup.
        /// </summary>
        public void SuspendUpdates()
        {
            tracing.EnterMethod();
            IntPtr requestedUpdateRate = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(requestedUpdateRate, 0, 100);
            IntPtr pActive = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(pActive, 0, 0);
            IntPtr pClientHandle = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(pClientHandle, 0, 0);
            IntPtr pTimeBias = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(pTimeBias, 0, 0);
            IntPtr pDeadband = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(pDeadband, 0, 0);
            IntPtr phClientItems = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(phClientItems, 0, this.handleAdminGroup);

            try
            {
                // Does nothing before Connect, since groupStateMgt is only set there.
                if (this.groupStateMgt != null)
                {
                    int revisedUpdateRate;
                    tracing.WriteIf("OPC", "IOPCGroupStateMgt.SetState (Active = 0)");
                    this.groupStateMgt.SetState(
                        requestedUpdateRate,
                        out revisedUpdateRate,
                        pActive,
                        pClientHandle,
                        pTimeBias,
                        pDeadband,
                        phClientItems);
                    tracing.WriteIf("OPC", "IOPCGroupStateMgt.SetState finished");
                }
            }
            catch (Exception e)
            {
                tracing.Exception("Error in groupStateMgt.SetState.", e);
            }

            // Freed after the try block, so the blocks are released whether SetState succeeded or
            // threw.
            if (requestedUpdateRate != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(requestedUpdateRate);
                requestedUpdateRate = IntPtr.Zero;
            }

            if (pActive != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pActive);
                pActive = IntPtr.Zero;
            }

            if (pClientHandle != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pClientHandle);
                pClientHandle = IntPtr.Zero;
            }

            if (pTimeBias != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pTimeBias);
                pTimeBias = IntPtr.Zero;
            }

            if (pDeadband != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pDeadband);
                pDeadband = IntPtr.Zero;
            }

            if (phClientItems != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(phClientItems);
                phClientItems = IntPtr.Zero;
            }
            tracing.LeaveMethod();
        }


        /// <summary>
        /// Same SetState call as SuspendUpdates except the active flag is -1, which reactivates the
        /// group so OnDataChange calls resume; failures are likewise traced and swallowed, and the
        /// blocks freed afterwards.
        /// </summary>
        public void ResumeUpdates()
        {
            tracing.EnterMethod();
            IntPtr requestedUpdateRate = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(requestedUpdateRate, 0, 100);
            IntPtr pActive = Marshal.AllocCoTaskMem(4);
            // Non-zero active flag, the same -1 that Connect passes to AddGroup.
            Marshal.WriteInt32(pActive, 0, -1);
            IntPtr pClientHandle = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(pClientHandle, 0, 0);
            IntPtr pTimeBias = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(pTimeBias, 0, 0);
            IntPtr pDeadband = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(pDeadband, 0, 0);
            IntPtr phClientItems = Marshal.AllocCoTaskMem(4);
            Marshal.WriteInt32(phClientItems, 0, this.handleAdminGroup);

            try
            {
                if (this.groupStateMgt != null)
                {
                    int revisedUpdateRate;
                    tracing.WriteIf("OPC", "IOPCGroupStateMgt.SetState (Active = -1)");
                    this.groupStateMgt.SetState(
                        requestedUpdateRate,
                        out revisedUpdateRate,
                        pActive,
                        pClientHandle,
                        pTimeBias,
                        pDeadband,
                        phClientItems);
                    tracing.WriteIf("OPC", "IOPCGroupStateMgt.SetState finished");
                }
            }
            catch (Exception e)
            {
                tracing.Exception("Error in groupStateMgt.SetState.", e);
            }

            if (requestedUpdateRate != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(requestedUpdateRate);
                requestedUpdateRate = IntPtr.Zero;
            }

            if (pActive != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pActive);
                pActive = IntPtr.Zero;
            }

            if (pClientHandle != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pClientHandle);
                pClientHandle = IntPtr.Zero;
            }

            if (pTimeBias != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pTimeBias);
                pTimeBias = IntPtr.Zero;
            }

            if (pDeadband != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pDeadband);
                pDeadband = IntPtr.Zero;
            }

            if (phClientItems != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(phClientItems);
                phClientItems = IntPtr.Zero;
            }
            tracing.LeaveMethod();
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Pre-increments under the item-map lock, so the first handle is 1 and concurrent callers
        /// get distinct values.
        /// </summary>
        internal int GetClientHandle()
        {
            lock (this.itemsByClientHandle)
            {
                return ++this.clientHandle;
            }
        }


        /// <summary>
        /// Builds an item ID from the access path, 24575 minus code, an optional sub-index and the
        /// numeric value of the data type. Example: accessPath "Bus.Dev1.", code 100 and subCode 0
        /// give "Bus.Dev1.pari24475d" followed by the type number; subCode 3 inserts "s3" before
        /// the "d". The access path is used verbatim, so it carries its own separator.
        /// </summary>
        internal static string GetItemId(string accessPath, int code, int subCode, ItemDataType dataType)
        {
            int paramNo = 24575 - code;
            int subIndex = subCode;

            if (subIndex == 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}pari{1}d{2}", accessPath, paramNo, (uint)dataType);
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}pari{1}s{2}d{3}", accessPath, paramNo, subIndex, (uint)dataType);
        }


        #endregion


        #region Private Methods

        /// <summary>
        /// Triggers a bus scan by writing true to the scan item through OpcAdapter.Write, then
        /// polls the scanned flag. Only a failed trigger write yields an error result; if the flag
        /// item cannot be added, or polling runs out, the result is still success with value true.
        /// The ADS server uses "path/Scan" and "path/Scanned", the tunnel "path.DS_ScanBus" and
        /// "path.DS_BusScanned", and every other case uses the bare IDs.
        /// </summary>
        private IResult<IChannel, bool> ScanBus()
        {
            tracing.EnterMethod();

            string fullScanItemName;
            string fullScanResultName;

            if (Name == "Lanrovel OPC ADS Ethercat Server" && !string.IsNullOrEmpty(ScanPath))
            {
                fullScanItemName = string.Format("{0}/Scan", this.ScanPath);
                fullScanResultName = string.Format("{0}/Scanned", this.ScanPath);
            }

            else if (Name == "Lanrovel Digitec OPC Tunnel" && !string.IsNullOrEmpty(ScanPath))
            {
                fullScanItemName = string.Format("{0}.{1}", this.ScanPath, ItemIdScanBus);
                fullScanResultName = string.Format("{0}.{1}", this.ScanPath, ItemIdBusScanned);
            }

            else
            {
                fullScanItemName = ItemIdScanBus;
                fullScanResultName = ItemIdBusScanned;
            }

            OpcItemDefinition scanConnectionsItemDefinition
                = new OpcItemDefinition(GetClientHandle(), fullScanItemName, ItemDataType.Boolean);

            var scanConnectionsResult = OpcAdapter.Write(this, scanConnectionsItemDefinition, true);
            if (scanConnectionsResult.HasError)
            {
                return
                    new Result<IChannel, bool>(
                        this,
                        false,
                        scanConnectionsResult.ErrorObject);
            }

            OpcItemDefinition scanConnectionsResultItemDefinition
                = new OpcItemDefinition(
                    GetClientHandle(),
                    fullScanResultName,
                    ItemDataType.Boolean);

            var addItemResults = AddItems(new List<OpcItemDefinition> { scanConnectionsResultItemDefinition });

            // AddItems returns one result per definition in input order, so index 0 is the flag
            // item.
            IResult<IItemDefinition, IItem> scanConnectionsResultItemResult = addItemResults[0];
            if (scanConnectionsResultItemResult.HasError)
            {
                return new Result<IChannel, bool>(this, true);
            }

            OpcItem opcItem = (OpcItem)scanConnectionsResultItemResult.ResultObject;

            // Allows up to 51 reads with 200 ms pauses between them: countTries reaches 51 after
            // the 51st read and the loop ends, after about 10 seconds of sleeping. A read error or
            // any non-zero value ends the loop earlier.
            int countTries = 0;

            while (true)
            {
                var itemReadResults = ReadItems(new Collection<OpcItem> { opcItem });
                if (itemReadResults[0].HasError ||
                    Convert.ToInt32(itemReadResults[0].ResultObject) != 0)
                {
                    break;
                }

                countTries++;
                if (countTries > 50)
                {
                    break;
                }

                Thread.Sleep(200);
            }

            // The temporary flag item leaves the group and the item map however the loop ended.
            this.RemoveItems(new List<OpcItem> { opcItem });

            var scanConnectionsCompleteResult = new Result<IChannel, bool>(this, true);

            tracing.LeaveMethod(scanConnectionsCompleteResult);
            return scanConnectionsCompleteResult;
        }


        /// <summary>
        /// Reads the scan result string through OpcAdapter.Read and turns each ';'-separated name
        /// into a connection whose ID is the prefix plus the name, skipping repeats. Null (read
        /// error or non-string value) makes GetAvailableConnections browse instead, while an empty
        /// string, or one starting with "abort" in any case, returns an empty list and leads to no
        /// browsing.
        /// </summary>
        private List<IConnection> ReadScanResultItem()
        {
            tracing.EnterMethod();

            string connectionPrefix = "";
            string scanResultItemName;

            if (Name == "Lanrovel OPC ADS Ethercat Server" && !string.IsNullOrEmpty(ScanPath))
            {
                connectionPrefix = this.ScanPath + "/";
                scanResultItemName = string.Format("{0}/{1}", this.ScanPath, ItemIdBusScanResult);
            }

            else if (Name == "Lanrovel Digitec OPC Tunnel" && !string.IsNullOrEmpty(ScanPath))
            {
                connectionPrefix = this.ScanPath + ".";
                scanResultItemName = string.Format("{0}.{1}", this.ScanPath, ItemIdBusScanResult);
            }


            else
            {
                scanResultItemName = ItemIdBusScanResult;
            }

            OpcItemDefinition definition
                = new OpcItemDefinition(GetClientHandle(), scanResultItemName, ItemDataType.String);

            IResult<IItemDefinition, object> resultScanResult = OpcAdapter.Read(this, definition);
            if (resultScanResult.HasError)
            {
                return null;
            }

            string scanResult = resultScanResult.ResultObject as string;
            if (scanResult == null)
            {
                return null;
            }

            List<IConnection> connections = new List<IConnection>();

            List<string> names = new List<string>();
            if (string.IsNullOrEmpty(scanResult) ||
                scanResult.StartsWith("abort", StringComparison.InvariantCultureIgnoreCase))
            {
                return connections;
            }

            // Example: prefix "Bus." and result "A;B;A" give connection IDs "Bus.A" and "Bus.B";
            // the second "A" is skipped by the names check.
            foreach (string connectionName in scanResult.Split(new char[] { ';' }))
            {
                string connectionId = connectionPrefix + connectionName;
                if (!names.Contains(connectionId))
                {
                    connections.Add(CreateConnection(connectionId));
                    names.Add(connectionId);
                }
            }

            tracing.LeaveMethod(connections);
            return connections;
        }


        /// <summary>
        /// Moves the browse position to the root. For the ADS and tunnel servers with a ScanPath it
        /// then walks down one level per path segment, split on '/' for ADS and '.' for the tunnel,
        /// and searches from there with BrowseForDevices. The browse position is server-side state
        /// on the shared browse interface, so BrowseForDevices starts wherever this walk stopped.
        /// </summary>
        private List<IConnection> BrowseNamespace()
        {
            tracing.EnterMethod();

            List<IConnection> connections = new List<IConnection>();

            this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition OPC_BROWSE_TO ''");
            browse.ChangeBrowsePosition(
                OPCBROWSEDIRECTION.OPC_BROWSE_TO, "");
            this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition finished");

            if (Name == "Lanrovel OPC ADS Ethercat Server" || Name == "Lanrovel Digitec OPC Tunnel")
            {
                if (!string.IsNullOrEmpty(ScanPath))
                {
                    string[] strDirectories;

                    if (Name == "Lanrovel OPC ADS Ethercat Server")
                    {
                        strDirectories = ScanPath.Split(new char[] { '/' });
                    }

                    else
                    {
                        strDirectories = ScanPath.Split(new char[] { '.' });
                    }

                    foreach (string strDirectory in strDirectories)
                    {
                        this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.BrowseOPCItemIDs");
                        // The branch enumeration serves only as a check: a null enumerator stops
                        // the descent early, leaving the position at the last segment reached.
                        // Example: ScanPath "A/B" moves down to A, then to B.
                        browse.BrowseOPCItemIDs(
                            OPCBROWSETYPE.OPC_BRANCH,
                            "",
                            0,
                            0,
                            out IEnumString ppIEnumString);
                        this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.BrowseOPCItemIDs finished");

                        if (ppIEnumString == null)
                        {
                            break;
                        }

                        this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition");
                        browse.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_DOWN, strDirectory);
                        this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition finished");
                    }
                }
            }

            BrowseForDevices(connections, true);

            tracing.LeaveMethod(connections);
            return connections;
        }


        /// <summary>
        /// Searches the current browse level for a leaf whose name ends in DS_VENDORNAME; the first
        /// match adds a connection whose ID is its item ID minus the last 13 characters, the length
        /// of "DS_VENDORNAME", so "Bus.Dev1.DS_VENDORNAME" gives "Bus.Dev1.". Unless descend is
        /// false and nothing was found here, it then visits each branch, recursing with descend set
        /// to !found. Levels without a device keep searching all the way down, while below a device
        /// only branches that are themselves devices are followed further.
        /// </summary>
        private void BrowseForDevices(ICollection<IConnection> connections, bool descend)
        {
            tracing.EnterMethod(connections, descend);

            bool found = false;
            this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.BrowseOPCItemIDs");
            browse.BrowseOPCItemIDs(OPCBROWSETYPE.OPC_LEAF, "", 0, 0, out IEnumString ppIEnumString);
            this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.BrowseOPCItemIDs finished");

            if (ppIEnumString != null)
            {
                while (true)
                {
                    int pceltFetched;
                    string[] rgelt = new string[1];
                    // Strings are fetched one at a time; fewer than one fetched marks the end of
                    // the enumeration.
                    ppIEnumString.RemoteNext(1, rgelt, out pceltFetched);
                    if (pceltFetched < 1)
                    {
                        break;
                    }

                    if (!(rgelt[0].EndsWith("DS_VENDORNAME", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }

                    this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.GetItemID (Name = {0})", rgelt[0]);
                    browse.GetItemID(rgelt[0], out string itemId);
                    this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.GetItemID finished (ItemId = {0})", itemId);
                    found = true;

                    string connectionId = itemId.Substring(0, itemId.Length - 13);
                    connections.Add(CreateConnection(connectionId));
                    // Only one device per level is recorded; the remaining leaves are not
                    // enumerated.
                    break;
                }
            }

            if (ppIEnumString != null)
            {
                // Each enumerator is released once its pass is done, before the branch pass opens
                // another.
                Marshal.ReleaseComObject(ppIEnumString);
            }

            if (!descend && !found)
            {
                this.tracing.LeaveMethod();
                return;
            }

            this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.BrowseOPCItemIDs");
            browse.BrowseOPCItemIDs(OPCBROWSETYPE.OPC_BRANCH, "", 0, 0, out ppIEnumString);
            this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.BrowseOPCItemIDs finished");

            if (ppIEnumString != null)
            {
                while (true)
                {
                    int pceltFetched;
                    string[] rgelt = new string[1];
                    ppIEnumString.RemoteNext(1, rgelt, out pceltFetched);
                    if (pceltFetched < 1)
                    {
                        break;
                    }

                    this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition");
                    // Each move down is matched by an OPC_BROWSE_UP after the recursive call,
                    // which restores this level's position before the next branch name is used.
                    browse.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_DOWN, rgelt[0]);
                    this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition finished");
                    BrowseForDevices(connections, !found);

                    this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition");
                    browse.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_UP, "");
                    this.tracing.WriteIf("OPC", "IOPCBrowseServerAddressSpace.ChangeBrowsePosition finished");
                }
            }
            if (ppIEnumString != null)
            {
                Marshal.ReleaseComObject(ppIEnumString);
            }
            tracing.LeaveMethod();
        }


        #endregion


        #region Public Methods

        /// <summary>
        /// Adds all definitions to the admin group in one call and returns results in input order.
        /// The server's OPCITEMRESULT records are read at offsets 0, 4, 8, 12 and 16 with a stride
        /// of 20 bytes, so the third record starts at byte 40; each becomes an OpcItem registered
        /// under its client handle. A non-zero per-item HRESULT then replaces that position with an
        /// error result. Dictionary.Add throws if a client handle is already present.
        /// </summary>
        public Collection<IResult<IItemDefinition, IItem>> AddItems(IList<OpcItemDefinition> itemDefinitions)
        {
            tracing.EnterMethod(itemDefinitions);

            Collection<IResult<IItemDefinition, IItem>> itemResults =
                new Collection<IResult<IItemDefinition, IItem>>();

            OPCITEMDEF[] definitions = new OPCITEMDEF[itemDefinitions.Count];

            IntPtr results;
            IntPtr errors;

            for (int ii = 0; ii < itemDefinitions.Count; ii++)
            {
                OpcItemDefinition definition = itemDefinitions[ii];
                definitions[ii] = definition.GetOpcStructure();
            }

            lock (this.itemsByClientHandle)
            {
                this.tracing.WriteIf("OPC", "IOPCItemMgt.AddItems (Count = {0})", definitions.Length);
                this.adminGroup.AddItems(definitions.Length, definitions, out results, out errors);
                this.tracing.WriteIf("OPC", "IOPCItemMgt.AddItems finished");
                int pos = 0;

                if (results != IntPtr.Zero)
                {
                    for (int ii = 0; ii < definitions.Length; ii++)
                    {
                        OPCITEMRESULT result = new OPCITEMRESULT();

                        result.hServer = Marshal.ReadInt32(results, pos);
                        result.vtCanonicalDataType = Marshal.ReadInt16(results, pos + 4);
                        result.dwAccessRights = Marshal.ReadInt32(results, pos + 8);
                        result.dwBlobSize = Marshal.ReadInt32(results, pos + 12);
                        result.pBlob = Marshal.ReadIntPtr(results, pos + 16);

                        pos += 20;

                        OpcItemDefinition itemDefinition = itemDefinitions[ii];

                        OpcItem opcItem = new OpcItem(itemDefinition, result);
                        IResult<IItemDefinition, IItem> itemResult =
                            new Result<IItemDefinition, IItem>(
                                itemDefinition,
                                opcItem);

                        itemResults.Add(itemResult);
                        itemsByClientHandle.Add(opcItem.ClientHandle, opcItem);
                    }

                    // Under COM rules the caller frees the returned block, so it is freed here
                    // once all records are copied.
                    Marshal.FreeCoTaskMem(results);
                }
            }

            // Runs outside the lock; itemResults holds one entry per definition from the pass
            // above, so index ii lines up with itemDefinitions[ii].
            if (errors != IntPtr.Zero)
            {
                for (int ii = 0; ii < definitions.Length; ii++)
                {
                    int error = Marshal.ReadInt32(errors, ii * 4);

                    if (error != 0)
                    {
                        itemResults[ii] =
                            new Result<IItemDefinition, IItem>(
                                itemDefinitions[ii],
                                null,
                                error);
                    }
                }

                Marshal.FreeCoTaskMem(errors);
            }

            this.tracing.LeaveMethod(itemResults);
            return itemResults;
        }


        /// <summary>
        /// Drops each item from the item map and collects its server handle, then removes them all
        /// from the admin group in one call, all under the item-map lock so OnDataChange cannot
        /// look an item up while it is being removed. Per-item errors from the server are not
        /// examined; the error array is only freed.
        /// </summary>
        public void RemoveItems(ICollection<OpcItem> items)
        {
            this.tracing.EnterMethod(items);
            int[] phServer = new int[items.Count];
            int ii = 0;

            IntPtr pErrors;
            lock (this.itemsByClientHandle)
            {
                foreach (OpcItem item in items)
                {
                    phServer[ii++] = item.ServerHandle;
                    this.itemsByClientHandle.Remove(item.ClientHandle);
                }

                this.tracing.WriteIf("OPC", "IOPCItemMgt.RemoveItems (Count = {0})", phServer.Length);
                this.adminGroup.RemoveItems(phServer.Length, phServer, out pErrors);
                this.tracing.WriteIf("OPC", "IOPCItemMgt.RemoveItems finished");
            }

            if (pErrors != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pErrors);
            }
            tracing.LeaveMethod();
        }


        /// <summary>
        /// Reads synchronously from the device rather than the server cache. One result object per
        /// item is created first, so results line up with the input. An empty collection returns at
        /// once without calling the server.
        /// </summary>
        public Collection<IResult<IItem, object>> ReadItems(Collection<OpcItem> items)
        {
            tracing.EnterMethod(items);

            Collection<IResult<IItem, object>> results = new Collection<IResult<IItem, object>>();
            if (items.Count == 0)
            {
                tracing.LeaveMethod(results);
                return results;
            }

            int[] phServer = new int[items.Count];

            for (int ii = 0; ii < items.Count; ii++)
            {
                phServer[ii] = items[ii].ServerHandle;
                results.Add(new OpcReadItemResult(items[ii]));
            }

            IntPtr pItemValues;
            IntPtr pErrors;

            this.tracing.WriteIf("OPC", "IOPCSyncIO.Read (Count = {0})", phServer.Length);
            this.syncIo.Read(OPCDATASOURCE.OPC_DS_DEVICE, phServer.Length, phServer, out pItemValues, out pErrors);
            this.tracing.WriteIf("OPC", "IOPCSyncIO.Read finished");

            if (pItemValues != IntPtr.Zero)
            {
                for (int ii = 0; ii < phServer.Length; ii++)
                {
                    // Each OPCITEMSTATE record is taken as 32 bytes: client handle at 0, timestamp
                    // words at 4 and 8, quality at 12, reserved at 14 and the VARIANT value at 16,
                    // so the record at index 3 starts 96 bytes in.
                    IntPtr pItemState = (IntPtr)((int)pItemValues + (ii * 32));
                    OPCITEMSTATE state = new OPCITEMSTATE();

                    state.hClient = Marshal.ReadInt32(pItemState, 0);
                    state.ftTimeStamp.dwHighDateTime = Marshal.ReadInt32(pItemState, 4);
                    state.ftTimeStamp.dwLowDateTime = Marshal.ReadInt32(pItemState, 8);
                    state.wQuality = Marshal.ReadInt16(pItemState, 12);
                    state.wReserved = Marshal.ReadInt16(pItemState, 14);

                    IntPtr pValue = (IntPtr)((int)pItemState + 16);

                    // The VARIANT is copied into a managed object and then cleared, so anything it
                    // holds is released before the block itself is freed.
                    state.vDataValue = Marshal.GetObjectForNativeVariant(pValue);
                    VariantClear(pValue);

                    OpcReadItemResult itemValue = (OpcReadItemResult)results[ii];

                    itemValue.ResultObject = state.vDataValue;
                    itemValue.SetQuality(state.wQuality);
                }

                Marshal.FreeCoTaskMem(pItemValues);
            }

            // Runs after the values are set because GetErrorObject needs each result's quality;
            // with HRESULT 0 and good quality it yields null, leaving that result free of errors.
            if (pErrors != IntPtr.Zero)
            {
                for (int ii = 0; ii < phServer.Length; ii++)
                {
                    OpcReadItemResult itemValue = (OpcReadItemResult)results[ii];

                    itemValue.ErrorObject = this.GetErrorObject(
                        itemValue.OpcItem,
                        Marshal.ReadInt32(pErrors, ii * 4),
                        itemValue.Quality);
                }

                Marshal.FreeCoTaskMem(pErrors);
            }
            tracing.LeaveMethod(results);
            return results;
        }


        /// <summary>
        /// Writes all values in one synchronous call. Handles and values are ordered by the
        /// dictionary's key enumeration, and one result per item is returned in that same order.
        /// Without an error array, every item is reported as written.
        /// </summary>
        public Collection<IResult<IItem, bool>> WriteItems(IDictionary<OpcItem, object> itemValues)
        {
            tracing.EnterMethod(itemValues);
            List<OpcItem> items = new List<OpcItem>(itemValues.Keys);
            int[] phServer = new int[itemValues.Count];
            object[] pItemValues = new object[itemValues.Count];

            for (int ii = 0; ii < items.Count; ii++)
            {
                OpcItem item = items[ii];
                phServer[ii] = item.ServerHandle;
                pItemValues[ii] = itemValues[item];
            }

            IntPtr pErrors;
            this.tracing.WriteIf("OPC", "IOPCSyncIO.Write (Count = {0})", phServer.Length);
            syncIo.Write(phServer.Length, phServer, pItemValues, out pErrors);
            this.tracing.WriteIf("OPC", "IOPCSyncIO.Write finished");
            Collection<IResult<IItem, bool>> possibleErrors = new Collection<IResult<IItem, bool>>();

            if (pErrors != IntPtr.Zero)
            {
                for (int ii = 0; ii < phServer.Length; ii++)
                {
                    int error = Marshal.ReadInt32(pErrors, ii * 4);

                    OpcItem item = items[ii];
                    if (error != 0)
                    {
                        // Quality 0xC0 lets only the HRESULT decide: 0xC0 has bit 0x20 clear and
                        // both top bits set, so IsBadQuality returns false.
                        possibleErrors.Add(new Result<IItem, bool>(item, false, this.GetErrorObject(item, error, 0xC0)));
                    }
                    else
                    {
                        possibleErrors.Add(new Result<IItem, bool>(item, true));
                    }
                }

                Marshal.FreeCoTaskMem(pErrors);
            }
            else
            {
                foreach (OpcItem item in items)
                {
                    possibleErrors.Add(new Result<IItem, bool>(item, true));
                }
            }
            tracing.LeaveMethod(possibleErrors);
            return possibleErrors;
        }


        /// <summary>
        /// The whole callback is ignored when the master value passes the waiting-for-initial-data
        /// test. Otherwise each client handle is looked up in the item map; unknown handles and
        /// items still waiting for initial data are skipped, and the rest become results carrying
        /// their quality and either an error object or the value. The collected results, possibly
        /// none, are raised through OpcAdapter.FireOnDataChange.
        /// </summary>
        void IOPCDataCallback.OnDataChange(
            int dwTransid,
            int hGroup,
            int hrMasterquality,
            int hrMastererror,
            int dwCount,
            int[] phClientItems,
            object[] pvValues,
            short[] pwQualities,
            FILETIME[] pftTimeStamps,
            int[] pErrors)
        {
            this.tracing.EnterMethod(new object[] { dwTransid, hGroup, hrMasterquality, hrMastererror, dwCount, phClientItems, pvValues, pwQualities, pftTimeStamps, pErrors });

            if (IsWaitingForInitialData(hrMasterquality))
            {
                this.tracing.LeaveMethod();
                return;
            }

            List<IResult<IItem, object>> values = new List<IResult<IItem, object>>(dwCount);
            for (int ii = 0; ii < dwCount; ii++)
            {
                OpcItem item;
                // Locked because AddItems and RemoveItems change the map; an item removed before
                // its callback arrives is skipped.
                lock (this.itemsByClientHandle)
                {
                    if (!this.itemsByClientHandle.TryGetValue(phClientItems[ii], out item))
                    {
                        continue;
                    }
                }

                if (IsWaitingForInitialData(pwQualities[ii]))
                {
                    continue;
                }

                OpcReadItemResult value = new OpcReadItemResult(item);
                value.SetQuality(pwQualities[ii]);
                // May query the server's item properties from inside the callback when the item
                // has an error or bad quality.
                object error = GetErrorObject(item, pErrors[ii], pwQualities[ii]);
                if (error != null)
                {
                    value.ErrorObject = error;
                }
                if (!value.HasError)
                {
                    value.ResultObject = pvValues[ii];
                }

                values.Add(value);
                this.tracing.Debug("Result: {0}", value);
            }

            OpcAdapter.FireOnDataChange(
                new OnDataChangeEventArgs(
                    this,
                    new Lanrovel.Engineering.ReadOnlyCollection<IResult<IItem, object>>(values)));
            this.tracing.LeaveMethod();
        }


        /// <summary>
        /// Only traced; no state changes.
        /// </summary>
        void IOPCDataCallback.OnReadComplete(
            int dwTransid,
            int hGroup,
            int hrMasterquality,
            int hrMastererror,
            int dwCount,
            int[] phClientItems,
            object[] pvValues,
            short[] pwQualities,
            FILETIME[] pftTimeStamps,
            int[] pErrors)
        {
            this.tracing.EnterMethod(new object[] { dwTransid, hGroup, hrMasterquality, hrMastererror, dwCount, phClientItems, pvValues, pwQualities, pftTimeStamps, pErrors });
            this.tracing.LeaveMethod();
        }


        void IOPCDataCallback.OnWriteComplete(
            int dwTransid,
            int hGroup,
            int hrMastererr,
            int dwCount,
            int[] pClienthandles,
            int[] pErrors)
        {
            this.tracing.EnterMethod(new object[] { dwTransid, hGroup, hrMastererr, dwCount, pClienthandles, pErrors });
            this.tracing.LeaveMethod();
        }


        void IOPCDataCallback.OnCancelComplete(int dwTransid, int hGroup)
        {
            this.tracing.EnterMethod(new object[] { dwTransid, hGroup });
            this.tracing.LeaveMethod();
        }


        /// <summary>
        /// Masks bits 2 to 5 (0x3C) and compares with 0x20, ignoring the top two quality bits and
        /// the low two. Quality 0x20 or 0x23 returns true; 0xC0 gives 0 after masking and returns
        /// false.
        /// </summary>
        private static bool IsWaitingForInitialData(int quality)
        {
            if ((quality & 0x3C) == 0x20)
            {
                return true;
            }

            return false;
        }


        #endregion


        #region Public Methods


        /// <summary>
        /// Adds the connection once, as judged by List.Contains; for the tunnel its access path is
        /// also added to the tunnel configuration, so a repeated call does not add the path twice.
        /// </summary>
        internal virtual void RegisterConnection(OpcConnection connection)
        {
            tracing.EnterMethod(connection);

            if (!activeConnections.Contains(connection))
            {
                activeConnections.Add(connection);

                if (Name == "Lanrovel Digitec OPC Tunnel")
                {
                    opcTunnelConfiguration.AddConnection(connection.AccessPath);
                }
            }

            this.tracing.LeaveMethod();
        }


        /// <summary>
        /// Mirror of RegisterConnection: a connection not in the list is ignored, so the tunnel
        /// path is removed only for a registered connection.
        /// </summary>
        internal void UnregisterConnection(OpcConnection connection)
        {
            tracing.EnterMethod(connection);

            if (activeConnections.Contains(connection))
            {
                activeConnections.Remove(connection);

                if (Name == "Lanrovel Digitec OPC Tunnel")
                {
                    opcTunnelConfiguration.RemoveConnection(connection.AccessPath);
                }
            }

            this.tracing.LeaveMethod();
        }

        /// <summary>
        /// Example: name "Server" and ProgID "Vendor.Server.1" give "Server (Vendor.Server.1)".
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", this.name, this.progId);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns null when the HRESULT is 0 and the quality is not bad. Otherwise it asks the
        /// server for two properties of the item and builds the error from them. It falls back to
        /// GetOpcErrorObject when there is no properties interface or no item, when property
        /// queries were disabled by an earlier failure, or when no property values came back.
        /// </summary>
        private object GetErrorObject(OpcItem item, int error, short quality)
        {
            tracing.EnterMethod(item, error, quality);

            if (error == 0 && !IsBadQuality(quality))
            {
                tracing.LeaveMethod(null);
                return null;
            }

            // fetch the error information from the server if possible.
            if (this.itemProperties == null || item == null || !this.lanrovelErrorSupported)
            {
                object errorObject = this.GetOpcErrorObject(error, quality);
                tracing.LeaveMethod(errorObject);
                return errorObject;
            }

            IntPtr pErrorPropValues = IntPtr.Zero;
            IntPtr pErrors = IntPtr.Zero;

            try
            {
                this.tracing.WriteIf("OPC", "IOPCItemProperties.GetItemProperties");
                // The first exception here disables property queries for the rest of the channel's
                // life, so later errors go straight to GetOpcErrorObject.
                itemProperties.GetItemProperties(
                    item.Id,
                    2,
                    new int[] { 5103, 5104 },
                    out pErrorPropValues,
                    out pErrors);
                this.tracing.WriteIf("OPC", "IOPCItemProperties.GetItemProperties finished");
            }
            catch (Exception exception)
            {
                tracing.Exception("GetItemProperties failed!", exception);
                lanrovelErrorSupported = false;
            }

            if (pErrors != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pErrors);
            }

            // The values come back as two VARIANTs 16 bytes apart; each is converted and cleared,
            // then the block is freed. Per-property errors are not consulted.
            if (pErrorPropValues != IntPtr.Zero)
            {
                object firstValue;
                object secondValue;

                {
                    IntPtr pAddress = pErrorPropValues;
                    firstValue = Marshal.GetObjectForNativeVariant(pAddress);
                    VariantClear(pAddress);
                }

                {
                    IntPtr pAddress = (IntPtr)(pErrorPropValues.ToInt32() + 16);
                    secondValue = Marshal.GetObjectForNativeVariant(pAddress);
                    VariantClear(pAddress);
                }
                Marshal.FreeCoTaskMem(pErrorPropValues);

                uint errorClass;
                uint errorCode;

                // Bug im Lanrovel OPC-Server
                // Reihenfolge Code / Class vertauscht sich?!
                if (firstValue is int)
                {
                    errorClass = (uint)(int)secondValue;
                    errorCode = (uint)(int)firstValue;
                }
                else if (firstValue is uint)
                {
                    errorClass = (uint)secondValue;
                    errorCode = (uint)firstValue;
                }
                else
                {
                    errorClass = Convert.ToUInt32(secondValue);
                    errorCode = Convert.ToUInt32(firstValue);
                }

                object errorObject = this.GetErrorObject(errorClass, errorCode);
                tracing.LeaveMethod(errorObject);
                return errorObject;
            }
            else
            {
                object errorObject = this.GetOpcErrorObject(error, quality);
                tracing.LeaveMethod(errorObject);
                return errorObject;
            }
        }


        /// <summary>
        /// A non-zero HRESULT takes priority over quality. Without an error text manager, HRESULT
        /// -1 becomes "OPCError FFFFFFFF" and bad quality 0x40 becomes "OPCBadQuality 0040". With a
        /// manager, the HRESULT is reinterpreted as uint under ErrorClassOpc, and bad quality maps
        /// to code 1 in that class.
        /// </summary>
        private object GetOpcErrorObject(int error, short quality)
        {
            tracing.EnterMethod(error, quality);
            object result;
            if (error != 0)
            {
                IErrorTextManager manager = CommunicationAdapterOpc.ErrorTextManager;
                if (manager == null)
                {
                    result = string.Format(CultureInfo.InvariantCulture,
                                      "OPCError {0:X8}",
                                      error);
                }
                else
                {
                    result = manager.GetErrorObject(
                        manager.ErrorClassOpc,
                        (uint)error);
                }
            }
            else if (IsBadQuality(quality))
            {
                IErrorTextManager manager = CommunicationAdapterOpc.ErrorTextManager;
                if (manager == null)
                {
                    result = string.Format(CultureInfo.InvariantCulture,
                                      "OPCBadQuality {0:X4}",
                                      quality);
                }
                else
                {
                    result = manager.GetErrorObject(
                        manager.ErrorClassOpc,
                        Convert.ToUInt32(1));
                }
            }
            else
            {
                result = "OPCError";
            }
            tracing.LeaveMethod(result);
            return result;
        }


        /// <summary>
        /// Example without a manager: class 1 and code 0x2A give the UnknownError text followed by
        /// "(0x1 / 0x2A)", formatted with the regional settings rather than the invariant culture.
        /// </summary>
        private object GetErrorObject(uint errorClass, uint errorCode)
        {
            tracing.EnterMethod(errorClass, errorCode);
            object result;
            IErrorTextManager manager = CommunicationAdapterOpc.ErrorTextManager;
            if (manager == null)
            {
                result = string.Format(CultureSettings.RegionalSettings,
                                  "{0} (0x{1:X} / 0x{2:X})",
                                  Resources.UnknownError, errorClass, errorCode);
            }
            else
            {
                result = manager.GetErrorObject(errorClass, errorCode);
            }
            tracing.LeaveMethod(result);
            return result;
        }


        /// <summary>
        /// Any quality with bit 0x20 set counts as not bad, which keeps waiting-for-initial-data
        /// values out of the error path; otherwise only both top bits set (0xC0) count as good.
        /// Examples: 0x40 and 0x00 are bad, 0xC0 is not, and 0x60 is not because of bit 0x20.
        /// </summary>
        private static bool IsBadQuality(short quality)
        {
            if ((quality & 32) != 0)
            {
                return false;
            }
            if ((quality & 0xC0) != 192)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns whether the operational state changed, not the state itself, which is in
        /// IsOperational. A closed channel returns false and leaves IsOperational untouched.
        /// Otherwise GetLocaleID serves as a liveness probe: if IsOperational was true and the call
        /// throws, it becomes false and the method returns true.
        /// </summary>
        public bool CheckState()
        {
            tracing.EnterMethod();

            if (!this.IsOpen)
            {
                tracing.LeaveMethod(false);
                return false;
            }
            bool isOperational = true;

            try
            {
                this.tracing.WriteIf("OPC", "IOPCCommon.GetLocaleID");
                this.common.GetLocaleID(out int code);
                this.tracing.WriteIf("OPC", "IOPCCommon.GetLocaleID finished");
            }
            catch (Exception exc)
            {
                this.tracing.Exception(exc);
                isOperational = false;
            }

            bool hasChanged = (isOperational != this.IsOperational);
            this.IsOperational = isOperational;
            tracing.LeaveMethod(hasChanged);
            return hasChanged;
        }


        /// <summary>
        /// Virtual factory called by ReadScanResultItem and BrowseForDevices for each discovered
        /// ID; the new connection is not registered here.
        /// </summary>
        internal virtual OpcConnection CreateConnection(string connectionId)
        {
            tracing.EnterMethod(connectionId);
            OpcConnection result = new OpcConnection(this, connectionId);
            tracing.LeaveMethod(result);
            return result;
        }
        #endregion
    }
}
