using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.DeviceInsertionControls.Properties;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;
using System.Drawing;
using Lanrovel.Common.Resources;
using Lanrovel.GuiToolbox.EditControls.IPAddress;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// Page for online device insertion mode.
    /// </summary>
    public partial class AddOnlineDevicePage : UserControl
    {
        private ITracing tracing;

        private DataGridViewRow emptyListRow;

        public event EventHandler<BrowseRadioButtonCheckChangedEventArgs> BrowseRadioButtonCheckChanged;

        public event EventHandler<IpAddressValidityChangedEventArgs> IpAddressValidityChangedEvent;

        /// <summary>
        /// Holds one (PC id, device id) pair per connection, taken from the first id on each side.
        /// Pairs may repeat. FilterComboBox uses them to offer only combinations that some
        /// connection supports.
        /// </summary>
        private readonly List<ValidComboboxCombination> validComboboxCombinations = new List<ValidComboboxCombination>();

        /// <summary>
        /// True while code, not the user, changes combo selections. comboBox_SelectedValueChanged
        /// skips filtering then, and FilterConnections does not scroll the grid.
        /// </summary>
        private bool internallyUpdating;

        private Connection selectedConnection;

        private readonly string opcChannelName = "OPC Ethernet Server";
        private readonly string tcpIpChannelName = "EASY TCP/IP";

        /// <summary>
        /// Initializes a new instance of the <see cref="AddOnlineDevicePage"/> class.
        /// </summary>
        public AddOnlineDevicePage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the connection selection
        /// should be restricted to a single connection that is automatically selected.
        /// The GUI shows the connections but is disabled and cannot be modified.
        /// </summary>
        [Browsable(true), Description("Restrict the selection to a single connection")]
        public bool RestrictSingleConnection { get; set; }


        /// <summary>
        /// If OPCConnection is active the we need to check if browse radioButton si checked.
        /// Browse radio button is used to uploads a new device from online.
        /// </summary>
        public bool IsBrowseRadioButtonChecked { get { return
                    this.panelBoxDetails.Controls.Count > 0 &&
                    this.panelBoxDetails.Controls[0] is OpcEthernetChannelDetailControl &&
                    ((OpcEthernetChannelDetailControl)this.panelBoxDetails.Controls[0]).IsBrowseRadioButtonChecked;
            } }


        /// <summary>
        /// Gets or sets the selected connection and updates the channel details panel.
        /// </summary>
        /// <value>
        /// The selected connection.
        /// </value>
        internal Connection SelectedConnection
        {
            get { return this.selectedConnection; }
            set
            {
                // The old connection is unsubscribed before it is replaced, so only the current
                // connection forwards IP validity changes.
                if (this.selectedConnection != null)
                {
                    this.selectedConnection.IpAddressValidityChangedEvent -= Connection_OnIpAddressValidityChangedEvent;
                }

                this.selectedConnection = value;
                if (this.selectedConnection != null)
                {
                    this.selectedConnection.IpAddressValidityChangedEvent += Connection_OnIpAddressValidityChangedEvent;
                }
            }
        }

        /// <summary>
        /// Gets the configuration service.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        private IConfiguration Configuration { get; set; }


        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        public void Initialize()
        {
            // Tracing is only set here. RestoreSettings relies on it in its catch block, so
            // Initialize must run before any restore.
            this.tracing = SystemManager.GetTracing(this);

            try
            {
                this.internallyUpdating = true;

                // get configuration service
                this.Configuration = SystemManager.GetService<IConfiguration>();

                // insert connection possibilities at pc side
                this.comboBoxPC.Items.Add(new ConnectionComboBoxItem(ConnectionId.All));
                this.comboBoxDevice.Items.Add(new ConnectionComboBoxItem(ConnectionId.All));
                this.InsertConnections();
                this.comboBoxPC.SelectedIndex = 0; // .All
                this.comboBoxDevice.SelectedIndex = 0; // .All

                // Restoring needs the combo items and grid rows from InsertConnections. Stored ids
                // that match no item leave "All" selected.
                this.RestoreSettings();

                // do an initial filter in case no valid bus system/channel is selected
                this.FilterConnections(
                    this.comboBoxPC.SelectedItem as ConnectionComboBoxItem,
                    this.comboBoxDevice.SelectedItem as ConnectionComboBoxItem);
            }
            finally
            {
                this.internallyUpdating = false;
            }
        }

        /// <summary>
        /// Creates the selected device communication connections.
        /// </summary>
        /// <returns>
        /// The device communication connections.
        /// </returns>
        public ReadOnlyCollection<Model.Communication.IConnection> CreateConnections()
        {
            // An empty collection is returned instead of null when nothing is selected.
            if (this.SelectedConnection != null)
            {
                return this.SelectedConnection.CreateConnections();
            }
            else
            {
                return new ReadOnlyCollection<Model.Communication.IConnection>(
                    new Model.Communication.IConnection[] { });
            }
        }

        /// <summary>
        /// Gets connection information about the connection that shall be inserted.
        /// </summary>
        /// <returns>Returns the <see cref="ConnectionInformation"/> or <c>null</c>.</returns>
        public ConnectionInformation GetConnectionInformation()
        {
            if (this.SelectedConnection != null)
            {
                return this.SelectedConnection.GetConnectionInformation();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Input event This needs to be caled before OK operation
        /// otherwise we can not save usercontrol options
        /// </summary>
        public void SaveSettings()
        {
            // Without the configuration service nothing is persisted, including the detail control
            // settings.
            if (this.Configuration == null)
            {
                return;
            }

            // save states and detail control states
            var item = this.comboBoxPC.SelectedItem as ConnectionComboBoxItem;
            if (item != null)
            {
                this.Configuration.SetValue(StorageOption.User, "ConnectionSelect.PcConnection", (int)item.ConnectionId);
            }

            item = this.comboBoxDevice.SelectedItem as ConnectionComboBoxItem;
            if (item != null)
            {
                this.Configuration.SetValue(StorageOption.User, "ConnectionSelect.DeviceConnection", (int)item.ConnectionId);
            }

            // Only the connection id is stored. RestoreSettings matches it against row Tags by Id.
            if (this.SelectedConnection != null)
            {
                this.Configuration.SetValue(StorageOption.User, "ConnectionSelect.SelectedConnection", this.SelectedConnection.Id);
            }

            if (this.SelectedConnection != null)
            {
                this.SelectedConnection.SaveSettings();
            }
        }

        /// <summary>
        /// Restores the settings.
        /// </summary>
        private void RestoreSettings()
        {
            try
            {
                if (this.Configuration == null)
                {
                    return;
                }

                //restore states and detail control states
                int pcConnection = this.Configuration.GetValue("ConnectionSelect.PcConnection", 0);
                foreach (ConnectionComboBoxItem pcItem in this.comboBoxPC.Items)
                {
                    if ((int)pcItem.ConnectionId == pcConnection)
                    {
                        this.comboBoxPC.SelectedItem = pcItem;
                        // Narrowing the device box right after restoring the PC choice lets the
                        // stored device id be checked against compatible entries only.
                        FilterComboBox(comboBoxPC, comboBoxDevice);
                        break;
                    }
                }

                int deviceConnection = this.Configuration.GetValue("ConnectionSelect.DeviceConnection", 0);
                foreach (ConnectionComboBoxItem deviceItem in this.comboBoxDevice.Items)
                {
                    if ((int)deviceItem.ConnectionId == deviceConnection)
                    {
                        this.comboBoxDevice.SelectedItem = deviceItem;
                        FilterComboBox(comboBoxDevice, comboBoxPC);
                        break;
                    }
                }

                string selectedConnection = this.Configuration.GetValue("ConnectionSelect.SelectedConnection", String.Empty);
                if (!String.IsNullOrEmpty(selectedConnection))
                {
                    foreach (DataGridViewRow row in this.grid.Rows)
                    {
                        // The placeholder row yields a null Tag, which the null check skips.
                        Connection connection = (Connection)row.Tag;
                        if (connection != null && selectedConnection == connection.Id)
                        {
                            this.Select(connection);
                            this.grid.CurrentCell = row.Cells[0];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed restore is traced and swallowed, so the page still opens with default
                // choices.
                this.tracing.Exception("RestoreSettings failed.", ex);
            }
        }

        /// <summary>
        /// Selects the specified connection.
        /// </summary>
        /// <param name="connection">The connection.</param>
        private void Select(Connection connection)
        {
            // Rows are matched by reference. A null connection selects no row but still clears the
            // details.
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                if ((connection != null) && (row.Tag == connection))
                {
                    row.Selected = true;
                    this.grid.CurrentCell = this.grid.Rows[row.Index].Cells[0];
                }
            }

            this.SelectedConnection = connection;
            this.ShowChannelDetails(this.SelectedConnection);
        }

        private void InsertConnections()
        {
            this.emptyListRow = new DataGridViewRow { Tag = null };
            this.emptyListRow.CreateCells(this.grid);
            this.emptyListRow.Cells[this.cImage.Index].Value = Resources.NoConnectionAvailable;
            this.grid.Rows.Add(this.emptyListRow);

            // Each connection adds a grid row and any new ids to both combo boxes before its pair
            // is recorded.
            foreach (var connection in Connection.CreateConnectionList(this.RestrictSingleConnection))
            {
                this.InsertConnection(connection);

                // Create valid combobox combinations, using the first element of the collection is enough, since
                // all elements are unique.
                this.validComboboxCombinations.Add(
                    new ValidComboboxCombination(
                        connection.PcConnectionIds.First(),
                        connection.DeviceConnectionIds.First()));
            }
            // The warning panel is visible only when the driver check fails.
            this.panelSoltanoStatus.Visible = !Connection.CheckSOLTANOStatus();
        }

        /// <summary>
        /// Receives the event from <see cref="SelectedConnection"/> and raises it
        /// to the client.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event Args</param>
        private void Connection_OnIpAddressValidityChangedEvent(object sender, IpAddressValidityChangedEventArgs e)
        {
            // Pass the event only to the client if the current selection
            // matches the caller
            if (this.SelectedConnection.Equals((Connection)sender))
            {
                this.IpAddressValidityChangedEvent?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Inserts a new connection item.
        /// </summary>
        /// <param name="connection">information about the connection</param>
        private void InsertConnection(Connection connection)
        {
            var row = new DataGridViewRow { Tag = connection };
            row.CreateCells(this.grid, connection.Text);
            this.grid.Rows.Add(row);

            foreach (var connectionId in connection.PcConnectionIds)
            {
                AddItemToComboBoxIfUnique(this.comboBoxPC, connectionId);
            }

            foreach (var connectionId in connection.DeviceConnectionIds)
            {
                AddItemToComboBoxIfUnique(this.comboBoxDevice, connectionId);
            }
        }

        /// <summary>
        /// Only adds the specified connection if it is not contained in the combobox.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="connectionId">The connection identifier.</param>
        private static void AddItemToComboBoxIfUnique(ComboBox comboBox, ConnectionId connectionId)
        {
            // A linear scan keeps each id at most once per combo box.
            foreach (var comboBoxitem in comboBox.Items)
            {
                if (((ConnectionComboBoxItem)comboBoxitem).ConnectionId == connectionId)
                {
                    return;
                }
            }

            comboBox.Items.Add(new ConnectionComboBoxItem(connectionId));
        }

        /// <summary>
        /// Filters the connections in the list based
        /// on the selected connections on PC side and device side.
        /// </summary>
        /// <param name="pcConnection">The pc connection.</param>
        /// <param name="deviceConnection">The device connection.</param>
        private void FilterConnections(ConnectionComboBoxItem pcConnection, ConnectionComboBoxItem deviceConnection)
        {
            Connection firstVisibleConnection = null;
            DataGridViewRow selectedRow = null;

            foreach (DataGridViewRow row in this.grid.Rows)
            {
                var connection = (Connection)row.Tag;
                if (connection == null)
                {
                    // The placeholder row has a null Tag and is hidden on every pass. It becomes
                    // visible again only when no connection row stays visible.
                    row.Visible = false;
                    continue;
                }

                bool visible = true;

                // A null item or the "All" entry applies no filter on that side. A row stays
                // visible only if it matches every side that is filtered.
                if (((pcConnection != null) && (pcConnection.ConnectionId != ConnectionId.All)) &&
                    (!connection.PcConnectionIds.Contains(pcConnection.ConnectionId)))
                {
                    visible = false;
                }

                if (((deviceConnection != null) && (deviceConnection.ConnectionId != ConnectionId.All)) &&
                    (!connection.DeviceConnectionIds.Contains(deviceConnection.ConnectionId)))
                {
                    visible = false;
                }

                if (visible)
                {
                    if (firstVisibleConnection == null)
                    {
                        firstVisibleConnection = connection;
                    }

                    // look for the selected connection
                    if (connection == this.SelectedConnection)
                    {
                        selectedRow = row;
                    }
                }

                row.Visible = visible;
            }

            // If the current connection is filtered out, or none was chosen yet, the first visible
            // connection becomes the selection and its details are shown. If nothing is visible,
            // Select(null) clears the detail panel.
            if (selectedRow == null)
            {
                // no visible connection found or current connection is hidden: show channel setup of first visible connection
                this.Select(firstVisibleConnection);
            }
            else if (!this.internallyUpdating)
            {
                // scroll to the selected connection (only when user combined PC/device connection)
                this.grid.FirstDisplayedScrollingRowIndex = selectedRow.Index;
            }

            if (firstVisibleConnection == null)
            {
                // no visible connections - show a message
                this.emptyListRow.Visible = true;
            }
        }

        /// <summary>
        /// Shows the channel details.
        /// </summary>
        /// <param name="connection">The connection.</param>
        private void ShowChannelDetails(Connection connection)
        {
            // Each detail control saves its settings to the configuration before removal. The loop
            // always takes index 0 because Remove shifts the remaining controls down.
            while (this.panelBoxDetails.Controls.Count > 0)
            {
                var detailControl = this.panelBoxDetails.Controls[0] as ChannelDetailControl;
                if (detailControl != null)
                {
                    // save current channel settings
                    detailControl.SaveSettings(this.Configuration);
                }

                // remove from panel
                this.panelBoxDetails.Controls.Remove(this.panelBoxDetails.Controls[0]);
            }

            // With no connection the panel stays empty and the label is cleared, but the converter
            // image and tooltip icon keep their last state.
            if (connection == null)
            {
                // no connection selected
                this.lblBusServer.Text = "";
                return;
            }

            if (connection.HasAdapter)
            {
                this.pictureBoxConverter.Image = Icons_64x64.ic_converter_64x64;
            }
            else
            {
                this.pictureBoxConverter.Image = Icons_64x64.ic_no_converter_64x64;
            }

            this.lblBusServer.Text = GetBusServerName(connection.Channel);
            // The info tooltip is shown only for these two channel names, compared without regard
            // to case.
            this.pbTooltip.Visible = this.lblBusServer.Text.Equals(opcChannelName, StringComparison.InvariantCultureIgnoreCase) ||
                this.lblBusServer.Text.Equals(tcpIpChannelName, StringComparison.InvariantCultureIgnoreCase); 

            // The connection's own detail control is reused. RestoreSettings loads the stored
            // values before the control is added to the panel.
            var connectionType = connection.ChannelDetailControl;

            // update details control
            connectionType.RestoreSettings(this.Configuration);
            if (connectionType is OpcEthernetChannelDetailControl)
            {
                var opcEthernetControl = (OpcEthernetChannelDetailControl)connectionType;

                opcEthernetControl.BrowseRadioButtonCheckChanged += AddOnlineDevicePage_BrowseRadioButtonCheckChanged;
                // The page re-raises the OPC control's current browse state at once, so listeners
                // update without waiting for a click. Every other channel type reports false.
                RaiseBrowseRadioButtonCheckChangedEvent(opcEthernetControl.IsBrowseRadioButtonChecked);
            }
            else
            {
                RaiseBrowseRadioButtonCheckChangedEvent(false);
            }

            this.panelBoxDetails.Controls.Add(connectionType);
            // Offset and size are design-time pixels multiplied by the accumulated scale factor.
            // At 1.25 the size becomes 531 by 162, since Math.Round takes 162.5 to the even 162,
            // and the offset 5 becomes 6.
            connectionType.Location = new Point(
                Convert.ToInt32(Math.Round(5.0f * this.currentScaleFactor.Width)),
                Convert.ToInt32(Math.Round(5.0f * this.currentScaleFactor.Height)));
            connectionType.Size = new Size(
                Convert.ToInt32(Math.Round(425.0f * this.currentScaleFactor.Width)),
                Convert.ToInt32(Math.Round(130.0f * this.currentScaleFactor.Height)));
        }

        /// <summary>
        /// Raises the <see cref="BrowseRadioButtonCheckChanged"/> event.
        /// </summary>
        /// <param name="isBrowseApplicable">true, if browse is applicale; otherwise false</param>
        private void RaiseBrowseRadioButtonCheckChangedEvent(bool isBrowseApplicable)
        {
            if (this.BrowseRadioButtonCheckChanged != null)
            {
                this.BrowseRadioButtonCheckChanged(this, new BrowseRadioButtonCheckChangedEventArgs(isBrowseApplicable));
            }
        }

        /// <summary>
        /// Gets the name of the bus server.
        /// </summary>
        /// <param name="channel">
        /// The channel.
        /// </param>
        /// <returns>
        /// The bus server name.
        /// </returns>
        private static string GetBusServerName(Model.Communication.IChannel channel)
        {
            // A missing channel or name gives an empty label instead of an exception.
            if (channel == null)
            {
                return "";
            }

            var name = channel.Name;
            if (name == null)
            {
                return "";
            }

            if (name.StartsWith("Lanrovel ", StringComparison.InvariantCulture))
            {
                name = name.Substring("Lanrovel ".Length);
            }

            return name;
        }

        /// <summary>
        /// Filtering the devices by communication connections.
        /// </summary>
        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // Selection changes made by code (Initialize, SelectLastSelectedItemIfExist) are
            // ignored here. Only a user change filters the grid and narrows the opposite box.
            if (this.internallyUpdating)
            {
                return;
            }

            this.FilterConnections(
                this.comboBoxPC.SelectedItem as ConnectionComboBoxItem,
                this.comboBoxDevice.SelectedItem as ConnectionComboBoxItem);

            // The box the user changed keeps its value, and only the opposite box is rebuilt from
            // validComboboxCombinations.
            if (sender == this.comboBoxPC)
            {
                this.FilterComboBox(this.comboBoxPC, this.comboBoxDevice);
            }
            else
            {
                this.FilterComboBox(this.comboBoxDevice, this.comboBoxPC);
            }
        }

        private void FilterComboBox(ComboBox comboBoxUpdated, ComboBox comboBoxToUpdate)
        {
            // cache the last selected connection id, so it can be set again after the update.
            var lastSelectedConnectionId = ((ConnectionComboBoxItem)comboBoxToUpdate.SelectedItem).ConnectionId;

            comboBoxToUpdate.Items.Clear();

            // Add the "All" entry.
            var connectionComboBoxItemAll = new ConnectionComboBoxItem(ConnectionId.All);
            comboBoxToUpdate.Items.Add(connectionComboBoxItemAll);

            var comboboxUpdatedItemType = ((ConnectionComboBoxItem)comboBoxUpdated.SelectedItem).ConnectionId;

            // Update the combobox to update.
            foreach (var validComboBoxCombination in this.validComboboxCombinations)
            {
                if (comboBoxUpdated == this.comboBoxPC)
                {
                    // "All" on the changed side lets every recorded partner through. Otherwise
                    // only partners paired with the chosen id are added, and
                    // AddItemToComboBoxIfUnique drops repeats.
                    if (comboboxUpdatedItemType == validComboBoxCombination.PcConnectionId ||
                        comboboxUpdatedItemType == ConnectionId.All)
                    {
                        AddItemToComboBoxIfUnique(comboBoxToUpdate, validComboBoxCombination.DeviceConnectionId);
                    }
                }
                else
                {
                    if (comboboxUpdatedItemType == validComboBoxCombination.DeviceConnectionId ||
                        comboboxUpdatedItemType == ConnectionId.All)
                    {
                        AddItemToComboBoxIfUnique(comboBoxToUpdate, validComboBoxCombination.PcConnectionId);
                    }
                }
            }

            this.SelectLastSelectedItemIfExist(comboBoxToUpdate, lastSelectedConnectionId);
        }

        private void SelectLastSelectedItemIfExist(ComboBox comboBox, ConnectionId lastSelectedConnectionId)
        {
            // Setting SelectedItem or SelectedIndex below raises SelectedValueChanged. The flag
            // makes comboBox_SelectedValueChanged return early, so filtering one box cannot filter
            // the other box again in a loop. Both exit paths reset the flag to false.
            this.internallyUpdating = true;

            foreach (var item in comboBox.Items)
            {
                var connectionComboBoxItem = (ConnectionComboBoxItem)item;
                if (connectionComboBoxItem.ConnectionId == lastSelectedConnectionId)
                {
                    comboBox.SelectedItem = connectionComboBoxItem;
                    this.internallyUpdating = false;
                    return;
                }
            }

            // No item previously selected was found, select the first item.
            comboBox.SelectedIndex = 0;

            this.internallyUpdating = false;
        }

        /// <summary>
        /// Handles the selection change of communication connections.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            // Validity is reported as true on every selection change, even when no row or the
            // placeholder row is current. This clears a stale invalid state left by the previous
            // connection's detail control.
            this.IpAddressValidityChangedEvent?.Invoke(this, new IpAddressValidityChangedEventArgs(true));

            var row = this.grid.CurrentRow;
            if (row == null)
            {
                return;
            }

            // The placeholder row has no Connection, so clicking it keeps the previous selection.
            var connection = row.Tag as Connection;
            if (connection == null)
            {
                return;
            }

            this.SelectedConnection = connection;
            this.ShowChannelDetails(this.SelectedConnection);
        }

        private void AddOnlineDevicePage_BrowseRadioButtonCheckChanged(object sender, BrowseRadioButtonCheckChangedEventArgs e)
        {
            this.RaiseBrowseRadioButtonCheckChangedEvent(e.BrowseRadioButtonChecked);
        }

        private void ConnectionSelectControl_Paint(object sender, PaintEventArgs e)
        {
            // scroll grid to current connection
            DataGridViewRow selectedRow = null;
            // Repeated on every repaint to keep the selected connection in view, and the last
            // matching row wins.
            foreach (DataGridViewRow row in this.grid.Rows)
            {
                var connection = (Connection)row.Tag;
                if (connection != null && connection == this.SelectedConnection)
                {
                    selectedRow = row;
                }
            }

            if (selectedRow != null)
            {
                this.grid.FirstDisplayedScrollingRowIndex = selectedRow.Index;
            }
        }

        private void ConnectionSelectControl_Load(object sender, EventArgs e)
        {
            this.pictureBoxLaptop.Image = Icons_64x64.ic_laptop_64x64;
            this.pictureBoxDevice.Image = Icons_64x64.ic_device2_64x64;
        }

        #region Scaling

        private SizeF currentScaleFactor = new SizeF(1.0f, 1.0f);

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);

            // Factors multiply because ScaleControl can run more than once. For example, 1.25
            // followed by 1.2 gives 1.5.
            this.currentScaleFactor = new SizeF(
                this.currentScaleFactor.Width * factor.Width,
                this.currentScaleFactor.Height * factor.Height);
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Detaching here stops the connection from keeping this page alive through its
                // event.
                if (this.SelectedConnection != null)
                {
                    this.SelectedConnection.IpAddressValidityChangedEvent -= Connection_OnIpAddressValidityChangedEvent;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// This class represents a combo box entry for a connection type.
        /// </summary>
        private class ConnectionComboBoxItem
        {
            private readonly ConnectionId connectionId;
            private readonly string connectionName;

            public ConnectionComboBoxItem(ConnectionId connectionId)
            {
                this.connectionId = connectionId;
                // The display text comes from the resource key "Connection_" plus the enum's int
                // value, for example "Connection_3". A missing resource leaves the text null.
                this.connectionName = Resources.ResourceManager.GetString(
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, "Connection_{0}", (int)connectionId));
            }

            public ConnectionId ConnectionId
            {
                get { return this.connectionId; }
            }

            public override string ToString()
            {
                return this.connectionName;
            }
        }
    }
}
