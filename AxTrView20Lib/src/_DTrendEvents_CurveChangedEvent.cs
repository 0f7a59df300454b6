/*
 * Holds the curve number that the multicaster's CurveChanged callback passes to handlers.
 */
namespace AxTrView20Lib
{
	public class _DTrendEvents_CurveChangedEvent
	{
		
		public TrView20Lib.enumCurveNumber curveNr;
		
		public _DTrendEvents_CurveChangedEvent(TrView20Lib.enumCurveNumber curveNr)
		{
			this.curveNr = curveNr;
		}
	}
}
