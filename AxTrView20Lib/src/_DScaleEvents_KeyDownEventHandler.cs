/*
 * Delegate for handlers taking a sender and a _DScaleEvents_KeyDownEvent object.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_KeyDownEventHandler(object sender, _DScaleEvents_KeyDownEvent e);
}
