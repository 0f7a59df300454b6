/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_KeyDownEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_KeyDownEventHandler(object sender, _DTrendEvents_KeyDownEvent e);
}
