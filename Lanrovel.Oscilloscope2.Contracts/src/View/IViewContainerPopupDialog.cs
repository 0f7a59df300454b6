/*
 * Popup dialog hosting one popup dialog view, with flags for commit, cancel, reload and
 * control-button visibility.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IViewContainerPopupDialog : IPopupDialog
	{
		IPopupDialogView View { get; set; }
		bool IsCommitAllowed { get; set; }
		bool IsCancelable { get; set; }
		bool IsReloadable { get; set; }
		bool IsControlButtonGroupVisible { get; set; }
	}
}
