/*
 * Dialog view offering sample rates as ulong values with one selected.
 */
using System.Collections.Generic;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ISampleRateSelectionView : IPopupDialogView
	{
		IEnumerable<ulong> SampleRates { get; set; }
		ulong SelectedSampleRate { get; set; }
	}
}
