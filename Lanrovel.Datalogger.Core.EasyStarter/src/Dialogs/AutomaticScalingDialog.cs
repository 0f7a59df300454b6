/*
 * Fills a checked list with channels and, once the user confirms, reads the checked rows back as a
 * sorted list of channel numbers. Call Initialize before showing the dialog. The caller then reads
 * SelectedItems, which rebuilds the selection from the checked rows. Only after that read does
 * SelectedChannels hold a value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Engineering;

namespace Lanrovel.Datalogger.Core.Dialogs
{
    /// <summary>
    /// Count all selected channels and names and IDs will be listet
    /// </summary>
    public partial class AutomaticScalingDialog : Form
    {
        /// <summary>
        /// Stays null until SelectedItems is first read, then holds the channel numbers parsed from
        /// the checked rows.
        /// </summary>
        private List<int> selectedChannels;

        /// <summary>
        /// Constructor
        /// </summary>
        public AutomaticScalingDialog()
        {
            InitializeComponent();
        }

        #region event handler
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
                
        }
        #endregion

        /// <summary>
        /// Returns null if SelectedItems has never been read, and an empty collection if the last
        /// read found nothing checked.
        /// </summary>
        public ReadOnlyCollection<int> SelectedChannels
        {
            get 
            {
                if (selectedChannels != null)
                {
                    return selectedChannels.AsReadOnly();
                }
                else
                {
                    return null;
                }
            }
        }

         /// <summary>
        /// Initializes dialog
        /// </summary>
        /// <param name="channels">Channels to be listed</param>
        public void Initialize(ReadOnlyCollection<IChannel> channels)
        {
            listView.Items.Clear();
            foreach (var channel in channels)
            {
                // The row text is the channel number formatted with the regional settings.
                // SelectedItems parses it back with the same settings, so both sides must use the
                // same culture.
                ListViewItem item = listView.Items.Add(channel.ChannelNumber.ToString(CultureSettings.RegionalSettings));
                item.SubItems.Add(channel.Variable.DisplayName);
                // Rows start checked for channels that are currently visible.
                item.Checked = channel.Visible;
            }
        }

        /// <summary>
        /// Gets indexes of all selected channels
        /// </summary>
        public bool SelectedItems
        {
            get
            {
                // Each read replaces the list, so a false result still leaves SelectedChannels as
                // an empty, non-null collection.
                selectedChannels = new List<int>();
                if (listView.CheckedItems.Count == 0)
                {                    
                    return false;
                }
                else
                {
                    foreach (ListViewItem item in listView.CheckedItems)
                    {
                        if (item.Checked)
                        {
                            selectedChannels.Add(Convert.ToInt32(item.Text, CultureSettings.RegionalSettings));
                        }
                    }
                }
                // The numbers are sorted ascending whatever the row order, e.g. checked rows 5 and
                // 2 give [2, 5].
                selectedChannels.Sort();
                return true;
            }
        }
    }
}
