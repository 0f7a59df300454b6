/*
 * State-dependent settings view for an oscillogram that can hold a separated local toolbar view.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ISettingsView : IOscilloscopeStateDependentView
	{
		IOscillogram Oscillogram { get; set; }

		ISeparatedToolBarView LocalToolBarView { get; set; }
	}
}
