/*
 * A view over an oscillogram's channels with one settable selected channel.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IChannelListView : IView
	{
		IOscillogram Oscillogram { get; set; }
		IChannel SelectedChannel { get; set; }
	}
}
