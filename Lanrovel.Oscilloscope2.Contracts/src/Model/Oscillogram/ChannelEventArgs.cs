/*
 * Event data naming the channel that was added, removed, or had its signal source changed.
 */
using System;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    public class ChannelEventArgs : EventArgs
    {
        public IChannel Channel { get; private set; }

        public ChannelEventArgs(IChannel channel)
        {
            Channel = channel;
        }
    }
}
