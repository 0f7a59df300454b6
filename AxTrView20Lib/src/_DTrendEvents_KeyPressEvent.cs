/*
 * Carries keyAscii; a handler's change is copied back to the caller.
 */
using System;
namespace AxTrView20Lib
{

	public class _DTrendEvents_KeyPressEvent
	{
		
		public short keyAscii;

		public _DTrendEvents_KeyPressEvent(System.Int16 keyAscii)
		{
			this.keyAscii = keyAscii;
		}
	}
}
