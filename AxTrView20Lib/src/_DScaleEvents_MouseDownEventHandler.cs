/*
 * Delegate for handlers taking a sender and a _DScaleEvents_MouseDownEvent object.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_MouseDownEventHandler(object sender, _DScaleEvents_MouseDownEvent e);
}
