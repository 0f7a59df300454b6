/*
 * Dialog view for choosing an oscillogram from a list, or instead from a file path or a grouped
 * project file, as reported by its two flags.
 */
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IOscillogramSelectionView : IPopupDialogView
	{
		IEnumerable<IOscillogram> Oscillograms { get; set; }
		IOscillogram SelectedOscillogram { get; set; }
		bool IsOscillogramWantedFromFile { get; }
		bool IsOscillogramWantedFromProjectFile { get; }
		string OscillogramFilePath { get; }
		IGroupedFileInfo OscillogramProjectFileInfo { get; }
	}
}
