/*
 * Lets a user switch log output on or off for several communication servers and choose the folder
 * each one writes its logs into, one tab per server. The constructor queries every server's
 * version once, keeps a label and a path-keyword flag per server, and fills only the first tab;
 * ServerSettingsSelected reloads any other tab from the stored settings each time it is shown.
 * Radio button handlers and folder pickers change only the text boxes. Stored values change when a
 * logging checkbox calls DoEnableLogging or a refresh button calls UpdateLogPath followed by
 * ToggleLogToActivateNewDir. All reads and writes of PrintInfo, Path2LogFiles and the resolved
 * folders go through the one ReadWriteSettings instance held in _rwSetting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace BusserverLogCtrl
{
    public partial class MainDialog : Form
    {
        /// <summary>
        /// The single settings accessor shared by every handler in the dialog. It is created in the
        /// constructor after all version queries and is never replaced, so all tabs read and write
        /// through the same object.
        /// </summary>
        readonly ReadWriteSettings _rwSetting;

        /// <summary>
        /// Version labels, one per server, each fixed in the constructor as "V " plus the reported
        /// version text, or a dash placeholder when the query failed. ServerSettingsSelected copies
        /// the matching one into the shared label_Version whenever a tab is shown.
        /// </summary>
        readonly string _versionCan;
        readonly string _versionDiag;
        readonly string _versionEth;
        readonly string _versionDs;
        readonly string _versionEthCatAds;
        readonly string _versionIpConfig;
        readonly string _versionSoltano;

        /// <summary>
        /// Per-server flags that decide whether UpdateLogPath may store the keywords "private" and
        /// "public". When a flag is false, the text box content is saved as a literal folder
        /// instead. The flags are assigned once in the constructor and read only by UpdateLogPath.
        /// </summary>
        readonly bool _useIniCan;
        readonly bool _useIniDiag;
        readonly bool _useIniEth;
        readonly bool _useIniDs;
        readonly bool _useIniEthCatAds;
        readonly bool _useIniIpConfig;
        readonly bool _useIniSoltano;

        /// <summary>
        /// Runs all seven version queries, then creates the settings accessor and fills the CAN
        /// tab. Because the version fields and flags are readonly, they can only be assigned here,
        /// which is why every if and else branch below assigns both the label and the flag for its
        /// server.
        /// </summary>
        public MainDialog()
        {
            #region init

            // Creates the form's controls. Every control touched below, such as toolTip,
            // label_Version and the CAN text box, is only usable after this call.
            InitializeComponent();

            // retrieve version of bus server
            var srvVersion = new SrvVersion();

            // These variables are shared by all the version queries below and are overwritten on
            // each call. Their values are only read right after a call that returned true.
            byte major = 0;
            byte minor = 0;
            byte build = 0;
            var version = "";
            var serverName = "";

            // CAN
            if (srvVersion.GetServerVersion(ReadWriteSettings.BusSystem.Can, ref major, ref minor, ref build, ref version, ref serverName))
            {
                this._versionCan = "V " + version;
                // The numeric parts from this same call are passed on, and CheckServerVersion's
                // result alone decides whether CAN paths may be stored as the keywords "private"
                // and "public".
                this._useIniCan = srvVersion.CheckServerVersion(ReadWriteSettings.BusSystem.Can, major, minor, build);
            }
            else
            {
                // This placeholder is shown when the version cannot be read. With the version
                // unknown, UpdateLogPath always stores a literal path for this bus.
                this._versionCan = "V -.-.-.-";
                this._useIniCan = false;
            }

            // Diag
            if (srvVersion.GetServerVersion(ReadWriteSettings.BusSystem.Diag, ref major, ref minor, ref build, ref version, ref serverName))
            {
                // Diagnosis repeats the CAN pattern. major, minor and build now hold the values
                // from this query, not from the CAN query, because every call overwrites them
                // before they are read.
                this._versionDiag = "V " + version;
                this._useIniDiag = srvVersion.CheckServerVersion(ReadWriteSettings.BusSystem.Diag, major, minor, build);
            }
            else
            {
                this._versionDiag = "V -.-.-.-";
                this._useIniDiag = false;
            }

            // ETH
            if (srvVersion.GetServerVersion(ReadWriteSettings.BusSystem.Ethernet, ref major, ref minor, ref build, ref version, ref serverName))
            {
                // Same pattern for the Ethernet server; its flag comes from the version check with
                // the numbers from this call.
                this._versionEth = "V " + version;
                this._useIniEth = srvVersion.CheckServerVersion(ReadWriteSettings.BusSystem.Ethernet, major, minor, build);
            }
            else
            {
                this._versionEth = "V -.-.-.-";
                this._useIniEth = false;
            }

            // DS
            if (srvVersion.GetServerVersion(ReadWriteSettings.BusSystem.Ds, ref major, ref minor, ref build, ref version, ref serverName))
            {
                // Same pattern for DriveServer. Its flag also decides, in UpdateLogPath, whether
                // the stored value is a keyword or the literal folder that is then created.
                this._versionDs = "V " + version;
                this._useIniDs = srvVersion.CheckServerVersion(ReadWriteSettings.BusSystem.Ds, major, minor, build);
            }
            else
            {
                this._versionDs = "V -.-.-.-";
                this._useIniDs = false;
            }

            // ETH-CAT
            if (srvVersion.GetServerVersion(ReadWriteSettings.BusSystem.EtherCatAds, ref major, ref minor, ref build, ref version, ref serverName))
            {
                this._versionEthCatAds = "V " + version;
                // For EtherCAT ADS, IP config and SOLTANO, an installed server always enables the path
                // keywords; no version check is made for them.
                this._useIniEthCatAds = true;
            }
            else
            {
                this._versionEthCatAds = "V -.-.-.-";
                this._useIniEthCatAds = false;
            }

            // IP-CONFIG
            if (srvVersion.GetServerVersion(ReadWriteSettings.BusSystem.IpSetupService, ref major, ref minor, ref build, ref version, ref serverName))
            {
                // The IP connection manager follows the EtherCAT ADS rule: the version text is
                // kept for the label and the flag is true whenever the query succeeded.
                this._versionIpConfig = "V " + version;
                this._useIniIpConfig = true;
            }
            else
            {
                this._versionIpConfig = "V -.-.-.-";
                this._useIniIpConfig = false;
            }

            // SOLTANO
            if (srvVersion.GetServerVersion(ReadWriteSettings.BusSystem.Soltano, ref major, ref minor, ref build, ref version, ref serverName))
            {
                // SOLTANO follows the same rule. Its flag only matters when a refresh button calls
                // UpdateLogPath for SOLTANO.
                this._versionSoltano = "V " + version;
                this._useIniSoltano = true;
            }
            else
            {
                this._versionSoltano = "V -.-.-.-";
                this._useIniSoltano = false;
            }

            // Only the CAN tab is filled here, since it is the first tab and the Selected event
            // does not fire for the tab shown at startup. The other tabs are filled when they are
            // selected.
            this._rwSetting = new ReadWriteSettings();
            // label_Version is one control shared by every tab, so the CAN version text is put
            // there now and ServerSettingsSelected replaces it on each tab switch.
            this.toolTip.SetToolTip(this.btnRefreshCAN, "Update logging path");
            this.label_Version.Text = this._versionCan;

            // BUS SYSTEM: CAN
            var path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Can, "Path2LogFiles", true, "private");
            // A null or empty result is taken to mean the CAN server is not installed. The text
            // box then shows a question instead of a path, and the text box, checkbox and folder
            // button are disabled so this tab cannot write any setting.
            if (String.IsNullOrEmpty(path2LogFiles))
            {
                this.txtLogFileCAN.Text = "Is 'Communication software (CAN)' installed?";
                this.txtLogFileCAN.Enabled = false;
                this.EnableLoggingCAN.Enabled = false;
                this.EnableLogCAN.Enabled = false;
            }
            else
            {
                // Out targets for HandleLogPaths. That method clears all three and then sets
                // exactly one of them to true.
                var isPrivatePath = false;
                var isPublicPath = false;
                var isUserDependPath = false;
                // The directory button is disabled before SetRadioButtons runs. Checking the
                // "user" radio button fires its handler, which enables the button again, so the
                // button ends up enabled only for a user path.
                this.EnableLogCAN.Enabled = false;

                // Example: a stored value of "public" sets isPublicPath and shows the folder
                // returned by GetLogPath(Can, true). A stored folder such as "D:\Logs\" is shown
                // unchanged and marks the path as user-chosen.
                this.txtLogFileCAN.Text = HandleLogPaths(ReadWriteSettings.BusSystem.Can, path2LogFiles, out isPrivatePath, out isPublicPath, out isUserDependPath);
                // The tooltip repeats the displayed text, so a folder that is too long for the box
                // can still be read in full.
                this.toolTip.SetToolTip(this.txtLogFileCAN, this.txtLogFileCAN.Text);
                // Each Checked assignment that changes a button's state raises that button's
                // handler. For private or public, the handler reloads the text box from
                // GetLogPath, giving the same folder that HandleLogPaths just returned.
                SetRadioButtons(ReadWriteSettings.BusSystem.Can, isPrivatePath, isPublicPath, isUserDependPath);

                // PrintInfo falls back to "0" when it is missing, which shows logging as off.
                var printInfo = _rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Can, "PrintInfo", true, "0");
                // An empty PrintInfo is treated the same as a missing server, and the whole tab is
                // disabled.
                if (String.IsNullOrEmpty(printInfo))
                {
                    this.txtLogFileCAN.Text = "Is 'Communication software (CAN)' installed?";
                    this.txtLogFileCAN.Enabled = false;
                    this.EnableLoggingCAN.Enabled = false;
                    this.EnableLogCAN.Enabled = false;
                }
                else
                {
                    // Both 1 and 2 count as logging on; any other number counts as off.
                    // Convert.ToInt32 throws on text that is not a number.
                    if (Convert.ToInt32(printInfo) == 1 || Convert.ToInt32(printInfo) == 2)
                        this.EnableLoggingCAN.CheckState = CheckState.Checked;
                    else
                        this.EnableLoggingCAN.CheckState = CheckState.Unchecked;
                }
            }

            #endregion
        }

        /// <summary>
        /// Writes PrintInfo as 2 (on) or 0 (off). For every bus but SOLTANO, switching on also saves
        /// the current folder choice through UpdateLogPath, because the server reads the folder
        /// when logging starts. The boolean results of both writes are ignored. Only exceptions
        /// reach the user, as a message box showing the stack trace.
        /// </summary>
        private void DoEnableLogging(ReadWriteSettings.BusSystem bus, bool onOff)
        {
            // Any exception from the settings writes or from UpdateLogPath ends up in the catch
            // below. For DriveServer that includes a failure to create the log folder.
            try
            {
                // SOLTANO takes the else branch, which writes only PrintInfo, so switching its
                // logging on never saves its path from here.
                if (bus != ReadWriteSettings.BusSystem.Soltano)
                {
                    if (onOff)
                    {
                        // On, for a bus other than SOLTANO: PrintInfo is written first, then the
                        // path. The early return after UpdateLogPath skips the off write further
                        // down.
                        if (!_rwSetting.SetSettingsValue(bus, "PrintInfo", "2"))
                        {
                        }
                        // UpdateLogPath may also append the separator to the tab's text box and,
                        // for DriveServer, create the folder. Its true or false result is not
                        // checked here.
                        this.UpdateLogPath(bus);
                        return;
                    }

                    // Switching off writes only PrintInfo. Path2LogFiles keeps whatever was stored
                    // before, so the folder choice survives an off and on cycle.
                    if (!_rwSetting.SetSettingsValue(bus, "PrintInfo", "0"))
                    {
                    }
                }
                else
                {
                    if (onOff)
                    {
                        this._rwSetting.SetSettingsValue(bus, "PrintInfo", "2");
                    }
                    else
                    {
                        this._rwSetting.SetSettingsValue(bus, "PrintInfo", "0");
                    }
                }

                return;
            }
            catch (Exception e)
            {
                // The caption comes from the resources. The body joins the exception message and
                // stack trace with a line break.
                MessageBox.Show(e.Message + Environment.NewLine + e.StackTrace, Properties.Resources.Form1_DoEnableLogging_Fehler_beim_Zugriff_auf_das_Logging);
            }
        }

        #region GUI Functions

        /// <summary>
        /// Reloads the selected tab from the stored settings every time it is selected, so any
        /// folder that was picked but not saved is discarded.
        /// </summary>
        private void ServerSettingsSelected(object sender, TabControlEventArgs e)
        {
            // Out targets reused by whichever case runs. Only one case runs per event, so the
            // values never leak from one tab to another within a call.
            var isPrivatePath = false;
            var isPublicPath = false;
            // This default is overwritten by HandleLogPaths in every branch that reads it, so it
            // never reaches SetRadioButtons.
            var isUserDependPath = true;

            // Within each case this variable first holds the stored path and is then reused to
            // hold the PrintInfo text.
            string path2LogFiles;

            // The tab is matched on its Text, so these labels must stay identical to the Text
            // values set in the designer.
            switch (ServerSettings.SelectedTab.Text)
            {
                // Every case keeps the same order: tooltip, version label, read the stored path,
                // then either disable the tab or fill the text box, the radio buttons and finally
                // the checkbox. The checkbox comes last, so its CheckedChanged handler sees the
                // text box already filled.
                case "CAN":
                    this.toolTip.SetToolTip(btnRefreshCAN, "Update logging path");
                    label_Version.Text = this._versionCan;
                    // Unlike the constructor, this branch reloads the CAN tab each time it is
                    // selected again after another tab, so a folder typed or picked earlier but
                    // never saved is replaced by the stored one.
                    path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Can, "Path2LogFiles", true, "private");
                    if (String.IsNullOrEmpty(path2LogFiles))
                    {
                        this.txtLogFileCAN.Text = "Is 'Communication software (CAN)' installed?";
                        this.txtLogFileCAN.Enabled = false;
                        this.EnableLoggingCAN.Enabled = false;
                        this.EnableLogCAN.Enabled = false;
                    }
                    else
                    {
                        this.txtLogFileCAN.Text = HandleLogPaths(ReadWriteSettings.BusSystem.Can, path2LogFiles, out isPrivatePath, out isPublicPath, out isUserDependPath);
                        this.toolTip.SetToolTip(this.txtLogFileCAN, this.txtLogFileCAN.Text);
                        SetRadioButtons(ReadWriteSettings.BusSystem.Can, isPrivatePath, isPublicPath, isUserDependPath);

                        // Convert.ToInt32 of null returns 0, which shows as unchecked. Text that
                        // is not a number throws, and this handler does not catch the exception.
                        path2LogFiles = _rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Can, "PrintInfo", true, "0");
                        // Example: a stored PrintInfo of "1" checks the box. If the box was clear
                        // before, EnableLoggingCanCheckedChanged then runs and DoEnableLogging
                        // rewrites PrintInfo as "2" and saves the path as well.
                        if (Convert.ToInt32(path2LogFiles) == 1 || Convert.ToInt32(path2LogFiles) == 2)
                            this.EnableLoggingCAN.CheckState = CheckState.Checked;
                        else
                            this.EnableLoggingCAN.CheckState = CheckState.Unchecked;
                    }
                    break;

                // Diagnosis and the cases after it disable their own folder buttons, named
                // SetLogFile plus the tab, where the CAN case disables EnableLogCAN. These buttons
                // play the same role.
                case "Diagnosis":
                    this.toolTip.SetToolTip(btnRefreshDiag, "Update logging path");
                    label_Version.Text = this._versionDiag;
                    path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Diag, "Path2LogFiles", true, "private");
                    if (String.IsNullOrEmpty(path2LogFiles))
                    {
                        this.txtLogFileDiag.Text = "Is 'Communication software (Diagnosis)' installed?";
                        this.txtLogFileDiag.Enabled = false;
                        this.EnableLoggingDiag.Enabled = false;
                        this.SetLogFileDiag.Enabled = false;
                    }
                    else
                    {
                        this.txtLogFileDiag.Text = HandleLogPaths(ReadWriteSettings.BusSystem.Diag, path2LogFiles, out isPrivatePath, out isPublicPath, out isUserDependPath);
                        this.toolTip.SetToolTip(this.txtLogFileDiag, this.txtLogFileDiag.Text);
                        SetRadioButtons(ReadWriteSettings.BusSystem.Diag, isPrivatePath, isPublicPath, isUserDependPath);

                        path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Diag, "PrintInfo", true, "0");
                        if (Convert.ToInt32(path2LogFiles) == 1 || Convert.ToInt32(path2LogFiles) == 2)
                            this.EnableLoggingDiag.CheckState = CheckState.Checked;
                        else
                            this.EnableLoggingDiag.CheckState = CheckState.Unchecked;
                    }
                    break;

                // Ethernet repeats the CAN steps with its own controls and the Ethernet entries in
                // the settings.
                case "Ethernet":
                    this.toolTip.SetToolTip(btnRefreshEth, "Update logging path");
                    label_Version.Text = this._versionEth;
                    path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Ethernet, "Path2LogFiles", true, "private");
                    if (String.IsNullOrEmpty(path2LogFiles))
                    {
                        this.txtLogFileEth.Text = "Is 'Communication software (Ethernet)' installed?";
                        this.txtLogFileEth.Enabled = false;
                        this.EnableLoggingEth.Enabled = false;
                        this.SetLogFileEth.Enabled = false;
                    }
                    else
                    {
                        txtLogFileEth.Text = this.HandleLogPaths(ReadWriteSettings.BusSystem.Ethernet, path2LogFiles, out isPrivatePath, out isPublicPath, out isUserDependPath);
                        this.toolTip.SetToolTip(this.txtLogFileEth, this.txtLogFileEth.Text);
                        SetRadioButtons(ReadWriteSettings.BusSystem.Ethernet, isPrivatePath, isPublicPath, isUserDependPath);

                        path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Ethernet, "PrintInfo", true, "0");
                        if (Convert.ToInt32(path2LogFiles) == 1 || Convert.ToInt32(path2LogFiles) == 2)
                            this.EnableLoggingEth.CheckState = CheckState.Checked;
                        else
                            this.EnableLoggingEth.CheckState = CheckState.Unchecked;
                    }
                    break;

                // DriveServer repeats the same steps. Only its save path, in UpdateLogPath,
                // behaves differently from the other servers.
                case "DriveServer":
                    this.toolTip.SetToolTip(btnRefreshDS, "Update logging path");
                    label_Version.Text = this._versionDs;
                    path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Ds, "Path2LogFiles", true, "private");
                    if (String.IsNullOrEmpty(path2LogFiles))
                    {
                        this.txtLogFileDS.Text = "Is 'Drive Server' installed?";
                        this.txtLogFileDS.Enabled = false;
                        this.EnableLoggingDS.Enabled = false;
                        this.SetLogFileDS.Enabled = false;
                    }
                    else
                    {
                        this.txtLogFileDS.Text = this.HandleLogPaths(ReadWriteSettings.BusSystem.Ds, path2LogFiles, out isPrivatePath, out isPublicPath, out isUserDependPath);
                        this.toolTip.SetToolTip(this.txtLogFileDS, this.txtLogFileDS.Text);
                        SetRadioButtons(ReadWriteSettings.BusSystem.Ds, isPrivatePath, isPublicPath, isUserDependPath);

                        path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Ds, "PrintInfo", true, "0");
                        if (Convert.ToInt32(path2LogFiles) == 1 || Convert.ToInt32(path2LogFiles) == 2)
                            this.EnableLoggingDS.CheckState = CheckState.Checked;
                        else
                            this.EnableLoggingDS.CheckState = CheckState.Unchecked;
                    }
                    break;

                // EtherCAT ADS uses "private" as the fallback like the first four tabs. Its
                // keyword flag is true whenever the server answered the version query.
                case "ADS EtherCAT":
                    this.toolTip.SetToolTip(this.btnRefreshEthCatAds, "Update logging path");
                    this.label_Version.Text = this._versionEthCatAds;
                    path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.EtherCatAds, "Path2LogFiles", true, "private");
                    if (String.IsNullOrEmpty(path2LogFiles))
                    {
                        this.txtLogFileEthCatAds.Text = "Is 'Communication software (ADSEthercat)' installed?";
                        this.txtLogFileEthCatAds.Enabled = false;
                        this.EnableLoggingEthCatAds.Enabled = false;
                        this.SetLogFileEthCatAds.Enabled = false;
                    }
                    else
                    {
                        this.txtLogFileEthCatAds.Text = HandleLogPaths(ReadWriteSettings.BusSystem.EtherCatAds, path2LogFiles, out isPrivatePath, out isPublicPath, out isUserDependPath);
                        this.toolTip.SetToolTip(this.txtLogFileEthCatAds, this.txtLogFileEthCatAds.Text);
                        SetRadioButtons(ReadWriteSettings.BusSystem.EtherCatAds, isPrivatePath, isPublicPath, isUserDependPath);

                        path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.EtherCatAds, "PrintInfo", true, "0");
                        if (Convert.ToInt32(path2LogFiles) == 1 || Convert.ToInt32(path2LogFiles) == 2)
                            this.EnableLoggingEthCatAds.CheckState = CheckState.Checked;
                        else
                            this.EnableLoggingEthCatAds.CheckState = CheckState.Unchecked;
                    }
                    break;

                case "IPConnectMgr":
                    this.toolTip.SetToolTip(this.btnRefreshIpConfig, "Update logging path");
                    this.label_Version.Text = this._versionIpConfig;
                    // For the IP connection manager, the stored value defaults to "public", and
                    // "private" is never offered. The private radio is disabled and passed as
                    // false below.
                    path2LogFiles = _rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.IpSetupService, "Path2LogFiles", true, "public");
                    // This button is disabled before the empty check, so it stays disabled even
                    // when the rest of the tab is filled.
                    radioButton_privateIpConfig.Enabled = false;

                    if (String.IsNullOrEmpty(path2LogFiles))
                    {
                        txtLogFileIpConfig.Text = "Is 'IP Connection Manager' installed?";
                        this.txtLogFileIpConfig.Enabled = false;
                        this.EnableLoggingIpConfig.Enabled = false;
                        this.SetLogFileIpConfig.Enabled = false;
                    }
                    else
                    {
                        txtLogFileIpConfig.Text = HandleLogPaths(ReadWriteSettings.BusSystem.IpSetupService, path2LogFiles, out isPrivatePath, out isPublicPath, out isUserDependPath);
                        this.toolTip.SetToolTip(this.txtLogFileIpConfig, this.txtLogFileIpConfig.Text);
                        SetRadioButtons(ReadWriteSettings.BusSystem.IpSetupService, false, isPublicPath, isUserDependPath);

                        // PrintInfo for the IP connection manager is read and mapped to the
                        // checkbox the same way as for the first five tabs.
                        path2LogFiles = this._rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.IpSetupService, "PrintInfo", true, "0");
                        if (Convert.ToInt32(path2LogFiles) == 1 || Convert.ToInt32(path2LogFiles) == 2)
                            this.EnableLoggingIpConfig.CheckState = CheckState.Checked;
                        else
                            this.EnableLoggingIpConfig.CheckState = CheckState.Unchecked;
                    }

                    break;

                case "SOLTANO":
                    this.toolTip.SetToolTip(this.btnRefreshSoltano, "Update logging path");
                    this.label_Version.Text = this._versionSoltano;
                    // SOLTANO defaults to "public". Only the public radio stays usable and no folder
                    // can be picked.
                    path2LogFiles = _rwSetting.GetSettingsValue(ReadWriteSettings.BusSystem.Soltano, "Path2LogFiles", true, "public");
                    
                    // These three controls are disabled on every selection of the SOLTANO tab,
                    // before the stored path is checked.
                    this.radioButton_privateSoltano.Enabled = false;
                    this.radioButton_userSoltano.Enabled = false;
                    this.SetLogFileSoltano.Enabled = false;

                    if (String.IsNullOrEmpty(path2LogFiles))
                    {
                        txtLogFileSoltano.Text = "Is 'Lanrovel Direct Driver Service' installed?";
                        this.txtLogFileSoltano.Enabled = false;
                        this.EnableLoggingSoltano.Enabled = false;
                    }
                    else
                    {
                        // The SOLTANO path is shown exactly as stored; no keyword is resolved.
                        txtLogFileSoltano.Text = path2LogFiles;
                        // The tooltip mirrors the stored text as shown, without the separator that
                        // UpdateLogPath might add on a save.
                        this.toolTip.SetToolTip(this.txtLogFileSoltano, this.txtLogFileSoltano.Text);
                        // The SOLTANO radio buttons and checkbox come from the SoltanoLogPathPublic and
                        // SoltanoLogReleased values, not from PrintInfo.
                        SetRadioButtons(ReadWriteSettings.BusSystem.Soltano, false, this._rwSetting.SoltanoLogPathPublic, !this._rwSetting.SoltanoLogPathPublic);

                        // Changing the box here still raises EnableLoggingSoltanoCheckedChanged,
                        // which writes only PrintInfo for this server.
                        if (this._rwSetting.SoltanoLogReleased)
                            this.EnableLoggingSoltano.CheckState = CheckState.Checked;
                        else
                            this.EnableLoggingSoltano.CheckState = CheckState.Unchecked;
                    }

                    break;
            }
        }

        /// <summary>
        /// Picking a folder only changes the text box. Nothing is stored until the refresh button
        /// saves it.
        /// </summary>
        private void EnableLogCanClick(object sender, EventArgs e)
        {
            // LogFolder is one dialog shared by all seven folder handlers, so each handler sets
            // its own Description before showing it.
            this.LogFolder.Description = Properties.Resources.Form1_EnableLogCanClick_Please_choose_the_folder_for_Systembus_server_log_files;

            // The dialog opens at the current folder only if that folder exists; otherwise it
            // opens at its own default.
            if (Directory.Exists(this.txtLogFileCAN.Text))
                this.LogFolder.SelectedPath = this.txtLogFileCAN.Text;

            // On cancel, the text box keeps its previous value.
            if (this.LogFolder.ShowDialog() != DialogResult.OK) return;

            // The chosen folder is only shown. UpdateLogPath adds the separator later, when the
            // text is saved and does not already end with one.
            this.txtLogFileCAN.Text = LogFolder.SelectedPath;
        }

        /// <summary>
        /// Same steps as the CAN handler, for the Diagnosis text box.
        /// </summary>
        private void SetLogFileDiagClick(object sender, EventArgs e)
        {
            this.LogFolder.Description = Properties.Resources.Form1_SetLogFileDiagClick_Please_choose_the_folder_for_Diagnosis_server_log_files;

            // Because the dialog is shared, when this text box does not name an existing folder,
            // SelectedPath keeps whatever an earlier handler or choice left in it.
            if (Directory.Exists(this.txtLogFileDiag.Text))
                this.LogFolder.SelectedPath = this.txtLogFileDiag.Text;

            if (this.LogFolder.ShowDialog() != DialogResult.OK) return;

            this.txtLogFileDiag.Text = LogFolder.SelectedPath;
        }

        /// <summary>
        /// Same steps for the Ethernet text box.
        /// </summary>
        private void SetLogFileEthClick(object sender, EventArgs e)
        {
            this.LogFolder.Description = Properties.Resources.Form1_SetLogFileEthClick_Please_choose_the_folder_for_Ethernet_server_log_files;

            if (Directory.Exists(this.txtLogFileEth.Text))
                this.LogFolder.SelectedPath = this.txtLogFileEth.Text;

            if (this.LogFolder.ShowDialog() != DialogResult.OK) return;

            this.txtLogFileEth.Text = LogFolder.SelectedPath;
        }

        /// <summary>
        /// Same steps for the DriveServer text box. A folder picked here that does not exist yet
        /// cannot come from this dialog, but a typed one is created by UpdateLogPath on save.
        /// </summary>
        private void SetLogFileDsClick(object sender, EventArgs e)
        {
            this.LogFolder.Description = Properties.Resources.Form1_SetLogFileDsClick_Please_choose_the_folder_for_DriveServer_log_files;

            if (Directory.Exists(this.txtLogFileDS.Text))
                this.LogFolder.SelectedPath = this.txtLogFileDS.Text;

            if (this.LogFolder.ShowDialog() != DialogResult.OK) return;

            this.txtLogFileDS.Text = LogFolder.SelectedPath;
        }

        /// <summary>
        /// Same steps for the EtherCAT ADS text box.
        /// </summary>
        private void SetLogFileEthCatAdsClick(object sender, EventArgs e)
        {
            this.LogFolder.Description = Properties.Resources.MainDialog_SetLogFileEthCatAds_Click_Please_choose_the_folder_for_ADS_EtherCAT_server_log_files;

            if (Directory.Exists(this.txtLogFileEthCatAds.Text))
                this.LogFolder.SelectedPath = this.txtLogFileEthCatAds.Text;

            if (this.LogFolder.ShowDialog() != DialogResult.OK) return;

            this.txtLogFileEthCatAds.Text = LogFolder.SelectedPath;
        }

        /// <summary>
        /// Same steps for the IP connection manager text box.
        /// </summary>
        private void SetLogFileIpConfigClick(object sender, EventArgs e)
        {
            this.LogFolder.Description = Properties.Resources.MainDialog_SetLogFileIpConfig_Click_Please_choose_the_folder_for_IP_Config_log_files;

            if (Directory.Exists(this.txtLogFileIpConfig.Text))
                this.LogFolder.SelectedPath = this.txtLogFileIpConfig.Text;

            if (this.LogFolder.ShowDialog() != DialogResult.OK) return;

            this.txtLogFileIpConfig.Text = LogFolder.SelectedPath;
        }

        /// <summary>
        /// Same steps for the SOLTANO text box. Loading the SOLTANO tab disables this button and
        /// the SOLTANO private and user radios.
        /// </summary>
        private void SetLogFileSoltanoClick(object sender, EventArgs e)
        {
            this.LogFolder.Description = Properties.Resources.MainDialog_SetLogFileSoltano_Click_Please_choose_the_folder_for_Soltano_log_files;

            if (Directory.Exists(this.txtLogFileSoltano.Text))
                this.LogFolder.SelectedPath = this.txtLogFileSoltano.Text;

            if (this.LogFolder.ShowDialog() != DialogResult.OK) return;

            this.txtLogFileSoltano.Text = LogFolder.SelectedPath;
        }

        /// <summary>
        /// CheckedChanged also fires when tab loading sets CheckState and the state actually
        /// changes. Opening a tab can therefore write PrintInfo back and, when the box becomes
        /// checked, write Path2LogFiles too.
        /// </summary>
        private void EnableLoggingCanCheckedChanged(object sender, EventArgs e)
        {
            
            // Checked is read after the change, so true here means the box has just become
            // checked.
            if (this.EnableLoggingCAN.Checked)
            {
                // When the path is empty, only a message is shown. The checkbox stays checked and
                // PrintInfo is not written.
                if (!this.txtLogFileCAN.Text.Equals(""))
                    this.DoEnableLogging(ReadWriteSettings.BusSystem.Can, true);
                    // Log file folder missed by user
                else
                    MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
            }
            else
            {
                // Unchecking always writes PrintInfo "0", even when the text box is empty, because
                // no path is needed to switch logging off.
                this.DoEnableLogging(ReadWriteSettings.BusSystem.Can, false);
            }
        }

        /// <summary>
        /// Same rule as the CAN handler for the Diagnosis tab: on needs a non-empty text box, off
        /// always writes.
        /// </summary>
        private void EnableLoggingDiagCheckedChanged(object sender, EventArgs e)
        {
            if (this.EnableLoggingDiag.Checked)
            {
                if (!this.txtLogFileDiag.Text.Equals(""))
                    this.DoEnableLogging(ReadWriteSettings.BusSystem.Diag, true);
                // Log file folder missed by user
                else
                    MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
            }
            else
            {
                this.DoEnableLogging(ReadWriteSettings.BusSystem.Diag, false);
            }
        }

        /// <summary>
        /// Same rule for the Ethernet tab.
        /// </summary>
        private void EnableLoggingEthCheckedChanged(object sender, EventArgs e)
        {
            if (this.EnableLoggingEth.Checked)
            {
                if (!this.txtLogFileEth.Text.Equals(""))
                    this.DoEnableLogging(ReadWriteSettings.BusSystem.Ethernet, true);
                    // Log file folder missed by user
                else
                    MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
            }
            else
            {
                this.DoEnableLogging(ReadWriteSettings.BusSystem.Ethernet, false);
            }
        }

        /// <summary>
        /// Same rule for the DriveServer tab. Turning on here can create the folder through
        /// DoEnableLogging and UpdateLogPath.
        /// </summary>
        private void EnableLoggingDsCheckedChanged(object sender, EventArgs e)
        {
            if (this.EnableLoggingDS.Checked)
            {
                if (!this.txtLogFileDS.Text.Equals(""))
                {
                   this.DoEnableLogging(ReadWriteSettings.BusSystem.Ds, true);
                }
                // Log file folder missed by user
                else
                    MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
            }
            else
            {
                this.DoEnableLogging(ReadWriteSettings.BusSystem.Ds, false);
            }
        }

        /// <summary>
        /// Same rule for the EtherCAT ADS tab.
        /// </summary>
        private void EnableLoggingEthCatAdsCheckedChanged(object sender, EventArgs e)
        {
            if (this.EnableLoggingEthCatAds.Checked)
            {
                if (!this.txtLogFileEthCatAds.Text.Equals(""))
                    this.DoEnableLogging(ReadWriteSettings.BusSystem.EtherCatAds, true);
                // Log file folder missed by user
                else
                    MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
            }
            else
            {
                this.DoEnableLogging(ReadWriteSettings.BusSystem.EtherCatAds, false);
            }
        }

        /// <summary>
        /// Same rule for the IP connection manager tab.
        /// </summary>
        private void EnableLoggingIpConfigCheckedChanged(object sender, EventArgs e)
        {
            if (this.EnableLoggingIpConfig.Checked)
            {
                if (!this.txtLogFileIpConfig.Text.Equals(""))
                    this.DoEnableLogging(ReadWriteSettings.BusSystem.IpSetupService, true);
                // Log file folder missed by user
                else
                    MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
            }
            else
            {
                this.DoEnableLogging(ReadWriteSettings.BusSystem.IpSetupService, false);
            }
        }

        /// <summary>
        /// For SOLTANO, DoEnableLogging writes PrintInfo only, so the text box is checked for
        /// emptiness here but its content is not saved by this handler.
        /// </summary>
        private void EnableLoggingSoltanoCheckedChanged(object sender, EventArgs e)
        {
            if (this.EnableLoggingSoltano.Checked)
            {
                if (!this.txtLogFileSoltano.Text.Equals(""))
                    this.DoEnableLogging(ReadWriteSettings.BusSystem.Soltano, true);
                // Log file folder missed by user
                else
                    MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
            }
            else
            {
                this.DoEnableLogging(ReadWriteSettings.BusSystem.Soltano, false);
            }
        }

        /// <summary>
        /// The path is saved first and logging toggled second, so the server reopens its log in the
        /// new folder. A failed save skips the toggle.
        /// </summary>
        private void BtnRefreshCanClick(object sender, EventArgs e)
        {
            // Equals("") only catches an empty box. Text made of spaces passes this check and is
            // saved as the path.
            if (!this.txtLogFileCAN.Text.Equals(""))
            {
                // A true result means Path2LogFiles now holds the new choice. The server is
                // switched over to it only by the toggle below.
                if (this.UpdateLogPath(ReadWriteSettings.BusSystem.Can))
                {
                    if (!this.ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem.Can))
                        MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
                else
                {
                    // Reached when the path write failed. PrintInfo is left as it was, and no
                    // toggle happens.
                    MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_Log_path_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
            }
            else
                MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
        }

        /// <summary>
        /// Same save-then-toggle sequence for the Diagnosis server.
        /// </summary>
        private void BtnRefreshDiagClick(object sender, EventArgs e)
        {
            if (!this.txtLogFileDiag.Text.Equals(""))
            {
                if (this.UpdateLogPath(ReadWriteSettings.BusSystem.Diag))
                {
                    if (!this.ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem.Diag))
                        MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_Log_path_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
            }
            else
                MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
        }

        /// <summary>
        /// Same sequence for the Ethernet server.
        /// </summary>
        private void BtnRefreshEthClick(object sender, EventArgs e)
        {
            if (!this.txtLogFileEth.Text.Equals(""))
            {
                if (this.UpdateLogPath(ReadWriteSettings.BusSystem.Ethernet))
                {
                    if (!this.ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem.Ethernet))
                        MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_Log_path_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
            }
            else
                MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
        }

        /// <summary>
        /// Same sequence for DriveServer. Here UpdateLogPath also creates the folder before the
        /// toggle runs.
        /// </summary>
        private void BtnRefreshDsClick(object sender, EventArgs e)
        {
            if (!this.txtLogFileDS.Text.Equals(""))
            {
                if (this.UpdateLogPath(ReadWriteSettings.BusSystem.Ds))
                {
                    if (!this.ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem.Ds))
                        MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_Log_path_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
            }
            else
                MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
        }

        /// <summary>
        /// Same sequence for the EtherCAT ADS server.
        /// </summary>
        private void BtnRefreshEthCatAdsClick(object sender, EventArgs e)
        {
            if (!this.txtLogFileEthCatAds.Text.Equals(""))
            {
                if (this.UpdateLogPath(ReadWriteSettings.BusSystem.EtherCatAds))
                {
                    if (!this.ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem.EtherCatAds))
                        MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_Log_path_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
            }
            else
                MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
        }

        /// <summary>
        /// Same sequence for the IP connection manager.
        /// </summary>
        private void BtnRefreshIpConfigClick(object sender, EventArgs e)
        {
            if (!this.txtLogFileIpConfig.Text.Equals(""))
            {
                if (this.UpdateLogPath(ReadWriteSettings.BusSystem.IpSetupService))
                {
                    if (!this.ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem.IpSetupService))
                        MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_Log_path_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
            }
            else
                MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
        }

        /// <summary>
        /// Same sequence for SOLTANO. UpdateLogPath stores "private", "public" or the literal text,
        /// depending on the checked radio and the SOLTANO flag.
        /// </summary>
        private void BtnRefreshSoltanoClick(object sender, EventArgs e)
        {
            if (!this.txtLogFileSoltano.Text.Equals(""))
            {
                if (this.UpdateLogPath(ReadWriteSettings.BusSystem.Soltano))
                {
                    if (!this.ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem.Soltano))
                        MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_New_log_folder_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Form1_BtnRefreshCanClick_Log_path_could_not_be_set, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                }
            }
            else
                MessageBox.Show(Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Enter_valid_path, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
        }

        /// <summary>
        /// Closes the dialog without saving. Anything only shown in a text box and not yet saved is
        /// dropped.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Logging Path Logic

        /// <summary>
        /// Turns a stored Path2LogFiles value into the folder to display and reports which kind it
        /// was. "private" and "public" are resolved through GetLogPath. Any other value is taken as
        /// a user path and returned unchanged. Example: "D:\Logs\" returns "D:\Logs\" with
        /// isUserDepend set.
        /// </summary>
        private string HandleLogPaths(ReadWriteSettings.BusSystem bus, string logPath,
                                      out bool isPrivate, out bool isPublic, out bool isUserDepend)
        {
            // All three are cleared first, so exactly one is true on every return.
            isPrivate = false;
            isPublic = false;
            isUserDepend = false;

            // The match is exact and case-sensitive. Example: "Private" falls to the default and
            // is shown as a user path with that literal text.
            switch (logPath)
            {
                case "private":
                    isPrivate = true;
                    // GetLogPath(bus, false) gives the private folder and GetLogPath(bus, true)
                    // gives the public one. The radio handlers call it the same way.
                    return this._rwSetting.GetLogPath(bus, false);
                case "public":
                    isPublic = true;
                    return this._rwSetting.GetLogPath(bus, true);
                default:
                    isUserDepend = true;
                    return logPath;
            }
        }

        /// <summary>
        /// Sets one tab's radio buttons from the three flags. The text box is editable only for a
        /// user path. Setting Checked raises the radio handlers, which may also set the text box
        /// and the directory button.
        /// </summary>
        private void SetRadioButtons(ReadWriteSettings.BusSystem bus, bool isPrivate, bool isPublic, bool isUserDepend)
        {
            // A bus with no case here leaves every control unchanged.
            switch (bus)
            {
                case ReadWriteSettings.BusSystem.Can:
                    // Each assignment that changes a button's state raises that button's
                    // CheckedChanged handler, so the text box and folder button can change during
                    // these three lines.
                    this.radioButton_privateCan.Checked = isPrivate;
                    this.radioButton_publicCan.Checked = isPublic;
                    this.radioButton_userCan.Checked = isUserDepend;
                    // ReadOnly is set after the handlers have run, so this value is the one that
                    // remains for the text box.
                    this.txtLogFileCAN.ReadOnly = !isUserDepend;
                    break;
                case ReadWriteSettings.BusSystem.Diag:
                    this.radioButton_privateDiag.Checked = isPrivate;
                    this.radioButton_publicDiag.Checked = isPublic;
                    this.radioButton_userDiag.Checked = isUserDepend;
                    this.txtLogFileDiag.ReadOnly = !isUserDepend;
                    break;
                case ReadWriteSettings.BusSystem.Ethernet:
                    radioButton_privateEth.Checked = isPrivate;
                    this.radioButton_publicEth.Checked = isPublic;
                    this.radioButton_userEth.Checked = isUserDepend;
                    this.txtLogFileEth.ReadOnly = !isUserDepend;
                    break;
                case ReadWriteSettings.BusSystem.Ds:
                    this.radioButton_privateDS.Checked = isPrivate;
                    this.radioButton_publicDS.Checked = isPublic;
                    this.radioButton_userDS.Checked = isUserDepend;
                    this.txtLogFileDS.ReadOnly = !isUserDepend;
                    break;
                case ReadWriteSettings.BusSystem.EtherCatAds:
                    this.radioButton_privateEthCatAds.Checked = isPrivate;
                    this.radioButton_publicEthCatAds.Checked = isPublic;
                    this.radioButton_userEthCatAds.Checked = isUserDepend;
                    this.txtLogFileEthCatAds.ReadOnly = !isUserDepend;
                    break;
                case ReadWriteSettings.BusSystem.IpSetupService:
                    this.radioButton_privateIpConfig.Checked = isPrivate;
                    this.radioButton_publicIpConfig.Checked = isPublic;
                    this.radioButton_userIpConfig.Checked = isUserDepend;
                    this.txtLogFileIpConfig.ReadOnly = !isUserDepend;
                    break;
                case ReadWriteSettings.BusSystem.Soltano:
                    this.radioButton_privateSoltano.Checked = isPrivate;
                    this.radioButton_publicSoltano.Checked = isPublic;
                    this.radioButton_userSoltano.Checked = isUserDepend;
                    this.txtLogFileSoltano.ReadOnly = !isUserDepend;
                    break;
            }
        }

        #endregion

        #region Private Radio Button Events

        private void RadioButtonPrivateCanCheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when a button is checked and when it is unchecked. This
            // guard makes only the newly checked button load its folder.
            if (!radioButton_privateCan.Checked) return;

            // The private folder cannot be typed over, and the folder picker is switched off for
            // as long as this choice stays selected.
            this.txtLogFileCAN.ReadOnly = true;
            this.EnableLogCAN.Enabled = false;
            // The text box is overwritten with the resolved private folder, and any unsaved user
            // path typed earlier is lost.
            this.txtLogFileCAN.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Can, false);
        }

        private void RadioButtonPublicCanCheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_publicCan.Checked) return;

            // Same as the private handler, but the folder comes from GetLogPath with true.
            this.txtLogFileCAN.ReadOnly = true;
            this.EnableLogCAN.Enabled = false;
            this.txtLogFileCAN.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Can, true);
        }

        /// <summary>
        /// This handler has no Checked guard, so it also runs when "user" is unchecked. The handler
        /// of the newly checked button then sets its own state.
        /// </summary>
        private void RadioButtonUserCanCheckedChanged(object sender, EventArgs e)
        {
            // The text box keeps its current content, so switching to user starts from the folder
            // the previous choice showed.
            this.txtLogFileCAN.ReadOnly = false;
            this.EnableLogCAN.Enabled = true;
        }

        /// <summary>
        /// Diagnosis version of the private handler: guard, lock the box, disable the picker, load
        /// the private folder.
        /// </summary>
        private void RadioButtonPrivateDiagCheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_privateDiag.Checked) return;

            this.txtLogFileDiag.ReadOnly = true;
            this.SetLogFileDiag.Enabled = false;
            this.txtLogFileDiag.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Diag, false);
        }

        /// <summary>
        /// Diagnosis version of the public handler.
        /// </summary>
        private void RadioButtonPublicDiagCheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_publicDiag.Checked) return;

            this.txtLogFileDiag.ReadOnly = true;
            this.SetLogFileDiag.Enabled = false;
            this.txtLogFileDiag.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Diag, true);
        }

        /// <summary>
        /// Diagnosis version of the user handler; the text box keeps its content.
        /// </summary>
        private void RadioButtonUserDiagCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileDiag.ReadOnly = false;
            this.SetLogFileDiag.Enabled = true;
        }

        /// <summary>
        /// Ethernet version of the private handler.
        /// </summary>
        private void RadioButtonPrivateEthCheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_privateEth.Checked) return;

            this.txtLogFileEth.ReadOnly = true;
            this.SetLogFileEth.Enabled = false;
            this.txtLogFileEth.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Ethernet, false);
        }

        /// <summary>
        /// Ethernet version of the public handler.
        /// </summary>
        private void RadioButtonPublicEthCheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_publicEth.Checked) return;

            this.txtLogFileEth.ReadOnly = true;
            this.SetLogFileEth.Enabled = false;
            this.txtLogFileEth.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Ethernet, true);
        }

        /// <summary>
        /// Ethernet version of the user handler.
        /// </summary>
        private void RadioButtonUserEthCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileEth.ReadOnly = false;
            this.SetLogFileEth.Enabled = true;
        }

        /// <summary>
        /// DriveServer version of the private handler. The folder loaded here is the one
        /// UpdateLogPath later creates if it is missing.
        /// </summary>
        private void RadioButtonPrivateDsCheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_privateDS.Checked) return;

            this.txtLogFileDS.ReadOnly = true;
            this.SetLogFileDS.Enabled = false;
            this.txtLogFileDS.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Ds, false);
        }

        /// <summary>
        /// DriveServer version of the public handler. Its folder is created on save as well.
        /// </summary>
        private void RadioButtonPublicDsCheckedChanged(object sender, EventArgs e)
        {
            if (!radioButton_publicDS.Checked) return;

            this.txtLogFileDS.ReadOnly = true;
            this.SetLogFileDS.Enabled = false;
            this.txtLogFileDS.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Ds, true);
        }

        /// <summary>
        /// DriveServer version of the user handler.
        /// </summary>
        private void RadioButtonUserDsCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileDS.ReadOnly = false;
            this.SetLogFileDS.Enabled = true;
        }

        /// <summary>
        /// EtherCAT ADS version of the private handler.
        /// </summary>
        private void RadioButtonPrivateEthCatAdsCheckedChanged(object sender, EventArgs e)
        {
            if (!this.radioButton_privateEthCatAds.Checked) return;

            this.txtLogFileEthCatAds.ReadOnly = true;
            this.SetLogFileEthCatAds.Enabled = false;
            this.txtLogFileEthCatAds.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.EtherCatAds, false);
        }

        /// <summary>
        /// EtherCAT ADS version of the public handler.
        /// </summary>
        private void RadioButtonPublicEthCatAdsCheckedChanged(object sender, EventArgs e)
        {
            if (!this.radioButton_publicEthCatAds.Checked) return;

            this.txtLogFileEthCatAds.ReadOnly = true;
            this.SetLogFileEthCatAds.Enabled = false;
            this.txtLogFileEthCatAds.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.EtherCatAds, true);
        }

        /// <summary>
        /// EtherCAT ADS version of the user handler.
        /// </summary>
        private void RadioButtonUserEthCatAdsCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileEthCatAds.ReadOnly = false;
            this.SetLogFileEthCatAds.Enabled = true;
        }

        private void RadioButtonPrivateIpConfigCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileIpConfig.ReadOnly = true;
            this.SetLogFileIpConfig.Enabled = false;
            this.txtLogFileIpConfig.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.IpSetupService, false);
        }

        /// <summary>
        /// IP connection manager version of the public handler, the choice that tab uses by
        /// default.
        /// </summary>
        private void RadioButtonPublicIpConfigCheckedChanged(object sender, EventArgs e)
        {
            if (!this.radioButton_publicIpConfig.Checked) return;

            this.txtLogFileIpConfig.ReadOnly = true;
            this.SetLogFileIpConfig.Enabled = false;
            this.txtLogFileIpConfig.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.IpSetupService, true);
        }

        /// <summary>
        /// IP connection manager version of the user handler.
        /// </summary>
        private void RadioButtonUserIpConfigCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileIpConfig.ReadOnly = false;
            this.SetLogFileIpConfig.Enabled = true;
        }

        private void RadioButtonPrivateSoltanoCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileSoltano.ReadOnly = true;
            this.SetLogFileSoltano.Enabled = false;
            this.txtLogFileSoltano.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Soltano, false);
        }

        /// <summary>
        /// SOLTANO version of the public handler.
        /// </summary>
        private void RadioButtonPublicSoltanoCheckedChanged(object sender, EventArgs e)
        {
            if (!this.radioButton_publicSoltano.Checked) return;

            this.txtLogFileSoltano.ReadOnly = true;
            this.SetLogFileSoltano.Enabled = false;
            this.txtLogFileSoltano.Text = this._rwSetting.GetLogPath(ReadWriteSettings.BusSystem.Soltano, true);
        }

        private void RadioButtonUserSoltanoCheckedChanged(object sender, EventArgs e)
        {
            this.txtLogFileSoltano.ReadOnly = false;
            this.SetLogFileSoltano.Enabled = true;
        }

#endregion

        /// <summary>
        /// Picks the text box of the visible tab by matching its Text, so these labels must match
        /// the ones in ServerSettingsSelected.
        /// </summary>
        private void ButtonOpenLogDirClick(object sender, EventArgs e)
        {
            // Stays empty when the tab label matches no case, which makes the button do nothing.
            var logFilePath = "";

            switch (ServerSettings.SelectedTab.Text)
            {
                case "CAN":
                    logFilePath = this.txtLogFileCAN.Text;
                    break;
                case "Diagnosis":
                    logFilePath = this.txtLogFileDiag.Text;
                    break;
                case "Ethernet":
                    logFilePath = this.txtLogFileEth.Text;
                    break;
                case "DriveServer":
                    logFilePath = this.txtLogFileDS.Text;
                    break;
                case "ADS EtherCAT":
                    logFilePath = this.txtLogFileEthCatAds.Text;
                    break;
                case "IPConnectMgr":
                    logFilePath = this.txtLogFileIpConfig.Text;
                    break;
                case "SOLTANO":
                    logFilePath = this.txtLogFileSoltano.Text;
                    break;
            }

            // An empty path opens nothing and shows no message.
            if(!String.IsNullOrEmpty(logFilePath))
                OpenExplorer(logFilePath);
        }

        /// <summary>
        /// Opens only a folder that already exists; a missing folder is reported, not created.
        /// </summary>
        private static void OpenExplorer(string path)
        {
            // Process.Start returns at once, so the dialog does not wait for the explorer window
            // to close.
            if (Directory.Exists(path))
                Process.Start("explorer.exe", path);
            else
            {
                MessageBox.Show(Properties.Resources.Form1_OpenExplorer_Folder_does_not_exist_, Properties.Resources.Form1_EnableLoggingCanCheckedChanged_Error_);
                return;
            }
        }

        #region Private Methods

        /// <summary>
        /// Writes the tab's folder choice to Path2LogFiles and returns whether the write succeeded.
        /// It returns false for a bus not listed here, and also when no radio button is checked
        /// while the version check passed.
        /// </summary>
        private bool UpdateLogPath(ReadWriteSettings.BusSystem bus)
        {
            // Each case tries the keywords first, in the order private, public, then the literal
            // text, and returns the result of the first write it attempts.
            switch (bus)
            {
                case ReadWriteSettings.BusSystem.Can:
                    if (this.radioButton_privateCan.Checked && this._useIniCan)
                    {
                        // Example: with the private radio checked and _useIniCan true, the keyword
                        // "private" is stored, not the folder shown in the box.
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Can, "Path2LogFiles", "private");
                    }
                    if (this.radioButton_publicCan.Checked && this._useIniCan)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Can, "Path2LogFiles", "public");
                    }
                    // The keywords "private" and "public" are only stored when the server's
                    // version check allowed it. Otherwise the text box content is always saved as
                    // a literal path, whichever radio button is checked.
                    if (this.radioButton_userCan.Checked || !this._useIniCan)
                    {
                        // If directory is missed "/" is appended!
                        if (!this.txtLogFileCAN.Text.EndsWith(Properties.Resources.Form1_UpdateLogPath__) && !this.txtLogFileCAN.Text.EndsWith(@"/"))
                            this.txtLogFileCAN.Text += Properties.Resources.Form1_UpdateLogPath__;

                        // The separator is appended to the text box itself, so the user sees the
                        // same form that is stored. Example: "C:/Logs/" already ends with "/" and
                        // is stored unchanged.
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Can, "Path2LogFiles", this.txtLogFileCAN.Text);
                    }
                    break;

                // Diagnosis follows the CAN order with its own radios and flag.
                case ReadWriteSettings.BusSystem.Diag:
                    if (this.radioButton_privateDiag.Checked && this._useIniDiag)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Diag, "Path2LogFiles", "private");
                    }
                    if (this.radioButton_publicDiag.Checked && this._useIniDiag)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Diag, "Path2LogFiles", "public");
                    }
                    if (this.radioButton_userDiag.Checked || !this._useIniDiag)
                    {
                        // If directory is missed "/" is appended!
                        if (!this.txtLogFileDiag.Text.EndsWith(Properties.Resources.Form1_UpdateLogPath__) && !this.txtLogFileDiag.Text.EndsWith(@"/"))
                            this.txtLogFileDiag.Text += Properties.Resources.Form1_UpdateLogPath__;

                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Diag, "Path2LogFiles", this.txtLogFileDiag.Text);
                    }
                    break;

                // Ethernet follows the CAN order with its own radios and flag.
                case ReadWriteSettings.BusSystem.Ethernet:
                    if (this.radioButton_privateEth.Checked && this._useIniEth)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Ethernet, "Path2LogFiles", "private");
                    }
                    if (this.radioButton_publicEth.Checked && this._useIniEth)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Ethernet, "Path2LogFiles", "public");
                    }
                    if (this.radioButton_userEth.Checked || !this._useIniEth)
                    {
                        // If directory is missed "/" is appended!
                        if (!this.txtLogFileEth.Text.EndsWith(Properties.Resources.Form1_UpdateLogPath__) && !this.txtLogFileEth.Text.EndsWith(@"/"))
                            this.txtLogFileEth.Text += Properties.Resources.Form1_UpdateLogPath__;

                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Ethernet, "Path2LogFiles", this.txtLogFileEth.Text);
                    }
                    break;

                // Because _useIniEthCatAds is true whenever the server answered, a failed version
                // query is the only case that stores a literal path while a keyword radio is
                // checked.
                case ReadWriteSettings.BusSystem.EtherCatAds:
                    if (this.radioButton_privateEthCatAds.Checked && this._useIniEthCatAds)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.EtherCatAds, "Path2LogFiles", "private");
                    }
                    if (this.radioButton_publicEthCatAds.Checked && this._useIniEthCatAds)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.EtherCatAds, "Path2LogFiles", "public");
                    }
                    if (this.radioButton_userEthCatAds.Checked || !this._useIniEthCatAds)
                    {
                        // If directory is missed "/" is appended!
                        if (!this.txtLogFileEthCatAds.Text.EndsWith(Properties.Resources.Form1_UpdateLogPath__) && !this.txtLogFileEthCatAds.Text.EndsWith(@"/"))
                            this.txtLogFileEthCatAds.Text += Properties.Resources.Form1_UpdateLogPath__;

                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.EtherCatAds, "Path2LogFiles", this.txtLogFileEthCatAds.Text);
                    }
                    break;

                // The IP connection manager follows the same order. Its private radio is disabled
                // when the tab loads.
                case ReadWriteSettings.BusSystem.IpSetupService:
                    if (this.radioButton_privateIpConfig.Checked && this._useIniIpConfig)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.IpSetupService, "Path2LogFiles", "private");
                    }
                    if (this.radioButton_publicIpConfig.Checked && this._useIniIpConfig)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.IpSetupService, "Path2LogFiles", "public");
                    }
                    if (this.radioButton_userIpConfig.Checked || !this._useIniIpConfig)
                    {
                        // If directory is missed "/" is appended!
                        if (!this.txtLogFileIpConfig.Text.EndsWith(Properties.Resources.Form1_UpdateLogPath__) && !this.txtLogFileIpConfig.Text.EndsWith(@"/"))
                            this.txtLogFileIpConfig.Text += Properties.Resources.Form1_UpdateLogPath__;

                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.IpSetupService, "Path2LogFiles", this.txtLogFileIpConfig.Text);
                    }
                    break;

                // SOLTANO follows the same order, with the flag set the same way as for EtherCAT
                // ADS.
                case ReadWriteSettings.BusSystem.Soltano:
                    if (this.radioButton_privateSoltano.Checked && this._useIniSoltano)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Soltano, "Path2LogFiles", "private");
                    }
                    if (this.radioButton_publicSoltano.Checked && this._useIniSoltano)
                    {
                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Soltano, "Path2LogFiles", "public");
                    }
                    if (this.radioButton_userSoltano.Checked || !this._useIniSoltano)
                    {
                        // If directory is missed "/" is appended!
                        if (!this.txtLogFileSoltano.Text.EndsWith(Properties.Resources.Form1_UpdateLogPath__) && !this.txtLogFileSoltano.Text.EndsWith(@"/"))
                            this.txtLogFileSoltano.Text += Properties.Resources.Form1_UpdateLogPath__;

                        return this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Soltano, "Path2LogFiles", this.txtLogFileSoltano.Text);
                    }
                    break;
                // DriveServer differs from the other buses. A successful write of "private" or
                // "public" does not return straight away; it falls through to the directory
                // creation below. A failed write returns false before any folder is created.
                case ReadWriteSettings.BusSystem.Ds:
                    if (this.radioButton_privateDS.Checked && _useIniDs)
                        if (!this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Ds, "Path2LogFiles", "private"))
                            return false;

                    if (this.radioButton_publicDS.Checked && _useIniDs)
                        if (!this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Ds, "Path2LogFiles", "public"))
                            return false;

                    // With _useIniDs false, both keyword ifs above are skipped and this one runs,
                    // so the literal text is stored whichever radio is checked.
                    if (this.radioButton_userDS.Checked || !this._useIniDs)
                    {
                        // If directory is missed "/" is appended!
                        if (!this.txtLogFileDS.Text.EndsWith(Properties.Resources.Form1_UpdateLogPath__) && !this.txtLogFileDS.Text.EndsWith(@"/"))
                            this.txtLogFileDS.Text += Properties.Resources.Form1_UpdateLogPath__;

                        if (!this._rwSetting.SetSettingsValue(ReadWriteSettings.BusSystem.Ds, "Path2LogFiles", this.txtLogFileDS.Text)) return false;
                    }

                    // The text box holds the resolved folder for every radio choice, so the folder
                    // is created for private, public and user paths alike. DirectoryInfo.Create
                    // throws if the path is malformed or cannot be created, and nothing in this
                    // method catches it.
                    var directoryDs = new DirectoryInfo(this.txtLogFileDS.Text);
                    // Example: a user path such as "D:\Logs\New\" that does not exist yet is
                    // created here, missing parent folders included, after the setting has been
                    // written.
                    if (!directoryDs.Exists) directoryDs.Create();
                    return true;
            }
            // Reached through a break, or for a bus with no case in the switch.
            return false;
        }

        /// <summary>
        /// Makes a server start writing into a newly saved folder by switching PrintInfo to 0 and
        /// then back to 2. This only happens when the tab's Enable Logging box is checked. If the
        /// box is clear, nothing is written and the result is true, so an unchanged "off" state
        /// counts as success.
        /// </summary>
        private bool ToggleLogToActivateNewDir(ReadWriteSettings.BusSystem bus)
        {
            // Records whether the tab's logging checkbox is checked. A bus with no case leaves it
            // false, so the method then returns true without writing.
            var toogleStatus = false;
            switch (bus)
            {
                case ReadWriteSettings.BusSystem.Can:
                    if (this.EnableLoggingCAN.Checked) toogleStatus = true;
                    break;
                case ReadWriteSettings.BusSystem.Diag:
                    if (this.EnableLoggingDiag.Checked) toogleStatus = true;
                    break;
                case ReadWriteSettings.BusSystem.Ethernet:
                    if (this.EnableLoggingEth.Checked) toogleStatus = true;
                    break;
                case ReadWriteSettings.BusSystem.Ds:
                    if (this.EnableLoggingDS.Checked) toogleStatus = true;
                    break;
                case ReadWriteSettings.BusSystem.EtherCatAds:
                    if (this.EnableLoggingEthCatAds.Checked) toogleStatus = true;
                    break;
                case ReadWriteSettings.BusSystem.IpSetupService:
                    if (this.EnableLoggingIpConfig.Checked) toogleStatus = true;
                    break;
                case ReadWriteSettings.BusSystem.Soltano:
                    if (this.EnableLoggingSoltano.Checked) toogleStatus = true;
                    break;
            }

            // If the first write fails, PrintInfo stays at 0. If the second write fails, logging
            // stays off even though the checkbox still shows checked. In both cases the cursor is
            // reset before returning false.
            if (toogleStatus)
            {
                // The wait cursor covers only the two writes and the pause between them. Each
                // return path below sets it back to the default.
                Cursor.Current = Cursors.WaitCursor;
                // First disable logging 
                if (!this._rwSetting.SetSettingsValue(bus, "PrintInfo", "0"))
                {
                    Cursor.Current = Cursors.Default;
                    return false;
                }
                // The two-second pause sits between the off and on writes so the server sees
                // logging as off before it is turned back on. It runs on the UI thread, so the
                // dialog does not respond for that time.
                Thread.Sleep(2000);
                // Then enable logging again.
                if (!this._rwSetting.SetSettingsValue(bus, "PrintInfo", "2"))
                {
                    Cursor.Current = Cursors.Default;
                    return false;
                }
                Cursor.Current = Cursors.Default;
                return true;
            }
            return true;
        }

        private void btnRefreshSoltanoClick(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
