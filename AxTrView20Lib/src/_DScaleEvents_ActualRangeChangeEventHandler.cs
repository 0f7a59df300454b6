/*
 * Delegate for handlers taking a sender and a _DScaleEvents_ActualRangeChangeEvent.
 */
namespace AxTrView20Lib
{
	public delegate void _DScaleEvents_ActualRangeChangeEventHandler(object sender, _DScaleEvents_ActualRangeChangeEvent e);
}
