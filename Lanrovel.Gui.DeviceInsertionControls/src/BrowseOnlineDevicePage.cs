/*
 * Hosts an identification list that finds and identifies online devices, and reports the search to
 * its owner through events. StartSearch binds the list to this page once as its host, clears the
 * list and starts the work. As the host, the page supplies the connections to scan through
 * GetConnections and receives progress through the Notify methods. A search ends only with
 * NotifyWorkFinished; AbortSearch merely asks the list to stop. Afterwards, CreateConnections
 * returns the selected connections of one channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Services.Communication;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// The page that browses for online devices: it searches the channels for connections, identifies each
    /// in its list and lets the user check the ones to insert.
    /// </summary>
    public class BrowseOnlineDevicePage : UserControl, IIdentificationListHost
    {
        private readonly IdentificationListControl identificationList = new IdentificationListControl
        {
            Dock = DockStyle.Fill, AllowCheckRow = true, MultipleSelectionAllowed = true, SelectAll = true,
        };

        private readonly Label info = new Label { Dock = DockStyle.Bottom, Height = 20 };
        /// <summary>
        /// Ensures Initialize runs on the list only once, before the first StartWork.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Set by StartSearch and cleared only in NotifyWorkFinished. It blocks a second search
        /// while one runs and tells AbortSearch whether there is work to stop.
        /// </summary>
        private bool searching;

        public BrowseOnlineDevicePage()
        {
            Controls.Add(identificationList);
            Controls.Add(info);
        }

        public event EventHandler<ConnectionListSelectionChangedEventArgs> ConnectionListSelectionChanged;

        public event EventHandler DeviceSearchStarted;

        public event EventHandler DeviceSearchStopped;

        public IdentificationListControl IdentificationList => identificationList;

        public void StartSearch()
        {
            if (searching)
            {
                return;
            }

            if (!initialized)
            {
                identificationList.Initialize(this);
                initialized = true;
            }

            searching = true;
            identificationList.ClearList();
            DeviceSearchStarted?.Invoke(this, EventArgs.Empty);
            identificationList.StartWork(true, true);
        }

        public void AbortSearch()
        {
            if (searching)
            {
                // The flag stays set here; the search counts as stopped only when
                // NotifyWorkFinished reports it.
                identificationList.StopWork();
            }
        }

        /// <summary>
        /// The connections of the checked devices found on the channel.
        /// </summary>
        public ReadOnlyCollection<IConnection> CreateConnections(IChannel channel)
        {
            // Items are matched by channel reference, so connections on other channels are left
            // out; with nothing selected, the result is empty.
            return new ReadOnlyCollection<IConnection>(identificationList.SelectedItems
                .Where(item => item.Connection.Channel == channel).Select(item => item.Connection));
        }

        /// <summary>
        /// Searches every channel for its connections, opening the channels that are closed.
        /// </summary>
        public IEnumerable<IConnection> GetConnections()
        {
            var communication = SystemManager.GetService<ICommunication>();
            var connections = new List<IConnection>();
            foreach (var channel in communication.GetAvailableChannels())
            {
                if (!channel.IsOpen)
                {
                    // A closed channel is opened first so that its connections can be listed.
                    communication.Open(channel);
                }

                // The connections of all channels go into one list, in the order the channels are
                // returned.
                connections.AddRange(communication.GetAvailableConnections(channel));
            }

            return connections;
        }

        public void NotifySelectionChanged()
        {
            // The argument tells listeners whether at least one item is selected.
            ConnectionListSelectionChanged?.Invoke(this, new ConnectionListSelectionChangedEventArgs(identificationList.SelectedItems.Count > 0));
        }

        public void NotifyInfo(string message)
        {
            info.Text = message;
        }

        public void NotifyStartScan()
        {
        }

        public void NotifyStartIdentification()
        {
        }

        public void NotifyIdentificationFinished(IdentificationItem identificationItem)
        {
        }

        public void NotifyWorkFinished(int connectionsCount)
        {
            searching = false;
            DeviceSearchStopped?.Invoke(this, EventArgs.Empty);
            // The selection is reported last, so listeners receive it in the state the finished
            // search left it.
            NotifySelectionChanged();
        }
    }
}
