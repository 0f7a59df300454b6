/*
 * Delegate for handlers taking a sender and a _DScaleEvents_KeyUpEvent object.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_KeyUpEventHandler(object sender, _DScaleEvents_KeyUpEvent e);
}
