/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_XScFormatTextEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_XScFormatTextEventHandler(object sender, _DTrendEvents_XScFormatTextEvent e);
}
