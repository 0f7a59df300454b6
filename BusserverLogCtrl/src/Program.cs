/*
 * Starts the log-control tool, running MainDialog as its main window until that window closes.
 */
using System;
using System.Windows.Forms;

namespace BusserverLogCtrl
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must come before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainDialog());
        }
    }
}
