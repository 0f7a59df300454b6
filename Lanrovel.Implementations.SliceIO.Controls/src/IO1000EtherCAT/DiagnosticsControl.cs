/*
 * A diagnosis tab for a slice I/O station on EtherCAT. It shows monitored station parameters, lets
 * the user reset process and diagnostic alarms by raising a counter on the device, and opens a
 * detail dialog for the module in the current alarm slot. Initialize must run first, because it
 * supplies the device and services that every read, write and dialog uses. The control's Load
 * event binds the parameter monitor to that device, and showing or hiding the tab starts or stops
 * it. Connection changes and verified slot-value notifications from the monitor both re-run the
 * same two details-button evaluations, which share the cached connection state and module-type
 * fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.EditControls;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.ModuleIdentification;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.SliceIO;
using Component = System.ComponentModel.Component;
using Control = System.Windows.Forms.Control;
using Panel = System.Windows.Forms.Panel;
using UserControl = System.Windows.Forms.UserControl;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT
{
    /// <summary>
    /// The four alarm buttons are driven by two inputs: the cached connection state, which enables
    /// or disables all of them, and the alarm slot parameters 0x5000 sub 1 and 0x5002 sub 1, which
    /// decide whether each details button is visible and enabled.
    /// </summary>
    public class DiagnosticsControl : DiagnosisMainControl, ISliceIODiagnosisAddInControl
    {
        #region Attributes

        /// <summary>
        /// Set only by Initialize. Every parameter lookup, the monitor binding and both detail
        /// dialogs use this device.
        /// </summary>
        IDevice device;


        /// <summary>
        /// A cached copy of the connection manager's state, refreshed in Initialize and on each
        /// state change. The tooltip methods read it to choose their text, so it must stay current.
        /// </summary>
        ConnectionState connectionState;
        /// <summary>
        /// Non-null only while the diagnostic alarm slot holds one of the supported digital module
        /// types. The details tooltip and the detail dialog read it.
        /// </summary>
        ModuleType? diagnosticAlarmsSliceIoModuleType = null;
        ModuleType? processAlarmsSliceIoModuleType = null;

        /// <summary>
        /// The slot number from the last successful read of 0x5000 sub 1, or of 0x5002 sub 1 for
        /// the field below. It is not cleared before a read, so a failed read keeps the previous
        /// number for the next details click.
        /// </summary>
        uint parameterValue5000Sub1 = 0;
        uint parameterValue5002Sub1 = 0;

        /// <summary>
        /// True while a reset tooltip is on screen. Both reset panels share this flag and the
        /// details panels share the other one, so moving from one panel to its twin needs a
        /// MouseLeave first.
        /// </summary>
        bool offlineResetToolTipShow = false;
        bool offlineDetailsToolTipShow = false;
        #endregion

        #region Properties

        /// <summary>
        /// Fetched from SystemManager in Initialize and null until then.
        /// </summary>
        IConnectionManager ConnectionManager { get; set; }

        IParameterManager ParameterManager { get; set; }

        IDescriptionManager DescriptionManager { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the designer layout and toolbar texts are set here. No service or device is touched
        /// until Initialize.
        /// </summary>
        public DiagnosticsControl()
        {
            InitializeComponent();

            // The identification and fieldbus toolbar entries are inherited from the base control;
            // their texts are set after InitializeComponent has built the layout.
            this.tsDeviceIdentification.ToolTipText = CommonResources.DiagnosisInfo;

            this.tsFieldBus.Text = Resources.tsFieldBusText;
            this.tsFieldBus.ToolTipText = Resources.tsFieldBusToolTipText;
        }

        #endregion

        #region ISliceIODiagnosisAddInControl

        /// <summary>
        /// Everything the parameter reads below need must be set here: the device, the services,
        /// and the connection state.
        /// </summary>
        public void Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            // The service lookup result is used without a null check, so a missing help factory
            // throws here before any other state is set.
            var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            this.HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

            this.device = device;
            this.AddInControlDescription = controlDescription;

            // Both managers are needed by the details-button updates called at the end of this
            // method.
            ParameterManager = SystemManager.GetService<IParameterManager>();
            ConnectionManager = SystemManager.GetService<IConnectionManager>();

            DescriptionManager = SystemManager.GetService<IDescriptionManager>();


            // This subscribes before the first state query, so a change that happens in between is
            // still handled.
            ConnectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;

            // Only the state of this control's device is cached; the event handler later
            // re-queries the same device.
            connectionState = ConnectionManager.GetConnectionState(device);

            // Offline, all buttons start disabled. The updates below can only disable the details
            // buttons or hide them, never enable a button that was disabled here.
            if (connectionState != ConnectionState.Online)
            {
                btnDiagnosticAlarmsReset.Enabled = false;
                btnProcessAlarmsReset.Enabled = false;
                btnDiagnosticAlarmsDetails.Enabled = false;
                btnProcessAlarmsDetails.Enabled = false;
            }

            // The updates read the device directly, so the details buttons reflect the current
            // alarm slots from the start.
            UpdateDiagnosticAlarmsDetailsButton();
            UpdateProcessAlarmsDetailsButton();
        }

        #endregion

        #region Event handler

        /// <summary>
        /// The monitor is bound to the device when the control loads; Start and Stop happen on show
        /// and hide.
        /// </summary>
        private void DiagnosticsControl_Load(object sender, EventArgs e)
        {
            // This uses the device field from Initialize, so Initialize must already have run when
            // the control loads.
            this.parameterMonitor.Initialize(this.device);
        }
        #endregion

        #region Overrides of DiagnosisMainControl

        /// <summary>
        /// The host embeds this control itself, not a child panel.
        /// </summary>
        public override Control AddInControl
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Parameter monitoring only runs while the control is visible, and OnHideAddInControl
        /// stops it.
        /// </summary>
        public override void OnShowAddInControl()
        {
            // The monitor is started before the base class handles the show.
            this.parameterMonitor.Start();
            base.OnShowAddInControl();
        }

        public override void OnHideAddInControl()
        {
            // The monitor is stopped before the base class handles the hide.
            this.parameterMonitor.Stop();
            base.OnHideAddInControl();
        }
        #endregion

        /// <summary>
        /// The event arguments are not consulted. Any connection event re-queries the state of this
        /// control's own device.
        /// </summary>
        private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
        {
            if (this.device != null)
            {
                // The cached state is updated first, because the tooltip methods and the buttons
                // below both depend on it.
                this.connectionState = ConnectionManager.GetConnectionState(this.device);
                // Going online enables all four buttons first; the two updates then disable the
                // details buttons again unless the alarm slot holds a supported module.
                if (this.connectionState == ConnectionState.Online)
                {
                    this.btnDiagnosticAlarmsReset.Enabled = true;
                    this.btnProcessAlarmsReset.Enabled = true;
                    this.btnDiagnosticAlarmsDetails.Enabled = true;
                    this.btnProcessAlarmsDetails.Enabled = true;
                    UpdateDiagnosticAlarmsDetailsButton();
                    UpdateProcessAlarmsDetailsButton();
                }
                else
                {
                    // Going offline only disables the buttons. Visibility is not touched, so a
                    // details button hidden for slot 0 stays hidden.
                    this.btnDiagnosticAlarmsReset.Enabled = false;
                    this.btnProcessAlarmsReset.Enabled = false;
                    this.btnDiagnosticAlarmsDetails.Enabled = false;
                    this.btnProcessAlarmsDetails.Enabled = false;
                }
            }
        }

        private void PanelDiagnosticAlarmsReset_MouseMove(object sender, MouseEventArgs e)
        {
            // Both reset panels pass the online-connection text as their fallback, so the reset
            // tooltip shows the same text online and offline.
            this.ShowResetTooltip(e, this.panelDiagnosticAlarmsReset, Resources.OnlineConnectionNecessary);
        }

        private void PanelDiagnosticAlarmsReset_MouseLeave(object sender, EventArgs e)
        {
            this.HideResetTooltip(this.panelDiagnosticAlarmsReset);
        }

        private void PanelProcessAlarmsReset_MouseMove(object sender, MouseEventArgs e)
        {
            this.ShowResetTooltip(e, this.panelProcessAlarmsReset, Resources.OnlineConnectionNecessary);
        }

        private void PanelProcessAlarmsReset_MouseLeave(object sender, EventArgs e)
        {
            this.HideResetTooltip(this.panelProcessAlarmsReset);
        }

        private void panelProcessAlarmsDetails_MouseLeave(object sender, EventArgs e)
        {
            this.HideDetailsTooltip(panelProcessAlarmsDetails);
        }

        private void panelProcessAlarmsDetails_MouseMove(object sender, MouseEventArgs e)
        {
            // When the connection is online, a null module type means the details button is
            // disabled because no supported module was found, so that reason is shown.
            this.ShowDetailsTooltip(e, this.panelProcessAlarmsDetails, this.processAlarmsSliceIoModuleType == null ? Resources.NoDetailDiagnosisAvailableToolTipText : Resources.OnlineConnectionNecessary);
        }

        private void panelDiagnosticAlarmsDetails_MouseLeave(object sender, EventArgs e)
        {
            this.HideDetailsTooltip(panelDiagnosticAlarmsDetails);
        }

        private void panelDiagnosticAlarmsDetails_MouseMove(object sender, MouseEventArgs e)
        {
            this.ShowDetailsTooltip(e, this.panelDiagnosticAlarmsDetails, this.diagnosticAlarmsSliceIoModuleType == null ? Resources.NoDetailDiagnosisAvailableToolTipText : Resources.OnlineConnectionNecessary);
        }

        /// <summary>
        /// This does nothing unless a tooltip is marked as shown. RemoveAll clears every tooltip
        /// registered on toolTipReset, not only this panel's.
        /// </summary>
        private void HideResetTooltip(Panel panel)
        {
            if (this.offlineResetToolTipShow)
            {
                this.toolTipReset.RemoveAll();
                this.toolTipReset.Hide(panel);

                this.offlineResetToolTipShow = false;
            }
        }

        /// <summary>
        /// The flag keeps the tooltip from being shown again on every mouse move; only MouseLeave
        /// clears it. The panel sits behind the button, so its mouse events arrive only while the
        /// button is disabled.
        /// </summary>
        private void ShowResetTooltip(MouseEventArgs e, Panel panel, string toolTipText)
        {
            if (this.offlineResetToolTipShow == true)
            {
                return;
            }

            // Offline, the connection text always wins over the caller's text. Online, the
            // caller's text is used, and an empty or blank text shows nothing.
            var deactivatedText = string.Empty;
            if (this.connectionState != ConnectionState.Online)
            {
                deactivatedText = Resources.OnlineConnectionNecessary;
            }
            else
            {
                deactivatedText = toolTipText;
            }

            if (!string.IsNullOrWhiteSpace(deactivatedText))
            {
                // The tooltip is attached to whichever child of this control lies at the mouse
                // location. If no child is found, nothing is shown and the flag stays false, so
                // the next mouse move tries again.
                var control = this.GetChildAtPoint(e.Location);

                if (control != null)
                {
                    // ShowAlways lets the tooltip appear even when the containing window is not
                    // the active one.
                    this.toolTipReset.ShowAlways = true;
                    // The offset is relative to the panel's position plus the cursor, so the
                    // tooltip appears 10 pixels right of and below the pointer.
                    this.toolTipReset.Show(deactivatedText, control, panel.Location.X + e.Location.X + 10, panel.Location.Y + e.Location.Y + 10);

                    this.offlineResetToolTipShow = true;
                }
            }
        }

        /// <summary>
        /// This is the details counterpart of HideResetTooltip. It clears toolTipDetails only, so
        /// an open reset tooltip is unaffected.
        /// </summary>
        private void HideDetailsTooltip(Panel panel)
        {
            if (this.offlineDetailsToolTipShow)
            {
                this.toolTipDetails.RemoveAll();
                this.toolTipDetails.Hide(panel);

                this.offlineDetailsToolTipShow = false;
            }
        }

        /// <summary>
        /// This mirrors the reset tooltip, using its own ToolTip and flag so that both kinds can be
        /// shown or hidden independently.
        /// </summary>
        private void ShowDetailsTooltip(MouseEventArgs e, Panel panel, string toolTipText)
        {
            if (this.offlineDetailsToolTipShow == true)
            {
                return;
            }

            var deactivatedText = string.Empty;
            if (this.connectionState != ConnectionState.Online)
            {
                deactivatedText = Resources.OnlineConnectionNecessary;
            }
            else
            {
                deactivatedText = toolTipText;
            }

            if (!string.IsNullOrWhiteSpace(deactivatedText))
            {
                var control = this.GetChildAtPoint(e.Location);

                if (control != null)
                {
                    this.toolTipDetails.ShowAlways = true;
                    this.toolTipDetails.Show(deactivatedText, control, panel.Location.X + e.Location.X + 10, panel.Location.Y + e.Location.Y + 10);

                    this.offlineDetailsToolTipShow = true;
                }
            }
        }

        /// <summary>
        /// Only device identification and fieldbus are handled; other options do nothing.
        /// </summary>
        protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
        {
            // Any other option falls through the switch without an action.
            switch (option)
            {
                case DiagnosisOption.DeviceIdentification:
                    OnDeviceIdentificationClicked();
                    break;
                case DiagnosisOption.FieldBus:
                    OnFieldBusClicked();
                    break;
            }
        }

        /// <summary>
        /// The form is shown modally and disposed as soon as it closes.
        /// </summary>
        private void OnDeviceIdentificationClicked()
        {
            using (var deviceId = new DeviceIdentificationForm(device))
            {
                deviceId.ShowDialog(this);
            }
        }

        /// <summary>
        /// The fieldbus dialog is shown modally and disposed after it closes, like the
        /// identification form.
        /// </summary>
        private void OnFieldBusClicked()
        {
            using (var f = new FieldbusControl(this.device))
            {
                f.ShowDialog(this);
            }
        }

        /// <summary>
        /// Before Initialize has set the parameter manager, a click does nothing.
        /// </summary>
        private void btnProcessAlarmsReset_Click(object sender, EventArgs e)
        {
            if (this.ParameterManager == null)
            {
                return;
            }

            // Sub 6 of 0x5000 acts as the process alarm reset counter; the click writes its
            // current value plus one.
            var parameter0x5000Sub6 = ParameterManager.GetParameter(device, new IndexId(0x5000, 0x06));
            // Read is used synchronously. A null result or a result without a value skips the
            // write, so an offline click has no effect.
            var parameter0x5000Sub6Result = ParameterManager.Read(parameter0x5000Sub6);

            if (parameter0x5000Sub6Result != null && parameter0x5000Sub6Result.ParameterValue != null)
            {
                // The value is converted as a signed int here, while the diagnostic side uses
                // uint; both compare against the high limit in the same way.
                var newValue = Convert.ToInt32(parameter0x5000Sub6Result.ParameterValue.Value);
                newValue++;

                var highLimit = parameter0x5000Sub6Result.Parameter.Option as ILinearValue;

                // The same limit rule applies as for diagnostic alarms: with a counter of 7 and a
                // high limit of 7, newValue becomes 8 and the write is skipped.
                if (newValue <= Convert.ToInt32(highLimit.HighLimit.Value))
                {
                    // The cast to byte keeps only the low 8 bits, so the high-limit check above is
                    // what keeps the counter in byte range.
                    var parameter0x5000Sub6Value = ParameterManager.CreateParameterValue(parameter0x5000Sub6, (byte)newValue);

                    ParameterManager.Write(parameter0x5000Sub6Value);
                }
            }
        }

        /// <summary>
        /// This is called from Initialize, after going online, and on each verified notification
        /// for 0x5000 sub 1. It returns the button state that matches the slot currently reported
        /// by the device.
        /// </summary>
        private void UpdateProcessAlarmsDetailsButton()
        {
            // State is cleared first, so any early exit leaves the button disabled and the tooltip
            // reporting no detail diagnosis.
            this.processAlarmsSliceIoModuleType = null;
            this.btnProcessAlarmsDetails.Enabled = false;

            var parameter0x5000Sub1 = ParameterManager.GetParameter(device, new IndexId(0x5000, 0x01));
            // If the read gives no value, for example while offline, the button stays disabled and
            // its visibility keeps whatever the last successful update left.
            var parameter0x5000Sub1Result = ParameterManager.Read(parameter0x5000Sub1);


            if (parameter0x5000Sub1Result != null && parameter0x5000Sub1Result.ParameterValue != null)
            {
                // A value of 0 hides the details button and its tooltip panel. Any other value is
                // kept for the details click and is also used to find the slot named
                // "Slot_SliceModule[n]".
                parameterValue5000Sub1 = Convert.ToUInt32(parameter0x5000Sub1Result.ParameterValue.Value);

                if (this.parameterValue5000Sub1 == 0)
                {
                    this.btnProcessAlarmsDetails.Visible = false;
                    this.panelProcessAlarmsDetails.Visible = false;
                    return;
                }

                // A non-zero slot makes the details controls visible again after an earlier slot-0
                // update hid them.
                this.panelProcessAlarmsDetails.Visible = true;
                this.btnProcessAlarmsDetails.Visible = true;

                // If the module manager service is missing, the null-conditional call yields no
                // slot and the button stays disabled.
                var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
                // get slot from parameter value
                var slot = moduleManager?.GetSlot(this.device, $"Slot_SliceModule[{parameter0x5000Sub1Result.ParameterValue.Value}]");
                if (slot != null)
                {
                    // get device module from slot
                    var deviceModule = moduleManager.GetDeviceModule(slot);
                    if (deviceModule != null)
                    {
                        // get description from device module
                        var deviceModuleDescription = this.DescriptionManager.GetDescription(deviceModule);

                        // query moduleIdentification providers for sliceIoModuleType
                        var moduleIdentificationProvider = new EtherCATModuleIdentification() as IModuleIdentification;
                        // A null description or an unrecognised module gives a null type, which
                        // leaves the button disabled.
                        var sliceIoModuleType = moduleIdentificationProvider?.GetModuleType(deviceModuleDescription);

                        if (sliceIoModuleType != null)
                        {
                            // Detail diagnosis is only offered for these digital module types;
                            // every other type leaves the button disabled.
                            if ((sliceIoModuleType.Value == ModuleType.DigitalConfigurable1M_8 ||
                                 sliceIoModuleType.Value == ModuleType.DigitalInput1M_8)
                                || (sliceIoModuleType.Value == ModuleType.DigitalConfigurable2M_4 ||
                                    sliceIoModuleType.Value == ModuleType.DigitalInput2M_4 ||
                                    sliceIoModuleType.Value == ModuleType.DigitalOutput2M_4))
                            {
                                this.processAlarmsSliceIoModuleType = sliceIoModuleType;
                                this.btnProcessAlarmsDetails.Enabled = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is called from Initialize, after going online, and on verified notifications for
        /// 0x5002 sub 1. Apart from its parameter and fields, it follows the same path as the
        /// process alarm update.
        /// </summary>
        private void UpdateDiagnosticAlarmsDetailsButton()
        {
            // State is cleared first, so any exit path leaves the button disabled.
            this.diagnosticAlarmsSliceIoModuleType = null;
            this.btnDiagnosticAlarmsDetails.Enabled = false;

            var parameter0x5002Sub1 = ParameterManager.GetParameter(device, new IndexId(0x5002, 0x01));
            var parameter0x5002Sub1Result = ParameterManager.Read(parameter0x5002Sub1);


            // A missing result leaves parameterValue5002Sub1 at its previous value, which a later
            // details click would write.
            if (parameter0x5002Sub1Result != null && parameter0x5002Sub1Result.ParameterValue != null)
            {
                // The diagnostic alarm slot comes from 0x5002 sub 1; 0 hides the details controls,
                // as on the process alarm side.
                parameterValue5002Sub1 = Convert.ToUInt32(parameter0x5002Sub1Result.ParameterValue.Value);

                if (this.parameterValue5002Sub1 == 0)
                {
                    this.btnDiagnosticAlarmsDetails.Visible = false;
                    this.panelDiagnosticAlarmsDetails.Visible = false;
                    return;
                }

                this.panelDiagnosticAlarmsDetails.Visible = true;
                this.btnDiagnosticAlarmsDetails.Visible = true;

                var moduleManager = SystemManager.GetService<IDeviceModuleManager>();
                // get slot from parameter value
                var slot = moduleManager?.GetSlot(this.device, $"Slot_SliceModule[{parameter0x5002Sub1Result.ParameterValue.Value}]");
                if (slot != null)
                {
                    // get device module from slot
                    var deviceModule = moduleManager.GetDeviceModule(slot);
                    if (deviceModule != null)
                    {
                        // get description from device module
                        var deviceModuleDescription = this.DescriptionManager.GetDescription(deviceModule);

                        // query moduleIdentification providers for sliceIoModuleType
                        var moduleIdentificationProvider = new EtherCATModuleIdentification() as IModuleIdentification;
                        var sliceIoModuleType = moduleIdentificationProvider?.GetModuleType(deviceModuleDescription);

                        if (sliceIoModuleType != null)
                        {
                            // This is the same supported-type set as the process side. The lists
                            // must be kept in step, or the two details buttons will disagree for
                            // one module.
                            if ((sliceIoModuleType.Value == ModuleType.DigitalConfigurable1M_8 ||
                                  sliceIoModuleType.Value == ModuleType.DigitalInput1M_8)
                                || (sliceIoModuleType.Value == ModuleType.DigitalConfigurable2M_4 ||
                                  sliceIoModuleType.Value == ModuleType.DigitalInput2M_4 ||
                                  sliceIoModuleType.Value == ModuleType.DigitalOutput2M_4))
                            {
                                this.diagnosticAlarmsSliceIoModuleType = sliceIoModuleType;
                                this.btnDiagnosticAlarmsDetails.Enabled = true;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Unlike the process reset, this handler does not check ParameterManager, so it assumes
        /// Initialize has run.
        /// </summary>
        private void btnDiagnosticAlarmsReset_Click(object sender, EventArgs e)
        {
            var parameter0x5002Sub6 = ParameterManager.GetParameter(device, new IndexId(0x5002, 0x06));
            var parameter0x5002Sub6Result = ParameterManager.Read(parameter0x5002Sub6);

            if (parameter0x5002Sub6Result != null && parameter0x5002Sub6Result.ParameterValue != null)
            {
                // The device value is read fresh on each click and incremented by one, so each
                // click acts as one reset request. With 4 read and a high limit of 255, 5 is
                // written.
                var newValue = Convert.ToUInt32(parameter0x5002Sub6Result.ParameterValue.Value);
                newValue++;

                var highLimit = parameter0x5002Sub6Result.Parameter.Option as ILinearValue;

                // A missing linear-value option is not handled here, so a parameter without a high
                // limit throws instead of skipping the write. The counter is only raised while the
                // incremented value stays within the high limit; at the limit the click writes
                // nothing.
                if (newValue <= Convert.ToUInt32(highLimit.HighLimit.Value))
                {
                    // The value is narrowed to a byte for the write; the high-limit check above is
                    // the only guard keeping it in range.
                    var parameter0x5002Sub6Value = ParameterManager.CreateParameterValue(parameter0x5002Sub6, (byte)newValue);

                    ParameterManager.Write(parameter0x5002Sub6Value);
                }
            }
        }

        private void btnProcessAlarmsDetails_Click(object sender, EventArgs e)
        {
            // 0x5005 sub 1 selects which slot the device reports in the other 0x5005 subindices
            // that the detail dialog monitors.
            var parameter0x5005Sub1 = ParameterManager.GetParameter(device, new IndexId(0x5005, 0x01));
            // The slot number saved when the details button was last updated selects which module
            // the detail dialog shows. It is written before the dialog opens so the dialog reads
            // data for that slot.
            var parameter0x5005Sub1Value = ParameterManager.CreateParameterValue(parameter0x5005Sub1, (byte)this.parameterValue5000Sub1);
            // The write goes out before the dialog is created, so the dialog's first reads already
            // refer to the selected slot.
            ParameterManager.Write(parameter0x5005Sub1Value);

            // The dialog's second title argument is the module type's ToString; a null type gives
            // an empty string, but the button is only enabled when a type was found.
            using (var detailModuleDiagnosis = new DetailModuleDiagnosis(device, this.processAlarmsSliceIoModuleType))
            {
                detailModuleDiagnosis.ShowDialog(this);
            }
        }

        private void btnDiagnosticAlarmsDetails_Click(object sender, EventArgs e)
        {
            // The slot number is cast to byte for 0x5005 sub 1, so numbers above 255 keep only
            // their low 8 bits.
            var parameter0x5005Sub1 = ParameterManager.GetParameter(device, new IndexId(0x5005, 0x01));
            // Same as the process alarm path, but this uses the slot number stored from 0x5002 sub
            // 1.
            var parameter0x5005Sub1Value = ParameterManager.CreateParameterValue(parameter0x5005Sub1, (byte)this.parameterValue5002Sub1);
            ParameterManager.Write(parameter0x5005Sub1Value);

            using (var detailModuleDiagnosis = new DetailModuleDiagnosis(device, this.diagnosticAlarmsSliceIoModuleType))
            {
                detailModuleDiagnosis.ShowDialog(this);
            }
        }

        /// <summary>
        /// Only values that are error-free and verified change the LED; any non-zero value turns it
        /// on.
        /// </summary>
        private void parameterValueComponent0x3000Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Notifications without a result, value or event arguments are ignored, and the LED
            // keeps its previous state.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // The value is converted to Int32 before the test; for example, 0 switches the LED off
            // and 2 switches it on.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 0)
            {
                this.ledParameter0x3000_1.LedState = false;
            }
            else
            {
                this.ledParameter0x3000_1.LedState = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns the monitor, the value components and both tooltips, so
                // disposing it releases all of them with the control.
                this.components?.Dispose();

                // The handler is removed from the service rather than the stored property, and it
                // must be removed so that the connection manager does not keep this control alive.
                SystemManager.GetService<IConnectionManager>().ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
            }

            // The base class is disposed last, after this control's own components and its event
            // subscription.
            base.Dispose(disposing);
        }

        /// <summary>
        /// A verified change of the diagnostic alarm slot re-runs the details button evaluation.
        /// </summary>
        private void parameterValueComponent0x5002Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Errors and unverified values are ignored, so only values confirmed from the device
            // trigger a new read of the slot.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // The update does a fresh read of 0x5002 sub 1 rather than using the value carried by
            // this notification.
            UpdateDiagnosticAlarmsDetailsButton();
        }

        /// <summary>
        /// A verified change of the process alarm slot re-runs the details button evaluation.
        /// </summary>
        private void parameterValueComponent0x5000Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // As on the diagnostic side, the button update reads 0x5000 sub 1 again instead of
            // using the notified value.
            UpdateProcessAlarmsDetailsButton();
        }

        #region Windows Form Designer

        /// <summary>
        /// This container owns the non-visual components, which Dispose releases through it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// A single monitor feeds every ParameterControl, the LED and the three value components,
        /// through their ParameterMonitor properties.
        /// </summary>
        private ParameterMonitorComponent parameterMonitor;
        private Label label1;
        private ParameterControl parameter0xF100_1;
        private ParameterControl parameter0x5000_1;
        private ParameterControl parameter0x5002_1;
        private ParameterControl parameter0xF100_2;
        private Label label2;
        private Button btnProcessAlarmsReset;
        private Button btnProcessAlarmsDetails;
        private Button btnDiagnosticAlarmsDetails;
        private Button btnDiagnosticAlarmsReset;
        private PictureBox pictureBox1;
        /// <summary>
        /// The LED is bound to 3000 sub 1 with a null OnValue, and the 3000 sub 1 value handler
        /// sets its state directly.
        /// </summary>
        private LedParameterControl ledParameter0x3000_1;
        /// <summary>
        /// These components have no UI; they only raise ParameterResultNotified for their bound
        /// parameter ids.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x3000Sub1;
        private Panel panelProcessAlarmsReset;
        private Panel panelDiagnosticAlarmsReset;
        private ToolTip toolTipReset;
        private ParameterValueComponent parameterValueComponent0x5000Sub1;
        private ParameterValueComponent parameterValueComponent0x5002Sub1;
        private Panel panelProcessAlarmsDetails;
        private Panel panelDiagnosticAlarmsDetails;
        private ToolTip toolTipDetails;

        /// <summary>
        /// Each SetChildIndex call moves one control to the front, so the last call gives the
        /// top-most. The result places the process reset button in front of its panel, while the
        /// diagnostic reset button sits inside its own panel. Parameter ids are given as strings
        /// such as "I0x5000:1" and are resolved through the shared monitor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsControl));
            this.parameterMonitor = new ParameterMonitorComponent(this.components);
            this.label1 = new Label();
            this.parameter0xF100_1 = new ParameterControl();
            this.parameter0x5000_1 = new ParameterControl();
            this.parameter0x5002_1 = new ParameterControl();
            this.parameter0xF100_2 = new ParameterControl();
            this.label2 = new Label();
            this.btnProcessAlarmsReset = new Button();
            this.btnProcessAlarmsDetails = new Button();
            this.btnDiagnosticAlarmsDetails = new Button();
            this.btnDiagnosticAlarmsReset = new Button();
            this.pictureBox1 = new PictureBox();
            this.ledParameter0x3000_1 = new LedParameterControl();
            this.parameterValueComponent0x3000Sub1 = new ParameterValueComponent(this.components);
            this.panelProcessAlarmsReset = new Panel();
            this.panelDiagnosticAlarmsReset = new Panel();
            this.toolTipReset = new ToolTip(this.components);
            this.parameterValueComponent0x5000Sub1 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x5002Sub1 = new ParameterValueComponent(this.components);
            this.panelProcessAlarmsDetails = new Panel();
            this.panelDiagnosticAlarmsDetails = new Panel();
            this.toolTipDetails = new ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelDiagnosticAlarmsReset.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameter0xF100_1
            // 
            this.parameter0xF100_1.AllowEdit = false;
            resources.ApplyResources(this.parameter0xF100_1, "parameter0xF100_1");
            this.parameter0xF100_1.Name = "parameter0xF100_1";
            this.parameter0xF100_1.ParameterId = "I0xF100:1";
            this.parameter0xF100_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x5000_1
            // 
            this.parameter0x5000_1.AllowEdit = false;
            resources.ApplyResources(this.parameter0x5000_1, "parameter0x5000_1");
            this.parameter0x5000_1.Name = "parameter0x5000_1";
            this.parameter0x5000_1.ParameterId = "I0x5000:1";
            this.parameter0x5000_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0x5002_1
            // 
            this.parameter0x5002_1.AllowEdit = false;
            resources.ApplyResources(this.parameter0x5002_1, "parameter0x5002_1");
            this.parameter0x5002_1.Name = "parameter0x5002_1";
            this.parameter0x5002_1.ParameterId = "I0x5002:1";
            this.parameter0x5002_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter0xF100_2
            // 
            this.parameter0xF100_2.AllowEdit = false;
            resources.ApplyResources(this.parameter0xF100_2, "parameter0xF100_2");
            this.parameter0xF100_2.Name = "parameter0xF100_2";
            this.parameter0xF100_2.ParameterId = "I0xF100:2";
            this.parameter0xF100_2.ParameterMonitor = this.parameterMonitor;
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnProcessAlarmsReset
            // 
            resources.ApplyResources(this.btnProcessAlarmsReset, "btnProcessAlarmsReset");
            this.btnProcessAlarmsReset.Name = "btnProcessAlarmsReset";
            this.btnProcessAlarmsReset.UseVisualStyleBackColor = true;
            this.btnProcessAlarmsReset.Click += new EventHandler(this.btnProcessAlarmsReset_Click);
            // 
            // btnProcessAlarmsDetails
            // 
            resources.ApplyResources(this.btnProcessAlarmsDetails, "btnProcessAlarmsDetails");
            this.btnProcessAlarmsDetails.Name = "btnProcessAlarmsDetails";
            this.btnProcessAlarmsDetails.UseVisualStyleBackColor = true;
            this.btnProcessAlarmsDetails.Click += new EventHandler(this.btnProcessAlarmsDetails_Click);
            // 
            // btnDiagnosticAlarmsDetails
            // 
            resources.ApplyResources(this.btnDiagnosticAlarmsDetails, "btnDiagnosticAlarmsDetails");
            this.btnDiagnosticAlarmsDetails.Name = "btnDiagnosticAlarmsDetails";
            this.btnDiagnosticAlarmsDetails.UseVisualStyleBackColor = true;
            this.btnDiagnosticAlarmsDetails.Click += new EventHandler(this.btnDiagnosticAlarmsDetails_Click);
            // 
            // btnDiagnosticAlarmsReset
            // 
            resources.ApplyResources(this.btnDiagnosticAlarmsReset, "btnDiagnosticAlarmsReset");
            this.btnDiagnosticAlarmsReset.Name = "btnDiagnosticAlarmsReset";
            this.btnDiagnosticAlarmsReset.UseVisualStyleBackColor = true;
            this.btnDiagnosticAlarmsReset.Click += new EventHandler(this.btnDiagnosticAlarmsReset_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.EPM_S700_250x325;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ledParameter0x3000_1
            // 
            resources.ApplyResources(this.ledParameter0x3000_1, "ledParameter0x3000_1");
            this.ledParameter0x3000_1.Name = "ledParameter0x3000_1";
            this.ledParameter0x3000_1.OnValue = null;
            this.ledParameter0x3000_1.ParameterId = "I3000:1";
            this.ledParameter0x3000_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameterValueComponent0x3000Sub1
            // 
            this.parameterValueComponent0x3000Sub1.ParameterId = "I3000:1";
            this.parameterValueComponent0x3000Sub1.ParameterMonitor = this.parameterMonitor;
            this.parameterValueComponent0x3000Sub1.ParameterResultNotified += this.parameterValueComponent0x3000Sub1_ParameterResultNotified;
            // 
            // panelProcessAlarmsReset
            // 
            resources.ApplyResources(this.panelProcessAlarmsReset, "panelProcessAlarmsReset");
            this.panelProcessAlarmsReset.Name = "panelProcessAlarmsReset";
            this.panelProcessAlarmsReset.MouseLeave += this.PanelProcessAlarmsReset_MouseLeave;
            this.panelProcessAlarmsReset.MouseMove += this.PanelProcessAlarmsReset_MouseMove;
            // 
            // panelDiagnosticAlarmsReset
            // 
            this.panelDiagnosticAlarmsReset.Controls.Add(this.btnDiagnosticAlarmsReset);
            resources.ApplyResources(this.panelDiagnosticAlarmsReset, "panelDiagnosticAlarmsReset");
            this.panelDiagnosticAlarmsReset.Name = "panelDiagnosticAlarmsReset";
            this.panelDiagnosticAlarmsReset.MouseLeave += this.PanelDiagnosticAlarmsReset_MouseLeave;
            this.panelDiagnosticAlarmsReset.MouseMove += this.PanelDiagnosticAlarmsReset_MouseMove;
            // 
            // parameterValueComponent0x5000Sub1
            // 
            this.parameterValueComponent0x5000Sub1.ParameterId = "I0x5000:1";
            this.parameterValueComponent0x5000Sub1.ParameterMonitor = this.parameterMonitor;
            this.parameterValueComponent0x5000Sub1.ParameterResultNotified += this.parameterValueComponent0x5000Sub1_ParameterResultNotified;
            // 
            // parameterValueComponent0x5002Sub1
            // 
            this.parameterValueComponent0x5002Sub1.ParameterId = "I0x5002:1";
            this.parameterValueComponent0x5002Sub1.ParameterMonitor = this.parameterMonitor;
            this.parameterValueComponent0x5002Sub1.ParameterResultNotified += this.parameterValueComponent0x5002Sub1_ParameterResultNotified;
            // 
            // panelProcessAlarmsDetails
            // 
            resources.ApplyResources(this.panelProcessAlarmsDetails, "panelProcessAlarmsDetails");
            this.panelProcessAlarmsDetails.Name = "panelProcessAlarmsDetails";
            this.panelProcessAlarmsDetails.MouseLeave += this.panelProcessAlarmsDetails_MouseLeave;
            this.panelProcessAlarmsDetails.MouseMove += this.panelProcessAlarmsDetails_MouseMove;
            // 
            // panelDiagnosticAlarmsDetails
            // 
            resources.ApplyResources(this.panelDiagnosticAlarmsDetails, "panelDiagnosticAlarmsDetails");
            this.panelDiagnosticAlarmsDetails.Name = "panelDiagnosticAlarmsDetails";
            this.panelDiagnosticAlarmsDetails.MouseLeave += this.panelDiagnosticAlarmsDetails_MouseLeave;
            this.panelDiagnosticAlarmsDetails.MouseMove += this.panelDiagnosticAlarmsDetails_MouseMove;
            // 
            // DiagnosticsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelDiagnosticAlarmsReset);
            this.Controls.Add(this.btnProcessAlarmsReset);
            this.Controls.Add(this.panelProcessAlarmsReset);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnDiagnosticAlarmsDetails);
            this.Controls.Add(this.btnProcessAlarmsDetails);
            this.Controls.Add(this.parameter0x5002_1);
            this.Controls.Add(this.parameter0xF100_2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.parameter0x5000_1);
            this.Controls.Add(this.parameter0xF100_1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ledParameter0x3000_1);
            this.Controls.Add(this.panelProcessAlarmsDetails);
            this.Controls.Add(this.panelDiagnosticAlarmsDetails);
            this.DeviceIdentificationVisible = true;
            this.IOTerminalVisible = false;
            this.LogbookEnabled = false;
            this.LogbookVisible = false;
            this.Name = "DiagnosticsControl";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(this.DiagnosticsControl_Load);
            this.Controls.SetChildIndex(this.panelDiagnosticAlarmsDetails, 0);
            this.Controls.SetChildIndex(this.panelProcessAlarmsDetails, 0);
            this.Controls.SetChildIndex(this.ledParameter0x3000_1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.parameter0xF100_1, 0);
            this.Controls.SetChildIndex(this.parameter0x5000_1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.parameter0xF100_2, 0);
            this.Controls.SetChildIndex(this.parameter0x5002_1, 0);
            this.Controls.SetChildIndex(this.btnProcessAlarmsDetails, 0);
            this.Controls.SetChildIndex(this.btnDiagnosticAlarmsDetails, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.panelProcessAlarmsReset, 0);
            this.Controls.SetChildIndex(this.btnProcessAlarmsReset, 0);
            this.Controls.SetChildIndex(this.panelDiagnosticAlarmsReset, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelDiagnosticAlarmsReset.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
