/*
 * Dialog view listing triggers read-only, with one selected trigger that can be set.
 */
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ITriggerSelectionView : IPopupDialogView
	{
		IEnumerable<ITrigger> Triggers { get; }
		ITrigger SelectedTrigger { get; set; }
	}
}
