/*
 * Holds a device-context handle and a rectangle's left, top, width and height as 32-bit integers,
 * passed after curve drawing. Handler changes are not returned.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_PostDrawCurvesEvent
	{
		
		public int hDC;
		public int iRLeft;
		public int iRTop;
		public int iRWidth;
		public int iRHeight;
		
		public _DTrendEvents_PostDrawCurvesEvent(System.Int32 hDC, System.Int32 iRLeft, System.Int32 iRTop, System.Int32 iRWidth, System.Int32 iRHeight)
		{
			this.hDC = hDC;
			this.iRLeft = iRLeft;
			this.iRTop = iRTop;
			this.iRWidth = iRWidth;
			this.iRHeight = iRHeight;
		}
	}
}
