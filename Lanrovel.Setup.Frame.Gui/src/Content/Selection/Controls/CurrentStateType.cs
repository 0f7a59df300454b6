/*
 * Lists the install states a selectable item can report.
 */
namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls
{
	public enum CurrentStateType
	{
		Undefined, NotInstalled, OlderVersionInstalled, NewerVersionInstalled, Installed, Superseeded, Cached
	}
}
