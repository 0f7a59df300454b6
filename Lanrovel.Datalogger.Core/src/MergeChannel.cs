using System.Diagnostics.CodeAnalysis;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// This class implements merge channel functionalities
    /// </summary>
    public class MergeChannel : Channel, IMergeChannel
    {
        #region Fields

        private IDataSet mergeSourceDataSet;
        private IChannel mergeSourceChannel;

        private int mergeSourceDataSetIndex;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the MergeChannel class
        /// </summary>
        /// <param name="dataSet">Dataset that needs to be merged</param>
        /// <param name="channel">Channel to be merged</param>
        /// <param name="mergeChannelNumber">ChannelNumber at merge destination</param>
        public MergeChannel(IDataSet dataSet, IChannel channel, short mergeChannelNumber)
            : base(mergeChannelNumber, channel.Variable)
        {
            // The merge channel keeps its source set and channel so that DeleteDependentChannels
            // can find it when the source channel goes away.
            this.mergeSourceDataSet = dataSet;
            this.mergeSourceChannel = channel;

            // initialize a few properties so that it can be used in future.
            this.CurveColor = channel.CurveColor;
            this.CurveInverse = channel.CurveInverse;
            this.Visible = channel.Visible;
            this.YScalePosition = channel.YScalePosition;
            this.OffsetYInternValue = channel.OffsetYInternValue;
            this.DivYInternValue = channel.DivYInternValue;
            // The display settings are copied once, so later changes to the source channel are not
            // carried over.
            this.YScalePosition = channel.YScalePosition;

            // The point collection object itself is assigned, not copied, so the merge curve
            // shares its points with the source channel.
            this.CurvePointCollection = channel.CurvePointCollection;
        }

        #endregion

        /// <summary>
        /// Gets the MergeSourceDataSet.
        /// </summary>
        /// <value>Value of Merged Dataset</value>
        public IDataSet MergeSourceDataSet
        {
            get
            {
                return this.mergeSourceDataSet;
            }
        }

        /// <summary>
        /// Gets the MergeSourceChannel.
        /// </summary>
        /// <value>Value of Merge channel dataset</value>
        public IChannel MergeSourceChannel
        {
            get
            {
                return this.mergeSourceChannel;
            }
        }

        /// <summary>
        /// Gets or sets the MergeSourceDataSetIndex.
        /// </summary>
        /// <value>Merge source dataset</value>
        public int MergeSourceDataSetIndex
        {
            get
            {
                return this.mergeSourceDataSetIndex;
            }

            set
            {
                // The index of the source set, counted without the merge set;
                // UpdateDependentChannelsDataSetIndex sets it to 0.
                this.mergeSourceDataSetIndex = value;
            }
        }
   }
}
