/*
 * Shows quick-stop figures for a drive and keeps them current as parameters change. A parameter
 * monitor delivers reads to one handler per parameter. Each handler stores its value in a field
 * and runs Calculate, which derives rated velocity, the chosen velocity, two quick-stop times and
 * a stopping distance through StandardTAsCalculations and QuickStopCalculations, then writes them
 * to read-only text boxes. Connection-state changes from the static connection manager swap the
 * set-velocity control, recolour the result boxes and recalculate. A host learns the radio choice
 * and offline set velocity from ValuesChangedEvent and can put them back with SetValues, which
 * raises no event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Motion.Basic;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs
{
    /// <summary>
    /// User control that reads drive parameters through a parameter monitor, recomputes rated
    /// velocity, quick-stop times and stopping distance on every change, and reports the velocity
    /// choice and offline set velocity through ValuesChangedEvent.
    /// </summary>
    public class QuickStopControl2 : UserControl
    {
        /// <summary>
        /// Set once in Initialize and then used for the monitor, every connection-state query and
        /// the index parameter lookup.
        /// </summary>
        private IDevice device;
        /// <summary>
        /// Taken from reads of I2C01:4; one of the six inputs to GetRatedVelocity.
        /// </summary>
        private double nN;
        /// <summary>
        /// z1 to z4 come from I500A:34, :33, :26 and :25 in that order, so the field number does
        /// not follow the subindex order.
        /// </summary>
        private double z1;
        private double z2;
        private double z3;
        private double z4;
        /// <summary>
        /// Each input below keeps its last verified value; until a first read arrives it stays 0,
        /// so early results are computed from zeros.
        /// </summary>
        private double cv;
        /// <summary>
        /// Never read from the device; CalculateRatedVelocity produces it, and CalculateVelocity
        /// uses it as the rated-velocity candidate.
        /// </summary>
        private double vN;
        /// <summary>
        /// Set velocity is kept twice: the value read from the device and the value typed while
        /// offline; CalculateVelocity picks between them by connection state.
        /// </summary>
        private double vsetOnline;
        /// <summary>
        /// First filled by a one-off read in InitializeOfflineParameterControl0x2DD3Sub1, then by
        /// the offline editor or SetValues; it is also the value sent out in ValuesChangedEvent.
        /// </summary>
        private double vsetOffline;
        /// <summary>
        /// The velocity CalculateVelocity picks, fed into both quick-stop calculations.
        /// </summary>
        private double v;
        /// <summary>
        /// Taken from I500A:48, with j from I500A:49; a goes into both stop calculations and j only
        /// into the second.
        /// </summary>
        private double a;
        private double j;
        private double t0;
        /// <summary>
        /// Only written and shown; nothing else in this class reads it.
        /// </summary>
        private double s0;
        /// <summary>
        /// Set in Initialize and on every state change; it decides which set-velocity control is
        /// visible, the result back colours and the velocity choice.
        /// </summary>
        private ConnectionState connectionState;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioButtonRatedVelocity;
        private System.Windows.Forms.RadioButton radioButtonSetVelocity;
        /// <summary>
        /// One monitor serves every ParameterValueComponent, the LED and the read-only parameter
        /// control, all bound through their ParameterMonitor property in InitializeComponent.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        /// <summary>
        /// Shows I500A:15 while online; offlineParameterControl0x500ASub15 edits the same parameter
        /// while offline.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub15;
        private System.Windows.Forms.TextBox textBoxRatedVelocity;
        private System.Windows.Forms.Label labelRatedVelocityUnit;
        /// <summary>
        /// Bound to bit 13 of I500A:5 for display only; no handler here reacts to it.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x500ASub5Bit13;
        private System.Windows.Forms.Label labelQuickStopDistanceUnit;
        private System.Windows.Forms.TextBox textBoxQuickStopDistance;
        private System.Windows.Forms.Label labelQuickStopTimeUnit1;
        private System.Windows.Forms.TextBox textBoxQuickStopTime1;
        private System.Windows.Forms.Label labelQuickStopDistance;
        private System.Windows.Forms.Label labelQuickStopTime;
        private System.Windows.Forms.Label labelRatedVelocity;
        private Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.OfflineParameterControl offlineParameterControl0x500ASub15;
        private System.Windows.Forms.PictureBox pictureBoxRamp;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C01Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub34;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub33;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub26;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub25;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub32;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub48;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub49;
        /// <summary>
        /// Feeds vsetOnline and watches the same parameter as parameterControl0x500ASub15.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub15;
        private System.Windows.Forms.Label labelQuickStopTimeUnit2;
        private System.Windows.Forms.TextBox textBoxQuickStopTime2;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;

        /// <summary>
        /// Static and shared by all instances, resolved lazily from SystemManager on first use and
        /// then cached.
        /// </summary>
        private static IConnectionManager connectionManager;
        [Dependency]
        private static IConnectionManager ConnectionManager
        {
            get { return connectionManager ?? (connectionManager = SystemManager.GetService<IConnectionManager>()); }
        }

        private static IIndexParameterManager indexParameterManager;
        [Dependency]
        private static IIndexParameterManager IndexParameterManager
        {
            get { return indexParameterManager ?? (indexParameterManager = SystemManager.GetService<IIndexParameterManager>()); }
        }

        private static IApplicationController applicationController;
        [Dependency]
        private static IApplicationController ApplicationController
        {
            get { return applicationController ?? (applicationController = SystemManager.GetService<IApplicationController>()); }
        }

        /// <summary>
        /// Cleared by SetValues so that restoring state does not echo back to the caller as a user
        /// change.
        /// </summary>
        private bool canFireEvent = true;

        /// <summary>
        /// Only builds the designer controls; nothing is read, subscribed or calculated until
        /// Initialize.
        /// </summary>
        public QuickStopControl2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once after construction; the monitor must have its device before Start,
        /// and the connection state must be known before RefreshGui picks which set-velocity
        /// control to show.
        /// </summary>
        public void Initialize(IDevice currentDevice)
        {
            device = currentDevice;
            parameterMonitorComponent.Initialize(device);
            parameterMonitorComponent.Start();

            // Removed again in Dispose; the subscription outlives the control unless Dispose runs.
            ConnectionManager.ConnectionStateChanged += this.ConnectionManager_ConnectionStateChanged;
            this.connectionState = ConnectionManager.GetConnectionState(this.device);

            this.RefreshGui();

            // Runs after RefreshGui so the offline editor exists with its parameter before its
            // ValueChanged handler is attached.
            this.InitializeOfflineParameterControl0x2DD3Sub1();

            // Checked once at start-up. After the buttons are disabled, SetValues can still change
            // the choice in code.
            if (ApplicationController.Switches.HasFlag(ApplicationSwitches.DisableI500ASub5Bit12_Radiobuttons))
            {
                this.DisableRadioButtons();
            }
        }

        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Uses the cached field directly; it is already set because Initialize went through
            // the property before subscribing.
            this.connectionState = connectionManager.GetConnectionState(this.device);
            this.RefreshGui();
            // Needed because the velocity choice takes connectionState as input, so the same
            // stored values can give a different v after a state change.
            this.Calculate();
        }

        /// <summary>
        /// Called from Initialize and on each state change; it only changes visibility and colours
        /// and computes nothing.
        /// </summary>
        private void RefreshGui()
        {
            // Only one set-velocity control is visible: the monitored read-only one when online,
            // the editable offline one otherwise.
            if (this.connectionState == ConnectionState.Online)
            {
                this.offlineParameterControl0x500ASub15.Visible = false;
                this.parameterControl0x500ASub15.Visible = true;
            }
            else
            {
                this.offlineParameterControl0x500ASub15.Visible = true;
                this.parameterControl0x500ASub15.Visible = false;
            }

            // All four result boxes get the same colour for the current state.
            this.SetBackColor(this.textBoxQuickStopDistance);

            this.SetBackColor(this.textBoxQuickStopTime1);
            this.SetBackColor(this.textBoxQuickStopTime2);

            this.SetBackColor(this.textBoxRatedVelocity);
        }

        private void SetBackColor(Control textBox)
        {
            // Any state other than these three leaves the back colour unchanged.
            switch (this.connectionState)
            {
                case ConnectionState.Error:
                    textBox.BackColor = Colors.ReadError;
                    break;
                case ConnectionState.Offline:
                    textBox.BackColor = Colors.OfflineReadOnlyValue;
                    break;
                case ConnectionState.Online:
                    textBox.BackColor = Colors.DeviceReadOnlyValue;
                    break;
            }
        }

        private void InitializeOfflineParameterControl0x2DD3Sub1()
        {
            // 0x0F is subindex 15, the same I500A:15 that the monitored controls use.
            const ushort parameterIndex = 0x500A;
            const byte parameterSubindex = 0x0F;

            IIndexParameter parameter = IndexParameterManager.GetIndexParameter(this.device, parameterIndex, parameterSubindex);
            this.offlineParameterControl0x500ASub15.Initialize(this.device, parameter);
            this.offlineParameterControl0x500ASub15.ParameterName = Resource.SetVelocity;
            this.offlineParameterControl0x500ASub15.ParameterUnit = parameter.Unit;

            // A failed or null read leaves the offline editor at its designer default of 0.
            IParameterResult parameterResult = IndexParameterManager.Read(parameter);
            if (parameterResult != null && !parameterResult.HasError)
            {
                // Sets the editor and vsetOffline in one chained assignment, so both hold the
                // stored value before any calculation runs.
                this.offlineParameterControl0x500ASub15.ParameterValue = this.vsetOffline = Convert.ToDouble(parameterResult.ParameterValue.Value);
            }

            // Subscribed after the initial value is written so loading the stored value does not
            // trigger a calculation.
            this.offlineParameterControl0x500ASub15.ValueChanged += this.OfflineParameterControl0x2DD3Sub1_OnValueChanged;
        }

        private void OfflineParameterControl0x2DD3Sub1_OnValueChanged(object sender, EventArgs e)
        {
            // Reads the value back from the editor instead of the event arguments, since the
            // handler gets plain EventArgs.
            this.vsetOffline = this.offlineParameterControl0x500ASub15.ParameterValue;
            this.Calculate();
        }

        /// <summary>
        /// Order matters: rated velocity feeds the chosen velocity, which feeds both stop times and
        /// the distance; running a step early would use the previous velocity.
        /// </summary>
        private void Calculate()
        {
            this.CalculateRatedVelocity();
            this.CalculateVelocity();
            this.CalculateQuickStopTime1();
            this.CalculateQuickStopTime2AndQuickStopDistance();
            // Raised on every recalculation, including those caused by device reads, not only on
            // user input.
            this.RaiseValuesChangedEvent();
        }

        private void CalculateRatedVelocity()
        {
            // Takes only stored fields, so any input not read yet enters as 0.
            this.vN = StandardTAsCalculations.GetRatedVelocity(this.nN, this.cv, this.z1, this.z2, this.z3, this.z4);
            // Shown with three decimals, e.g. 1.23456 displays as "1.235".
            this.textBoxRatedVelocity.Text = string.Format("{0:0.000}", this.vN);
        }

        private void CalculateVelocity()
        {
            // Passes the radio state, all three velocity candidates and the connection state; the
            // choice itself is made inside StandardTAsCalculations.
            this.v = StandardTAsCalculations.GetVelocity(this.radioButtonRatedVelocity.Checked, this.vN, this.vsetOnline, this.vsetOffline, this.connectionState);
        }

        private void CalculateQuickStopTime1()
        {
            // The result is kept in t0, which the next step overwrites; only the text box holds
            // this first time afterwards.
            this.t0 = QuickStopCalculations.GetQuickStopTime(this.v, this.a);
            this.textBoxQuickStopTime1.Text = string.Format("{0:0.000}", this.t0);
        }

        private void CalculateQuickStopTime2AndQuickStopDistance()
        {
            // The arguments here are a, v, j, unlike the v, a order passed to GetQuickStopTime.
            CalculationResult calculationResult = QuickStopCalculations.GetQuickStopTime2AndQuickStopDistance(this.a, this.v, this.j);

            // Replaces the t0 from CalculateQuickStopTime1, so t0 ends as the second quick-stop
            // time.
            this.t0 = calculationResult.QuickStopTime;
            this.textBoxQuickStopTime2.Text = string.Format("{0:0.000}", this.t0);

            this.s0 = calculationResult.QuickStopDistance;
            this.textBoxQuickStopDistance.Text = string.Format("{0:0.000}", this.s0);
        }

        protected virtual void RaiseValuesChangedEvent()
        {
            // False only while SetValues runs; every other call path raises the event.
            if (this.canFireEvent)
            {
                // Carries only the radio choice and the offline set velocity, not the computed
                // times or distance.
                ApplicationQuickStopStateEventArgs e = new ApplicationQuickStopStateEventArgs(this.radioButtonRatedVelocity.Checked, this.vsetOffline);
                // With no subscriber the null-conditional call does nothing.
                ValuesChangedEvent?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Raised at the end of every Calculate, and so after each accepted read, editor change,
        /// radio change or state change.
        /// </summary>
        public event EventHandler<ApplicationQuickStopStateEventArgs> ValuesChangedEvent;

        private void DisableRadioButtons()
        {
            // Chained assignment: both buttons get Enabled = false.
            this.radioButtonRatedVelocity.Enabled = this.radioButtonSetVelocity.Enabled = false;
        }

        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Skips empty, failed or unverified reads so the last good value stays in use; every
            // handler below applies the same guard.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // Each accepted read runs a full recalculation. When all nine parameters arrive
            // together, Calculate and the event run nine times, and the early runs use zeros for
            // inputs not yet read.
            this.nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub34_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub33_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub26_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z3 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub25_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z4 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub32_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.cv = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub15_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.vsetOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub48_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x500ASub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// Both radio handlers fire on one switch, one for the unchecked button and one for the
        /// checked, so Calculate runs twice.
        /// </summary>
        private void RadioButtonRatedVelocity_CheckedChanged(object sender, EventArgs e)
        {
            this.Calculate();
        }

        private void RadioButtonSetVelocity_CheckedChanged(object sender, EventArgs e)
        {
            this.Calculate();
        }

        /// <summary>
        /// Restores a state earlier reported through ValuesChangedEvent. If the requested button is
        /// already checked, no CheckedChanged fires, so the displayed results refresh only if the
        /// editor raises ValueChanged.
        /// </summary>
        public void SetValues(ApplicationQuickStopStateEventArgs e)
        {
            // Checking a radio button and setting the offline value both lead to Calculate; the
            // flag keeps those runs from raising ValuesChangedEvent.
            this.canFireEvent = false;

            if (e.IsRatedSpeedSelected)
            {
                this.radioButtonRatedVelocity.Checked = true;
            }
            else
            {
                this.radioButtonSetVelocity.Checked = true;
            }

            // Writes the field and the editor together, so the next calculation uses the restored
            // value even if the editor raises no ValueChanged.
            this.offlineParameterControl0x500ASub15.ParameterValue = this.vsetOffline = e.SpeedSetPointOffline;

            // Re-enabled after both writes, so later user changes are reported again.
            this.canFireEvent = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing matters because the connection manager is static and would otherwise
            // keep this control alive and keep calling it.
            if (disposing)
            {
                // Disposes the container that owns the monitor and every ParameterValueComponent,
                // since InitializeComponent creates them with this.components.
                this.components?.Dispose();

                ConnectionManager.ConnectionStateChanged -= this.ConnectionManager_ConnectionStateChanged;
                // Removes the handler that InitializeOfflineParameterControl0x2DD3Sub1 attached.
                this.offlineParameterControl0x500ASub15.ValueChanged -= this.OfflineParameterControl0x2DD3Sub1_OnValueChanged;
                // Stops the monitor started in Initialize.
                this.parameterMonitorComponent.Stop();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rated-velocity radio button is checked before its CheckedChanged handler is
        /// attached, so construction runs no Calculate. Each ParameterValueComponent gets its
        /// parameter id, the shared monitor and its own handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickStopControl2));
            this.radioButtonRatedVelocity = new System.Windows.Forms.RadioButton();
            this.radioButtonSetVelocity = new System.Windows.Forms.RadioButton();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl0x500ASub15 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.textBoxRatedVelocity = new System.Windows.Forms.TextBox();
            this.labelRatedVelocityUnit = new System.Windows.Forms.Label();
            this.ledControl0x500ASub5Bit13 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.labelQuickStopDistanceUnit = new System.Windows.Forms.Label();
            this.textBoxQuickStopDistance = new System.Windows.Forms.TextBox();
            this.labelQuickStopTimeUnit1 = new System.Windows.Forms.Label();
            this.textBoxQuickStopTime1 = new System.Windows.Forms.TextBox();
            this.labelQuickStopDistance = new System.Windows.Forms.Label();
            this.labelQuickStopTime = new System.Windows.Forms.Label();
            this.labelRatedVelocity = new System.Windows.Forms.Label();
            this.offlineParameterControl0x500ASub15 = new Lanrovel.ParameterDialogs.Devicei900.Motion.Basic.OfflineParameterControl();
            this.pictureBoxRamp = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x2C01Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub34 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub33 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub26 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub25 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub32 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub48 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub49 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub15 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.labelQuickStopTimeUnit2 = new System.Windows.Forms.Label();
            this.textBoxQuickStopTime2 = new System.Windows.Forms.TextBox();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRamp)).BeginInit();
            this.SuspendLayout();
            //
            // radioButtonRatedVelocity
            //
            resources.ApplyResources(this.radioButtonRatedVelocity, "radioButtonRatedVelocity");
            this.radioButtonRatedVelocity.Checked = true;
            this.radioButtonRatedVelocity.Name = "radioButtonRatedVelocity";
            this.radioButtonRatedVelocity.TabStop = true;
            this.radioButtonRatedVelocity.UseVisualStyleBackColor = true;
            this.radioButtonRatedVelocity.CheckedChanged += new System.EventHandler(this.RadioButtonRatedVelocity_CheckedChanged);
            //
            // radioButtonSetVelocity
            //
            resources.ApplyResources(this.radioButtonSetVelocity, "radioButtonSetVelocity");
            this.radioButtonSetVelocity.Name = "radioButtonSetVelocity";
            this.radioButtonSetVelocity.TabStop = true;
            this.radioButtonSetVelocity.UseVisualStyleBackColor = true;
            this.radioButtonSetVelocity.CheckedChanged += new System.EventHandler(this.RadioButtonSetVelocity_CheckedChanged);
            //
            // parameterControl0x500ASub15
            //
            this.parameterControl0x500ASub15.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x500ASub15, "parameterControl0x500ASub15");
            this.parameterControl0x500ASub15.Name = "parameterControl0x500ASub15";
            this.parameterControl0x500ASub15.ParameterId = "I500A:15";
            this.parameterControl0x500ASub15.ParameterMonitor = this.parameterMonitorComponent;
            //
            // textBoxRatedVelocity
            // 
            resources.ApplyResources(this.textBoxRatedVelocity, "textBoxRatedVelocity");
            this.textBoxRatedVelocity.Name = "textBoxRatedVelocity";
            this.textBoxRatedVelocity.ReadOnly = true;
            //
            // labelRatedVelocityUnit
            //
            resources.ApplyResources(this.labelRatedVelocityUnit, "labelRatedVelocityUnit");
            this.labelRatedVelocityUnit.Name = "labelRatedVelocityUnit";
            //
            // ledControl0x500ASub5Bit13
            //
            this.ledControl0x500ASub5Bit13.BitExpression = null;
            this.ledControl0x500ASub5Bit13.BitIndex = 13;
            this.ledControl0x500ASub5Bit13.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.FullRed;
            resources.ApplyResources(this.ledControl0x500ASub5Bit13, "ledControl0x500ASub5Bit13");
            this.ledControl0x500ASub5Bit13.Name = "ledControl0x500ASub5Bit13";
            this.ledControl0x500ASub5Bit13.ParameterId = "I500A:5";
            this.ledControl0x500ASub5Bit13.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x500ASub5Bit13.TabStop = false;
            //
            // labelQuickStopDistanceUnit
            //
            resources.ApplyResources(this.labelQuickStopDistanceUnit, "labelQuickStopDistanceUnit");
            this.labelQuickStopDistanceUnit.Name = "labelQuickStopDistanceUnit";
            //
            // textBoxQuickStopDistance
            //
            resources.ApplyResources(this.textBoxQuickStopDistance, "textBoxQuickStopDistance");
            this.textBoxQuickStopDistance.Name = "textBoxQuickStopDistance";
            this.textBoxQuickStopDistance.ReadOnly = true;
            //
            // labelQuickStopTimeUnit1
            // 
            resources.ApplyResources(this.labelQuickStopTimeUnit1, "labelQuickStopTimeUnit1");
            this.labelQuickStopTimeUnit1.Name = "labelQuickStopTimeUnit1";
            //
            // textBoxQuickStopTime1
            //
            resources.ApplyResources(this.textBoxQuickStopTime1, "textBoxQuickStopTime1");
            this.textBoxQuickStopTime1.Name = "textBoxQuickStopTime1";
            this.textBoxQuickStopTime1.ReadOnly = true;
            //
            // labelQuickStopDistance
            //
            resources.ApplyResources(this.labelQuickStopDistance, "labelQuickStopDistance");
            this.labelQuickStopDistance.Name = "labelQuickStopDistance";
            //
            // labelQuickStopTime
            //
            resources.ApplyResources(this.labelQuickStopTime, "labelQuickStopTime");
            this.labelQuickStopTime.Name = "labelQuickStopTime";
            //
            // labelRatedVelocity
            // 
            resources.ApplyResources(this.labelRatedVelocity, "labelRatedVelocity");
            this.labelRatedVelocity.Name = "labelRatedVelocity";
            //
            // offlineParameterControl0x500ASub15
            //
            resources.ApplyResources(this.offlineParameterControl0x500ASub15, "offlineParameterControl0x500ASub15");
            this.offlineParameterControl0x500ASub15.Name = "offlineParameterControl0x500ASub15";
            this.offlineParameterControl0x500ASub15.ParameterName = "$DISPLAYNAME$";
            this.offlineParameterControl0x500ASub15.ParameterUnit = "$UNIT$";
            this.offlineParameterControl0x500ASub15.ParameterValue = 0D;
            //
            // pictureBoxRamp
            //
            this.pictureBoxRamp.Image = Resource.quick_stop_ramp2_300x225;
            resources.ApplyResources(this.pictureBoxRamp, "pictureBoxRamp");
            this.pictureBoxRamp.Name = "pictureBoxRamp";
            this.pictureBoxRamp.TabStop = false;
            //
            // parameterValueComponent0x2C01Sub4
            //
            this.parameterValueComponent0x2C01Sub4.ParameterId = "I2C01:4";
            this.parameterValueComponent0x2C01Sub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C01Sub4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C01Sub4_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub34
            // 
            this.parameterValueComponent0x500ASub34.ParameterId = "I500A:34";
            this.parameterValueComponent0x500ASub34.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub34.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub34_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub33
            //
            this.parameterValueComponent0x500ASub33.ParameterId = "I500A:33";
            this.parameterValueComponent0x500ASub33.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub33.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub33_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub26
            //
            this.parameterValueComponent0x500ASub26.ParameterId = "I500A:26";
            this.parameterValueComponent0x500ASub26.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub26.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub26_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub25
            //
            this.parameterValueComponent0x500ASub25.ParameterId = "I500A:25";
            this.parameterValueComponent0x500ASub25.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub25.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub25_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub32
            //
            this.parameterValueComponent0x500ASub32.ParameterId = "I500A:32";
            this.parameterValueComponent0x500ASub32.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub32.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub32_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub48
            //
            this.parameterValueComponent0x500ASub48.ParameterId = "I500A:48";
            this.parameterValueComponent0x500ASub48.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub48.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub48_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub49
            //
            this.parameterValueComponent0x500ASub49.ParameterId = "I500A:49";
            this.parameterValueComponent0x500ASub49.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub49.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub49_ParameterResultNotified);
            //
            // parameterValueComponent0x500ASub15
            //
            this.parameterValueComponent0x500ASub15.ParameterId = "I500A:15";
            this.parameterValueComponent0x500ASub15.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub15.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub15_ParameterResultNotified);
            //
            // labelQuickStopTimeUnit2
            //
            resources.ApplyResources(this.labelQuickStopTimeUnit2, "labelQuickStopTimeUnit2");
            this.labelQuickStopTimeUnit2.Name = "labelQuickStopTimeUnit2";
            //
            // textBoxQuickStopTime2
            //
            resources.ApplyResources(this.textBoxQuickStopTime2, "textBoxQuickStopTime2");
            this.textBoxQuickStopTime2.Name = "textBoxQuickStopTime2";
            this.textBoxQuickStopTime2.ReadOnly = true;
            //
            // referenceNumberControl1
            //
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            //
            // referenceNumberControl2
            //
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            //
            // QuickStopControl2
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.referenceNumberControl2);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.labelQuickStopTimeUnit2);
            this.Controls.Add(this.textBoxQuickStopTime2);
            this.Controls.Add(this.pictureBoxRamp);
            this.Controls.Add(this.offlineParameterControl0x500ASub15);
            this.Controls.Add(this.labelRatedVelocity);
            this.Controls.Add(this.labelQuickStopTime);
            this.Controls.Add(this.labelQuickStopDistance);
            this.Controls.Add(this.labelQuickStopTimeUnit1);
            this.Controls.Add(this.textBoxQuickStopTime1);
            this.Controls.Add(this.labelQuickStopDistanceUnit);
            this.Controls.Add(this.textBoxQuickStopDistance);
            this.Controls.Add(this.ledControl0x500ASub5Bit13);
            this.Controls.Add(this.labelRatedVelocityUnit);
            this.Controls.Add(this.textBoxRatedVelocity);
            this.Controls.Add(this.parameterControl0x500ASub15);
            this.Controls.Add(this.radioButtonSetVelocity);
            this.Controls.Add(this.radioButtonRatedVelocity);
            this.Name = "QuickStopControl2";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRamp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
