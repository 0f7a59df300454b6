/*
 * Lists every channel of the eligible data sets so the user can pick one channel to merge. The
 * constructor fills the list view and tags each row with a DataSetChannel. ChannelSorter orders
 * the rows by that tag's data set index and then by the channel column. The OK handler, also
 * reached by double-click, stores the selected tag for SelectedChannel. It asks the session's
 * engineer service whether the channel's parameter is visible, and shows a notice if it is not.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Core.HelperClasses;
using Lanrovel.Engineering;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    public partial class EditMergeChannelsDialog: Form
    {
        private ISession currentSession;
        private DataSetChannel selectedDataSetChannel;

        /// <summary>
        /// Every item's Tag must be a DataSetChannel, or the casts below throw. If either item is
        /// null, the two count as equal.
        /// </summary>
        private class ChannelSorter : IComparer
        {
            int IComparer.Compare( Object x, Object y )
            {
                if (x != null && y != null)
                {
                    ListViewItem itemX = (ListViewItem)x;
                    ListViewItem itemY = (ListViewItem)y;

                    int result=((DataSetChannel)itemX.Tag).DataSetIndex.CompareTo(
                                    ((DataSetChannel)itemY.Tag).DataSetIndex);
                   
                    // if datasets are the same, sort by channel number
                    if (result == 0)
                    {
                        // The second column holds the channel number as text, so ties are ordered
                        // by a culture-aware string compare, not by number.
                        return string.Compare( itemX.SubItems[1].ToString(), itemY.SubItems[1].ToString(), StringComparison.CurrentCulture );
                    }
                    else
                    {
                        return result;
                    }
                }
                return 0;
            }
        }      
     
        #region Constructor

        public EditMergeChannelsDialog(ISession session, DataSets dataSetCollection)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            currentSession = session;

            ListViewItem item;
            
            // Two counters are kept. currentDataSetIndex counts every non-merge set and labels the
            // row. scaledDataSetIndex counts only the sets that are listed and goes into the tag
            // that the sort uses. For example, with sets [normal, merge, time-scaled, normal], the
            // listed sets get labels 1 and 3 and sort indices 1 and 2.
            int scaledDataSetIndex = 0;
            int currentDataSetIndex = 0;

            // The colour flips for each listed set, so the first set is Black and the next is
            // Blue. This lets neighbouring sets be told apart.
            Color currentColor = Color.Blue;

            foreach (IDataSet dataSet in dataSetCollection.ToList())
            {
                // Merge sets are skipped before the counter moves, so they take no number.
                if (dataSet is MergeDataSet)
                    continue;

                currentDataSetIndex++; 
              
                // Time-scaled sets are skipped after the counter moves. The numbers of the later
                // sets still count them.
                if (dataSet.IsScaleTypeTime)
                    continue;

                scaledDataSetIndex++;

                if (currentColor == Color.Blue)
                    currentColor = Color.Black; 
                else
                    currentColor = Color.Blue;

                for (int i = 0; i < dataSet.Channels.ToList().Count; i++)
                {
                    IChannel channel = dataSet.Channels.ToList()[i];

                    string dataSetIndex = "";

                    // Online sets are labelled by their upper-cased display name, and all others
                    // by their running number.
                    if (dataSet is OnlineDataSet)
                    {
                        dataSetIndex = dataSet.DisplayName.ToUpperInvariant();
                    }
                    else
                    {
                        dataSetIndex = currentDataSetIndex.ToString(CultureSettings.RegionalSettings);
                    }

                    item = new ListViewItem(dataSetIndex);
                    item.ForeColor = currentColor;
                    item.Tag = new DataSetChannel(dataSet, channel, scaledDataSetIndex );
                    item.SubItems.Add(channel.ChannelNumber.ToString(CultureSettings.RegionalSettings));

                    if (channel.Variable != null)
                    {
                        item.SubItems.Add(channel.Variable.DisplayName);
                    }
                    else
                    {
                        item.SubItems.Add("-");
                    }

                    this.lvChannels.Items.Add(item);

                }
            }

            lvChannels.ListViewItemSorter = new ChannelSorter();
            lvChannels.Sort();
        }

        #endregion

        /// <summary>
        /// returns the selected dataset and channel
        /// </summary>
        public DataSetChannel SelectedChannel
        {
            get
            {
                return selectedDataSetChannel;
            }
        }

        #region Private methods

        private void OnBtnDeleteClick(object sender, EventArgs e)
        {
            selectedDataSetChannel = null;
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// ok-button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnOKClick(object sender, EventArgs e)
        {
            // With no selection the dialog stays open and SelectedChannel is not changed.
            if (lvChannels.SelectedItems.Count == 0)
            {
                return;
            }

            selectedDataSetChannel = lvChannels.SelectedItems[0].Tag as DataSetChannel;

            // The notice is only informational. The dialog still returns OK with the channel
            // selected.
            if (currentSession.GetSystemService<IEngineerService>().ShowInvisibleParameter(selectedDataSetChannel.Channel) == false)
            {
                MessageBox.Show(this, Strings.AllChannelsOfServiceType, Strings.Datalogger, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// select channel in listview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewSelectedIndexChanged( object sender, EventArgs e )
        {
            // OK is enabled only while a row is selected, and the double-click path checks this
            // same state.
            if ( lvChannels.SelectedItems.Count == 0 )
            {
                btnOK.Enabled = false;
                return;
            }

            btnOK.Enabled = true;
        }

        /// <summary>
        /// double click in listview field
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListViewDoubleClick(object sender, EventArgs e)
        {
            if (lvChannels.SelectedItems != null)
            {
                if (lvChannels.SelectedItems.Count == 0)
                {
                    return;
                }
            }

            this.selectedDataSetChannel = lvChannels.SelectedItems[0].Tag as DataSetChannel;

            if(SelectedChannel == null)
            {
                return;
            }


            // Double-click goes through PerformClick so that the OK handler's checks and notice
            // run too.
            if (btnOK.Enabled == true)
            {
                btnOK.PerformClick();
            }
        }

        #endregion
    }
}
