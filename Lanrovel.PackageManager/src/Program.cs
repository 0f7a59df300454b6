using System;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering.OEMManagement;

namespace Lanrovel.PackageManager
{
    internal static class Program
    {
        /// <summary>
        /// Started by the tray without arguments, and by the setup with "-update" after an
        /// installation, where the cancel button becomes "Later". The form sets up the framework
        /// (PackageUtilities.InitializeEnvironment) when it is created; a text that Initialize
        /// returns (a tool running, no server) is shown instead of the form.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            OEMSettings.Initialize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var form = new PackageInstallerForm(true))
            {
                bool update = args.Length > 0 && string.Equals(args[0], "-update", StringComparison.OrdinalIgnoreCase);
                // Initialize waits on this thread for downloads whose completion the web client posts
                // to the thread's context; Mono does not pump messages in a wait, as .NET does on an
                // STA thread, so the completions go to the thread pool meanwhile.
                var context = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(null);
                string error = form.Initialize(update, false);
                SynchronizationContext.SetSynchronizationContext(context);
                if (error != null)
                {
                    MessageBox.Show(error, form.Text);
                    return;
                }

                form.ShowDialog();
                form.TearDown();
            }
        }
    }
}
