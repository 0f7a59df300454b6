using System;
using System.Collections.Generic;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    /// <summary>
    /// The IChannelList interface.
    /// </summary>
    public interface IChannelCollection : IEnumerable<IChannel>
    {
        /// <summary>
        /// Adds a channel at the end of the list.
        /// </summary>
        /// <param name="channel">Channel</param>
        void Add(IChannel channel);

        /// <summary>
        /// Removes a channel in a list.
        /// </summary>
        /// <param name="channel">Channel</param>
        void Remove(IChannel channel);

        /// <summary>
        /// Replaces an existing channel by a new channel. The channel to be replaced 
        /// will be removed and the new channel will will be inserted at the place of the removed one.
        /// </summary>
        /// <param name="channelToReplace">the channel that shall be replaced</param>
        /// <param name="newChannel">the new channel that will be inserted</param>
        void Replace(IChannel channelToReplace, IChannel newChannel);

        /// <summary>
        /// Delete all itmes of the channel list.
        /// </summary>
        void Clear();

        /// <summary>
        /// Returns a channel item by index.
        /// </summary>
        /// <param name="i">Item index</param>
        /// <returns></returns>
        IChannel this[int i] { get; }

        /// <summary>
        /// Returns the channel item by curveNumber.
        /// </summary>
        /// <param name="number">Number of the curve.</param>
        /// <returns>The channel with the specified curve number or null if no curve availabe.</returns>
        IChannel this[uint number] { get; }

        /// <summary>
        /// Determines the index of a specific channel in a list.
        /// </summary>
        int IndexOf(IChannel channel);

        /// <summary>
        /// Returns the number of channels in the list with different signal sources.
        /// </summary>
        int SignalSourcesCount { get; }

        /// <summary>
        /// Settable so a collection can be moved to another oscillogram.
        /// </summary>
        IOscillogram ParentOscillogram { get; set; }
        
        /// <summary>
        /// Raised after a channel has been added.
        /// </summary>
        event EventHandler<ChannelEventArgs> ChannelAdded;

        /// <summary>
        /// Raised after a channel has been removed.
        /// </summary>
        event EventHandler<ChannelEventArgs> ChannelRemoved;

        /// <summary>
        /// Raised when a channel in the collection gets another signal source.
        /// </summary>
        event EventHandler<ChannelEventArgs> ChannelSignalSourceChanged;
    }
}
