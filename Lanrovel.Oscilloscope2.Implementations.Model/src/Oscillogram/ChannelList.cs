/*
 * Keeps the channels in order. Add, Remove and Replace keep each channel's PropertyChanged
 * subscription in step with membership and raise the added and removed events. A change event is
 * raised only when a member's signal source is replaced. Setting ParentOscillogram passes it to
 * the member channels that have none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// The channels of an oscillogram, reached by position or by channel number, announcing
    /// channels added, removed and given another signal source. A channel without an oscillogram
    /// belongs to the list's; a merged channel keeps the one it comes from.
    /// </summary>
    internal class ChannelList : IChannelCollection
    {
        private readonly List<IChannel> _channels = new List<IChannel>();
        private IOscillogram _parentOscillogram;

        public ChannelList(IEnumerable<IChannel> channels)
        {
            // A null sequence gives an empty list.
            foreach (var channel in channels ?? Enumerable.Empty<IChannel>())
            {
                Add(channel);
            }
        }

        public event EventHandler<ChannelEventArgs> ChannelAdded;

        public event EventHandler<ChannelEventArgs> ChannelRemoved;

        public event EventHandler<ChannelEventArgs> ChannelSignalSourceChanged;

        public IChannel this[int i]
        {
            // By position; an index out of range throws.
            get { return _channels[i]; }
        }

        /// <summary>
        /// By channel number, the first match, or null if none; an int argument picks the position
        /// indexer above, a uint this one.
        /// </summary>
        public IChannel this[uint number]
        {
            get { return _channels.FirstOrDefault(channel => channel.Number == number); }
        }

        public int SignalSourcesCount
        {
            get { return _channels.Count(channel => channel.SignalSource != null); }
        }

        public IOscillogram ParentOscillogram
        {
            get { return _parentOscillogram; }
            set
            {
                _parentOscillogram = value;
                // Channels that already have a parent keep it, and setting null clears none of
                // them.
                foreach (var channel in _channels.Where(channel => channel.ParentOscillogram == null))
                {
                    channel.ParentOscillogram = value;
                }
            }
        }

        public void Add(IChannel channel)
        {
            // No duplicate check: a channel added twice is stored and subscribed twice, so its
            // source changes are announced twice.
            _channels.Add(channel);
            channel.ParentOscillogram = channel.ParentOscillogram ?? ParentOscillogram;
            channel.PropertyChanged += ChannelPropertyChanged;
            ChannelAdded?.Invoke(this, new ChannelEventArgs(channel));
        }

        public void Remove(IChannel channel)
        {
            // Removes the first occurrence only; the channel keeps its ParentOscillogram.
            if (_channels.Remove(channel))
            {
                channel.PropertyChanged -= ChannelPropertyChanged;
                ChannelRemoved?.Invoke(this, new ChannelEventArgs(channel));
            }
        }

        public void Replace(IChannel channelToReplace, IChannel newChannel)
        {
            // An unknown channel leaves the list unchanged and raises no event.
            var index = _channels.IndexOf(channelToReplace);
            if (index < 0)
            {
                return;
            }
            channelToReplace.PropertyChanged -= ChannelPropertyChanged;
            // The old channel is announced as removed before its slot is overwritten, and the new
            // one as added after.
            ChannelRemoved?.Invoke(this, new ChannelEventArgs(channelToReplace));
            _channels[index] = newChannel;
            newChannel.ParentOscillogram = newChannel.ParentOscillogram ?? ParentOscillogram;
            newChannel.PropertyChanged += ChannelPropertyChanged;
            ChannelAdded?.Invoke(this, new ChannelEventArgs(newChannel));
        }

        public void Clear()
        {
            // Copied first because Remove changes the list during the loop; each channel raises
            // ChannelRemoved.
            foreach (var channel in _channels.ToList())
            {
                Remove(channel);
            }
        }

        public int IndexOf(IChannel channel)
        {
            return _channels.IndexOf(channel);
        }

        public IEnumerator<IChannel> GetEnumerator()
        {
            return _channels.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void ChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the exact name counts; "SignalSource." plus a source property from inside a
            // source is ignored.
            if (e.PropertyName == nameof(IChannel.SignalSource))
            {
                ChannelSignalSourceChanged?.Invoke(this, new ChannelEventArgs((IChannel)sender));
            }
        }
    }
}
