using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using TrView20Lib;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// Implements Merged dataset behaviours and properties
    /// </summary>
    public sealed class MergeDataSet : DataSet
    {
        #region Constants

        /// <summary>
        /// Predefined name for the merged data set
        /// </summary>
        public const string MergeDataSetName = "Merge";

        #endregion

        #region Fields

        private IDataSet mergePositionXDataSet;
        /// <summary>
        /// The X position offset for each source set, keyed by set instance. A set with no entry
        /// reads as 0.
        /// </summary>
        private Dictionary<IDataSet, double> dataSetPositionHash = new Dictionary<IDataSet, double>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the MergePositionXDataSet.
        /// </summary>
        public IDataSet MergePositionXDataSet
        {
            get
            {
                return this.mergePositionXDataSet;
            }

            set
            {
                this.mergePositionXDataSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the ScalePositionX.
        /// </summary>
        public override double XScalePosition
        {
            get
            {
                // Reads and writes apply to the set chosen in MergePositionXDataSet. When none is
                // chosen, reads give 0 and writes are ignored.
                return GetMergePositionX(this.MergePositionXDataSet);
            }

            set
            {
                SetMergePositionX(this.MergePositionXDataSet, value);
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the MergeDataSet class
        /// </summary>
        /// <param name="trendControl">Trend control</param>
        /// <param name="timingSpecifications">Timing specifications</param>
        /// <param name="triggerSpecifications">Trigger specification</param>
        public MergeDataSet(AxTrView20Lib.AxTrend trendControl, ITimingSpecifications timingSpecifications, ITriggerSpecifications triggerSpecifications)
        {
            this.AXTrendControl = trendControl;
            this.TimingSpecifications = timingSpecifications;
            this.TriggerSpecifications = triggerSpecifications;
            this.Channels = new MergeChannels();
            this.RegisterEvents();
            this.DisplayName = MergeDataSetName;

            this.DataSetProperties = new DataSetProperty();

            // The same defaults as the online set, in microseconds: 2 s time base, 100 ms sample
            // rate. This writes into the specifications object passed in, which DataSets takes
            // from the device service.
            this.TimingSpecifications.TimeBaseMicroseconds = 2000000;
            this.TimingSpecifications.SampleRateMicroseconds = 100000;

            this.IsAutoScalingEnabled = true;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Gets the merge position.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <returns>The stored position, 0 if none is stored.</returns>
        private double GetMergePositionX(IDataSet dataSet)
        {
            double pos = 0.0;
            if (dataSet != null)
            {
                if (this.dataSetPositionHash.ContainsKey(dataSet))
                {
                    pos = this.dataSetPositionHash[dataSet];
                }
            }

            return pos;
        }

        /// <summary>
        /// Sets the merge position.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="value">The value.</param>
        private void SetMergePositionX(IDataSet dataSet, double value)
        {
            if (dataSet != null)
            {
                if (!this.dataSetPositionHash.ContainsKey(dataSet))
                {
                    this.dataSetPositionHash.Add(dataSet, value);
                }
                else
                {
                    this.dataSetPositionHash[dataSet] = value;
                }

                // Each write raises PositionXScale, even when the value has not changed.
                this.OnDataSetPropertyChanged(this, new PropertyChangedEventArgs(Property.PositionXScale, value));
            }
        }

        /// <summary>
        /// gets position x scale of the channel
        /// </summary>
        /// <param name="channel">channel.</param>
        /// <returns>scale position of the channel</returns>
        protected override double GetXScalePositionUsingChannel(IChannel channel)
        {
            // The cast throws if a channel that is not a merge channel was added to this set.
            IMergeChannel mergeChannel = (IMergeChannel)channel;
            return GetMergePositionX(mergeChannel.MergeSourceDataSet);
        }
        #endregion

        #region Dataset Events

        /// <summary>
        /// Register all the events
        /// </summary>
        protected override void RegisterEvents()
        {
            if (this.TimingSpecifications != null)
            {
                this.TimingSpecifications.TimeBaseChanged += this.OnDataSetPropertyChanged;
            }

            if (this.Channels != null)
            {
                this.Channels.ChannelsUpdated += this.OnDataSetPropertyChanged;
            }
        }

        /// <summary>
        /// Notify on data set property change.
        /// </summary>
        /// <param name="sender">property change sender</param>
        /// <param name="e">property change event argument</param>
        protected override void OnDataSetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.Property)
            {
                case Property.TimeBase:
                    {
                        this.DataSetProperties.TimeBaseChanged = true;
                        break;
                    }

                case Property.ChannelConfiguration:
                    {
                        ChannelsUpdatedEventArgs args = e.Value as ChannelsUpdatedEventArgs;
                        if (args != null)
                        {
                            this.DataSetProperties.ChannelConfigurationChanged = true;
                            if (args.Action == ChannelOperation.Deleted || args.Action == ChannelOperation.Reset)
                            {
                                foreach (IChannel  channel in  args.ChannelsUpdated)
                                {
                                    // The channel number is used as the trend control curve
                                    // number, so deleting a merge channel clears its curve.
                                    this.AXTrendControl.DeleteData((enumCurveNumber)channel.ChannelNumber);
                                }
                            }
                        }
                    }

                    break;

                case Property.PositionXScale:
                    {
                        this.DataSetProperties.PositionXScaleChanged = true;
                        break;
                    }
            }

            base.OnDataSetPropertyChanged(sender, e);
        }
       
        /// <summary>
        /// For the time of merge, depending channels should not exist anymore in merge dataset if removed in online dataset
        /// </summary>
        /// <param name="dataSet">offline dataset in the project tree, whose channel is removed</param>
        /// <param name="channels">channel list</param>
        public void DeleteDependentChannels(OnlineDataSet dataSet, ReadOnlyCollection<IChannel> channels)
        {
            try
            {
                foreach (IChannel channel in channels)
                {
                    // Merge channels are scanned from a snapshot of the collection. Only the first
                    // match for each removed channel is removed.
                    foreach (IChannel candidate in Channels.ToList())
                    {
                        IMergeChannel mergeChannel = (IMergeChannel)candidate;

                        if (mergeChannel == null)
                        {
                            continue;
                        }

                        if (mergeChannel.MergeSourceChannel.ChannelNumber == channel.ChannelNumber && mergeChannel.MergeSourceDataSet == dataSet)
                        {
                            Channels.Remove(mergeChannel.ChannelNumber);
                            break;
                        }
                    }
                }
            }
            catch
            {
                // do nothings
            }
        }

        /// <summary>
        /// For the time of merge, mapping of merge channel to offline channel index higher by 1 because of online dataset,
        /// update mapping to zero index because online dataset will not exist anymore
        /// </summary>
        /// <param name="dataSet">offline dataset in the project tree, whose channel is removed</param>
        public void UpdateDependentChannelsDataSetIndex(OfflineDataSet dataSet)
        {
            try
            {
                // ToList gives a snapshot, so the loop is not affected by changes to Channels. Any
                // exception, including a failed cast, ends the loop silently.
                foreach (MergeChannel mergeChannel in Channels.ToList())
                {
                    if (mergeChannel.MergeSourceDataSet.Equals(dataSet))
                    {
                        mergeChannel.MergeSourceDataSetIndex = 0;
                    }
                }
            }
            catch
            {
                // do nothings
            }
        }
        
        /// <summary>
        /// Load the curve points from either offline dataset or online dataset.
        /// </summary>
        /// <param name="dataSet">Dataset from which the point are to be obtained</param>
        public void LoadCurvePoints(IDataSet dataSet)
        {
            foreach (MergeChannel mergeChannel in Channels.ToList())
            {
                foreach (Channel channel in dataSet.Channels.ToList())
                {
                    // The match depends on Channel.Equals, which the code here does not define.
                    // Matched channels then share the source channel's point collection object.
                    if (mergeChannel.Equals(channel))
                    {
                        mergeChannel.CurvePointCollection = channel.CurvePointCollection;
                    }
                }
            }
        }
        #endregion
    }
}
