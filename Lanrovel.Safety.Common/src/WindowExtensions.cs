/*
 * Sets a WPF window's owner, either to the native handle in OwnerWindowHandle or, when that is
 * zero, to the application's visible main window.
 */
namespace Lanrovel.Safety.Common
{
    using System;
    using System.Windows;
    using System.Windows.Interop;

    public static class WindowExtensions
    {
        #region Public Properties

        public static IntPtr OwnerWindowHandle { get; set; }

        #endregion

        #region Public Methods and Operators

        public static void SetOwner(
            this Window safetyWindow)
        {
            if (safetyWindow == null)
            {
                return;
            }

            if (OwnerWindowHandle == IntPtr.Zero)
            {
                // If the main window is missing or hidden, the window is left without an owner.
                var host = Application.Current.MainWindow;
                if (host != null && host.IsVisible)
                {
                    safetyWindow.Owner = host;
                }
            }
            else
            {
                // The interop helper sets a native owner handle, so a window outside WPF can own
                // this one.
                var helper = new WindowInteropHelper(safetyWindow) { Owner = OwnerWindowHandle };
            }
        }

        #endregion
    }
}
