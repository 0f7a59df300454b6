/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_RulerPosChangedEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_RulerPosChangedEventHandler(object sender, _DTrendEvents_RulerPosChangedEvent e);
}
