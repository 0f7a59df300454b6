/*
 * Delegate for handlers that receive the wrapper and an InsufficientTextSpace event object.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_InsufficientTextSpaceEventHandler(object sender, _DTrendEvents_InsufficientTextSpaceEvent e);
}
