/*
 * Presenter for a toolbar view, also given the oscilloscope view, that takes command clicks by
 * name and returns a bool.
 */
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Contracts.Presenter
{
	public interface IToolBarPresenter : IPresenter
	{
		IToolBarView ToolBarView { get; }
		IOscilloscopeView OscilloscopeView { get; set; }

		bool CommandClicked(string name);
	}
}
