/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_CurveChangedEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_CurveChangedEventHandler(object sender, _DTrendEvents_CurveChangedEvent e);
}
