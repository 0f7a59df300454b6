using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering.Settings.Contracts;
using Lanrovel.PackageManager.Utilities;

namespace Lanrovel.PackageManagerSysTray
{
    internal static class Program
    {
        private static TrayIconManager trayIcon;

        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // Without OEM settings the tray runs with the vendor's. (Application.Exit, called here
            // before any message loop, has no effect on .NET; Mono would end the later loop at once.)
            OEMSettings.Initialize();

            EventLogging.CurrentEventSource = EventSource.PackageManagerSysTray;

            bool createdNew;
            string companyNameKey = OEMSettings.CompanyNameKey;
            // Both the mutex name and the pipe name derive from the company key, so each brand
            // runs its own single instance. A key "K" gives "K.PackageManagerSysTray" and
            // "KPackageManagerSysTray".
            string sysTrayAppMutex = string.Format(CultureInfo.InvariantCulture, "{0}.PackageManagerSysTray",
                                                   companyNameKey);
            string pipeName = string.Format(CultureInfo.InvariantCulture, "{0}PackageManagerSysTray", companyNameKey);

            // The using block keeps the mutex until Main returns, so instances started meanwhile
            // see createdNew false.
            using (new Mutex(true, sysTrayAppMutex, out createdNew))
            {
                // Listens on the pipe so a later instance started with -close can ask this one to
                // shut down through DoClose. Under Mono a named mutex is not shared between
                // processes: there the pipe, which one process alone can hold, tells the first.
                SingleApplicationManager manager = new SingleApplicationManager();
                if (createdNew && manager.InitializeReceiver(pipeName))
                {
                    // A first instance started with -close has nothing to close and exits with 0.
                    if (CloseRequested(args))
                        return 0;

                    SingleApplicationManager.DoClose += SingleApplicationManager_DoClose;

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    string directoryName = Path.GetDirectoryName(Application.ExecutablePath);
                    // Exit code -99 when the executable path yields no directory.
                    if (directoryName == null)
                        return -99;

                    try
                    {
                        PackageUtilities.InitializeEnvironment(new FileInfo(Application.ExecutablePath), null);
                    }
                    catch (CustomSettingsException)
                    {
                        //Let users run it, even though there may be a problem with their input.
                    }

                    trayIcon = new TrayIconManager();
                    // Only the first argument is examined, case-insensitively. -development adds a
                    // Refresh menu item.
                    bool parameter1IsDevelopmentPara = args.Length > 0 &&
                        String.Compare(@"-development", args[0], StringComparison.OrdinalIgnoreCase) == 0;
                    trayIcon.InitializeTrayIcon(parameter1IsDevelopmentPara);

                    // Runs the message loop without a main form, until Application.Exit is called
                    // from the Exit menu or DoClose.
                    Application.Run(); // starten


                    return 0;
                }
                // A second instance does nothing unless asked to close. In that case it signals
                // the running instance over the pipe.
                if (CloseRequested(args))
                {
                    SingleApplicationManager.CloseApplication(pipeName);
                }
            }
            return 0;
        }

        private static bool CloseRequested(string[] args)
        {
            return args.Length > 0 && String.Compare(args[0], "-close", StringComparison.OrdinalIgnoreCase) == 0;
        }

        private static void SingleApplicationManager_DoClose(object sender, EventArgs e)
        {
            if (trayIcon != null)
                trayIcon.Dispose();

            Application.Exit();
        }
    }
}
