/*
 * Runs the OPC UA server as a tray application. Main enforces a single instance through a named
 * mutex, activates the license, loads configuration and the instance certificate, starts the
 * server, then runs a hidden form whose tray icon is the only UI. Static fields carry the server,
 * application instance, certificate handling and tray icon from Main into the form. The form
 * subscribes to the server's status, rejected-certificate and session-error events, marshals them
 * to the UI thread and reports them as balloon tips. Missing configuration still opens the tray
 * icon, with a reduced menu and a notice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.DriveServer.Resources;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Configuration;
using Opc.Ua;
using Opc.Ua.Configuration;
// ReSharper disable PossibleMultipleEnumeration
// ReSharper disable once RedundantUsingDirective

namespace Lanrovel.DriveServer
{
    public class Program : Form
    {
        #region System generated codepart
        /// <summary>
        /// Startup order matters: the instance check and license come first, the certificate checks
        /// come before the server starts, and the tray form is created only after the server has
        /// started or configuration was found missing.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();

            // OemManager wird gestatrtet
            if (!Engineering.OEMManagement.OEMSettings.Initialize())
            {
                Application.Exit();
            }

            // Reading ServerStarted also creates and owns the instance mutex when no other process
            // holds it.
            if (ServerStarted)
            {
                MessageBox.Show(Properties.Resources.Program_Main_Server_is_running, Texts.Main_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            application = new ApplicationInstance
            {
                ApplicationType = ApplicationType.Server,
                ConfigSectionName = "LanrovelOPCUAServer"
            };

            // If activation fails, Main returns silently before any UI is shown.
            if (!application.ActivateLicense(LicenseFeature.OpcUaServer, "LICENSE-KEY-PLACEHOLDER"))
                return;

            bool server_WaitForInfoModel = true;
            bool hasConfig = true;

            DriveServer drive;

            try
            {
                // True means the command line was handled, so the server isn't started.
                if (application.ProcessCommandLine()) return;

                try
                {
                     application.LoadApplicationConfiguration(true);
                     // Problems loading the configuration or the application certificate are shown
                     // in a dialog and end startup.
                     application.CheckApplicationInstanceCertificate(true, 0);
                }
                catch (ServiceResultException se)
                {
                    ExceptionDlg.Show(application.ApplicationName, se);
                    return;
                }

                try
                {
                    // Any exception here, MissingConfigurationException included, ends Main
                    // without a message.
                    server = new DriveServer();
                }
                catch (Exception)
                {
                    return;
                }

                StoreManagement.CheckTrustedCertificates();
                StoreManagement.SetStartUpImageOfRejectedCertificates();

                // Certificate handling is built after the start so Endpoints can read the running
                // server's endpoints.
                application.Start(server);

                certificateHandling = new CertificateHandlingBase(Endpoints);
            }
            catch (MissingConfigurationException)
            {
                hasConfig = false;
                // Certificate handling is still created so the tray's certificate menu works;
                // Endpoints may then return null.
                certificateHandling = new CertificateHandlingBase(Endpoints);
            }
            catch (Exception)
            {
                return;
            }

            // WaitForInfoModel stays true when server isn't a DriveServer.
            drive = server as DriveServer;

            if (drive != null)
                server_WaitForInfoModel = drive.WaitForInfoModel;


            // Blocks in the message loop until Application.Exit.
            Application.Run(new Program(server_WaitForInfoModel, hasConfig));

        }
        #endregion

        #region Instance Methods
        private void DsOnRejectedCertificate(X509Certificate2 certificate)
        {
            // Server events may arrive off the UI thread, so the handler re-posts itself
            // asynchronously and returns.
            if (InvokeRequired)
            {
                BeginInvoke(new RejectedCertificateEventHandler(DsOnRejectedCertificate), certificate);
                return;
            }

            // Only a certificate that the store actually added raises a notice. Storing it in Tag
            // lets a click on the balloon open the popup for that certificate.
            if (StoreManagement.AddCertificate(certificate))
            {
                if (certificateHandling != null
                && (CertificateHandlingBase.UseAutoPopUp))
                {
                    lock (trayIcon)
                    {
                        trayIcon.Tag = certificate;
                        trayIcon.BalloonTipText =
                            string.Format(CultureSettings.RegionalSettings,
                                              Texts.PopUpInformation,
                                              StoreManagement.GetCertificateInfo(CertificateInfoType.Name,
                                                                                 certificate),
                                              Texts.Main_Title);
                        trayIcon.ShowBalloonTip(CertificateHandlingBase.ToolTipTime);
                    }
                }
            }
        }
        private void DsOnErrorDuringConnection(X509Certificate2 certificate, Exception exception)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ErrorOnActivateSessionEventHandler(DsOnErrorDuringConnection), certificate, exception);
                return;
            }

            string message =
                string.Format(
                    CultureSettings.RegionalSettings,
                    Properties.Resources.Program_DsOnErrorDuringConnection_The_client___0___could_not_connect_to_the_server__1__2_,
                    StoreManagement.GetCertificateInfo(CertificateInfoType.Name, certificate), Environment.NewLine,
                    exception.Message);

            // The error text is stored with the certificate, and an open certificate dialog is
            // refreshed to show it.
            if (StoreManagement.AddCertificate(certificate, message))
            {
                if (CertificateHandlingBase.CertHandlingFormStarted
                    &&
                    (CertHandlingDlg != null))
                {
                    CertHandlingDlg.UpdateCertificateManagement();
                }

                lock (trayIcon)
                {
                    // Tag is cleared so that clicking this balloon opens no popup.
                    trayIcon.Tag = null;
                    trayIcon.BalloonTipText = message;
                    trayIcon.ShowBalloonTip(CertificateHandlingBase.ToolTipTime);
                }
            }
        }
        private void DsOnUpdateStatus(string message, int result)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StatusEventHandler(DsOnUpdateStatus), message, result);
                return;
            }

            // message and result are not used; any status update replaces the tray text with the
            // version. Without a tray icon, the application is stopped, the mutex released and
            // exit requested, each step ignoring failures.
            if (trayIcon != null)
                trayIcon.Text = CurrentVersion;
            else
            {
                if (application != null)
                {
                    try
                    {
                        application.Stop();
                    }
                    catch (Exception)
                    {
                    }
                }

                try
                {
                    singleInstance.ReleaseMutex();
                }
                catch (Exception)
                {
                }
                Application.Exit();
            }
        }
        #endregion

        #region Class : Statics
        private static Mutex singleInstance;
        private static ServerBase server;
        private static ApplicationInstance application;
        private static CertificateHandlingBase certificateHandling;
        private static NotifyIcon trayIcon;

        private static bool ServerStarted
        {
            get
            {
                // If OpenExisting succeeds, another process already owns the fixed-name mutex. Any
                // exception counts as not started; this process then creates the mutex with
                // initial ownership and keeps it in singleInstance until exit.
                try
                {
                    Mutex.OpenExisting("0e27715a-18cf-4eae-a684-fa00f08261bc");
                }
                catch
                {
                    singleInstance = new Mutex(true, "0e27715a-18cf-4eae-a684-fa00f08261bc");
                    return false;
                }

                return true;
            }
        }
        private static string CurrentVersion
        {
            // The main title, then "V" and the executing assembly's version; used as the tray
            // text.
            get { return string.Format(CultureInfo.InvariantCulture, "{0} V{1}", Texts.Main_Title, Assembly.GetExecutingAssembly().GetName().Version); }
        }
        #endregion

        #region Control/ContextMenu/UI
        
        #region Construction

        public Program(bool waitForInfoModel, bool hasConfig)
        {
            // Events are wired only when a configured server exists.
            if (server != null && hasConfig)
            {
                (server as DriveServer).UpdateStatus += DsOnUpdateStatus;
                (server as DriveServer).RejectedCertificate += DsOnRejectedCertificate;
                (server as DriveServer).ErrorOnActivateSession += DsOnErrorDuringConnection;
            }

            ContextMenuStrip contextMenu = new ContextMenuStrip();
            contextMenu.Items.Add(Properties.Resources.Program_Program_Exit, null, OnExit);

            if (hasConfig)
            {
                contextMenu.Items.Add("-");
                var menuItem = new ToolStripMenuItem
                                    {
                                        Checked = UnderlyingSystem.Log | LiaBasedNodeManager.Log,
                                        Text = Texts.TrayIcon_Logging
                                    };
                menuItem.Click += OnLogging;
                contextMenu.Items.Add(menuItem);
            }

            contextMenu.Items.Add("-");
            contextMenu.Items.Add(Properties.Resources.Program_Program_Endpoint_Url___Certificates, null, OnGoToStore);

            #region constructing icon text properties
            // The tray text is the no-configuration notice, the version when waitForInfoModel is
            // set, or otherwise the loading text until the first status update.
            string msg = Properties.Resources.Program_Program_Loading____;
            if (!hasConfig)
            {
                msg = Properties.Resources.Program_Program_No_configuration_available____;
            }
            else if (waitForInfoModel)
            {
                msg = CurrentVersion;
            }
            #endregion

            trayIcon = new NotifyIcon
            {
                Text = msg,
                Icon = new Icon(Texts.OpcUaServer, 40, 40),
                ContextMenuStrip = contextMenu,
                Visible = true,
                BalloonTipIcon = ToolTipIcon.Info,
                BalloonTipTitle = Texts.Main_Title
            };

            if (hasConfig)
            {
                // update dialog
                trayIcon.BalloonTipClicked += TrayIconBalloonTipClicked;
                trayIcon.BalloonTipClosed += TrayIconBalloonTipClosed;
            }
            else if (CertificateHandlingBase.UseAutoPopUp)
            {
                // Without configuration, the notice is shown once as a balloon when pop-ups are
                // enabled.
                lock (trayIcon)
                {
                    trayIcon.BalloonTipText = string.Format(CultureSettings.RegionalSettings,
                                                            msg);
                    trayIcon.ShowBalloonTip(CertificateHandlingBase.ToolTipTime);
                }
            }
        }

        #endregion

        private void TrayIconBalloonTipClosed(object sender, EventArgs e)
        {
            // Closing any balloon refreshes the certificate dialog if it is open.
            if (CertificateHandlingBase.CertHandlingFormStarted
                &&
                (CertHandlingDlg != null))
            {
                CertHandlingDlg.UpdateCertificateManagement();
            }
        }
        private void TrayIconBalloonTipClicked(object sender, EventArgs e)
        {
            NotifyIcon ni = sender as NotifyIcon;

            if (ni == null) return;

            #region Checks if the message box should be opened
            // The popup opens only for a visible icon with balloon text and an X509Certificate2 in
            // Tag, which only DsOnRejectedCertificate sets.
            if (!ni.Visible)
            {
                return;
            }

            if (string.IsNullOrEmpty(ni.BalloonTipText))
            {
                return;
            }

            if (ni.Tag == null)
            {
                return;
            }

            var cert = ni.Tag as X509Certificate2;

            if (cert == null)
            {
                return;
            }
            #endregion

            // create pop up dialog
            ClientCallPopUp dialog = new ClientCallPopUp(cert)
                {
                    StartPosition = FormStartPosition.Manual,
                };
            // The popup is placed near the cursor and kept on top; when it closes,
            // PopUpPopUpClosed refreshes the certificate dialog.
            dialog.Location = SetPopUpLoction(MousePosition, dialog);
            dialog.TopMost = true;
            dialog.PopUpClosed += PopUpPopUpClosed;
            dialog.Show();
        }
        private void PopUpPopUpClosed(DialogResult result)
        {
            if (CertificateHandlingBase.CertHandlingFormStarted)
                CertHandlingDlg?.UpdateCertificateManagement();
        }
        private static Point SetPopUpLoction(Point startPosition, Form dialog)
        {
            if (dialog == null)
            {
                return new Point(startPosition.X, startPosition.Y);
            }

            // The result is bounded by the working area of the screen under the cursor.
            Rectangle window = Screen.GetWorkingArea(startPosition);

            #region Calculates position
            // Centers the dialog horizontally on the cursor with its bottom edge at the cursor,
            // then clamps it. E.g. cursor (100, 50), dialog 300x200, area 0,0,1920x1040: x = -50
            // and y = -150. y is raised to 0 and x to 0, width becomes 300, which fits, giving (0,
            // 0).
            int x = startPosition.X - dialog.Width / 2;
            int y = startPosition.Y - dialog.Height;

            int width = x + dialog.Width;

            if (y + dialog.Height > window.Height)
            {
                y = window.Height - dialog.Height;
            }

            if (y < window.Top)
            {
                y = window.Top;
            }

            if (x < window.Left)
            {
                x = window.Left;
                width = x + dialog.Width;
            }

            if (width > window.Width)
            {
                x = window.Width - dialog.Width;
            }
            #endregion

            return new Point(x, y);
        }
        protected override void OnLoad(EventArgs e)
        {
            // The form exists only to host the message loop, so hiding it leaves the tray icon as
            // the only UI.
            Visible = false; // Hide form window.

            ShowInTaskbar = false; // Remove from taskbar.

            base.OnLoad(e);
        }

        private void OnLogging(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = sender as ToolStripMenuItem;

            if (mi != null)
            {
                // Toggles both log switches together; OldStyleLogFile writes nothing while both
                // are off.
                mi.Checked = !mi.Checked;

                UnderlyingSystem.Log = mi.Checked;
                LiaBasedNodeManager.Log = mi.Checked;
            }
        }
        private void OnExit(object sender, EventArgs e)
        {
            if (application != null)
            {
                try
                {
                    // The auto pop-up choice is saved only when the system manager is initialized
                    // and provides a configuration service.
                    if (SystemManager.IsInitialized)
                    {
                        IConfiguration config = SystemManager.GetService<IConfiguration>();

                        if (config != null)
                        {
                            config.SetValue(StorageOption.Persistent, "OpcUaServer.AutoPopUp",
                                       CertificateHandlingBase.UseAutoPopUp);

                            config.Save();
                        }
                    }

                    // A failure while saving or stopping jumps to releasing the mutex and
                    // requesting exit.
                    application.Stop();
                }
                catch (Exception)
                {
                    singleInstance.ReleaseMutex();
                    Application.Exit();
                }
            }

            singleInstance.ReleaseMutex();
            Application.Exit();
        }
        /// <summary>
        /// Holds the dialog last opened from the tray; it is refreshed only while
        /// CertHandlingFormStarted is set.
        /// </summary>
        private CertificateHandling CertHandlingDlg { get; set; }
        private void OnGoToStore(object sender, EventArgs e)
        {
            if (certificateHandling == null) return;

            // Opens a new dialog only when none is marked as started.
            if (!CertificateHandlingBase.CertHandlingFormStarted)
            {
                CertHandlingDlg = new CertificateHandling();
                CertHandlingDlg.Show();
            }
        }


        private static IEnumerable<EndpointDescription> Endpoints
        {
            get
            {
                // Returns null until the application has a server, e.g. when configuration is
                // missing.
                if ((application == null) || (application.Server == null)) return null;

                EndpointDescriptionCollection endpointDescs = new EndpointDescriptionCollection();

                foreach (EndpointDescription endpointConfiguration in application.Server.GetEndpoints())
                {
                    // Keeps the endpoints that require binary encoding and skips ones already
                    // collected.
                    if ((endpointConfiguration.EncodingSupport == BinaryEncodingSupport.Required) && (!endpointDescs.Contains(endpointConfiguration)))
                        endpointDescs.Add(endpointConfiguration);
                }

                return endpointDescs;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tray icon is static but is disposed with the form, which removes it from the
                // notification area.
                trayIcon.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
