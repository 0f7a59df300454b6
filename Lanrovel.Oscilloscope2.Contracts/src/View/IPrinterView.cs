/*
 * Printing view: availability check, printer setup, preview and printing.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IPrinterView : IView
	{
		bool IsPrinterAvailable();
		void ShowSetup();
		void ShowPreview();
		void Print();
	}
}
