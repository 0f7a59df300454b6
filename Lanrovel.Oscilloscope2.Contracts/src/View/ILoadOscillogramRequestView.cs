/*
 * Dialog view about loading an oscillogram, with a flag to always load without asking.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface ILoadOscillogramRequestView : IPopupDialogView
	{
		bool LoadAlwaysWithoutRequest { get; set; }
	}
}
