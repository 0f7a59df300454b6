/*
 * Delegate for handlers taking a sender and a _DScaleEvents_ScaleColorChangedEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_ScaleColorChangedEventHandler(object sender, _DScaleEvents_ScaleColorChangedEvent e);
}
