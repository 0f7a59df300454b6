namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    using System;
    using System.Collections.ObjectModel;

    using Lanrovel.Datalogger.Contracts.Model.Application;

    /// <summary>
    /// Channel collection keyed by channel number; its clipboard text covers the whole collection.
    /// </summary>
    public interface IChannels : IClipboardData
    {
        event EventHandler<PropertyChangedEventArgs> ChannelsUpdated;

        /// <summary>
        /// true if a channel with the given number exists in the diactionary
        /// </summary>
        bool Contains(int channelNumber);

        int Count
        {
            get;
        }

        /// <summary>
        /// Channel will be availble after calling the Upate function
        /// </summary>
        /// <param name="channelNumber">XML Variable will be queried from  Variables on UI for further svalidation</param>
        IChannel CreateChannel(short channelNumber, IVariable variable);

        IChannel CreateChannel(short channelNumber, IDataSet dataSet, IDataSet sourceDataSet, IChannel sourceChannel);

        IChannel GetChannel(int channelNumber);

        /// <summary>
        /// With throwException false, a missing channel is expected to give null instead of an
        /// exception.
        /// </summary>
        IChannel GetChannel(int channelNumber, bool throwException);

        bool Remove(int channelNumber);

        bool RemoveAll();

        /// <summary>
        /// Returns a list of all the channels in the model.
        /// </summary>
        /// <returns>Returns a ReadOnlyCollection of type list.</returns>
        ReadOnlyCollection<IChannel> ToList();

        /// <summary>
        /// Stores or replaces the channel under the given number.
        /// </summary>
        void Update(int channelNumber, IChannel channel);

        /// <summary>
        /// Resets the actual range values for all the channels.
        /// </summary>
        void ResetActualRangeValues();


    }
}
