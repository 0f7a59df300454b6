/*
 * Delegate for handlers taking a sender and a _DScaleEvents_MouseUpEvent object.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_MouseUpEventHandler(object sender, _DScaleEvents_MouseUpEvent e);
}
