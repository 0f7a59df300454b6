/*
 * Builds the list of connection entries a user can pick from when inserting a device, and lets
 * each entry act on its channel. Each entry pairs an available communication channel, picked by
 * name prefix, with a channel-detail control, PC-side and device-side connection ids, a key and
 * display text. CreateConnectionList asks the communication service for its channels, adds entries
 * per channel group, hides discontinued ones behind a configuration flag and SOLTANO ones behind
 * the development add-on, then filters and renames entries through OEM settings. Each entry hands
 * connection creation, connection information and settings saving to its detail control. It
 * re-raises that control's IP address validity event with itself as sender until Dispose detaches
 * the handler.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Engineering.AddOns;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls;
using Lanrovel.Gui.DeviceInsertionControls.Properties;
using Lanrovel.GuiToolbox.EditControls.IPAddress;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Configuration;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// One selectable connection type: a channel, the detail control that edits its settings, and
    /// the ids and text that identify it. Several entries can share one channel but each gets its
    /// own detail control instance.
    /// </summary>
    internal class Connection : IDisposable
    {
        /// <summary>
        /// Gets called if something changed on the IP Address validation control
        /// </summary>
        public event EventHandler<IpAddressValidityChangedEventArgs> IpAddressValidityChangedEvent;


        /// <summary>
        /// Wraps each single id in a one-element list and attaches the forwarding handler to the
        /// detail control. Every entry that CreateConnectionList builds goes through this
        /// constructor, so Dispose must be called on each to detach the handler again.
        /// </summary>
        private Connection(ConnectionId pcConnectionId, ConnectionId deviceConnectionId, IChannel channel,
            ChannelDetailControl detailsControl, string id, string text, bool hasAdapter)
        {
            PcConnectionIds = new List<ConnectionId> {pcConnectionId};
            DeviceConnectionIds = new List<ConnectionId> {deviceConnectionId};
            Channel = channel;
            ChannelDetailControl = detailsControl;
            Id = id;
            Text = text;
            HasAdapter = hasAdapter;

            ChannelDetailControl.IpAddressValidityChangedEvent += ChannelDetailControl_OnIpAddressValidityChangedEvent;
        }

        /// <summary>
        /// Re-raises the detail control's event with this entry as sender instead of the control,
        /// so listeners can tell which entry changed. The event args are passed through unchanged.
        /// </summary>
        private void ChannelDetailControl_OnIpAddressValidityChangedEvent(object sender,
            IpAddressValidityChangedEventArgs e)
        {
            IpAddressValidityChangedEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Stores the given sequences as they are and does not attach the forwarding handler.
        /// IpAddressValidityChangedEvent is therefore raised only for entries built by the
        /// single-id constructor, and Dispose's handler removal has nothing to remove here.
        /// </summary>
        private Connection(IEnumerable<ConnectionId> pcConnectionIds, IEnumerable<ConnectionId> deviceConnectionIds,
            IChannel channel, ChannelDetailControl detailsControl, string id, string text, bool hasAdapter)
        {
            PcConnectionIds = pcConnectionIds;
            DeviceConnectionIds = deviceConnectionIds;
            Channel = channel;
            ChannelDetailControl = detailsControl;
            Id = id;
            Text = text;
            HasAdapter = hasAdapter;
        }

        /// <summary>
        /// Returns true when OEM settings exist, without asking the communication service.
        /// Otherwise it returns true as soon as an available channel name starts with "EASY USB" or
        /// "EASY TCP/IP", ignoring case, and false when none does or the list is empty.
        /// </summary>
        public static bool CheckSOLTANOStatus()
        {
            bool lddchannelAvailable = false;

            if (OEMSettings.HasOEMSettings)
            {
                return true;
            }

            foreach (IChannel channel in SystemManager.GetService<ICommunication>().GetAvailableChannels())
            {
                // Both prefix branches break, so the loop stops at the first match of either kind.
                if (channel.Name.StartsWith("EASY USB", StringComparison.OrdinalIgnoreCase))
                {
                    lddchannelAvailable = true;
                    break;
                }

                if (channel.Name.StartsWith("EASY TCP/IP", StringComparison.OrdinalIgnoreCase))
                {
                    lddchannelAvailable = true;
                    break;
                }
            }

            return lddchannelAvailable;
        }

        /// <summary>
        /// Builds the entries in a fixed order: the channel groups, then the SOLTANO entries, then OEM
        /// filtering. With restrictSingleConnection the Lecom and Simulation channels are never
        /// picked up and the flag is passed on to the detail controls that take it. Returns an
        /// empty list when no matching channel is installed.
        /// </summary>
        public static List<Connection> CreateConnectionList(bool restrictSingleConnection)
        {
            // Entries are appended in the order of the blocks below, and the caller receives them
            // in that order, minus any hidden by OEM settings.
            List<Connection> connections = new List<Connection>();

            // Each variable keeps the last channel whose name starts with its prefix, because
            // later matches overwrite earlier ones. A variable that stays null means its whole
            // block of entries is skipped.
            IChannel diagnosisChannel = null;
            IChannel easyUsbChannel = null;
            IChannel canChannel = null;
            IChannel easyEthernetChannel = null;
            IChannel ethernetChannel = null;
            IChannel lecomChannel = null;
            IChannel adsEthercatChannel = null;
            IChannel ipcChannel = null;
            IChannel s7Channel = null;
            IChannel simulationChannel = null;

            // The same collection is walked twice: once for the prefix matches and once for the
            // SOLTANO simulation channel.
            ReadOnlyCollection<IChannel> availableChannels = SystemManager.GetService<ICommunication>()
                .GetAvailableChannels();

            // Defaults to false when the key is absent. It gates the extra CAN entries, the Lecom
            // entry and both S7 entries.
            bool allowDiscontinuedConnections = SystemManager.GetService<IConfiguration>()
                .GetValue("AllowDiscontinuedConnections", false);
            // Read once here, because both the SOLTANO Ethernet block and the SOLTANO simulation loop
            // depend on it.
            bool isDevelopmentAddOnInstalled = AddOnManager.IsInstalled(AddOns.LanrovelDevelopment);

            foreach (IChannel channel in availableChannels)
            {
                // Channels without a name cannot match any prefix and are skipped. Skipping them
                // also keeps StartsWith from being called on a null name.
                if (channel == null || string.IsNullOrEmpty(channel.Name))
                    continue;

                // The tests are separate ifs rather than else-ifs, so every prefix is checked
                // against every channel.
                if (channel.Name.StartsWith("Lanrovel OPC Diagnostics Server", StringComparison.OrdinalIgnoreCase))
                    diagnosisChannel = channel;
                if (channel.Name.StartsWith("EASY USB", StringComparison.OrdinalIgnoreCase))
                    easyUsbChannel = channel;
                if (channel.Name.StartsWith("Lanrovel OPC Systembus Server", StringComparison.OrdinalIgnoreCase))
                    canChannel = channel;
                if (channel.Name.StartsWith("EASY TCP/IP", StringComparison.OrdinalIgnoreCase))
                    easyEthernetChannel = channel;
                if (channel.Name.StartsWith("Lanrovel OPC Ethernet Server", StringComparison.OrdinalIgnoreCase))
                    ethernetChannel = channel;
                // With restrictSingleConnection the Lecom channel stays null. Its entry then never
                // appears, whatever allowDiscontinuedConnections says.
                if (channel.Name.StartsWith("Lanrovel OPC Lecom Server", StringComparison.OrdinalIgnoreCase) &&
                    !restrictSingleConnection)
                    lecomChannel = channel;
                if (channel.Name.StartsWith("Lanrovel OPC ADS Ethercat Server", StringComparison.OrdinalIgnoreCase))
                    adsEthercatChannel = channel;
                if (channel.Name.StartsWith("Lanrovel Digitec OPC Tunnel", StringComparison.OrdinalIgnoreCase))
                    ipcChannel = channel;
                if (channel.Name.StartsWith("Lanrovel OPC S7 Server", StringComparison.OrdinalIgnoreCase))
                    s7Channel = channel;
                // With restrictSingleConnection set, the Simulation channel is also never picked
                // up.
                if (channel.Name.StartsWith("Simulation", StringComparison.OrdinalIgnoreCase) && !restrictSingleConnection)
                    simulationChannel = channel;
            }

            // The diagnosis channel yields two entries that share it but have separate detail
            // controls. Only the first one is flagged HasAdapter.
            if (diagnosisChannel != null)
            {
                connections.Add(new Connection(ConnectionId.UsbPc, ConnectionId.Diagnosis, diagnosisChannel,
                    new DiagnosisChannelDetailControl("CT_Usb_Diag"), "CT_Usb_Diag", Resources.CT_Usb_Diag, true));

                connections.Add(new Connection(ConnectionId.UsbPc, ConnectionId.Usb, diagnosisChannel,
                    new DiagnosisChannelDetailControl("CT_Usb_Usb"), "CT_Usb_Usb", Resources.CT_Usb_Usb, false));
            }

            if (easyUsbChannel != null)
            {
                connections.Add(new Connection(ConnectionId.UsbPc, ConnectionId.Usb, easyUsbChannel,
                    new DiagnosisChannelDetailControl("CT_Easy_Usb"), "CT_Easy_Usb", Resources.CT_Easy_Usb, false));
            }

            // Two CAN entries are always added. The flag below adds seven more, giving nine
            // entries on the same channel when discontinued connections are allowed.
            if (canChannel != null)
            {
                connections.Add(new Connection(ConnectionId.UsbPc, ConnectionId.Can, canChannel,
                    new CanChannelDetailControl("CT_Usb_Can", restrictSingleConnection), "CT_Usb_Can",
                    Resources.CT_Usb_Can, true));
                // This entry and CT_EL100_Can further down have the same PC and device ids. They
                // differ only in Id, text and detail control.
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Can, canChannel,
                    new CanChannelDetailControl("CT_2180_Can", restrictSingleConnection), "CT_2180_Can",
                    Resources.CT_2180_Can, true));

                // HasAdapter is true for the parallel, phone and EL100 entries and false for the
                // four CanPc entries.
                if (allowDiscontinuedConnections)
                {
                    connections.Add(new Connection(ConnectionId.ParallelPc, ConnectionId.Can, canChannel,
                        new CanChannelDetailControl("CT_Parallel_Can", restrictSingleConnection), "CT_Parallel_Can",
                        Resources.CT_Parallel_Can, true));
                    connections.Add(new Connection(ConnectionId.PhoneNetPc, ConnectionId.Can, canChannel,
                        new CanChannelDetailControl("CT_Phone_Can", restrictSingleConnection), "CT_Phone_Can",
                        Resources.CT_Phone_Can, true));
                    connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Can, canChannel,
                        new CanChannelDetailControl("CT_EL100_Can", restrictSingleConnection), "CT_EL100_Can",
                        Resources.CT_EL100_Can, true));
                    connections.Add(new Connection(ConnectionId.CanPc, ConnectionId.Can, canChannel,
                        new CanChannelDetailControl("CT_MCCAN_Can", restrictSingleConnection), "CT_MCCAN_Can",
                        Resources.CT_MCCAN_Can, false));
                    connections.Add(new Connection(ConnectionId.CanPc, ConnectionId.Can, canChannel,
                        new CanChannelDetailControl("CT_ISA_Can", restrictSingleConnection), "CT_ISA_Can",
                        Resources.CT_ISA_Can, false));
                    connections.Add(new Connection(ConnectionId.CanPc, ConnectionId.Can, canChannel,
                        new CanChannelDetailControl("CT_PCI_Can", restrictSingleConnection), "CT_PCI_Can",
                        Resources.CT_PCI_Can, false));
                    connections.Add(new Connection(ConnectionId.CanPc, ConnectionId.Can, canChannel,
                        new CanChannelDetailControl("CT_FCCAN_Can", restrictSingleConnection), "CT_FCCAN_Can",
                        Resources.CT_FCCAN_Can, false));
                }
            }

            // Six entries share the OPC Ethernet channel, each with a fresh detail control built
            // from the same literal address arguments. Only the EtherCat entry is flagged
            // HasAdapter.
            if (ethernetChannel != null)
            {
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Ethernet, ethernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Ethernet", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_Ethernet",
                    Resources.CT_Ethernet, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Profinet, ethernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Profinet", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_Profinet",
                    Resources.CT_Profinet, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.EthernetIp, ethernetChannel,
                    new OpcEthernetChannelDetailControl("CT_EthernetIp", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_EthernetIp",
                    Resources.CT_EthernetIp, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.ModbusTcp, ethernetChannel,
                    new OpcEthernetChannelDetailControl("CT_ModbusTcp", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_ModbusTcp",
                    Resources.CT_ModbusTcp, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.EtherCat, ethernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Ethernet_BeckhoffSwitch_ECAT", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"),
                    "CT_Ethernet_BeckhoffSwitch_ECAT", Resources.CT_Ethernet_BeckhoffSwitch_ECAT, true));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Wlan, ethernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Wlan", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_Wlan",
                    Resources.CT_WLAN_WLAN, false));
            }

            // The Lecom entry needs both a found channel and allowDiscontinuedConnections.
            if (lecomChannel != null)
            {
                if (allowDiscontinuedConnections)
                {
                    connections.Add(new Connection(ConnectionId.ComPortPc, ConnectionId.Lecom, lecomChannel,
                        new LecomChannelDetailControl("CT_Com_Lecom"), "CT_Com_Lecom", Resources.CT_Com_Lecom, false));
                }
            }

            // Each IPC detail control gets its DeviceConnection set to the same id that is passed
            // as the entry's device-side id, so the two stay in step.
            if (ipcChannel != null)
            {
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Ethernet, ipcChannel,
                    new GatewayIpcChannelDetailControl("CT_Ethernet_IPC", restrictSingleConnection)
                    {
                        DeviceConnection = ConnectionId.Ethernet
                    },
                    "CT_Ethernet_IPC", Resources.CT_Ethernet_IPC, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Can, ipcChannel,
                    new GatewayIpcChannelDetailControl("CT_Ethernet_IPC_CAN", restrictSingleConnection)
                    {
                        DeviceConnection = ConnectionId.Can
                    },
                    "CT_Ethernet_IPC_CAN", Resources.CT_Ethernet_IPC_CAN, true));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.EtherCat, ipcChannel,
                    new GatewayIpcChannelDetailControl("CT_Ethernet_IPC_ECAT", restrictSingleConnection)
                    {
                        DeviceConnection = ConnectionId.EtherCat
                    },
                    "CT_Ethernet_IPC_ECAT", Resources.CT_Ethernet_IPC_ECAT, true));
            }

            // The ADS EtherCAT channel contributes one EtherCat entry, flagged HasAdapter.
            if (adsEthercatChannel != null)
            {
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.EtherCat, adsEthercatChannel,
                    new AdsEthercatChannelDetailControl("CT_ADS_Ethercat", restrictSingleConnection),
                    "CT_ADS_Ethercat",
                    Resources.CT_ADS_Ethercat, true));
            }

            // The S7 channel contributes nothing unless discontinued connections are allowed. Then
            // it adds an Ethernet and a COM-port Profibus entry, both flagged HasAdapter.
            if (s7Channel != null)
            {
                if (allowDiscontinuedConnections)
                {
                    connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Profibus, s7Channel,
                        new S7ChannelDetailControl("CT_Ethernet_S7"), "CT_Ethernet_S7", Resources.CT_Ethernet_S7,
                        true));
                    connections.Add(new Connection(ConnectionId.ComPortPc, ConnectionId.Profibus, s7Channel,
                        new S7ChannelDetailControl("CT_Com_S7"), "CT_Com_S7", Resources.CT_Com_S7, true));

                }
            }

            // ConnectionId.All is used on both the PC and the device side. The text is a literal,
            // not a resource.
            if (simulationChannel != null)
            {
                connections.Add(new Connection(ConnectionId.All, ConnectionId.All, simulationChannel,
                    new SimulationChannelDetailControl("Simulation"), "Simulation", "Simulation", false));
            }
            
            /*
             * add connections for the SOLTANO channel
             */
            if (easyEthernetChannel != null & isDevelopmentAddOnInstalled)
            {
                // These reuse the Ids of the OPC Ethernet entries and differ only by the "SOLTANO: "
                // text prefix. OEM visibility and text overrides therefore apply to both sets
                // alike.
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Ethernet, easyEthernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Ethernet", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_Ethernet",
                    "SOLTANO: " + Resources.CT_Ethernet, false));
                // Like the OPC Ethernet block, each SOLTANO entry gets its own detail control.
                // HasAdapter is set on the EtherCat entry only.
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Profinet, easyEthernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Profinet", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_Profinet",
                    "SOLTANO: " + Resources.CT_Profinet, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.EthernetIp, easyEthernetChannel,
                    new OpcEthernetChannelDetailControl("CT_EthernetIp", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_EthernetIp",
                    "SOLTANO: " + Resources.CT_EthernetIp, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.ModbusTcp, easyEthernetChannel,
                    new OpcEthernetChannelDetailControl("CT_ModbusTcp", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_ModbusTcp",
                    "SOLTANO: " + Resources.CT_ModbusTcp, false));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.EtherCat, easyEthernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Ethernet_BeckhoffSwitch_ECAT", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"),
                    "CT_Ethernet_BeckhoffSwitch_ECAT", "SOLTANO: " + Resources.CT_Ethernet_BeckhoffSwitch_ECAT, true));
                connections.Add(new Connection(ConnectionId.EthernetWlanPc, ConnectionId.Wlan, easyEthernetChannel,
                    new OpcEthernetChannelDetailControl("CT_Wlan", restrictSingleConnection, "127.0.0.1", "127.0.0", "1", "255"), "CT_Wlan",
                    "SOLTANO: " + Resources.CT_WLAN_WLAN, false));
            }
            
            
            // Adds the SOLTANO simulation channel only, because the name must equal "SOLTANO.Simulation".
            // Its Id and text come from the channel itself.
            foreach (IChannel channel in availableChannels)
            {
                // Equals here is an ordinal, case-sensitive comparison, so a name like
                // "soltano.simulation" is not added. The adapter test matches the adapter's
                // runtime type name, not the channel name. With the development add-on missing, no
                // channel passes.
                if (channel.CommunicationAdapter.GetType().Name.Contains("Soltano") && !channel.Name.Equals("EASY USB")
                    && channel.Name.Equals("SOLTANO.Simulation") && isDevelopmentAddOnInstalled)
                {
                    // The channel's own Id serves as the entry Id and as the detail control key,
                    // so OEM filtering below looks up visibility by that Id.
                    connections.Add(new Connection(ConnectionId.All, ConnectionId.All, channel,
                        new CommonChannelDetailControl(channel.Id), channel.Id, channel.Name, false));
                }
            }

            // Without OEM settings every entry is kept and keeps its original text.
            if (OEMSettings.HasOEMSettings)
            {
                // The index moves forward only when an entry is kept. After RemoveAt the next
                // entry slides into the same index. Example with [A, B, C] and B hidden: i=0 keeps
                // A and i becomes 1; B is removed and C moves to index 1; C is kept and i becomes
                // 2, which ends the loop.
                for (int i = 0; i < connections.Count;)
                {
                    Connection connection = connections[i];
                    if (OEMSettings.IsConnectionVisible(connection.Id))
                    {
                        string newText = OEMSettings.GetConnectionText(connection.Id);
                        // A null or empty OEM text leaves the resource text in place rather than
                        // blanking the entry.
                        if (!string.IsNullOrEmpty(newText))
                        {
                            connection.Text = newText;
                        }

                        ++i;
                    }
                    else
                    {
                        connections.RemoveAt(i);
                    }
                }
            }

            return connections;
        }

        /// <summary>
        /// Both id sequences hold exactly one element for entries built by the single-id
        /// constructor.
        /// </summary>
        public IEnumerable<ConnectionId> PcConnectionIds { get; }
        public IEnumerable<ConnectionId> DeviceConnectionIds { get; }
        public IChannel Channel { get; }
        public ChannelDetailControl ChannelDetailControl { get; }
        public string Id { get; }
        /// <summary>
        /// The setter is private and is called only by the OEM renaming in CreateConnectionList.
        /// </summary>
        public string Text { get; private set; }
        /// <summary>
        /// Passed in per entry by CreateConnectionList: for example, true for CT_Usb_Diag and false
        /// for CT_Usb_Usb on the same diagnosis channel.
        /// </summary>
        public bool HasAdapter { get; }

        /// <summary>
        /// Forwards this entry's channel to its detail control, which builds the connections from
        /// its current settings. Entries that share a channel therefore differ only through their
        /// controls.
        /// </summary>
        public ReadOnlyCollection<IConnection> CreateConnections()
        {
            return ChannelDetailControl.CreateConnections(Channel);
        }

        /// <summary>
        /// Also delegated to the detail control, with this entry's channel.
        /// </summary>
        public ConnectionInformation GetConnectionInformation()
        {
            return ChannelDetailControl.GetConnectionInformation(Channel);
        }

        /// <summary>
        /// Fetches the configuration service at call time and lets the detail control write its own
        /// settings there.
        /// </summary>
        public void SaveSettings()
        {
            ChannelDetailControl.SaveSettings(SystemManager.GetService<IConfiguration>());
        }

        /// <summary>
        /// Only detaches the forwarding handler. After that, validity changes in the detail control
        /// no longer reach IpAddressValidityChangedEvent. The detail control itself is left as it
        /// is.
        /// </summary>
        public void Dispose()
        {
            ChannelDetailControl.IpAddressValidityChangedEvent -= ChannelDetailControl_OnIpAddressValidityChangedEvent;
        }
    }
}
