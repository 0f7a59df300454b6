/*
 * Dialog view with memento support presenting signal sources grouped by collection and holding the
 * selected signal source.
 */
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ISignalSourceSelectionView : IPopupDialogView, IMementoView
	{
		IEnumerable<ISignalSourceCollection> SignalSources { get; set; }
		ISignalSource SelectedSignalSource { get; set; }
	}
}
