/*
 * Mirrors the Win32 WINDOWPOS layout; ToString prints x:y:cx:cy, then the flags named through
 * SWP_Flags.
 */
using System;

namespace Win32Types {
	internal struct WINDOWPOS {
		public IntPtr hwnd;
		public IntPtr hwndAfter;
		public int x;
		public int y;
		public int cx;
		public int cy;
		public uint flags;

		public override string ToString() {
			return x.ToString() + ":" + y.ToString() + ":" + cx.ToString() + ":" + cy.ToString() + ":" + ((SWP_Flags) flags).ToString();
		}
	}
}
