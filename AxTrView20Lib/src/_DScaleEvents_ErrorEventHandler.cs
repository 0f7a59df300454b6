/*
 * Delegate for handlers taking a sender and a _DScaleEvents_ErrorEvent object.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_ErrorEventHandler(object sender, _DScaleEvents_ErrorEvent e);
}
