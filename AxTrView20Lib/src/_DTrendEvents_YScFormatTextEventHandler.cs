/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_YScFormatTextEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_YScFormatTextEventHandler(object sender, _DTrendEvents_YScFormatTextEvent e);
}
