/*
 * Holds the number of the X scale reported by the XScaleChanged callback.
 */
namespace AxTrView20Lib
{
	public class _DTrendEvents_XScaleChangedEvent
	{
		
		public TrView20Lib.enumXScaleNumber xScaleNumber;
		
		public _DTrendEvents_XScaleChangedEvent(TrView20Lib.enumXScaleNumber xScaleNumber)
		{
			this.xScaleNumber = xScaleNumber;
		}
	}
}
