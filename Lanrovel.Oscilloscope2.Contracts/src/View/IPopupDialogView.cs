/*
 * A view hosted in a container popup dialog, with reload support, size, default focus and close.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IPopupDialogView : IView
	{
		IViewContainerPopupDialog ParentDialog { get; set; }
		bool IsReloadable { get; }

		void Reload();

		int Width { get; }
		int Height { get; }

		void SetDefaultFocus();
		void Close();
	}
}
