/*
 * Delegate for handlers taking a sender and a _DScaleEvents_FormatScaleTextEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_FormatScaleTextEventHandler(object sender, _DScaleEvents_FormatScaleTextEvent e);
}
