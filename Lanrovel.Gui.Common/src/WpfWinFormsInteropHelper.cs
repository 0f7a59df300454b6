namespace Lanrovel.Gui.Common
{
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Windows.Forms;
	using WinFormsKeys = System.Windows.Forms.Keys;
	using WinFormsMessage = System.Windows.Forms.Message;

	/// <summary>Helper class for the WPF - WinForms interoperability</summary>
	public static class WpfWinFormsInteropHelper
	{
		#region Public members
		/// <summary>
		/// Constant member containing a string to indicate that the message is a tab navigation request from a WPF
		/// control
		/// </summary>
		public const string TabNavigationRequestedFromWpfControl = "Tab navigation requested from WPF control.";
		#endregion Public members

		#region Public methods

		/// <summary>
		/// Updates the message when Ctrl together with one of the keys F1 to F12 is pressed:
		/// changes the WParam of the msg to indicate that this message is coming from a WPF control
		/// </summary>
		/// <param name="msg">The windows message structure that needs to be updated</param>
		/// <param name="keys">The currently pressed keys</param>
		[SuppressMessage("Microsoft.Reliability",
						 "CA2000:Dispose objects before losing scope",
						 Justification = "No need to dispose since it won't keep any resources inside.")]
		public static void UpdateMessageIfNecessary(ref WinFormsMessage msg, WinFormsKeys keys)
		{
			// Only an exact Ctrl+F1 to Ctrl+F12 matches; an added Shift or Alt modifier does not.
			if (keys == (WinFormsKeys.Control | WinFormsKeys.F1) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F2) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F3) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F4) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F5) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F6) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F7) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F8) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F9) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F10) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F11) ||
				keys == (WinFormsKeys.Control | WinFormsKeys.F12))
			{
				// Replaces the whole message, so Msg, HWnd and LParam become zero; WParam points
				// to unmanaged memory from StringToHGlobalUni, which is freed only by
				// Marshal.FreeHGlobal, so the receiver can read the marker text from it.
				msg = new WinFormsMessage
					  {
						  WParam = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(
								  TabNavigationRequestedFromWpfControl)
					  };
			}
		}
		#endregion Public methods
	}
}
