/*
 * Delegate for handlers that receive the wrapper and a _DTrendEvents_XScaleChangedEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_XScaleChangedEventHandler(object sender, _DTrendEvents_XScaleChangedEvent e);
}
