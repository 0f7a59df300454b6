/*
 * Holds the ruler style and the x and y positions that RulerPosChanged reports. The multicaster
 * copies nothing back from it.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_RulerPosChangedEvent
	{
		
		public TrView20Lib.enumRulerStyle rulerStyle;
		public int xPos;
		public int yPos;
		
		public _DTrendEvents_RulerPosChangedEvent(TrView20Lib.enumRulerStyle rulerStyle, System.Int32 xPos, System.Int32 yPos)
		{
			this.rulerStyle = rulerStyle;
			this.xPos = xPos;
			this.yPos = yPos;
		}
	}
}
