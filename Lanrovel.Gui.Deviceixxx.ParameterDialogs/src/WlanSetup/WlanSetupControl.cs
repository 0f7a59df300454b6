/*
 * Runs the WLAN page of a device's parameter dialog. Monitored parameter results show or hide the
 * settings panels, check a mode radio, light one of two LEDs and raise the SSID warning. The mode
 * radios, two command buttons and the password dialog write values through the index parameter
 * manager. Initialize must run first: it fetches the services and throws if one is missing. OnShow
 * then subscribes to write-protection and connection changes, caches both states and calls
 * RefreshGui, the one place that enables or locks the writing controls. OnHide drops both
 * subscriptions.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.WlanSetup
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using OEMManagement = Lanrovel.Engineering.OEMManagement;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.GuiToolbox;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.WriteAccessProtection;

    /// <summary>
    /// The WLAN setup control.
    /// </summary>
    public class WlanSetupControl : ParameterDialogBase
    {
        #region fields

        /// <summary>
        /// Set in Initialize, which throws rather than leave it null; the mode handler and the
        /// three write buttons use it to read, parse and write.
        /// </summary>
        private IIndexParameterManager parameterManager;

        /// <summary>
        /// OnShow and OnHide add and remove its change handler, and both OnShow and that handler
        /// read the device's protection state from it.
        /// </summary>
        private IWriteAccessProtectionManager wapManager;

        private bool viewOnlyModeIsActive;

        /// <summary>
        /// Cached copy of the device's write protection, refreshed in OnShow and by the protection
        /// event; RefreshGui reads only this copy.
        /// </summary>
        private bool wapIsActive;

        private IConnectionManager connectionManager;

        /// <summary>
        /// Cached connection state, refreshed in OnShow and by the connection event; RefreshGui
        /// compares it only with Offline.
        /// </summary>
        private ConnectionState connectionState;

        #endregion

        #region designer fields

        /// <summary>
        /// Owns the four ParameterValueComponents created with it, so Dispose releases them
        /// together.
        /// </summary>
        private IContainer components;
        private Label labelText1;
        private ParameterControl parameterControl_2441_010;
        private ParameterControl parameterControl_2441_011;
        private Panel panel_2441_010;
        /// <summary>
        /// InitializeComponent binds each ParameterValueComponent to one parameter id and to the
        /// base class's monitor. Each raises ParameterResultNotified, which a handler below turns
        /// into page state.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_2441_010;
        private Label label1;
        private RadioButton radioButtonAccessPointMode;
        private RadioButton radioButtonClientMode;
        private Label label2;
        private PictureBox pictureBoxMode;
        private ParameterValueComponent parameterValueComponent_2441_006;
        private Label labelSettings;
        private Panel panel_2441_006;
        private ParameterControl parameterControl_2441_002;
        private ParameterControl parameterControl_2441_001;
        private ParameterControl parameterControl_2441_005;
        private ParameterControl parameterControl_2441_004;
        private ParameterControl parameterControl_2441_009;
        private ParameterControl parameterControl_2441_008;
        private ParameterControl parameterControl_2441_007;
        private Panel panel1;
        private Button buttonWlanFactorySet;
        private Button buttonActualWlanSet;
        private LedControl ledControl_Inverter;
        private LedControl ledControl_WlanModule;
        private ParameterValueComponent parameterValueComponent_2442_004;
        private Label label4;
        private Label label3;
        private ExpandablePanel expandablePanelDiagnosis;
        private Panel panelContainerDiagnosis;
        private ParameterControl parameterControl_2449_000;
        private ParameterControl parameterControl_2448_004;
        private ParameterControl parameterControl_2448_003;
        private ParameterControl parameterControl_2448_002;
        private ParameterControl parameterControl_2448_001;
        private ParameterControl parameterControl_2442_005;
        private ParameterControl parameterControl_2442_003;
        private ParameterControl parameterControl_2442_002;
        private ParameterControl parameterControl_2442_001;
        private ParameterValueComponent parameterValueComponent_2441_007;
        private ParameterControl parameterControl_2441_012;
        private Label label5;
        private PictureBox pictureBox1;
        /// <summary>
        /// Holds the warning picture and label; the SSID handler shows or hides the panel as a
        /// whole.
        /// </summary>
        private Panel panelSsidWarning;
        private Button buttonWlanPassword;
        private Label labelPasswortHint;

        #endregion

        public WlanSetupControl()
        {
            this.InitializeComponent();
        }

        #region public override methods

        /// <summary>
        /// This method initializes the instances of this class.
        /// </summary>
        /// <param name="device">The device, the dialog belongs to.</param>
        /// <param name="description">The dialog description.</param>
        /// <param name="container">The dialog container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Only with OEM settings, firmware before 4.1 hides the I2441:7 control and the
            // warning icon and text. Examples: 3.9 and 4.0 hide them, 4.1 and 5.0 keep them.
            if (OEMManagement.OEMSettings.HasOEMSettings)
            {
                // Looked up only when OEM settings exist; otherwise the I2441:7 control and the
                // warning items keep their designer visibility.
                IDeviceDescription deviceDescription = SystemManager.GetService<IDescriptionManager>().GetDescription(device);
                int majorVersion = deviceDescription.Identity.Version.Major;
                int minorVersion = deviceDescription.Identity.Version.Minor;

                // Major versions below 4 always hide the items. Major 4 hides them only for minor
                // 0. Higher majors never do.
                if (majorVersion <= 4)
                {
                    if (majorVersion == 4)
                    {
                        if (minorVersion < 1)
                        {
                            this.parameterControl_2441_007.Visible = false;
                            this.pictureBox1.Visible = false;
                            this.label5.Visible = false;
                        }
                    }
                    else
                    {
                        this.parameterControl_2441_007.Visible = false;
                        this.pictureBox1.Visible = false;
                        this.label5.Visible = false;
                    }
                }
            }

            // get IIndexParameterManager
            this.parameterManager = SystemManager.GetService<IIndexParameterManager>();
            // A missing service ends Initialize with this exception, so the later services, the
            // collapsed diagnostics panel and the first password button state are never set.
            if (this.parameterManager == null)
            {
                throw new ApplicationException("Missing service IIndexParameterManager");
            }

            // Needed only for the view-only switch below, so it is not kept in a field.
            IApplicationController applicationController = SystemManager.GetService<IApplicationController>();

            if (applicationController == null)
            {
                throw new ApplicationException("Missing service IApplicationController");
            }

            // Read once per Initialize. RefreshGui never re-reads it, so view-only mode cannot
            // change while the control lives.
            this.viewOnlyModeIsActive = applicationController.IsSwitchSet(ApplicationSwitches.ViewOnlyProtection);

            // get IIndexParameterManager
            this.parameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (this.parameterManager == null)
            {
                throw new ApplicationException("Missing service IIndexParameterManager");
            }

            // get IWriteAccessProtectionManager
            this.wapManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            if (this.wapManager == null)
            {
                throw new ApplicationException("Missing service IWriteAccessProtectionManager");
            }

            // get IConnectionManager
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            if (this.connectionManager == null)
            {
                throw new ApplicationException("Missing service IConnectionManager");
            }

            // The diagnostics panel always starts collapsed, whatever the designer state.
            this.expandablePanelDiagnosis.IsExpanded = false;

            // This is only a first state. RefreshGui in OnShow sets the button again from the
            // cached connection state.
            if (this.connectionManager.GetConnectionState(device) != ConnectionState.Online)
            {
                this.buttonWlanPassword.Enabled = false;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Called whenever the control is being hidden.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            // Detaching here matches the attach in OnShow, so repeated show/hide cycles keep one
            // subscription each. A hidden control gets no updates.
            this.wapManager.WriteAccessProtectionStateChanged -= this.WapManagerOnWriteAccessProtectionStateChanged;
            this.connectionManager.ConnectionStateChanged -= this.ConnectionManagerOnConnectionStateChanged;
        }

        /// <inheritdoc />
        /// <summary>
        /// Called whenever the control is being shown.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // Changes made while hidden were not tracked, so both states are re-read before
            // RefreshGui uses the cached fields.
            this.wapManager.WriteAccessProtectionStateChanged += this.WapManagerOnWriteAccessProtectionStateChanged;
            // Subscribing before reading the states means a change that arrives between the two
            // steps still reaches a handler, which re-reads and refreshes again.
            this.connectionManager.ConnectionStateChanged += this.ConnectionManagerOnConnectionStateChanged;
            this.connectionState = this.connectionManager.GetConnectionState(this.Device);
            this.wapIsActive = this.wapManager.IsWriteProtected(this.Device);

            this.RefreshGui();
        }

        #endregion

        #region private methods

        /// <summary>
        /// A null or failed read leaves the panel as it was. Only value 1 shows it, and every other
        /// value hides it.
        /// </summary>
        private void parameterValueComponent_2441_010_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                // problem with read access
                return;
            }

            // Convert.ToInt32 takes a boxed number or numeric text under the invariant culture; a
            // value it cannot convert throws instead of being skipped like a failed read.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue, CultureInfo.InvariantCulture) == 1)
            {
                // panel_2441_010 holds everything except labelText1, the I2441:10 control and the
                // diagnostics panel, so any other value hides the mode radios, command buttons and
                // password button at once.
                this.panel_2441_010.Visible = true;
            }
            else
            {
                this.panel_2441_010.Visible = false;
            }
        }

        /// <summary>
        /// Mirrors the device mode into the page: 0 is access point, 1 is client, and other values
        /// change nothing. A failed read keeps the last shown mode.
        /// </summary>
        private void parameterValueComponent_2441_006_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                // problem with read access
                return;
            }

            // Example: 0 picks the access-point picture and local-settings label and shows
            // panel_2441_006 with the I2441:1, 2, 4 and 5 controls. 1 hides that panel. 2 changes
            // nothing at all.
            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue, CultureInfo.InvariantCulture);

            if (value == 0)
            {
                this.pictureBoxMode.Image = Resource.Access_point_mode_275x125;
                this.labelSettings.Text = Resource.LocalSetting;
                this.panel_2441_006.Visible = true;
                // Setting Checked raises CheckedChanged. The mode handler then reads the device,
                // finds the same value and writes nothing.
                if (!this.radioButtonAccessPointMode.Checked)
                {
                    this.radioButtonAccessPointMode.Checked = true;
                }
            }
            else if (value == 1)
            {
                this.pictureBoxMode.Image = Resource.Client_mode_275x125;
                this.labelSettings.Text = Resource.ExternalSettings;
                this.panel_2441_006.Visible = false;
                if (!this.radioButtonClientMode.Checked)
                {
                    this.radioButtonClientMode.Checked = true;
                }
            }
        }

        /// <summary>
        /// Only the access-point button is wired. Radio buttons in one container raise
        /// CheckedChanged on both the button losing and the button gaining the check, so choosing
        /// client mode also lands here.
        /// </summary>
        private void radioButtonAccessPointMode_CheckedChanged(object sender, EventArgs e)
        {
            // Read returns its result directly, so the comparison below uses the device's present
            // value instead of waiting for the next monitor result.
            IIndexParameter parameter = this.parameterManager.GetIndexParameter(this.Device, 9281, 6);
            // The device value is read first so that a write happens only on a real change.
            // Without this, every programmatic check from the monitor would write back. A failed
            // read skips the write.
            IParameterResult readResult = this.parameterManager.Read(parameter);
            if (!readResult.HasError)
            {
                int currentValue = Convert.ToInt32(readResult.ParameterValue.Value);
                // When client mode is chosen, the access-point button's event fires while the
                // client button already reads Checked, so the else branch handles it. With neither
                // button checked, nothing is written.
                if (this.radioButtonAccessPointMode.Checked)
                {
                    int desiredValue = 0;

                    // Example: the device reads 1 and the user picks access point, so 0 differs
                    // and is written. If the monitor has just checked the button to match a device
                    // value of 0, both values are 0 and nothing is written.
                    if (desiredValue != currentValue)
                    {
                        // Parse turns the invariant text into a value for this parameter, and that
                        // result's Value is what gets written.
                        IParseResult parseResult = this.parameterManager.Parse(
                           parameter,
                           desiredValue.ToString(CultureInfo.InvariantCulture),
                           CultureInfo.InvariantCulture);

                        this.parameterManager.Write(parseResult.Value);
                    }
                }
                else if (this.radioButtonClientMode.Checked)
                {
                    int desiredValue = 1;

                    if (desiredValue != currentValue)
                    {
                        IParseResult parseResult = this.parameterManager.Parse(
                           parameter,
                           desiredValue.ToString(CultureInfo.InvariantCulture),
                           CultureInfo.InvariantCulture);

                        this.parameterManager.Write(parseResult.Value);
                    }
                }
            }
        }

        /// <summary>
        /// The event's device argument is not checked. Any protection event re-queries this
        /// dialog's device and refreshes, which changes nothing if the state is the same.
        /// </summary>
        private void WapManagerOnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            this.wapIsActive = this.wapManager.IsWriteProtected(this.Device);
            this.RefreshGui();
        }

        /// <summary>
        /// Priority is view-only, then write protection, then connection. View-only returns early
        /// and locks everything regardless of the other two.
        /// </summary>
        private void RefreshGui()
        {
            if (this.viewOnlyModeIsActive)
            {
                this.radioButtonClientMode.Enabled = false;
                this.radioButtonAccessPointMode.Enabled = false;
                this.buttonActualWlanSet.Enabled = false;
                this.buttonWlanFactorySet.Enabled = false;
                this.buttonWlanPassword.Enabled = false;
                this.labelPasswortHint.Visible = false;
                return;
            }

            // Protection locks the same five items as view-only, and the cached connection state
            // is not consulted while protection holds.
            if (this.wapIsActive)
            {
                this.radioButtonClientMode.Enabled = false;
                this.radioButtonAccessPointMode.Enabled = false;
                this.buttonActualWlanSet.Enabled = false;
                this.buttonWlanFactorySet.Enabled = false;
                this.buttonWlanPassword.Enabled = false;
                this.labelPasswortHint.Visible = false;
            }
            else
            {
                this.radioButtonClientMode.Enabled = true;
                this.radioButtonAccessPointMode.Enabled = true;

                // The mode radios stay usable offline, but the command and password buttons need a
                // connection. Only Offline locks them, and any other connection state enables
                // them.
                if (this.connectionState == ConnectionState.Offline)
                {
                    this.buttonActualWlanSet.Enabled = false;
                    this.buttonWlanFactorySet.Enabled = false;
                    this.buttonWlanPassword.Enabled = false;
                    // The hint is shown only in this offline case. All locked and enabled branches
                    // hide it.
                    this.labelPasswortHint.Visible = true;
                }
                else
                {
                    this.buttonActualWlanSet.Enabled = true;
                    this.buttonWlanFactorySet.Enabled = true;
                    this.buttonWlanPassword.Enabled = true;
                    this.labelPasswortHint.Visible = false;
                }
            }
        }

        /// <summary>
        /// The two LEDs are exclusive: 0 lights the inverter LED, and 1 lights the WLAN-module LED.
        /// Other values and failed reads leave both as they were.
        /// </summary>
        private void parameterValueComponent_2442_004_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                // problem with read access
                return;
            }

            int value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue, CultureInfo.InvariantCulture);

            if (value == 0)
            {
                this.ledControl_WlanModule.LedState = false;
                this.ledControl_Inverter.LedState = true;
            }
            else if (value == 1)
            {
                this.ledControl_WlanModule.LedState = true;
                this.ledControl_Inverter.LedState = false;
            }
        }

        /// <summary>
        /// Both buttons write a command value to the same parameter 9280/0. Only the value differs:
        /// 11 here, 2 for the factory button.
        /// </summary>
        private void buttonActualWlanSet_Click(object sender, EventArgs e)
        {
            // Writes on every click with no read first, so two clicks send the command twice.
            // RefreshGui keeps the button disabled while view-only, protected or offline.
            IIndexParameter parameter = this.parameterManager.GetIndexParameter(this.Device, 9280, 0);
            // The number goes straight into CreateParameterValue, without the Parse step the mode
            // handler uses.
            IParameterValue parameterValue = this.parameterManager.CreateParameterValue(parameter, 11);
            this.parameterManager.Write(parameterValue);
        }

        private void buttonWlanFactorySet_Click(object sender, EventArgs e)
        {
            IIndexParameter parameter = this.parameterManager.GetIndexParameter(this.Device, 9280, 0);
            IParameterValue parameterValue = this.parameterManager.CreateParameterValue(parameter, 2);
            this.parameterManager.Write(parameterValue);
        }

        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            // Like the protection handler, this re-queries this.Device whatever device the event
            // names.
            this.connectionState = this.connectionManager.GetConnectionState(this.Device);
            this.RefreshGui();
        }

        /// <summary>
        /// Despite its name, this handler is attached to the component that monitors I2441:7.
        /// </summary>
        private void parameterValueComponent_2441_012_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                // problem with read access
                return;
            }

            string ssid = e.ParameterResult.ParameterValue.Value.ToString();
            // An empty value never shows the warning.
            if (string.IsNullOrEmpty(ssid))
            {
                this.panelSsidWarning.Visible = false;
                return;
            }

            // Any character outside ASCII letters, digits, underscore and hyphen shows the
            // warning. The trailing hyphen in the class is literal. Examples: "Drive_01-A" gives
            // no warning, while "My WLAN" (space) and "Müller" (umlaut) show it.
            Regex rg = new Regex(@"[^a-zA-Z0-9_-]");
            // A single disallowed character anywhere is enough, because the pattern is not
            // anchored.
            if (rg.IsMatch(ssid))
            {
                // Showing the panel does not bring back the picture and label that Initialize hid
                // for old firmware with OEM settings, because a hidden child stays hidden.
                this.panelSsidWarning.Visible = true;
            }
            else
            {
                this.panelSsidWarning.Visible = false;
            }
        }

        /// <summary>
        /// The button wlan password_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void buttonWlanPassword_Click(object sender, EventArgs e)
        {
            using (WlanPasswordForm dialog = new WlanPasswordForm())
            {
                // Only OK writes the password. Cancel or closing the dialog writes nothing.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The typed text is written as it is to index 9281, subindex 8. OK is disabled
                    // for empty text, so an empty box cannot reach this write through that button.
                    var typeParameter = this.parameterManager.GetIndexParameter(this.Device, 9281, 8);
                    var typeValueToDelete = this.parameterManager.CreateParameterValue(typeParameter, dialog.Password);
                    this.parameterManager.Write(typeValueToDelete);
                }

                dialog.Dispose();
            }
        }

        #endregion

        #region designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components releases the ParameterValueComponents; the controls themselves are
            // disposed with the control tree in base.Dispose.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested layout. panel1 holds labelText1, the I2441:10 control and
        /// panel_2441_010, which carries the WLAN settings, mode radios, LEDs, SSID warning and
        /// buttons. The collapsible diagnostics panel holds the I2442, I2448 and I2449 controls.
        /// Every parameter control and value component shares the base class's monitor, four value
        /// components feed the result handlers, and only the access-point radio has a
        /// CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WlanSetupControl));
            this.labelText1 = new Label();
            this.parameterControl_2441_010 = new ParameterControl();
            this.parameterControl_2441_011 = new ParameterControl();
            this.panel_2441_010 = new Panel();
            this.buttonWlanPassword = new Button();
            this.panelSsidWarning = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.ledControl_Inverter = new LedControl();
            this.ledControl_WlanModule = new LedControl();
            this.buttonWlanFactorySet = new Button();
            this.buttonActualWlanSet = new Button();
            this.panel_2441_006 = new Panel();
            this.parameterControl_2441_002 = new ParameterControl();
            this.parameterControl_2441_001 = new ParameterControl();
            this.parameterControl_2441_005 = new ParameterControl();
            this.parameterControl_2441_004 = new ParameterControl();
            this.parameterControl_2441_009 = new ParameterControl();
            this.parameterControl_2441_008 = new ParameterControl();
            this.parameterControl_2441_007 = new ParameterControl();
            this.labelSettings = new Label();
            this.pictureBoxMode = new PictureBox();
            this.radioButtonClientMode = new RadioButton();
            this.label2 = new Label();
            this.radioButtonAccessPointMode = new RadioButton();
            this.parameterControl_2441_012 = new ParameterControl();
            this.label1 = new Label();
            this.parameterValueComponent_2441_010 = new ParameterValueComponent(this.components);
            this.parameterValueComponent_2441_006 = new ParameterValueComponent(this.components);
            this.panel1 = new Panel();
            this.parameterValueComponent_2442_004 = new ParameterValueComponent(this.components);
            this.expandablePanelDiagnosis = new ExpandablePanel();
            this.panelContainerDiagnosis = new Panel();
            this.parameterControl_2449_000 = new ParameterControl();
            this.parameterControl_2448_004 = new ParameterControl();
            this.parameterControl_2448_003 = new ParameterControl();
            this.parameterControl_2448_002 = new ParameterControl();
            this.parameterControl_2448_001 = new ParameterControl();
            this.parameterControl_2442_005 = new ParameterControl();
            this.parameterControl_2442_003 = new ParameterControl();
            this.parameterControl_2442_002 = new ParameterControl();
            this.parameterControl_2442_001 = new ParameterControl();
            this.parameterValueComponent_2441_007 = new ParameterValueComponent(this.components);
            this.labelPasswortHint = new Label();
            this.panel_2441_010.SuspendLayout();
            this.panelSsidWarning.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel_2441_006.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxMode).BeginInit();
            this.panel1.SuspendLayout();
            this.expandablePanelDiagnosis.SuspendLayout();
            this.panelContainerDiagnosis.SuspendLayout();
            this.SuspendLayout();

            // labelText1
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";

            // parameterControl_2441_010
            this.parameterControl_2441_010.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_010, "parameterControl_2441_010");
            this.parameterControl_2441_010.Name = "parameterControl_2441_010";
            this.parameterControl_2441_010.ParameterId = "I2441:10";
            this.parameterControl_2441_010.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2441_011
            this.parameterControl_2441_011.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_011, "parameterControl_2441_011");
            this.parameterControl_2441_011.Name = "parameterControl_2441_011";
            this.parameterControl_2441_011.ParameterId = "I2441:11";
            this.parameterControl_2441_011.ParameterMonitor = this.parameterMonitorComponent;

            // panel_2441_010
            this.panel_2441_010.Controls.Add(this.labelPasswortHint);
            this.panel_2441_010.Controls.Add(this.buttonWlanPassword);
            this.panel_2441_010.Controls.Add(this.panelSsidWarning);
            this.panel_2441_010.Controls.Add(this.label4);
            this.panel_2441_010.Controls.Add(this.label3);
            this.panel_2441_010.Controls.Add(this.ledControl_Inverter);
            this.panel_2441_010.Controls.Add(this.ledControl_WlanModule);
            this.panel_2441_010.Controls.Add(this.buttonWlanFactorySet);
            this.panel_2441_010.Controls.Add(this.buttonActualWlanSet);
            this.panel_2441_010.Controls.Add(this.panel_2441_006);
            this.panel_2441_010.Controls.Add(this.parameterControl_2441_009);
            this.panel_2441_010.Controls.Add(this.parameterControl_2441_008);
            this.panel_2441_010.Controls.Add(this.parameterControl_2441_007);
            this.panel_2441_010.Controls.Add(this.labelSettings);
            this.panel_2441_010.Controls.Add(this.pictureBoxMode);
            this.panel_2441_010.Controls.Add(this.radioButtonClientMode);
            this.panel_2441_010.Controls.Add(this.label2);
            this.panel_2441_010.Controls.Add(this.radioButtonAccessPointMode);
            this.panel_2441_010.Controls.Add(this.parameterControl_2441_012);
            this.panel_2441_010.Controls.Add(this.label1);
            this.panel_2441_010.Controls.Add(this.parameterControl_2441_011);
            resources.ApplyResources(this.panel_2441_010, "panel_2441_010");
            this.panel_2441_010.Name = "panel_2441_010";

            // buttonWlanPassword
            resources.ApplyResources(this.buttonWlanPassword, "buttonWlanPassword");
            this.buttonWlanPassword.Name = "buttonWlanPassword";
            this.buttonWlanPassword.UseVisualStyleBackColor = true;
            this.buttonWlanPassword.Click += this.buttonWlanPassword_Click;

            // panelSsidWarning
            this.panelSsidWarning.Controls.Add(this.pictureBox1);
            this.panelSsidWarning.Controls.Add(this.label5);
            resources.ApplyResources(this.panelSsidWarning, "panelSsidWarning");
            this.panelSsidWarning.Name = "panelSsidWarning";

            // pictureBox1
            this.pictureBox1.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;

            // label5
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";

            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            // ledControl_Inverter
            this.ledControl_Inverter.BitExpression = null;
            resources.ApplyResources(this.ledControl_Inverter, "ledControl_Inverter");
            this.ledControl_Inverter.Name = "ledControl_Inverter";
            this.ledControl_Inverter.ParameterId = null;
            this.ledControl_Inverter.TextRequired = false;

            // ledControl_WlanModule
            this.ledControl_WlanModule.BitExpression = null;
            resources.ApplyResources(this.ledControl_WlanModule, "ledControl_WlanModule");
            this.ledControl_WlanModule.Name = "ledControl_WlanModule";
            this.ledControl_WlanModule.ParameterId = null;
            this.ledControl_WlanModule.TextRequired = false;

            // buttonWlanFactorySet
            resources.ApplyResources(this.buttonWlanFactorySet, "buttonWlanFactorySet");
            this.buttonWlanFactorySet.Name = "buttonWlanFactorySet";
            this.buttonWlanFactorySet.UseVisualStyleBackColor = true;
            this.buttonWlanFactorySet.Click += this.buttonWlanFactorySet_Click;

            // buttonActualWlanSet
            resources.ApplyResources(this.buttonActualWlanSet, "buttonActualWlanSet");
            this.buttonActualWlanSet.Name = "buttonActualWlanSet";
            this.buttonActualWlanSet.UseVisualStyleBackColor = true;
            this.buttonActualWlanSet.Click += this.buttonActualWlanSet_Click;

            // panel_2441_006
            this.panel_2441_006.Controls.Add(this.parameterControl_2441_002);
            this.panel_2441_006.Controls.Add(this.parameterControl_2441_001);
            this.panel_2441_006.Controls.Add(this.parameterControl_2441_005);
            this.panel_2441_006.Controls.Add(this.parameterControl_2441_004);
            resources.ApplyResources(this.panel_2441_006, "panel_2441_006");
            this.panel_2441_006.Name = "panel_2441_006";

            // parameterControl_2441_002
            this.parameterControl_2441_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_002, "parameterControl_2441_002");
            this.parameterControl_2441_002.Name = "parameterControl_2441_002";
            this.parameterControl_2441_002.ParameterId = "I2441:2";
            this.parameterControl_2441_002.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2441_001
            this.parameterControl_2441_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_001, "parameterControl_2441_001");
            this.parameterControl_2441_001.Name = "parameterControl_2441_001";
            this.parameterControl_2441_001.ParameterId = "I2441:1";
            this.parameterControl_2441_001.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2441_005
            this.parameterControl_2441_005.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_005, "parameterControl_2441_005");
            this.parameterControl_2441_005.Name = "parameterControl_2441_005";
            this.parameterControl_2441_005.ParameterId = "I2441:5";
            this.parameterControl_2441_005.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2441_004
            this.parameterControl_2441_004.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_004, "parameterControl_2441_004");
            this.parameterControl_2441_004.Name = "parameterControl_2441_004";
            this.parameterControl_2441_004.ParameterId = "I2441:4";
            this.parameterControl_2441_004.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2441_009
            this.parameterControl_2441_009.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_009, "parameterControl_2441_009");
            this.parameterControl_2441_009.Name = "parameterControl_2441_009";
            this.parameterControl_2441_009.ParameterId = "I2441:9";
            this.parameterControl_2441_009.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2441_008
            this.parameterControl_2441_008.AllowEdit = false;
            this.parameterControl_2441_008.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_008, "parameterControl_2441_008");
            this.parameterControl_2441_008.Name = "parameterControl_2441_008";
            this.parameterControl_2441_008.ParameterId = "I2441:8";
            this.parameterControl_2441_008.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2441_007
            this.parameterControl_2441_007.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_007, "parameterControl_2441_007");
            this.parameterControl_2441_007.Name = "parameterControl_2441_007";
            this.parameterControl_2441_007.ParameterId = "I2441:7";
            this.parameterControl_2441_007.ParameterMonitor = this.parameterMonitorComponent;

            // labelSettings
            resources.ApplyResources(this.labelSettings, "labelSettings");
            this.labelSettings.Name = "labelSettings";

            // pictureBoxMode
            this.pictureBoxMode.Image = Resource.Access_point_mode_275x125;
            resources.ApplyResources(this.pictureBoxMode, "pictureBoxMode");
            this.pictureBoxMode.Name = "pictureBoxMode";
            this.pictureBoxMode.TabStop = false;

            // radioButtonClientMode
            resources.ApplyResources(this.radioButtonClientMode, "radioButtonClientMode");
            this.radioButtonClientMode.Name = "radioButtonClientMode";
            this.radioButtonClientMode.TabStop = true;
            this.radioButtonClientMode.UseVisualStyleBackColor = true;

            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            // radioButtonAccessPointMode
            resources.ApplyResources(this.radioButtonAccessPointMode, "radioButtonAccessPointMode");
            this.radioButtonAccessPointMode.Name = "radioButtonAccessPointMode";
            this.radioButtonAccessPointMode.TabStop = true;
            this.radioButtonAccessPointMode.UseVisualStyleBackColor = true;
            this.radioButtonAccessPointMode.CheckedChanged += this.radioButtonAccessPointMode_CheckedChanged;

            // parameterControl_2441_012
            this.parameterControl_2441_012.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2441_012, "parameterControl_2441_012");
            this.parameterControl_2441_012.Name = "parameterControl_2441_012";
            this.parameterControl_2441_012.ParameterId = "I2441:12";
            this.parameterControl_2441_012.ParameterMonitor = this.parameterMonitorComponent;

            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            // parameterValueComponent_2441_010
            this.parameterValueComponent_2441_010.ParameterId = "I2441:10";
            this.parameterValueComponent_2441_010.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2441_010.ParameterResultNotified += this.parameterValueComponent_2441_010_ParameterResultNotified;

            // parameterValueComponent_2441_006
            this.parameterValueComponent_2441_006.ParameterId = "I2441:6";
            this.parameterValueComponent_2441_006.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2441_006.ParameterResultNotified += this.parameterValueComponent_2441_006_ParameterResultNotified;

            // panel1
            this.panel1.Controls.Add(this.labelText1);
            this.panel1.Controls.Add(this.panel_2441_010);
            this.panel1.Controls.Add(this.parameterControl_2441_010);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            // parameterValueComponent_2442_004
            this.parameterValueComponent_2442_004.ParameterId = "I2442:4";
            this.parameterValueComponent_2442_004.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2442_004.ParameterResultNotified += this.parameterValueComponent_2442_004_ParameterResultNotified;

            // expandablePanelDiagnosis
            this.expandablePanelDiagnosis.Controls.Add(this.panelContainerDiagnosis);
            resources.ApplyResources(this.expandablePanelDiagnosis, "expandablePanelDiagnosis");
            this.expandablePanelDiagnosis.ExpandedHeight = 290;
            this.expandablePanelDiagnosis.Name = "expandablePanelDiagnosis";

            // panelContainerDiagnosis
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2449_000);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2448_004);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2448_003);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2448_002);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2448_001);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2442_005);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2442_003);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2442_002);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2442_001);
            resources.ApplyResources(this.panelContainerDiagnosis, "panelContainerDiagnosis");
            this.panelContainerDiagnosis.Name = "panelContainerDiagnosis";

            // parameterControl_2449_000
            this.parameterControl_2449_000.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2449_000, "parameterControl_2449_000");
            this.parameterControl_2449_000.Name = "parameterControl_2449_000";
            this.parameterControl_2449_000.ParameterId = "I2449:0";
            this.parameterControl_2449_000.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2448_004
            this.parameterControl_2448_004.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2448_004, "parameterControl_2448_004");
            this.parameterControl_2448_004.Name = "parameterControl_2448_004";
            this.parameterControl_2448_004.ParameterId = "I2448:4";
            this.parameterControl_2448_004.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2448_003
            this.parameterControl_2448_003.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2448_003, "parameterControl_2448_003");
            this.parameterControl_2448_003.Name = "parameterControl_2448_003";
            this.parameterControl_2448_003.ParameterId = "I2448:3";
            this.parameterControl_2448_003.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2448_002
            this.parameterControl_2448_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2448_002, "parameterControl_2448_002");
            this.parameterControl_2448_002.Name = "parameterControl_2448_002";
            this.parameterControl_2448_002.ParameterId = "I2448:2";
            this.parameterControl_2448_002.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2448_001
            this.parameterControl_2448_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2448_001, "parameterControl_2448_001");
            this.parameterControl_2448_001.Name = "parameterControl_2448_001";
            this.parameterControl_2448_001.ParameterId = "I2448:1";
            this.parameterControl_2448_001.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2442_005
            this.parameterControl_2442_005.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2442_005, "parameterControl_2442_005");
            this.parameterControl_2442_005.Name = "parameterControl_2442_005";
            this.parameterControl_2442_005.ParameterId = "I2442:5";
            this.parameterControl_2442_005.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2442_003
            this.parameterControl_2442_003.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2442_003, "parameterControl_2442_003");
            this.parameterControl_2442_003.Name = "parameterControl_2442_003";
            this.parameterControl_2442_003.ParameterId = "I2442:3";
            this.parameterControl_2442_003.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2442_002
            this.parameterControl_2442_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2442_002, "parameterControl_2442_002");
            this.parameterControl_2442_002.Name = "parameterControl_2442_002";
            this.parameterControl_2442_002.ParameterId = "I2442:2";
            this.parameterControl_2442_002.ParameterMonitor = this.parameterMonitorComponent;

            // parameterControl_2442_001
            this.parameterControl_2442_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2442_001, "parameterControl_2442_001");
            this.parameterControl_2442_001.Name = "parameterControl_2442_001";
            this.parameterControl_2442_001.ParameterId = "I2442:1";
            this.parameterControl_2442_001.ParameterMonitor = this.parameterMonitorComponent;

            // parameterValueComponent_2441_007
            this.parameterValueComponent_2441_007.ParameterId = "I2441:7";
            this.parameterValueComponent_2441_007.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2441_007.ParameterResultNotified += this.parameterValueComponent_2441_012_ParameterResultNotified;

            // labelPasswortHint
            resources.ApplyResources(this.labelPasswortHint, "labelPasswortHint");
            this.labelPasswortHint.Name = "labelPasswortHint";

            // WlanSetupControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelDiagnosis);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new Size(1230, 825);
            this.Name = "WlanSetupControl";
            this.panel_2441_010.ResumeLayout(false);
            this.panel_2441_010.PerformLayout();
            this.panelSsidWarning.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel_2441_006.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBoxMode).EndInit();
            this.panel1.ResumeLayout(false);
            this.expandablePanelDiagnosis.ResumeLayout(false);
            this.panelContainerDiagnosis.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
