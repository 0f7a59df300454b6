/*
 * Builds a settings page for one motion axis out of six expandable panels of parameter controls.
 * Each panel is bound to its own parameter monitor, which polls the device only while that panel
 * is expanded and communication has been started. Initialize binds the mode and status value
 * components to the axis index and initializes the six monitors on the handler's device. It then
 * reads subindices 3 and 27 once, to decide whether the following-error panel is hidden and
 * whether the panels are enabled. StartCommunication, StopCommunication and the ExpandedChanged
 * handlers start and stop the monitors. The shared DeviceMode field is rewritten both by
 * Initialize and by the mode notification, and mode 0 disables all six panels.
 */
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.SignalflowToolbox;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.MotionControls {
    /// <summary>
    /// Expects Initialize to run before StartCommunication, because the monitors started there are
    /// only initialized on the device inside Initialize.
    /// </summary>
    public class Axis_BasicSettings:MotionBaseControl {
        /// <summary>
        /// Last known axis mode from subindex 27. Zero disables the input panels, and any other
        /// value, including the fallback 1 used when a read fails, enables them.
        /// </summary>
        private ushort DeviceMode;
        /// <summary>
        /// Container passed to the monitor and value components when they are constructed. Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSwLimitEnabled;
        /// <summary>
        /// One monitor per panel: the controls inside a panel all name that panel's monitor. Its
        /// Start and Stop calls are gated on the panel's IsExpanded state.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentSWLimits;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentMaxValues;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxVelocityAppl;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelMaxValues;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxAccelerationAppl;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxJerkAppl;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcActFollowingError;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentFollowingError;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMaxFollowingError;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcTimeInTarget;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentPositioning;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcModuloWindow;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcWindowInTarget;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelPositioning;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcFollowingErrorLimit2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcFollowingErrorLinit1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcErrorstopJerk;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentErrorstop;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcReactOnMotionFBError;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcErrorStopDeceleration;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelSWLimits;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControlC1172SWLimitPos;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControlC1173SWLimitNeg;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelErrorstop;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFollowingError;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcEnableSWLimits;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcFollowingErrorReaction;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcEnableFollowingError;
        /// <summary>
        /// Despite its prefix this is an ExpandablePanel, the one holding the default velocity,
        /// acceleration and jerk controls. It is handled exactly like the other five panels.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel pcDefaultValues;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcDefaultVelocity;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentDefaultValues;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcDefaultAcceleration;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcDefaultJerk;
        /// <summary>
        /// Reads subindex 5 through the SW-limits monitor, so its notifications, and with them the
        /// LED, only arrive while that panel is being polled.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisStatus;
        private Panel panel1;
        private Label label5;
        private Label label1;
        private Label label4;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Reads subindex 27 through the base class monitor rather than a panel monitor, so mode
        /// changes keep arriving whichever panels are expanded.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisMode;

        /// <summary>
        /// Builds the designer layout only. Parameter ids that depend on the axis are filled in
        /// later by Initialize.
        /// </summary>
        public Axis_BasicSettings () {
            this.InitializeComponent();
        }

        /// <summary>
        /// Uses only indexList[0] as the axis index. The hex string built from it forms the runtime
        /// ids, e.g. index 42 gives "I0x2a", since Convert.ToString with base 16 yields lowercase
        /// digits.
        /// </summary>
        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription) {
            try {
                // The mode id is assigned before base.Initialize runs, while the status id, whose
                // component uses a monitor initialized further down, is assigned after it.
                this.parameterValueComponentAxisMode.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":27";

                base.Initialize(motionControlHandler, indexList, motionMenuDescription);

                this.parameterValueComponentAxisStatus.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":5";

                // Each panel monitor is bound to the handler's device here. Without this, the
                // Start calls in StartCommunication and the expand handlers would have no device
                // to poll.
                this.parameterMonitorComponentErrorstop.Initialize(motionControlHandler.Device);
                this.parameterMonitorComponentSWLimits.Initialize(motionControlHandler.Device);
                this.parameterMonitorComponentFollowingError.Initialize(motionControlHandler.Device);
                this.parameterMonitorComponentDefaultValues.Initialize(motionControlHandler.Device);
                this.parameterMonitorComponentMaxValues.Initialize(motionControlHandler.Device);
                this.parameterMonitorComponentPositioning.Initialize(motionControlHandler.Device);

                IIndexParameterManager indexParameterManager = Lanrovel.Engineering.SystemManager.GetService<IIndexParameterManager>();

                IIndexParameter indexparameter = indexParameterManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 3);

                IParameterResult parameterResult = indexParameterManager.Read(indexparameter);

                // The panel is hidden only on a successful read whose value converts to 0. A
                // failed read, a null value or any other number leaves it visible.
                if (!parameterResult.HasError && parameterResult.ParameterValue != null && parameterResult.ParameterValue.Value != null
                    && Convert.ToUInt16(parameterResult.ParameterValue.Value) == 0) {

                    // Collapsing the panel as well as hiding it keeps its IsExpanded false.
                    // StartCommunication and StopCommunication therefore never start this panel's
                    // monitor while it is hidden.
                    this.expandablePanelFollowingError.IsExpanded = false;
                    this.expandablePanelFollowingError.Visible = false;
                }

                // Default used when subindex 27 has no parameter object or its read fails, so the
                // panels stay enabled in those cases.
                DeviceMode = 1;

                IIndexParameter indexParameter2 = indexParameterManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 27);

                if (indexParameter2 != null) {
                    parameterResult = indexParameterManager.Read(indexParameter2);

                    if (!parameterResult.HasError && parameterResult.ParameterValue != null && parameterResult.ParameterValue.Value != null) {
                        DeviceMode = Convert.ToUInt16(parameterResult.ParameterValue.Value);
                    }
                }

                // Example: a mode read of 0 calls DeactivateInputs(true) and all six panels become
                // disabled. A read of 2, or no read at all, enables them.
                this.DeactivateInputs(DeviceMode == 0);
            } catch { }
        }

        /// <summary>
        /// Starts only the monitors of panels that are expanded right now. Collapsed panels begin
        /// polling later through their ExpandedChanged handlers.
        /// </summary>
        public override void StartCommunication() {

            base.StartCommunication();

            if (this.expandablePanelErrorstop.IsExpanded) {
                this.parameterMonitorComponentErrorstop.Start();
            }

            if (this.expandablePanelSWLimits.IsExpanded) {
                this.parameterMonitorComponentSWLimits.Start();
            }

            if (this.expandablePanelFollowingError.IsExpanded) {
                this.parameterMonitorComponentFollowingError.Start();
            }

            if (this.pcDefaultValues.IsExpanded) {
                this.parameterMonitorComponentDefaultValues.Start();
            }

            if (this.expandablePanelMaxValues.IsExpanded) {
                this.parameterMonitorComponentMaxValues.Start();
            }

            if (this.expandablePanelPositioning.IsExpanded) {
                this.parameterMonitorComponentPositioning.Start();
            }
        }

        /// <summary>
        /// Mirrors StartCommunication. A panel collapsed since then already had its monitor stopped
        /// by its own handler, so only expanded panels need stopping here.
        /// </summary>
        public override void StopCommunication() {

            base.StopCommunication();

            if (this.expandablePanelErrorstop.IsExpanded) {
                this.parameterMonitorComponentErrorstop.Stop();
            }

            if (this.expandablePanelSWLimits.IsExpanded) {
                this.parameterMonitorComponentSWLimits.Stop();
            }

            if (this.expandablePanelFollowingError.IsExpanded) {
                this.parameterMonitorComponentFollowingError.Stop();
            }

            if (this.pcDefaultValues.IsExpanded) {
                this.parameterMonitorComponentDefaultValues.Stop();
            }

            if (this.expandablePanelMaxValues.IsExpanded) {
                this.parameterMonitorComponentMaxValues.Stop();
            }

            if (this.expandablePanelPositioning.IsExpanded) {
                this.parameterMonitorComponentPositioning.Stop();
            }
        }

        /// <summary>
        /// Expanding starts polling and collapsing stops it. The same pattern repeats for each
        /// panel, and none of these handlers checks whether StartCommunication has run.
        /// </summary>
        private void expandablePanelErrorstop_ExpandedChanged(object sender, EventArgs e) {

            if (this.expandablePanelErrorstop.IsExpanded) {
                this.parameterMonitorComponentErrorstop.Start();
            } else {
                this.parameterMonitorComponentErrorstop.Stop();
            }
        }

        private void expandablePanelSWLimits_ExpandedChanged(object sender, EventArgs e) {

            if (this.expandablePanelSWLimits.IsExpanded) {
                this.parameterMonitorComponentSWLimits.Start();
            } else {
                this.parameterMonitorComponentSWLimits.Stop();
            }
        }

        private void expandablePanelFollowingError_ExpandedChanged(object sender, EventArgs e) {

            if (this.expandablePanelFollowingError.IsExpanded) {
                this.parameterMonitorComponentFollowingError.Start();
            } else {
                this.parameterMonitorComponentFollowingError.Stop();
            }
        }

        private void pcDefaultValues_ExpandedChanged(object sender, EventArgs e) {

            if (this.pcDefaultValues.IsExpanded) {
                this.parameterMonitorComponentDefaultValues.Start();
            } else {
                this.parameterMonitorComponentDefaultValues.Stop();
            }
        }

        private void expandablePanelMaxValues_ExpandedChanged(object sender, EventArgs e) {

            if (this.expandablePanelMaxValues.IsExpanded) {
                this.parameterMonitorComponentMaxValues.Start();
            } else {
                this.parameterMonitorComponentMaxValues.Stop();
            }
        }

        private void expandablePanelPositioning_ExpandedChanged(object sender, EventArgs e) {

            if (this.expandablePanelPositioning.IsExpanded) {
                this.parameterMonitorComponentPositioning.Start();
            } else {
                this.parameterMonitorComponentPositioning.Stop();
            }
        }

        /// <summary>
        /// Toggles only the panels' Enabled state. Visibility, expansion and polling are untouched,
        /// so a disabled but expanded panel keeps being monitored.
        /// </summary>
        private void DeactivateInputs(bool deactivate) {

            this.expandablePanelMaxValues.Enabled = !deactivate;
            this.expandablePanelPositioning.Enabled = !deactivate;
            this.expandablePanelSWLimits.Enabled = !deactivate;
            this.expandablePanelErrorstop.Enabled = !deactivate;
            this.expandablePanelFollowingError.Enabled = !deactivate;
            this.pcDefaultValues.Enabled = !deactivate;
        }

        private void parameterValueComponentAxisStatus_ParameterResultNotified(object sender, ParameterResultEventArgs e) {

            // Only values that come from the device count. A cached or otherwise sourced value, an
            // error or a null value turns the LED off.
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null 
                && e.ParameterResult.DataSource == ParameterValueDataSource.Device) {

                UInt32 axisStatus = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

                // Tests bit 6 (mask 0x0040). For example, status 0x0041 masks to 0x0040 and lights
                // the LED, while 0x0001 masks to 0 and turns it off.
                this.ledControlSwLimitEnabled.LedState = ((axisStatus & 0x0040u) == 0x0040u);

            } else {

                this.ledControlSwLimitEnabled.LedState = false;
            }
        }

        /// <summary>
        /// Runs on every mode notification and re-applies the enable state each time, so a device
        /// that changes mode at runtime re-enables or disables the panels live.
        /// </summary>
        private void parameterValueComponentAxisMode_ParameterResultNotified(object sender, ParameterResultEventArgs e) {

            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null) {

                this.DeviceMode = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);

            } else {

                // The fallback matches the one in Initialize, so a failed read never leaves the
                // panels disabled.
                this.DeviceMode = 1; // default
            }

            this.DeactivateInputs(DeviceMode == 0);
        }

        #region SONAR

        #region DISPOSE_METHOD
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Disposing the container releases the monitor and value components that were
            // constructed with it, before the base control disposes itself.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region COMPONENT_DESIGNER_CODE
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Axis_BasicSettings));
            ledControlSwLimitEnabled = new Lanrovel.Gui.ParameterToolbox.LedControl();
            parameterMonitorComponentSWLimits = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(components);
            parameterMonitorComponentMaxValues = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(components);
            pcMaxVelocityAppl = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            expandablePanelMaxValues = new Lanrovel.GuiToolbox.ExpandablePanel();
            label4 = new Label();
            pcMaxAccelerationAppl = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcMaxJerkAppl = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcActFollowingError = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterMonitorComponentFollowingError = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(components);
            pcMaxFollowingError = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcTimeInTarget = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterMonitorComponentPositioning = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(components);
            pcModuloWindow = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcWindowInTarget = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            expandablePanelPositioning = new Lanrovel.GuiToolbox.ExpandablePanel();
            pcFollowingErrorLimit2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcFollowingErrorLinit1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcErrorstopJerk = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterMonitorComponentErrorstop = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(components);
            pcReactOnMotionFBError = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcErrorStopDeceleration = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            expandablePanelSWLimits = new Lanrovel.GuiToolbox.ExpandablePanel();
            pcEnableSWLimits = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterControlC1173SWLimitNeg = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            label2 = new Label();
            parameterControlC1172SWLimitPos = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            expandablePanelErrorstop = new Lanrovel.GuiToolbox.ExpandablePanel();
            label1 = new Label();
            expandablePanelFollowingError = new Lanrovel.GuiToolbox.ExpandablePanel();
            pcEnableFollowingError = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcFollowingErrorReaction = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcDefaultValues = new Lanrovel.GuiToolbox.ExpandablePanel();
            pcDefaultVelocity = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterMonitorComponentDefaultValues = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(components);
            label3 = new Label();
            pcDefaultJerk = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            pcDefaultAcceleration = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            parameterValueComponentAxisStatus = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(components);
            panel1 = new Panel();
            label5 = new Label();
            parameterValueComponentAxisMode = new ParameterValueComponent(components);
            this.expandablePanelMaxValues.SuspendLayout();
            this.expandablePanelPositioning.SuspendLayout();
            this.expandablePanelSWLimits.SuspendLayout();
            this.expandablePanelErrorstop.SuspendLayout();
            this.expandablePanelFollowingError.SuspendLayout();
            this.pcDefaultValues.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ledControlSwLimitEnabled
            // 
            this.ledControlSwLimitEnabled.BitExpression = "(value & 0x0040) == 0x0040";
            this.ledControlSwLimitEnabled.BitIndex = 4;
            resources.ApplyResources(this.ledControlSwLimitEnabled, "ledControlSwLimitEnabled");
            this.ledControlSwLimitEnabled.Name = "ledControlSwLimitEnabled";
            this.ledControlSwLimitEnabled.ParameterId = "Sub5Offset0";
            // 
            // pcMaxVelocityAppl
            // 
            resources.ApplyResources(this.pcMaxVelocityAppl, "pcMaxVelocityAppl");
            this.pcMaxVelocityAppl.Name = "pcMaxVelocityAppl";
            this.pcMaxVelocityAppl.ParameterId = "Sub45Offset0";
            this.pcMaxVelocityAppl.ParameterMonitor = this.parameterMonitorComponentMaxValues;
            // 
            // expandablePanelMaxValues
            //
            this.expandablePanelMaxValues.Controls.Add(this.pcMaxVelocityAppl);
            this.expandablePanelMaxValues.Controls.Add(this.label4);
            this.expandablePanelMaxValues.Controls.Add(this.pcMaxAccelerationAppl);
            this.expandablePanelMaxValues.Controls.Add(this.pcMaxJerkAppl);
            resources.ApplyResources(this.expandablePanelMaxValues, "expandablePanelMaxValues");
            this.expandablePanelMaxValues.ExpandedHeight = 145;
            this.expandablePanelMaxValues.Name = "expandablePanelMaxValues";
            this.expandablePanelMaxValues.ExpandedChanged += new System.EventHandler(this.expandablePanelMaxValues_ExpandedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pcMaxAccelerationAppl
            // 
            resources.ApplyResources(this.pcMaxAccelerationAppl, "pcMaxAccelerationAppl");
            this.pcMaxAccelerationAppl.Name = "pcMaxAccelerationAppl";
            this.pcMaxAccelerationAppl.ParameterId = "Sub46Offset0";
            this.pcMaxAccelerationAppl.ParameterMonitor = this.parameterMonitorComponentMaxValues;
            // 
            // pcMaxJerkAppl
            // 
            resources.ApplyResources(this.pcMaxJerkAppl, "pcMaxJerkAppl");
            this.pcMaxJerkAppl.Name = "pcMaxJerkAppl";
            this.pcMaxJerkAppl.ParameterId = "Sub47Offset0";
            this.pcMaxJerkAppl.ParameterMonitor = this.parameterMonitorComponentMaxValues;
            // 
            // pcActFollowingError
            // 
            resources.ApplyResources(this.pcActFollowingError, "pcActFollowingError");
            this.pcActFollowingError.Name = "pcActFollowingError";
            this.pcActFollowingError.ParameterId = "Sub57Offset0";
            this.pcActFollowingError.ParameterMonitor = this.parameterMonitorComponentFollowingError;
            // 
            // pcMaxFollowingError
            // 
            resources.ApplyResources(this.pcMaxFollowingError, "pcMaxFollowingError");
            this.pcMaxFollowingError.Name = "pcMaxFollowingError";
            this.pcMaxFollowingError.ParameterId = "Sub58Offset0";
            this.pcMaxFollowingError.ParameterMonitor = this.parameterMonitorComponentFollowingError;
            // 
            // pcTimeInTarget
            // 
            resources.ApplyResources(this.pcTimeInTarget, "pcTimeInTarget");
            this.pcTimeInTarget.Name = "pcTimeInTarget";
            this.pcTimeInTarget.ParameterId = "Sub131Offset0";
            this.pcTimeInTarget.ParameterMonitor = this.parameterMonitorComponentPositioning;
            // 
            // pcModuloWindow
            //
            resources.ApplyResources(this.pcModuloWindow, "pcModuloWindow");
            this.pcModuloWindow.Name = "pcModuloWindow";
            this.pcModuloWindow.ParameterId = "Sub135Offset0";
            this.pcModuloWindow.ParameterMonitor = this.parameterMonitorComponentPositioning;
            // 
            // pcWindowInTarget
            // 
            resources.ApplyResources(this.pcWindowInTarget, "pcWindowInTarget");
            this.pcWindowInTarget.Name = "pcWindowInTarget";
            this.pcWindowInTarget.ParameterId = "Sub130Offset0";
            this.pcWindowInTarget.ParameterMonitor = this.parameterMonitorComponentPositioning;
            // 
            // expandablePanelPositioning
            // 
            this.expandablePanelPositioning.Controls.Add(this.pcWindowInTarget);
            this.expandablePanelPositioning.Controls.Add(this.pcTimeInTarget);
            this.expandablePanelPositioning.Controls.Add(this.pcModuloWindow);
            resources.ApplyResources(this.expandablePanelPositioning, "expandablePanelPositioning");
            this.expandablePanelPositioning.ExpandedHeight = 118;
            this.expandablePanelPositioning.Name = "expandablePanelPositioning";
            this.expandablePanelPositioning.ExpandedChanged += new System.EventHandler(this.expandablePanelPositioning_ExpandedChanged);
            // 
            // pcFollowingErrorLimit2
            // 
            resources.ApplyResources(this.pcFollowingErrorLimit2, "pcFollowingErrorLimit2");
            this.pcFollowingErrorLimit2.Name = "pcFollowingErrorLimit2";
            this.pcFollowingErrorLimit2.ParameterId = "Sub56Offset0";
            this.pcFollowingErrorLimit2.ParameterMonitor = this.parameterMonitorComponentFollowingError;
            // 
            // pcFollowingErrorLinit1
            // 
            resources.ApplyResources(this.pcFollowingErrorLinit1, "pcFollowingErrorLinit1");
            this.pcFollowingErrorLinit1.Name = "pcFollowingErrorLinit1";
            this.pcFollowingErrorLinit1.ParameterId = "Sub55Offset0";
            this.pcFollowingErrorLinit1.ParameterMonitor = this.parameterMonitorComponentFollowingError;
            // 
            // pcErrorstopJerk
            // 
            resources.ApplyResources(this.pcErrorstopJerk, "pcErrorstopJerk");
            this.pcErrorstopJerk.Name = "pcErrorstopJerk";
            this.pcErrorstopJerk.ParameterId = "Sub49Offset0";
            this.pcErrorstopJerk.ParameterMonitor = this.parameterMonitorComponentErrorstop;
            // 
            // pcReactOnMotionFBError
            //
            this.pcReactOnMotionFBError.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.ControlLanrovelLayout.LabelUnitControl;
            resources.ApplyResources(this.pcReactOnMotionFBError, "pcReactOnMotionFBError");
            this.pcReactOnMotionFBError.Name = "pcReactOnMotionFBError";
            this.pcReactOnMotionFBError.ParameterId = "Sub102Offset0";
            this.pcReactOnMotionFBError.ParameterMonitor = this.parameterMonitorComponentErrorstop;
            // 
            // pcErrorStopDeceleration
            // 
            resources.ApplyResources(this.pcErrorStopDeceleration, "pcErrorStopDeceleration");
            this.pcErrorStopDeceleration.Name = "pcErrorStopDeceleration";
            this.pcErrorStopDeceleration.ParameterId = "Sub48Offset0";
            this.pcErrorStopDeceleration.ParameterMonitor = this.parameterMonitorComponentErrorstop;
            // 
            // expandablePanelSWLimits
            // 
            this.expandablePanelSWLimits.Controls.Add(this.pcEnableSWLimits);
            this.expandablePanelSWLimits.Controls.Add(this.parameterControlC1173SWLimitNeg);
            this.expandablePanelSWLimits.Controls.Add(this.label2);
            this.expandablePanelSWLimits.Controls.Add(this.parameterControlC1172SWLimitPos);
            this.expandablePanelSWLimits.Controls.Add(this.ledControlSwLimitEnabled);
            resources.ApplyResources(this.expandablePanelSWLimits, "expandablePanelSWLimits");
            this.expandablePanelSWLimits.ExpandedHeight = 148;
            this.expandablePanelSWLimits.Name = "expandablePanelSWLimits";
            this.expandablePanelSWLimits.ExpandedChanged += new System.EventHandler(this.expandablePanelSWLimits_ExpandedChanged);
            // 
            // pcEnableSWLimits
            //
            this.pcEnableSWLimits.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.ControlLanrovelLayout.LabelUnitControl;
            resources.ApplyResources(this.pcEnableSWLimits, "pcEnableSWLimits");
            this.pcEnableSWLimits.Name = "pcEnableSWLimits";
            this.pcEnableSWLimits.ParameterId = "Sub50Offset0";
            this.pcEnableSWLimits.ParameterMonitor = this.parameterMonitorComponentSWLimits;
            // 
            // parameterControlC1173SWLimitNeg
            // 
            resources.ApplyResources(this.parameterControlC1173SWLimitNeg, "parameterControlC1173SWLimitNeg");
            this.parameterControlC1173SWLimitNeg.Name = "parameterControlC1173SWLimitNeg";
            this.parameterControlC1173SWLimitNeg.ParameterId = "Sub52Offset0";
            this.parameterControlC1173SWLimitNeg.ParameterMonitor = this.parameterMonitorComponentSWLimits;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // parameterControlC1172SWLimitPos
            // 
            resources.ApplyResources(this.parameterControlC1172SWLimitPos, "parameterControlC1172SWLimitPos");
            this.parameterControlC1172SWLimitPos.Name = "parameterControlC1172SWLimitPos";
            this.parameterControlC1172SWLimitPos.ParameterId = "Sub51Offset0";
            this.parameterControlC1172SWLimitPos.ParameterMonitor = this.parameterMonitorComponentSWLimits;
            // 
            // expandablePanelErrorstop
            //
            this.expandablePanelErrorstop.Controls.Add(this.pcErrorstopJerk);
            this.expandablePanelErrorstop.Controls.Add(this.pcReactOnMotionFBError);
            this.expandablePanelErrorstop.Controls.Add(this.pcErrorStopDeceleration);
            this.expandablePanelErrorstop.Controls.Add(this.label1);
            resources.ApplyResources(this.expandablePanelErrorstop, "expandablePanelErrorstop");
            this.expandablePanelErrorstop.ExpandedHeight = 149;
            this.expandablePanelErrorstop.Name = "expandablePanelErrorstop";
            this.expandablePanelErrorstop.ExpandedChanged += new System.EventHandler(this.expandablePanelErrorstop_ExpandedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // expandablePanelFollowingError
            // 
            this.expandablePanelFollowingError.Controls.Add(this.pcEnableFollowingError);
            this.expandablePanelFollowingError.Controls.Add(this.pcFollowingErrorReaction);
            this.expandablePanelFollowingError.Controls.Add(this.pcFollowingErrorLinit1);
            this.expandablePanelFollowingError.Controls.Add(this.pcFollowingErrorLimit2);
            this.expandablePanelFollowingError.Controls.Add(this.pcActFollowingError);
            this.expandablePanelFollowingError.Controls.Add(this.pcMaxFollowingError);
            resources.ApplyResources(this.expandablePanelFollowingError, "expandablePanelFollowingError");
            this.expandablePanelFollowingError.ExpandedHeight = 149;
            this.expandablePanelFollowingError.Name = "expandablePanelFollowingError";
            this.expandablePanelFollowingError.ExpandedChanged += new System.EventHandler(this.expandablePanelFollowingError_ExpandedChanged);
            // 
            // pcEnableFollowingError
            // 
            this.pcEnableFollowingError.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.ControlLanrovelLayout.LabelUnitControl;
            resources.ApplyResources(this.pcEnableFollowingError, "pcEnableFollowingError");
            this.pcEnableFollowingError.Name = "pcEnableFollowingError";
            this.pcEnableFollowingError.ParameterId = "Sub54Offset0";
            this.pcEnableFollowingError.ParameterMonitor = this.parameterMonitorComponentFollowingError;
            // 
            // pcFollowingErrorReaction
            // 
            this.pcFollowingErrorReaction.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.ControlLanrovelLayout.LabelUnitControl;
            resources.ApplyResources(this.pcFollowingErrorReaction, "pcFollowingErrorReaction");
            this.pcFollowingErrorReaction.Name = "pcFollowingErrorReaction";
            this.pcFollowingErrorReaction.ParameterId = "Sub59Offset0";
            this.pcFollowingErrorReaction.ParameterMonitor = this.parameterMonitorComponentFollowingError;
            // 
            // pcDefaultValues
            // 
            this.pcDefaultValues.Controls.Add(this.pcDefaultVelocity);
            this.pcDefaultValues.Controls.Add(this.label3);
            this.pcDefaultValues.Controls.Add(this.pcDefaultJerk);
            this.pcDefaultValues.Controls.Add(this.pcDefaultAcceleration);
            resources.ApplyResources(this.pcDefaultValues, "pcDefaultValues");
            this.pcDefaultValues.ExpandedHeight = 144;
            this.pcDefaultValues.Name = "pcDefaultValues";
            this.pcDefaultValues.ExpandedChanged += new System.EventHandler(this.pcDefaultValues_ExpandedChanged);
            // 
            // pcDefaultVelocity
            // 
            resources.ApplyResources(this.pcDefaultVelocity, "pcDefaultVelocity");
            this.pcDefaultVelocity.Name = "pcDefaultVelocity";
            this.pcDefaultVelocity.ParameterId = "Sub40Offset0";
            this.pcDefaultVelocity.ParameterMonitor = this.parameterMonitorComponentDefaultValues;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pcDefaultJerk
            // 
            resources.ApplyResources(this.pcDefaultJerk, "pcDefaultJerk");
            this.pcDefaultJerk.Name = "pcDefaultJerk";
            this.pcDefaultJerk.ParameterId = "Sub43Offset0";
            this.pcDefaultJerk.ParameterMonitor = this.parameterMonitorComponentDefaultValues;
            // 
            // pcDefaultAcceleration
            // 
            resources.ApplyResources(this.pcDefaultAcceleration, "pcDefaultAcceleration");
            this.pcDefaultAcceleration.Name = "pcDefaultAcceleration";
            this.pcDefaultAcceleration.ParameterId = "Sub41Offset0";
            this.pcDefaultAcceleration.ParameterMonitor = this.parameterMonitorComponentDefaultValues;
            // 
            // parameterValueComponentAxisStatus
            //
            this.parameterValueComponentAxisStatus.ParameterId = "Sub5Offset0";
            this.parameterValueComponentAxisStatus.ParameterMonitor = this.parameterMonitorComponentSWLimits;
            this.parameterValueComponentAxisStatus.ParameterResultNotified += new System.EventHandler<ParameterResultEventArgs>(this.parameterValueComponentAxisStatus_ParameterResultNotified);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.label5);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // parameterValueComponentAxisMode
            //
            this.parameterValueComponentAxisMode.ParameterId = "Sub27Offset0";
            this.parameterValueComponentAxisMode.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentAxisMode.ParameterResultNotified += new System.EventHandler<ParameterResultEventArgs>(this.parameterValueComponentAxisMode_ParameterResultNotified);
            //
            // this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelPositioning);
            this.Controls.Add(this.expandablePanelMaxValues);
            this.Controls.Add(this.pcDefaultValues);
            this.Controls.Add(this.expandablePanelFollowingError);
            this.Controls.Add(this.expandablePanelSWLimits);
            this.Controls.Add(this.expandablePanelErrorstop);
            this.Controls.Add(this.panel1);
            this.Name = "Axis_BasicSettings";
            this.expandablePanelMaxValues.ResumeLayout(false);
            this.expandablePanelMaxValues.PerformLayout();
            this.expandablePanelPositioning.ResumeLayout(false);
            this.expandablePanelSWLimits.ResumeLayout(false);
            this.expandablePanelSWLimits.PerformLayout();
            this.expandablePanelErrorstop.ResumeLayout(false);
            this.expandablePanelErrorstop.PerformLayout();
            this.expandablePanelFollowingError.ResumeLayout(false);
            this.pcDefaultValues.ResumeLayout(false);
            this.pcDefaultValues.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
