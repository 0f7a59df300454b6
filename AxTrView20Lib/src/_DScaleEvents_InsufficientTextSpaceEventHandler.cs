/*
 * Delegate for handlers taking a sender and a _DScaleEvents_InsufficientTextSpaceEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_InsufficientTextSpaceEventHandler(object sender, _DScaleEvents_InsufficientTextSpaceEvent e);
}
