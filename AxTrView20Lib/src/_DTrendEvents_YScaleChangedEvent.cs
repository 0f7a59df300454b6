/*
 * Holds the number of the Y scale reported by the YScaleChanged callback.
 */
namespace AxTrView20Lib
{
	public class _DTrendEvents_YScaleChangedEvent
	{
		
		public TrView20Lib.enumYScaleNumber yScaleNumber;
		
		public _DTrendEvents_YScaleChangedEvent(TrView20Lib.enumYScaleNumber yScaleNumber)
		{
			this.yScaleNumber = yScaleNumber;
		}
	}
}
