/*
 * Delegate for handlers that receive the wrapper and an X-scale range-change event object.
 */
namespace AxTrView20Lib
{
	public delegate void _DTrendEvents_XScActualRangeChangeEventHandler(object sender, _DTrendEvents_XScActualRangeChangeEvent e);
}
