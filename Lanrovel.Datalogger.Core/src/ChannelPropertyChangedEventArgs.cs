/*
 * Immutable event payload: the constructor fixes a channel property, a channel number and an
 * untyped value, and the three read-only properties hand them back unchanged to handlers.
 */
using System;

namespace Lanrovel.Datalogger.Core
{
    public class ChannelPropertyChangedEventArgs : EventArgs
    {
        ChannelProperty property;
        short channelNumber;
        object value;

        public ChannelPropertyChangedEventArgs(ChannelProperty property, short channelNumber, object value)
        {
            this.property = property;
            this.channelNumber = channelNumber;
            this.value = value;
        }

        public ChannelProperty Property => property;

        public short ChannelNumber => channelNumber;

        public object Value => value;
    }
}
