namespace Lanrovel.Gui.Common.Dialogs
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Tells the user of a failed operation: its title and what went wrong.
    /// </summary>
    public static class ErrorForm
    {
        public static void Show(IWin32Window owner, string title, Exception exception)
        {
            Show(owner, title, exception.Message);
        }

        public static void Show(IWin32Window owner, string title, string message)
        {
            MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
