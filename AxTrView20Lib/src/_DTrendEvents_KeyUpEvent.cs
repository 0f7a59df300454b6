/*
 * Carries a key code and shift state. The multicaster returns a changed keyCode, but not shift.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_KeyUpEvent
	{
		
		public short keyCode;
		public short shift;
		
		public _DTrendEvents_KeyUpEvent(System.Int16 keyCode, System.Int16 shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}
}
