/*
 * Dialog view with memento support that holds one selected channel.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IMergedChannelSelectionView : IPopupDialogView, IMementoView
	{
		IChannel SelectedChannel { get; set; }
	}
}
