/*
 * Builds the CANopen parameter page: a top area of general parameters plus collapsible sections
 * for heartbeat, SDO messaging, fault reaction, PDO configuration, fieldbus custom words and alarm
 * suppression. Initialize must run first. It fetches the services, initializes each section's
 * ParameterMonitorComponent, adds a FieldbusCustomWordsControl, collapses the sections and builds
 * the first PDO view. OnShow and the ExpandedChanged handlers start a section's monitor only while
 * that section is expanded, and OnHide stops them all and unhooks events. ParameterValueComponent
 * callbacks drive visibility: values of 0x2301 show or hide dependent panels, and cached values
 * from 0x1016 and 0x2857 decide the heartbeat reaction warnings.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.CanOpen {
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using GuiToolbox;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.ApplicationController;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.WriteAccessProtection;
    using Model.WriteAccessProtection;
    using AlarmSuppression;
    using DorsaVo;
    using FieldbusCustomWords;
    using Lanrovel.Common.Resources;

    /// <summary>
    /// Class of CANopen control with dialog contents
    /// </summary>
    public partial class CanOpenControl : ParameterDialogBase {
        #region constants definitions

        /// <summary>
        /// Id of user parameter 0x2303 sub index 0
        /// </summary>
        private static readonly IndexId ParameterId2303Sub0 = new IndexId(0x2303, 0);

        #endregion

        #region member fields

        // SERVICES
        private IIndexParameterManager parameterManager;
        /// <summary>
        /// Created in Initialize and placed in panelContainerFieldbusCustomWords; its own
        /// ParameterMonitorComponent is started and stopped with the Fieldbus Custom Words section.
        /// Stays null if Initialize returns early.
        /// </summary>
        private FieldbusCustomWordsControl fieldbusCustomWordsControl;

        /// <summary>
        /// Last value received for 0x2857 subindex 5 to 8, one field per heartbeat slot 1 to 4; a
        /// nonzero value means the reaction for that slot is enabled. Starting at 0 keeps the
        /// reaction labels hidden until a value arrives.
        /// </summary>
        private int heartbeatMonitoring1 = 0;
        private int heartbeatMonitoring2 = 0;
        private int heartbeatMonitoring3 = 0;
        private int heartbeatMonitoring4 = 0;

        /// <summary>
        /// Node address per slot, taken from 0x1016 subindex 1 to 4 through
        /// CanOpenConsumerHeartbeatTimeControl.GetNodeAddress; 0 counts as not configured.
        /// </summary>
        private int node1 = 0;
        private int node2 = 0;
        private int node3 = 0;
        private int node4 = 0;

        /// <summary>
        /// Heartbeat time per slot, taken from the same 0x1016 entries through GetHeartbeatTime; 0
        /// counts as not configured, just like a zero node.
        /// </summary>
        private int heartbeat1 = 0;
        private int heartbeat2 = 0;
        private int heartbeat3 = 0;
        private int heartbeat4 = 0;
        #endregion
        #region member properties

        /// <summary>
        /// property to access the WriteAccessProtectionManager
        /// </summary>
        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        /// <summary>
        /// The instance of ApplicationController.
        /// </summary>
        private IApplicationController ApplicationController { get; set; }

        #endregion

        #region constructors and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CanOpenControl"/> class.
        /// </summary>
        public CanOpenControl() {
            // Only builds the layout; services, monitors and the PDO view are set up in
            // Initialize, which must run before OnShow or OnHide.
            this.InitializeComponent();
        }

        #endregion

        #region public mehtods

        /// <summary>
        /// Initializes the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The description.</param>
        /// <param name="container">The container.</param>
        public override void Initialize(
            IDevice device,
            IParameterDialogDescription description,
            IParameterDialogContainer container) {
            // Runs the base setup before anything here reads this.Device or
            // this.ParameterDialogContainer.
            base.Initialize(device, description, container);

            this.ApplicationController = Lanrovel.Engineering.SystemManager.GetService<IApplicationController>();
            this.WriteAccessProtectionManager =
                Lanrovel.Engineering.SystemManager.GetService<IWriteAccessProtectionManager>();

            this.parameterManager = Lanrovel.Engineering.SystemManager.GetService<IIndexParameterManager>();

            // Without the parameter manager the rest of setup is skipped: the section monitors are
            // not initialized, no FieldbusCustomWordsControl is created and no PDO view is built.
            if (this.parameterManager == null) {
                return;
            }

            // Each section has its own monitor so it can be started and stopped on its own; all
            // four are bound to the same device.
            this.parameterMonitorComponentHeartbeat.Initialize(device);
            this.parameterMonitorComponentSdoMessaging.Initialize(device);
            this.parameterMonitorComponentFaultReaction.Initialize(device);
            this.parameterMonitorComponentPdo.Initialize(device);

            // Created before the sections are collapsed below, because the Fieldbus Custom Words
            // ExpandedChanged handler dereferences this control.
            this.fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
            this.fieldbusCustomWordsControl.Initialize(device, this.ParameterDialogContainer);
            this.panelContainerFieldbusCustomWords.Controls.Add(this.fieldbusCustomWordsControl);
            this.fieldbusCustomWordsControl.Dock = DockStyle.Top;

            // All sections start collapsed, so OnShow leaves their monitors stopped until the user
            // expands one.
            this.expandablePanelHeartbeat.IsExpanded = false;
            this.expandablePanelSdoMessaging.IsExpanded = false;
            this.expandablePanelFaultReaction.IsExpanded = false;
            this.expandablePanelPdoConfiguration.IsExpanded = false;
            this.expandablePanelFieldbusCustomWords.IsExpanded = false;

            // The DIP switch panel is shown only if the device has parameter 0x2303 subindex 0; a
            // device without it gets no panel.
            var param = this.parameterManager.GetParameter(this.Device, ParameterId2303Sub0);
            this.panelDependent_2303_000.Visible = param != null;

            // Select PDO0 by default
            this.cbxSelectedPdo.SelectedIndex = 0;

            // Set image of tooltips
            this.pictureBox0x2301Sub1.Image = Icons_16x16.ic_info_16x16;
            this.pictureBox0x2301Sub2.Image = Icons_16x16.ic_info_16x16;

            // The unit text in the heartbeat section comes from parameter 0x1017 subindex 0; if
            // the device lacks it, the label is blanked rather than keeping its designer text.
            var unitParameter = this.parameterManager.GetParameter(
                device,
                new IndexId(0x1017, 0));
            if (unitParameter != null) {
                this.labelUnit0x2301Sub1.Text = unitParameter.Unit;
            }
            else {
                this.labelUnit0x2301Sub1.Text = string.Empty;
            }

            // Either condition, online mode or any write protection state other than NotProtected,
            // locks the four consumer heartbeat controls. Nothing in Initialize unlocks them; only
            // WriteAccessProtectionManager_WriteAccessProtectionStateChanged can set protection
            // back to false.
            if (this.ApplicationController.IsSwitchSet(ApplicationSwitches.Online)) {
                this.canOpenConsumerHeartbeatTimeControl1.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl2.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl3.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl4.SetWriteProtection(true);
            }

            if (this.WriteAccessProtectionManager.GetWriteAccessProtectionState(this.Device) !=
                WriteProtectionState.NotProtected) {
                this.canOpenConsumerHeartbeatTimeControl1.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl2.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl3.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl4.SetWriteProtection(true);
            }

            // The four labels take display names of 0x2631 subindex 6 to 9; the first three get a
            // trailing ", " so that, placed in order in panel1, they read as one comma-separated
            // list.
            this.lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(
                              device,
                              new IndexId(0x2631, 0x06)) + ", ";
            this.lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(
                               device,
                               new IndexId(0x2631, 0x07)) + ", ";
            this.lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(
                              device,
                              new IndexId(0x2631, 0x08)) + ", ";
            this.lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(
                               device,
                               new IndexId(0x2631, 0x09));

            this.InitializeAlarmSuppressionPanel(device);
        }

        /// <summary>
        /// Shows the Alarm Suppression section only when the device has parameter 0x285C subindex 1
        /// and ErrorListRetriever returns at least one entry; a null list counts as empty.
        /// Otherwise the section is hidden and AlarmSuppressionControl is never initialized.
        /// </summary>
        private void InitializeAlarmSuppressionPanel(IDevice device)
        {
            var wrn = parameterManager.GetParameter(device, new IndexId(0x285C, 0x01));
            var errorList = new ErrorListRetriever(device).GetErrorList();
            var anyErrorExists = errorList != null && errorList.Any();

            if (wrn != null && anyErrorExists)
            {
                expandablePanelAlarmSuppression.IsExpanded = false;
                // Hands the list already retrieved above to the control.
                AlarmSuppressionControl.Initialize(device, errorList);
            }
            else
            {
                expandablePanelAlarmSuppression.Hide();
            }
        }

        /// <summary>
        /// Called if control becomes visible.
        /// </summary>
        public override void OnShow() {
            base.OnShow();

            // Subscribed here and removed in OnHide, so protection changes update the heartbeat
            // controls only while the page is visible.
            this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged +=
                this.WriteAccessProtectionManager_WriteAccessProtectionStateChanged;


            // Each monitor is set to match its section's current expansion, because the page may
            // be shown again with sections left expanded earlier.
            if (this.expandablePanelHeartbeat.IsExpanded) {
                this.parameterMonitorComponentHeartbeat.Start();
            }
            else {
                this.parameterMonitorComponentHeartbeat.Stop();
            }

            if (this.expandablePanelSdoMessaging.IsExpanded) {
                this.parameterMonitorComponentSdoMessaging.Start();
            }
            else {
                this.parameterMonitorComponentSdoMessaging.Stop();
            }

            if (this.expandablePanelFaultReaction.IsExpanded) {
                this.parameterMonitorComponentFaultReaction.Start();
            }
            else {
                this.parameterMonitorComponentFaultReaction.Stop();
            }

            if (this.expandablePanelPdoConfiguration.IsExpanded) {
                this.parameterMonitorComponentPdo.Start();
                // An expanded PDO section also gets a fresh PdoConfigurationControl for the
                // current combo selection.
                this.RefreshPdoConfigurationPanel();
            }
            else {
                this.parameterMonitorComponentPdo.Stop();
            }

            if (this.expandablePanelFieldbusCustomWords.IsExpanded) {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }

            // Connects the reload events of whichever PdoConfigurationControl panelPdo now holds,
            // so the combo box is disabled during its reloads, and lets that control resume
            // through its OnShow.
            if (this.panelPdo.Controls.Count > 0) {
                var pdoControlConfig = this.panelPdo.Controls[0] as PdoConfigurationControl;
                if (pdoControlConfig != null) {
                    pdoControlConfig.ReloadDataStarted += this.PdoConfigurationControlOnReloadDataStarted;
                    pdoControlConfig.ReloadDataFinished += this.PdoConfigurationControlOnReloadDataFinished;
                    pdoControlConfig.OnShow();
                }
            }
        }

        /// <summary>
        /// Handles the WriteAccessProtectionStateChanged event of the WriteAccessProtectionManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Model.Device.DeviceEventArgs"/> instance containing the event data.</param>
        private void WriteAccessProtectionManager_WriteAccessProtectionStateChanged(object sender, DeviceEventArgs e) {
            // if application is online dont show the override button.
            bool isApplicationOnline =
                this.ApplicationController.IsSwitchSet(ApplicationSwitches.Online);

            // Heartbeat controls become writable only when the device is NotProtected and the
            // application is offline; any other combination locks all four.
            if (this.WriteAccessProtectionManager.GetWriteAccessProtectionState(this.Device) ==
                WriteProtectionState.NotProtected && !isApplicationOnline) {
                this.canOpenConsumerHeartbeatTimeControl1.SetWriteProtection(false);
                this.canOpenConsumerHeartbeatTimeControl2.SetWriteProtection(false);
                this.canOpenConsumerHeartbeatTimeControl3.SetWriteProtection(false);
                this.canOpenConsumerHeartbeatTimeControl4.SetWriteProtection(false);
            }
            else {
                this.canOpenConsumerHeartbeatTimeControl1.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl2.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl3.SetWriteProtection(true);
                this.canOpenConsumerHeartbeatTimeControl4.SetWriteProtection(true);
            }
        }

        /// <summary>
        /// Called if control becomes hidden.
        /// </summary>
        public override void OnHide() {
            // Unsubscribes first so no protection change reaches the page while it is being
            // hidden.
            this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged -=
                this.WriteAccessProtectionManager_WriteAccessProtectionStateChanged;

            // All monitors stop regardless of which sections are expanded; OnShow restarts the
            // ones whose sections are open.
            this.parameterMonitorComponentHeartbeat.Stop();
            this.parameterMonitorComponentSdoMessaging.Stop();
            this.parameterMonitorComponentFaultReaction.Stop();
            this.parameterMonitorComponentPdo.Stop();
            this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            // The PDO control is detached from the reload handlers, stopped and hidden, but it
            // stays in panelPdo so OnShow can reconnect it.
            if (this.panelPdo.Controls.Count > 0) {
                var pdoControlConfig = this.panelPdo.Controls[0] as PdoConfigurationControl;
                if (pdoControlConfig != null) {
                    pdoControlConfig.ReloadDataStarted -= this.PdoConfigurationControlOnReloadDataStarted;
                    pdoControlConfig.ReloadDataFinished -= this.PdoConfigurationControlOnReloadDataFinished;
                    pdoControlConfig.Stop();
                    pdoControlConfig.OnHide();
                }
            }

            // The base hide runs last, after this page's monitors and handlers are released.
            base.OnHide();
        }


        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2301_003 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2301_003_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e) {
            // Results without a value are ignored, leaving visibility as it was.
            if (e.ParameterResult == null) {
                return;
            }

            if (e.ParameterResult.ParameterValue == null) {
                return;
            }

            // Converted with the invariant culture so the comparison below does not depend on
            // locale formatting.
            var value = Convert.ToInt32(
                e.ParameterResult.ParameterValue.Value,
                CultureInfo.InvariantCulture);

            // Value 1 shows the 0x2301:4 control and value 0 shows the panel holding 0x1014:0; any
            // other value, for example 2, hides both.
            this.parameterControl_2301_004.Visible = value == 1;
            this.panelDependent_2301_003.Visible = value == 0;
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2301_005 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2301_005_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e) {
            if (e.ParameterResult == null) {
                return;
            }

            if (e.ParameterResult.ParameterValue == null) {
                return;
            }

            var value = Convert.ToInt32(
                e.ParameterResult.ParameterValue.Value,
                CultureInfo.InvariantCulture);

            // The panel with 0x1201 subindex 1 and 2 is visible only for value 1; 0 or any other
            // value hides it.
            this.panelDependent_2301_005.Visible = value == 1;
        }

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelHeartbeat control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelHeartbeat_ExpandedChanged(object sender, EventArgs e) {
            // The heartbeat monitor runs only while its section is expanded: expanding starts it
            // and collapsing stops it.
            if (this.expandablePanelHeartbeat.IsExpanded) {
                this.parameterMonitorComponentHeartbeat.Start();
            }
            else {
                this.parameterMonitorComponentHeartbeat.Stop();
            }
        }

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelSdoMessaging control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelSdoMessaging_ExpandedChanged(object sender, EventArgs e) {
            // Same rule for the SDO messaging monitor.
            if (this.expandablePanelSdoMessaging.IsExpanded) {
                this.parameterMonitorComponentSdoMessaging.Start();
            }
            else {
                this.parameterMonitorComponentSdoMessaging.Stop();
            }
        }

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelFaultReaction control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelFaultReaction_ExpandedChanged(object sender, EventArgs e) {
            // Same rule for the fault reaction monitor. The 0x1016 and 0x2857 value components
            // that drive the reaction labels are also attached to this monitor in the designer
            // code.
            if (this.expandablePanelFaultReaction.IsExpanded) {
                this.parameterMonitorComponentFaultReaction.Start();
            }
            else {
                this.parameterMonitorComponentFaultReaction.Stop();
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_1016_001 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_1016_001_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e) {
            if (e.ParameterResult == null) {
                return;
            }

            if (e.ParameterResult.ParameterValue == null) {
                return;
            }

            // Caches node and time for slot 1 so that the 0x2857:5 handler can recompute the
            // warning later from the stored values.
            this.node1 = CanOpenConsumerHeartbeatTimeControl.GetNodeAddress(e.ParameterResult.ParameterValue);
            this.heartbeat1 = CanOpenConsumerHeartbeatTimeControl.GetHeartbeatTime(e.ParameterResult.ParameterValue);
            // The warning shows when monitoring for the slot is enabled but the slot is not
            // configured. Example: node 5, time 0, monitoring 1 gives true; node 5, time 100,
            // monitoring 1 gives false; any node and time with monitoring 0 gives false.
            if (((this.node1 == 0) || (this.heartbeat1 == 0)) && (this.heartbeatMonitoring1 != 0)) {
                this.labelHeartbeatReaction1.Visible = true;
            }
            else {
                this.labelHeartbeatReaction1.Visible = false;
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_1016_002 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_1016_002_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e) {
            if (e.ParameterResult == null) {
                return;
            }

            if (e.ParameterResult.ParameterValue == null) {
                return;
            }

            // Same rule as slot 1, for 0x1016:2 and labelHeartbeatReaction2.
            this.node2 = CanOpenConsumerHeartbeatTimeControl.GetNodeAddress(e.ParameterResult.ParameterValue);
            this.heartbeat2 = CanOpenConsumerHeartbeatTimeControl.GetHeartbeatTime(e.ParameterResult.ParameterValue);
            if (((this.node2 == 0) || (this.heartbeat2 == 0)) && (this.heartbeatMonitoring2 != 0)) {
                this.labelHeartbeatReaction2.Visible = true;
            }
            else {
                this.labelHeartbeatReaction2.Visible = false;
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_1016_003 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_1016_003_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e) {
            if (e.ParameterResult == null) {
                return;
            }

            if (e.ParameterResult.ParameterValue == null) {
                return;
            }

            // Same rule as slot 1, for 0x1016:3 and labelHeartbeatReaction3.
            this.node3 = CanOpenConsumerHeartbeatTimeControl.GetNodeAddress(e.ParameterResult.ParameterValue);
            this.heartbeat3 = CanOpenConsumerHeartbeatTimeControl.GetHeartbeatTime(e.ParameterResult.ParameterValue);
            if (((this.node3 == 0) || (this.heartbeat3 == 0)) && (this.heartbeatMonitoring3 != 0)) {
                this.labelHeartbeatReaction3.Visible = true;
            }
            else {
                this.labelHeartbeatReaction3.Visible = false;
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_1016_004 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_1016_004_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e) {
            if (e.ParameterResult == null) {
                return;
            }

            if (e.ParameterResult.ParameterValue == null) {
                return;
            }

            // Same rule as slot 1, for 0x1016:4 and labelHeartbeatReaction4.
            this.node4 = CanOpenConsumerHeartbeatTimeControl.GetNodeAddress(e.ParameterResult.ParameterValue);
            this.heartbeat4 = CanOpenConsumerHeartbeatTimeControl.GetHeartbeatTime(e.ParameterResult.ParameterValue);
            if (((this.node4 == 0) || (this.heartbeat4 == 0)) && (this.heartbeatMonitoring4 != 0)) {
                this.labelHeartbeatReaction4.Visible = true;
            }
            else {
                this.labelHeartbeatReaction4.Visible = false;
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2857_005 to 2857_008 controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2857_00x_ParameterResultNotified(
            object sender,
            ParameterResultEventArgs e) {
            if (e.ParameterResult == null) {
                return;
            }

            if (e.ParameterResult.ParameterValue == null) {
                return;
            }

            // Shared by the value components of 0x2857 subindex 5 to 8; the parameter id tells
            // which slot the value belongs to.
            var value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            var controlId = e.ParameterResult.Parameter.Id.IdString;

            // Ids must match these strings exactly; any other id updates nothing. Each case stores
            // the monitoring value and recomputes the same expression as the 0x1016 handlers, so
            // the label is right whichever of the two values arrives last.
            switch (controlId) {
                case "0x2857:005":
                    this.heartbeatMonitoring1 = value;
                    this.labelHeartbeatReaction1.Visible = ((this.node1 == 0) || (this.heartbeat1 == 0)) && (this.heartbeatMonitoring1 != 0);
                    break;
                case "0x2857:006":
                    this.heartbeatMonitoring2 = value;
                    this.labelHeartbeatReaction2.Visible = ((this.node2 == 0) || (this.heartbeat2 == 0)) && (this.heartbeatMonitoring2 != 0);
                    break;
                case "0x2857:007":
                    this.heartbeatMonitoring3 = value;
                    this.labelHeartbeatReaction3.Visible = ((this.node3 == 0) || (this.heartbeat3 == 0)) && (this.heartbeatMonitoring3 != 0);
                    break;
                case "0x2857:008":
                    this.heartbeatMonitoring4 = value;
                    this.labelHeartbeatReaction4.Visible = ((this.node4 == 0) || (this.heartbeat4 == 0)) && (this.heartbeatMonitoring4 != 0);
                    break;
            }
        }

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelPdoConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelPdoConfiguration_ExpandedChanged(object sender, EventArgs e) {
            // Expanding builds a fresh PDO view as well as starting the monitor; collapsing only
            // stops the monitor and keeps the current view.
            if (this.expandablePanelPdoConfiguration.IsExpanded) {
                // start parameter monitor component
                this.parameterMonitorComponentPdo.Start();
                this.RefreshPdoConfigurationPanel();
            }
            else {
                // stop parameter monitor component
                this.parameterMonitorComponentPdo.Stop();
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cbxSelectedPdo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cbxSelectedPdo_SelectedIndexChanged(object sender, EventArgs e) {
            // Any selection change rebuilds the PDO view, including the one caused by setting
            // index 0 in Initialize.
            this.RefreshPdoConfigurationPanel();
        }

        /// <summary>
        /// Refreshes the PDO configuration panel.
        /// </summary>
        private void RefreshPdoConfigurationPanel() {
            // The old control is shut down and unhooked before it is removed, then disposed after
            // Controls.Clear, so its reload events no longer reach this page once it is replaced.
            if (this.panelPdo.Controls.Count > 0) {
                var pdoControlConfig = this.panelPdo.Controls[0] as PdoConfigurationControl;
                if (pdoControlConfig != null) {
                    pdoControlConfig.OnHide();
                    pdoControlConfig.Stop();
                    pdoControlConfig.Visible = false;
                    pdoControlConfig.ReloadDataStarted -= this.PdoConfigurationControlOnReloadDataStarted;
                    pdoControlConfig.ReloadDataFinished -= this.PdoConfigurationControlOnReloadDataFinished;
                }

                this.panelPdo.Controls.Clear();

                if (pdoControlConfig != null) {
                    pdoControlConfig.Dispose();
                }
            }

            // The new control is hooked to the reload events before Initialize, so any reload it
            // starts while initializing already disables the combo box.
            var pdoControl = new PdoConfigurationControl();
            pdoControl.ReloadDataStarted += this.PdoConfigurationControlOnReloadDataStarted;
            pdoControl.ReloadDataFinished += this.PdoConfigurationControlOnReloadDataFinished;
            // The six combo entries map to three receive and three transmit PDOs: index 0 to 2
            // give Receive 1 to 3, and index 3 to 5 give Transmit 1 to 3. Example: index 4 gives
            // Transmit, 4 - 2 = 2.
            var pdoType = PdoConfigurationControl.PdoType.Receive;
            var pdoNumber = this.cbxSelectedPdo.SelectedIndex + 1;
            if (this.cbxSelectedPdo.SelectedIndex > 2) {
                pdoType = PdoConfigurationControl.PdoType.Transmit;
                pdoNumber = this.cbxSelectedPdo.SelectedIndex - 2;
            }

            // The selected entry's text is passed along with the type and number.
            pdoControl.Initialize(this.Device, pdoType, pdoNumber, this.cbxSelectedPdo.SelectedItem.ToString());
            this.panelPdo.Controls.Add(pdoControl);

            this.parameterDialogLabelPdoSelection.Focus();
        }


        /// <summary>
        /// Pdos the configuration control on reload data finished.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void PdoConfigurationControlOnReloadDataFinished(object sender, EventArgs eventArgs) {
            // Re-enables PDO selection once the current control finishes reloading.
            this.cbxSelectedPdo.Enabled = true;
        }

        /// <summary>
        /// Pdos the configuration control on reload data started.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The event arguments.</param>
        private void PdoConfigurationControlOnReloadDataStarted(object sender, EventArgs eventArgs) {
            // Blocks PDO selection while a reload runs, so the view is not rebuilt in the middle
            // of a reload.
            this.cbxSelectedPdo.Enabled = false;
        }

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelFieldbusCustomWords control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelFieldbusCustomWords_ExpandedChanged(object sender, EventArgs e) {
            // Unlike the other sections, this monitor belongs to the embedded
            // FieldbusCustomWordsControl.
            if (this.expandablePanelFieldbusCustomWords.IsExpanded) {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        #endregion
    }
}
