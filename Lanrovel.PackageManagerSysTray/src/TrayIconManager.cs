/*
 * Runs the package manager's tray icon: a context menu, a tooltip and icon that reflect the
 * download manager's state, and a periodic update check. InitializeTrayIcon wires download manager
 * and connection events to UpdateIcon or CheckForUpdates, runs one check at once, then one every
 * eight hours. CheckForUpdates, serialized by lockObject, fetches new server hashes and shows
 * MessageForm when something new is found. With automatic installation on and no PackageManager
 * process running, it calls InstallNewPackages, which runs DoInstall on a separate thread and
 * waits for it. DoInstall blocks on autoResetEvent, which the download completion handlers set
 * once per download.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.CommonResources;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering.Settings.Contracts;
using Lanrovel.Model.Packages;
using Lanrovel.PackageManager.LicenseUpload;
using Lanrovel.PackageManager.Utilities;
using Lanrovel.PackageManagerSysTray.Properties;
using Lanrovel.Services.Packages;

namespace Lanrovel.PackageManagerSysTray
{
    internal class TrayIconManager : IDisposable
    {
        private NotifyIcon notify;
        private ContextMenuStrip contextmenu;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Set by the first Dispose so later calls do nothing.
        /// </summary>
        private bool isDisposing;
        /// <summary>
        /// Notice currently shown, or null; messageForm_Closed clears it.
        /// </summary>
        private MessageForm messageForm;
        /// <summary>
        /// 8 × 60 × 60 × 1000 = 28800000 ms, the interval between periodic checks.
        /// </summary>
        private const int WatchTime = 8*60*60*1000;
        private ToolStripMenuItem searchUpdateToolStripMenuItem;
        /// <summary>
        /// Serializes CheckForUpdates and messageForm_Closed.
        /// </summary>
        private readonly object lockObject = new object();
        /// <summary>
        /// Name put into the tooltips; InitializeTrayIcon replaces it with the OEM name when one
        /// exists.
        /// </summary>
        private string companyName = Resources.Lanrovel;
        private ITracing tracing;
        /// <summary>
        /// Starts unsignaled; each download completion handler sets it once to release the single
        /// wait DoInstall is blocked in.
        /// </summary>
        private readonly AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Package dictionary from the last successful content download; DoInstall resets it to
        /// null before each download.
        /// </summary>
        private IPackageRepositoryDictionary serverContent;

        public void InitializeTrayIcon(bool development)
        {
            // Tracing has to exist before the first CheckForUpdates below, which may install
            // packages and log failures.
            tracing = SystemManager.GetTracing(this);
            companyName = String.Format(CultureInfo.CurrentCulture, OEMSettings.CompanyName ?? Resources.Lanrovel);

            // Subscribing before the first check lets state changes raised during that check
            // already update the icon.
            IDownloadManager settings = SystemManager.GetService<IDownloadManager>();
            settings.StateChanged += downloadManager_StateChanged;
            settings.OptionsChanged += downloadManager_OptionsChanged;
            settings.ToolsStateChanged += downloadManager_ToolsStateChanged;

            contextmenu = new ContextMenuStrip();
            // A null CompanyName selects the built-in title; otherwise the OEM title is used.
            var packageManagerToolStripMenuItem = new ToolStripMenuItem
                {
                    Name = "packageManagerToolStripMenuItem",
                    Image = EngineeringResources.L_force_Package_Manager.ToBitmap(),
                    Text = OEMSettings.CompanyName == null
                        ? Resources.Title
                        : String.Format(CultureInfo.CurrentCulture, "{0}",
                                        OEMSettings.PackageManagerSettings.Title)
                };
            packageManagerToolStripMenuItem.Click += packageManagerToolStripMenuItem_Click;
            contextmenu.Items.Add(packageManagerToolStripMenuItem);

            // Checked starts from the current SearchForUpdates setting; contextmenu_Opening
            // refreshes it each time the menu opens.
            searchUpdateToolStripMenuItem = new ToolStripMenuItem
                {
                    Name = "searchUpdateToolStripMenuItem",
                    Text = Resources.SearchUpdates,
                    Checked = settings.SearchForUpdates
                };
            searchUpdateToolStripMenuItem.Click += searchUpdateToolStripMenuItem_Click;
            contextmenu.Items.Add(searchUpdateToolStripMenuItem);

            var exitToolStripMenuItem = new ToolStripMenuItem
                {
                    Name = "exitToolStripMenuItem",
                    Size = new Size(152, 22),
                    Text = Resources.Exit
                };
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            contextmenu.Items.Add(exitToolStripMenuItem);

            // The -development switch adds a Refresh item that runs the same check as the timer.
            if (development)
            {
                var refreshToolStripMenuItem = new ToolStripMenuItem
                    {
                        Name = "refreshToolStripMenuItem",
                        Size = new Size(152, 22),
                        Text = Resources.Refresh
                    };
                refreshToolStripMenuItem.Click += CheckForUpdates;
                contextmenu.Items.Add(refreshToolStripMenuItem);
            }

            contextmenu.Opening += contextmenu_Opening;

            notify = new NotifyIcon
                {
                    Icon = EngineeringResources.L_force_Package_Manager,
                    Text = Resources.Title,
                    ContextMenuStrip = contextmenu
                };
            notify.DoubleClick += notify_DoubleClick;
            notify.Visible = true;

            // One check right away; the timer then repeats it every WatchTime.
            CheckForUpdates();

            timer.Interval = WatchTime; // 8 hours
            timer.Tick += CheckForUpdates;
            timer.Start();

            // Created enabled, so it takes its baseline now; every later connection change only
            // redraws the icon.
            InternetConnectionWatcher watcher = new InternetConnectionWatcher(true);
            watcher.InternetConnectionStateChanged += watcher_InternetConnectionStateChanged;
        }

        private void downloadManager_ToolsStateChanged(object sender, DownloadManagerToolsStateEventArgs e)
        {
            UpdateIcon();
        }

        private void watcher_InternetConnectionStateChanged(object sender, StateChangedEventArgs e)
        {
            UpdateIcon();
        }

        /// <summary>
        /// The setting can also change outside this menu, so the checkmark is read back each time
        /// the menu opens.
        /// </summary>
        private void contextmenu_Opening(object sender, CancelEventArgs e)
        {
            IDownloadManager settings = SystemManager.GetService<IDownloadManager>();
            searchUpdateToolStripMenuItem.Checked = settings.SearchForUpdates;
        }

        private void downloadManager_StateChanged(object sender, DownloadManagerStateEventArgs e)
        {
            UpdateIcon();
        }

        /// <summary>
        /// Changed options trigger a full check, not just a redraw.
        /// </summary>
        private void downloadManager_OptionsChanged(object sender, EventArgs e)
        {
            CheckForUpdates();
        }

        /// <summary>
        /// Picks tooltip and icon by priority: no connection first, then searching switched off
        /// (both use the no-connection icon), then whether anything new is pending. With automatic
        /// installation on and no PackageManager process running, pending packages are installed
        /// without the user, so only a new tool version shows the new-packages icon. Otherwise
        /// either new packages or a new tool version shows it.
        /// </summary>
        private void UpdateIcon()
        {
            IDownloadManager mngr = SystemManager.GetService<IDownloadManager>();
            // Any running process named PackageManager rules out the automatic-install branch
            // below.
            Process[] pccProcesses = Process.GetProcessesByName("PackageManager");
            if (!mngr.Connected)
            {
                notify.Text = String.Format(CultureInfo.CurrentCulture, Resources.NoConnectionTooltip, companyName);
                notify.Icon = EngineeringResources.L_force_Package_Manager_No_Connection;
                return;
            }
            if (!mngr.SearchForUpdates)
            {
                notify.Text = String.Format(CultureInfo.CurrentCulture, Resources.SearchUpdatesDisabled);
                notify.Icon = EngineeringResources.L_force_Package_Manager_No_Connection;
                return;
            }

            // Default icon; the branches below replace it with the one that fits the state.
            notify.Icon = EngineeringResources.L_force_Package_Manager;
            // The else after the inner if/else belongs to this outer if, because the inner if
            // already has its own else.
            if (mngr.ActualStateInstallAutomatically && pccProcesses.Length == 0)
                if (mngr.ToolState == ToolsState.NewVersionAvailable)
                {
                    notify.Text = String.Format(CultureInfo.CurrentCulture,
                                                Resources.NewPackagesAvailableTooltip, companyName);
                    notify.Icon = EngineeringResources.PackageManagerNewPackages;
                }
                else
                {
                    notify.Text = String.Format(CultureInfo.CurrentCulture,
                                                Resources.NoNewPackagesAvailableTooltip, companyName);
                    notify.Icon = EngineeringResources.L_force_Package_Manager;
                }

            else
            {
                if (mngr.State == DownloadState.NewPackagesAvailable ||
                    mngr.ToolState == ToolsState.NewVersionAvailable)
                {
                    notify.Text = String.Format(CultureInfo.CurrentCulture,
                                                Resources.NewPackagesAvailableTooltip, companyName);
                    notify.Icon = EngineeringResources.PackageManagerNewPackages;
                }
                else
                {
                    notify.Text = String.Format(CultureInfo.CurrentCulture,
                                                Resources.NoNewPackagesAvailableTooltip, companyName);
                    notify.Icon = EngineeringResources.L_force_Package_Manager;
                }
            }
        }


        private void searchUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IDownloadManager settings = SystemManager.GetService<IDownloadManager>();

            // Flips the checkmark, then writes the new value back as the setting.
            searchUpdateToolStripMenuItem.Checked = !searchUpdateToolStripMenuItem.Checked;
            settings.SearchForUpdates = searchUpdateToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Timer event
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CheckForUpdates(object sender, EventArgs e)
        {
            CheckForUpdates();
        }

        private void CheckForUpdates()
        {
            // Each check runs alone, whether it comes from a timer tick, an options change or the
            // Refresh item.
            lock (lockObject)
            {
                // The icon is refreshed first, so it is current even when the method returns early
                // below.
                UpdateIcon();
                IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
                // Nothing is checked while offline, with searching switched off, or during a
                // download.
                if (!downloadManager.Connected || !downloadManager.SearchForUpdates)
                    return;
                if (downloadManager.State == DownloadState.Downloading)
                    return;

                Process[] pccProcesses = Process.GetProcessesByName("PackageManager");
                // Packages already known to be pending are installed if allowed, and no new server
                // check is made.
                if (downloadManager.State == DownloadState.NewPackagesAvailable)
                {
                    if (downloadManager.ActualStateInstallAutomatically && pccProcesses.Length == 0)
                        InstallNewPackages();
                    return;
                }
                // A known new tool version needs no further check; the icon already shows it.
                if (downloadManager.ToolState == ToolsState.NewVersionAvailable)
                    return;

                if (!OEMSettings.HasOEMSettings)
                {
                    downloadManager.DownloadToolHintFile();
                }

                // Fetches the current state from the server. The tests below read State and
                // ToolState again, so they see its result.
                downloadManager.DownloadHash();
                LicenseDataManager.SendLicenseData();

                // With automatic installation and no PackageManager running, only a new tool
                // version is announced, since packages are installed below. Otherwise a new tool
                // version is always announced, and new packages only while PackageManager is not
                // running.
                if (downloadManager.ActualStateInstallAutomatically && pccProcesses.Length == 0)
                {
                    if (downloadManager.ToolState == ToolsState.NewVersionAvailable)
                    {
                        //No download needed for sysTry
                        messageForm = new MessageForm();
                        messageForm.Closed += messageForm_Closed;
                        // ShowDialog runs a modal loop while lockObject is held. When
                        // messageForm_Closed runs on the same thread during that loop, its lock
                        // succeeds because Monitor locks are reentrant.
                        messageForm.ShowDialog();
                    }
                }
                else
                {
                    if (downloadManager.ToolState == ToolsState.NewVersionAvailable ||
                        (downloadManager.State == DownloadState.NewPackagesAvailable && pccProcesses.Length == 0))
                    {
                        messageForm = new MessageForm();
                        messageForm.Closed += messageForm_Closed;
                        messageForm.ShowDialog();
                    }
                }
                // Reached only after any notice has closed, because ShowDialog returns only then.
                if (downloadManager.ActualStateInstallAutomatically && pccProcesses.Length == 0 &&
                    downloadManager.State == DownloadState.NewPackagesAvailable)
                    InstallNewPackages();
            }
        }

        private void InstallNewPackages()
        {
            // The check timer is stopped while DoInstall runs and restarted when Join returns, so
            // the next periodic check comes a full WatchTime after the install.
            timer.Stop();
            Thread thread = new Thread(DoInstall);
            thread.Start();
            thread.Join();
            timer.Start();
        }

        /// <summary>
        /// Downloads the package dictionary and picks every server package that is missing locally
        /// or newer. It downloads them one at a time; the completion handler installs each one.
        /// Each wait on autoResetEvent matches one Set from a completion handler. ResetHash is
        /// called where no content, no newer package or no installable package is found.
        /// RegisterInstallation is paired with UnregisterInstallation in finally, and exceptions
        /// are traced, not rethrown.
        /// </summary>
        private void DoInstall()
        {
            PackageUtilities.RegisterInstallation();
            try
            {
                // Cleared so that a failed content download leaves null rather than an earlier
                // dictionary.
                serverContent = null;

                IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
                downloadManager.DownloadContentCompleted += downloadManager_DownloadContentCompleted;
                downloadManager.DownloadPackageDictionaryAsync();
                // Blocks until downloadManager_DownloadContentCompleted sets the event.
                AutoResetEvent.WaitAll(new WaitHandle[] {autoResetEvent});
                downloadManager.DownloadContentCompleted -= downloadManager_DownloadContentCompleted;
                if (serverContent == null)
                {
                    downloadManager.ResetHash();
                    return;
                }
                if (serverContent.PackageManifests.Count == 0)
                {
                    downloadManager.ResetHash();
                    return;
                }

                IPackageDictionary localInstalledContent =
                    SystemManager.GetService<IModuleRepositoryAccess>().InstalledPackagesDictionary;
                System.Collections.Generic.List<IPackageManifest> packageInfoListToUpdate = new System.Collections.Generic.List<IPackageManifest>();
                foreach (IPackageManifest packageInfo in serverContent.PackageManifests)
                {
                    // Example: server version 2.1 against local 2.0 is queued and equal versions
                    // are skipped. With no local dictionary, every server package is queued.
                    if (localInstalledContent == null || !localInstalledContent.ContainsPackage(packageInfo) ||
                        localInstalledContent.GetPackage(packageInfo).Version < packageInfo.Version)
                        packageInfoListToUpdate.Add(packageInfo);
                }
                if (packageInfoListToUpdate.Count == 0)
                {
                    downloadManager.ResetHash();
                    return;
                }
                downloadManager.DownloadCompleted += downloadManager_DownloadCompleted;
                foreach (IPackageManifest packageInfo in packageInfoListToUpdate)
                {
                    downloadManager.DownloadPackage(serverContent, packageInfo);
                    // Waits for this package's DownloadCompleted before starting the next
                    // download.
                    AutoResetEvent.WaitAll(new WaitHandle[] {autoResetEvent});
                }
                downloadManager.DownloadCompleted -= downloadManager_DownloadCompleted;

                IReadOnlyCollection<IPackageManifest> installablePackages =
                    SystemManager.GetService<IModuleRepository>().GetInstallablePackages(serverContent);
                // A null or empty installable set also resets the hash.
                if (installablePackages == null || installablePackages.Count == 0)
                    downloadManager.ResetHash();
            }
            catch (Exception ex)
            {
                tracing.Exception("Automtic installation of updates failed.", ex);
            }
            finally
            {
                PackageUtilities.UnregisterInstallation();
            }
        }


        /// <summary>
        /// Installs only downloads without an error. The file is deleted in either case, and Set
        /// then releases DoInstall for the next package, also when the installation fails.
        /// </summary>
        private void downloadManager_DownloadCompleted(object sender, DownloadEventArgs e)
        {
            try
            {
                IModuleRepository repository = SystemManager.GetService<IModuleRepository>();
                if (e.Error == null)
                {
                    repository.InstallPackage(e.DownloadedFile, e.ServerAddress);
                }

                if (e.DownloadedFile != null && e.DownloadedFile.Exists)
                    e.DownloadedFile.Delete();
            }
            catch (Exception ex)
            {
                // Caught here, else it ends the download's completion callback before the
                // download is released.
                tracing.Exception("Installation of a downloaded package failed.", ex);
            }
            finally
            {
                autoResetEvent.Set();
            }
        }

        private void downloadManager_DownloadContentCompleted(object sender, DownloadContentEventArgs e)
        {
            // On failure serverContent stays null, which DoInstall treats as nothing to install;
            // the event is set in both cases so the wait ends.
            if (e.Success)
            {
                serverContent = e.Dictionary;
            }
            autoResetEvent.Set();
        }

        private void messageForm_Closed(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                // Unsubscribes and clears the field, so Dispose only disposes a notice that is
                // still open.
                messageForm.Closed -= messageForm_Closed;
                messageForm = null;
            }
        }


        private static void StartPackageManager()
        {
            // GetDirectoryName returns null for a root path, and then nothing is started;
            // otherwise PackageManager.exe is started from this executable's folder.
            string directoryName = Path.GetDirectoryName(Application.ExecutablePath);
            if (directoryName == null) return;
            Process.Start(Path.Combine(directoryName, "PackageManager.exe"));
        }


        private static void packageManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartPackageManager();
        }

        private static void notify_DoubleClick(object sender, EventArgs e)
        {
            StartPackageManager();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Dispose removes the tray icon and releases the timer; Application.Exit then ends the
            // message loop.
            Dispose();
            Application.Exit();
        }

        public void Dispose()
        {
            // Releases the menu, icon, timer and wait handle once; a second call does nothing.
            if (!isDisposing)
            {
                notify.Dispose();
                contextmenu.Dispose();
                if (messageForm != null)
                    messageForm.Dispose();
                timer.Dispose();
                autoResetEvent.Close();

                isDisposing = true;
            }
        }
    }
}
