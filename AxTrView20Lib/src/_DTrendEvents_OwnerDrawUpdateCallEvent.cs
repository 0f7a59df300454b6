/*
 * Holds a window handle and a rectangle, given as left, top, width and height, all as 32-bit
 * integers. The multicaster reads nothing back from it after the handlers run.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_OwnerDrawUpdateCallEvent
	{
		
		public int hWnd;
		public int iRLeft;
		public int iRTop;
		public int iRWidth;
		public int iRHeight;
		
		public _DTrendEvents_OwnerDrawUpdateCallEvent(System.Int32 hWnd, System.Int32 iRLeft, System.Int32 iRTop, System.Int32 iRWidth, System.Int32 iRHeight)
		{
			this.hWnd = hWnd;
			this.iRLeft = iRLeft;
			this.iRTop = iRTop;
			this.iRWidth = iRWidth;
			this.iRHeight = iRHeight;
		}
	}
}
