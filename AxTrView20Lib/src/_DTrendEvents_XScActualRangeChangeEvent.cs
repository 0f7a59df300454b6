/*
 * Holds an X scale number, the old range bounds and the proposed new bounds. After the handlers
 * run, the multicaster copies pNewARMin and pNewARMax back into the control's by-reference
 * arguments, so a handler can change the range. The old bounds are only read.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_XScActualRangeChangeEvent
	{
		
		public TrView20Lib.enumXScaleNumber scaleNumber;
		public double oldARMin;
		public double oldARMax;
		public double pNewARMin;
		public double pNewARMax;
		
		public _DTrendEvents_XScActualRangeChangeEvent(TrView20Lib.enumXScaleNumber scaleNumber, System.Double oldARMin, System.Double oldARMax, System.Double pNewARMin, System.Double pNewARMax)
		{
			this.scaleNumber = scaleNumber;
			this.oldARMin = oldARMin;
			this.oldARMax = oldARMax;
			this.pNewARMin = pNewARMin;
			this.pNewARMax = pNewARMax;
		}
	}
}
