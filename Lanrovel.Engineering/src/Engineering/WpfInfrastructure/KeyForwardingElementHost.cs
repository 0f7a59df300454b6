using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
namespace Lanrovel.Engineering.WpfInfrastructure
{
	/// <summary/>
	internal class KeyForwardingElementHost : System.Windows.Forms.Integration.ElementHost
	{
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		public static extern int SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Forwards command keys that are not processed by the hosted content 
		/// to the parent control via the message loop.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// The hosted content gets the key first; only keys it left unhandled go to the parent
			// window.
			bool handled = base.ProcessCmdKey(ref msg, keyData);

			if (!handled)
			{
				// This needs a parent; the host still reports the key as unhandled to its own
				// caller.
				SendMessage(this.Parent.Handle, msg.Msg, msg.WParam, msg.LParam);
			}

			return handled;
		}
	}
}
