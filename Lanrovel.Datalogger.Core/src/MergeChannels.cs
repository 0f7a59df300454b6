using Lanrovel.Datalogger.Contracts.Model.DomainModel;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// Inherited class which implements methods used while merging the channels.
    /// Factory method to create MergeChannels
    /// </summary>
    public class MergeChannels : DataloggerChannels
    {
        #region Public Methods

        /// <summary>
        /// Create channel
        /// </summary>
        /// <param name="channelNumber">Channel Number</param>
        /// <param name="dataSet">Data Set</param>
        /// <param name="sourceDataSet">Source data set</param>
        /// <param name="sourceChannel">Source channel</param>
        /// <returns>Created channel</returns>
        public override IChannel CreateChannel(short channelNumber, IDataSet dataSet, IDataSet sourceDataSet, IChannel sourceChannel)
        {
            // sourceDataSet becomes the merge source, while the dataSet argument is not used.
            MergeChannel mergeChannel = new MergeChannel(sourceDataSet, sourceChannel, channelNumber);
            // The channel is inserted into this collection before it is returned.
            this.InsertChannel(mergeChannel);
            return mergeChannel;
        }

        #endregion
    }
}
