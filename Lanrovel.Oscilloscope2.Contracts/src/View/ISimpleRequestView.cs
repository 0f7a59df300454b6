/*
 * Dialog view that displays a request text; both load-source decision views build on it.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ISimpleRequestView : IPopupDialogView
	{
		string RequestText { get; set; }
	}
}
