/*
 * The constructor copies button, shift, x and y into public fields without any check or
 * conversion.
 */
using System;
namespace AxTrView20Lib
{

	public class _DScaleEvents_MouseUpEvent
	{

		public short button;
		public short shift;
		public int x;
		public int y;

		public _DScaleEvents_MouseUpEvent(System.Int16 button, System.Int16 shift, System.Int32 x, System.Int32 y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}
}
