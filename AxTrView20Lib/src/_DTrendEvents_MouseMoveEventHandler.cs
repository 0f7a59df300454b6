/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_MouseMoveEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_MouseMoveEventHandler(object sender, _DTrendEvents_MouseMoveEvent e);
}
