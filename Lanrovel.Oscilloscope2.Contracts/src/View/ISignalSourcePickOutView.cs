/*
 * Dialog view that shows info text over a flat list of signal sources and holds the selected one.
 */
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ISignalSourcePickOutView : IPopupDialogView
	{
		string InfoText { get; set; }
		IEnumerable<ISignalSource> SignalSources { get; set; }
		ISignalSource SelectedSignalSource { get; set; }
	}
}
