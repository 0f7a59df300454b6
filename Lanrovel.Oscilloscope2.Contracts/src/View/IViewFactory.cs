using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	/// <summary>
	/// Creates popup dialogs and views by type for a tool base, plus autoscalers, clipboard
	/// operators and timers.
	/// </summary>
	public interface IViewFactory
	{
		T CreatePopupDialog<T>(IToolBase toolBase) where T : IPopupDialog;
		T CreateView<T>(IToolBase toolBase) where T : IView;
		IAutoScaler CreateAutoScaler(IToolBase toolBase);
		IClipboardOperator CreateClipboardOperator();

		ITimer CreateTimer();
	}
}
