/*
 * Delegate for handlers taking a sender and a _DScaleEvents_MouseMoveEvent object.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_MouseMoveEventHandler(object sender, _DScaleEvents_MouseMoveEvent e);
}
