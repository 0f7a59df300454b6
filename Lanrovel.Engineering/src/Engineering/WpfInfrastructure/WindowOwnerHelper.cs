/*
 * Makes WPF windows owned by a WinForms form through the window's interop owner handle. A null
 * form or an unset MainForm leaves the owner unchanged.
 */
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms;
namespace Lanrovel.Engineering.WpfInfrastructure
{
	/// <summary/>
	internal static class WindowOwnerHelper
	{
		/// <summary/>
		public static Form MainForm { get; set; }

		/// <summary/>
		public static void SetOwner(Window window, Form parentForm)
		{
			if (parentForm == null)
				return;
			new WindowInteropHelper(window).Owner = parentForm.Handle;
		}

		/// <summary/>
		public static void SetOwnerFromMainForm(Window window)
		{
			if (MainForm == null)
				return;
			new WindowInteropHelper(window).Owner = MainForm.Handle;
		}
	}
}
