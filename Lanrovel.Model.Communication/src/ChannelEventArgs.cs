/*
 * Event data holding one channel, set only by the constructor.
 */
using System;

namespace Lanrovel.Model.Communication
{
	public class ChannelEventArgs : EventArgs
	{
		public ChannelEventArgs(IChannel channel)
		{
			Channel = channel;
		}

		public IChannel Channel { get; private set; }
	}
}
