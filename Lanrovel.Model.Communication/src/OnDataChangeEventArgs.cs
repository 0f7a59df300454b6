/*
 * Event data for data changes on a channel: the constructor stores the channel and its item
 * results in readonly fields, which the two properties return unchanged.
 */
using System;

using Lanrovel.Engineering;

namespace Lanrovel.Model.Communication
{
    public class OnDataChangeEventArgs : EventArgs
	{
		private readonly IChannel channel;
		private readonly ReadOnlyCollection<IResult<IItem, object>> itemResults;

		public OnDataChangeEventArgs(IChannel channel, ReadOnlyCollection<IResult<IItem, object>> itemResults)
		{
			this.channel = channel;
			this.itemResults = itemResults;
		}

		public IChannel Channel
		{
			get { return channel; }
		}

		public ReadOnlyCollection<IResult<IItem, object>> ItemResults
		{
			get { return itemResults; }
		}
	}
}
