using System.Windows;
using System.Windows.Interop;

namespace Lanrovel.Engineering.WpfInfrastructure
{
    /// <summary>
    /// Gives the program's WPF dialogs the WinForms main window as their owner.
    /// </summary>
    public static class WindowInteropProvider
    {
        public static void SetOwnerFromMainForm(Window window)
        {
            if (SystemManager.Main is System.Windows.Forms.Control mainForm)
            {
                new WindowInteropHelper(window).Owner = mainForm.Handle;
            }
        }
    }
}
