/*
 * Delegate for handlers taking a sender and a _DScaleEvents_KeyPressEvent object.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_KeyPressEventHandler(object sender, _DScaleEvents_KeyPressEvent e);
}
