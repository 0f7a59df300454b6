/*
 * Holds the button, shift, x and y values of a MouseUp callback. The multicaster does not copy any
 * handler changes back.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_MouseUpEvent
	{
		
		public short button;
		public short shift;
		public int x;
		public int y;
		
		public _DTrendEvents_MouseUpEvent(System.Int16 button, System.Int16 shift, System.Int32 x, System.Int32 y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}
}
