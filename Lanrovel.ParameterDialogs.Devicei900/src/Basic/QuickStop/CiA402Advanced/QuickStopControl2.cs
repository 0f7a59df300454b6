/*
 * Shows quick stop times and a stop distance for a device, computed from live drive parameters and
 * one speed setpoint that can also be edited offline. Initialize binds the parameter monitor,
 * connection manager and offline control to a device. After that, verified monitor notifications,
 * connection changes, radio-button changes and offline edits each store their input in a field and
 * rerun Calculate. Calculate derives the velocities, writes the three read-only text boxes and
 * raises ValuesChangedEvent. SetValues lets a host restore the speed choice and offline setpoint
 * without that event being raised back to it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Motion.Basic;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced
{
    /// <summary>
    ///     Control to set quick stop option
    /// </summary>
    public class QuickStopControl2 : UserControl
    {
        /// <summary>
        /// Set by Initialize; the same device is used for monitoring, connection-state queries and
        /// the offline parameter read.
        /// </summary>
        private IDevice device;

        /// <summary>
        /// nN, pres, nsetOnline, a and j keep their previous value until a verified notification
        /// replaces it, and start at 0 before the first one arrives.
        /// </summary>
        private double nN;
        private double pres;

        /// <summary>
        /// vN, vset and v are recomputed on every Calculate call, each from the fields set before
        /// it in that call.
        /// </summary>
        private double vN;

        private double nsetOnline;
        private double nsetOffline;
        private double vset;

        private double v;

        private double a;
        private double j;

        /// <summary>
        /// Calculate writes t0 twice, so after it returns t0 holds the QuickStopTime from the
        /// second calculation.
        /// </summary>
        private double t0;
        private double s0;

        /// <summary>
        /// Cached copy read by RefreshGui, SetBackColor and CalculateSetVelocity; it only changes
        /// in Initialize and on connection-state events.
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// These static caches are shared by every instance, so a service is resolved at most once
        /// per process unless it resolves to null.
        /// </summary>
        private static IConnectionManager connectionManager;

        private static IIndexParameterManager indexParameterManager;

        private static IApplicationController applicationController;

        private IContainer components;
        private RadioButton radioButtonRatedSpeed;
        private RadioButton radioButtonSpeedSetpoint;
        private ParameterMonitorComponent parameterMonitorComponent;
        private ParameterControl parameterControl0x2DD3Sub1;
        private LedControl ledControl0x500DSub5Bit13;
        private Label labelQuickStopDistanceUnit;
        private TextBox textBoxQuickStopDistance;
        private Label labelQuickStopTimeUnit1;
        private TextBox textBoxQuickStopTime1;
        private Label labelQuickStopDistance;
        private Label labelQuickStopTime;
        private OfflineParameterControl offlineParameterControl0x2DD3Sub1;
        private PictureBox pictureBoxRamp;
        private ParameterValueComponent parameterValueComponent0x2C01Sub4;
        private ParameterValueComponent parameterValueComponent0x2DD3Sub1;
        private Label labelQuickStopTimeUnit2;
        private TextBox textBoxQuickStopTime2;
        private ReferenceNumberControl referenceNumberControl1;
        private ReferenceNumberControl referenceNumberControl2;
        private ParameterControl parameterControl0x2C01Sub4;
        private ParameterValueComponent parameterValueComponent0x608FSub1;
        private ParameterValueComponent parameterValueComponent0x500DSub48;
        private ParameterValueComponent parameterValueComponent0x500DSub49;

        /// <summary>
        /// Carries only the speed-source choice and the offline setpoint, which is what SetValues
        /// takes back.
        /// </summary>
        public event EventHandler<ApplicationQuickStopStateEventArgs> ValuesChangedEvent;

        [Dependency]
        private static IConnectionManager ConnectionManager
        {
            // Resolves the service on first use and caches it in the static field; the other two
            // properties follow the same pattern.
            get { return connectionManager ?? (connectionManager = SystemManager.GetService<IConnectionManager>()); }
        }

        [Dependency]
        private static IIndexParameterManager IndexParameterManager
        {
            get { return indexParameterManager ?? (indexParameterManager = SystemManager.GetService<IIndexParameterManager>()); }
        }

        [Dependency]
        private static IApplicationController ApplicationController
        {
            get { return applicationController ?? (applicationController = SystemManager.GetService<IApplicationController>()); }
        }

        /// <summary>
        /// Cleared only for the duration of SetValues so the values it applies are not echoed back
        /// through ValuesChangedEvent.
        /// </summary>
        private bool canFireEvent = true;

        public QuickStopControl2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the control for the given device
        /// </summary>
        public void Initialize(IDevice currentDevice)
        {
            device = currentDevice;
            // The monitor is initialized and started before any values are needed, because every
            // online input arrives through its notifications.
            parameterMonitorComponent.Initialize(device);
            parameterMonitorComponent.Start();
            // The manager is static and outlives this control, so Dispose must remove this handler
            // or the control stays reachable.
            ConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
            connectionState = ConnectionManager.GetConnectionState(device);
            // Nothing is calculated here; the result boxes fill once monitor notifications or the
            // offline value start calling Calculate.
            RefreshGui();
            InitializeOfflineParameterControl0x2DD3Sub1();

            // With this switch the user cannot change the speed source, but SetValues can still
            // check either button in code.
            if (ApplicationController.Switches.HasFlag(ApplicationSwitches.FB))
            {
                DisableRadioButtons();
            }
        }

        /// <summary>
        /// On connection state change, update GUI
        /// </summary>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // The event arguments are not inspected; the state is re-read for this control's own
            // device.
            connectionState = connectionManager.GetConnectionState(device);
            RefreshGui();
            // Calculate runs after RefreshGui so the set velocity is taken from the source that
            // matches the new connection state.
            Calculate();
        }

        /// <summary>
        /// Updates the graphical user interface on changes.
        /// </summary>
        private void RefreshGui()
        {
            // Online shows the monitored, read-only setpoint control; any other state shows the
            // editable offline control.
            if (connectionState == ConnectionState.Online)
            {
                offlineParameterControl0x2DD3Sub1.Visible = false;
                parameterControl0x2DD3Sub1.Visible = true;
            }
            else
            {
                offlineParameterControl0x2DD3Sub1.Visible = true;
                parameterControl0x2DD3Sub1.Visible = false;
            }

            SetBackColor(textBoxQuickStopDistance);
            SetBackColor(textBoxQuickStopTime1);
            SetBackColor(textBoxQuickStopTime2);
        }

        /// <summary>
        /// Sets background color of given text box according to the connection state.
        /// </summary>
        private void SetBackColor(Control textBox)
        {
            // ConnectionState values not listed here leave the box's current color unchanged.
            switch (connectionState)
            {
                case ConnectionState.ConnectionError:
                    textBox.BackColor = Colors.ReadError;
                    break;
                case ConnectionState.NoDevice:
                    textBox.BackColor = Colors.OfflineReadOnlyValue;
                    break;
                case ConnectionState.Online:
                    textBox.BackColor = Colors.DeviceReadOnlyValue;
                    break;
            }
        }

        /// <summary>
        /// Initializes the offline speed setpoint control
        /// </summary>
        private void InitializeOfflineParameterControl0x2DD3Sub1()
        {
            var parameter = IndexParameterManager.GetIndexParameter(device, 0x2DD3, 1);
            offlineParameterControl0x2DD3Sub1.Initialize(device, parameter);
            offlineParameterControl0x2DD3Sub1.ParameterName = Resource.SpeedSetpoint;
            offlineParameterControl0x2DD3Sub1.ParameterUnit = parameter.Unit;

            // If the read returns null or an error, nsetOffline stays at its current value and the
            // control keeps the designer default of 0.
            IParameterResult result = IndexParameterManager.Read(parameter);
            if (result != null)
            {
                if (!result.HasError)
                {
                    offlineParameterControl0x2DD3Sub1.ParameterValue = nsetOffline = Convert.ToDouble(result.ParameterValue.Value);
                }
            }

            // The handler is attached only after the stored value has been loaded. Loading
            // therefore does not run Calculate, so nsetOffline is set directly from the stored
            // value above.
            offlineParameterControl0x2DD3Sub1.ValueChanged += OfflineParameterControl0x2DD3Sub1_OnValueChanged;
        }

        private void OfflineParameterControl0x2DD3Sub1_OnValueChanged(object sender, EventArgs e)
        {
            // Any edit to the offline setpoint immediately recomputes the results and notifies
            // subscribers.
            nsetOffline = offlineParameterControl0x2DD3Sub1.ParameterValue;
            Calculate();
        }

        /// <summary>
        /// Calculate all values
        /// </summary>
        private void Calculate()
        {
            // The order matters: vN and vset feed v, v feeds both time calculations, and the event
            // is raised last so subscribers see finished values.
            CalculateRatedVelocity();
            CalculateSetVelocity();
            CalculateVelocity();
            CalculateQuickStopTime1();
            CalculateQuickStopTime2AndQuickStopDistance();
            RaiseValuesChangedEvent();
        }

        /// <summary>
        /// Calculate rated velocity
        /// </summary>
        private void CalculateRatedVelocity()
        {
            vN = QuickStopCalculations.GetRatedVelocity(nN, pres);
        }

        /// <summary>
        /// Calculate set velocity
        /// </summary>
        private void CalculateSetVelocity()
        {
            // Passing both setpoints and the connection state leaves the choice between online and
            // offline sources to QuickStopCalculations.
            vset = QuickStopCalculations.GetSetVelocity(nsetOnline, nsetOffline, connectionState, pres);
        }

        /// <summary>
        /// Calculate velocity
        /// </summary>
        private void CalculateVelocity()
        {
            // When the rated-speed button is not checked, the speed-setpoint button is, so this
            // chooses between vN and vset.
            v = QuickStopCalculations.GetVelocity(radioButtonRatedSpeed.Checked, vN, vset);
        }

        /// <summary>
        /// Calculate quick stop time 1
        /// </summary>
        private void CalculateQuickStopTime1()
        {
            t0 = QuickStopCalculations.GetQuickStopTime(v, a);
            // Three fixed decimals are shown, so for example 1.23456 becomes "1.235", using the
            // current culture's decimal separator.
            textBoxQuickStopTime1.Text = $"{t0:0.000}";
        }

        /// <summary>
        /// Calculate quick stop time 2 and distance
        /// </summary>
        private void CalculateQuickStopTime2AndQuickStopDistance()
        {
            // One call returns both the time and the distance, so the two results always come from
            // the same a, v and j.
            var result = QuickStopCalculations.GetQuickStopTime2AndQuickStopDistance(a, v, j);

            t0 = result.QuickStopTime;
            textBoxQuickStopTime2.Text = $"{t0:0.000}";

            s0 = result.QuickStopDistance;
            textBoxQuickStopDistance.Text = $"{s0:0.000}";
        }

        /// <summary>
        /// Raises quick stop gui state changed event.
        /// </summary>
        protected virtual void RaiseValuesChangedEvent()
        {
            if (canFireEvent)
            {
                // Only the button state and nsetOffline travel with the event; the monitored
                // values are read again on the receiving side.
                var e = new ApplicationQuickStopStateEventArgs(radioButtonRatedSpeed.Checked, nsetOffline);
                ValuesChangedEvent?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Disable radiobuttons
        /// </summary>
        private void DisableRadioButtons()
        {
            radioButtonRatedSpeed.Enabled = radioButtonSpeedSetpoint.Enabled = false;
        }

        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Null arguments, missing values, error results and unverified values are ignored, so
            // the last good value stays in effect and no recalculation happens; the four handlers
            // below use the same guard.
            if (e == null || (e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified))
            {
                return;
            }

            nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        private void parameterValueComponent0x608FSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || (e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified))
            {
                return;
            }

            // Stores pres, which feeds both vN and vset in the next Calculate.
            pres = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        private void parameterValueComponent0x2DD3Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || (e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified))
            {
                return;
            }

            // Stores nsetOnline, the setpoint used while the device is online.
            nsetOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        private void parameterValueComponent0x500DSub48_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || (e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified))
            {
                return;
            }

            // Stores a, used by both time calculations.
            a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        private void parameterValueComponent0x500DSub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || (e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified))
            {
                return;
            }

            // Stores j, used only by the second time and distance calculation.
            j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        /// <summary>
        /// Switching buttons raises CheckedChanged on both, so Calculate runs twice per switch; the
        /// second run sees the final state.
        /// </summary>
        private void RadioButtonRatedSpeed_CheckedChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        private void RadioButtonSpeedSetPoint_CheckedChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>
        /// Sets the interface values that are relevant to calculate the result. Intent use of event for contributing pages. (Scenario Abort)
        /// </summary>
        public void SetValues(ApplicationQuickStopStateEventArgs e)
        {
            // Checking a button below can run Calculate through the CheckedChanged handlers, and
            // that run must not raise the event.
            canFireEvent = false;
            // Setting a button that is already checked raises no CheckedChanged, so no
            // recalculation happens in that case.
            if (e.IsRatedSpeedSelected)
            {
                radioButtonRatedSpeed.Checked = true;
            }
            else
            {
                radioButtonSpeedSetpoint.Checked = true;
            }

            // Both the displayed value and the field used by the next Calculate are updated
            // together.
            offlineParameterControl0x2DD3Sub1.ParameterValue = nsetOffline = e.SpeedSetPointOffline;
            canFireEvent = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the container also disposes the monitor and value components that were
                // created with it.
                components?.Dispose();
                ConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
                offlineParameterControl0x2DD3Sub1.ValueChanged -= OfflineParameterControl0x2DD3Sub1_OnValueChanged;
                // Stopping the monitor ends the notifications that would otherwise keep calling
                // Calculate on a disposed control.
                parameterMonitorComponent.Stop();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The rated-speed button is checked before its CheckedChanged handler is attached, so
        /// building the form triggers no Calculate. Each value component is registered with the
        /// shared monitor under its ParameterId, and those registrations feed the notification
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(QuickStopControl2));
            radioButtonRatedSpeed = new RadioButton();
            radioButtonSpeedSetpoint = new RadioButton();
            parameterMonitorComponent = new ParameterMonitorComponent(components);
            parameterControl0x2DD3Sub1 = new ParameterControl();
            ledControl0x500DSub5Bit13 = new LedControl();
            labelQuickStopDistanceUnit = new Label();
            textBoxQuickStopDistance = new TextBox();
            labelQuickStopTimeUnit1 = new Label();
            textBoxQuickStopTime1 = new TextBox();
            labelQuickStopDistance = new Label();
            labelQuickStopTime = new Label();
            offlineParameterControl0x2DD3Sub1 = new OfflineParameterControl();
            pictureBoxRamp = new PictureBox();
            parameterValueComponent0x2C01Sub4 = new ParameterValueComponent(components);
            parameterValueComponent0x2DD3Sub1 = new ParameterValueComponent(components);
            labelQuickStopTimeUnit2 = new Label();
            textBoxQuickStopTime2 = new TextBox();
            referenceNumberControl1 = new ReferenceNumberControl();
            referenceNumberControl2 = new ReferenceNumberControl();
            parameterControl0x2C01Sub4 = new ParameterControl();
            parameterValueComponent0x608FSub1 = new ParameterValueComponent(components);
            parameterValueComponent0x500DSub48 = new ParameterValueComponent(components);
            parameterValueComponent0x500DSub49 = new ParameterValueComponent(components);
            ((ISupportInitialize)pictureBoxRamp).BeginInit();
            SuspendLayout();
            //
            // radioButtonRatedSpeed
            //
            resources.ApplyResources(radioButtonRatedSpeed, "radioButtonRatedSpeed");
            radioButtonRatedSpeed.Checked = true;
            radioButtonRatedSpeed.Name = "radioButtonRatedSpeed";
            radioButtonRatedSpeed.TabStop = true;
            radioButtonRatedSpeed.UseVisualStyleBackColor = true;
            radioButtonRatedSpeed.CheckedChanged += RadioButtonRatedSpeed_CheckedChanged;
            //
            // radioButtonSpeedSetpoint
            //
            resources.ApplyResources(radioButtonSpeedSetpoint, "radioButtonSpeedSetpoint");
            radioButtonSpeedSetpoint.Name = "radioButtonSpeedSetpoint";
            radioButtonSpeedSetpoint.TabStop = true;
            radioButtonSpeedSetpoint.UseVisualStyleBackColor = true;
            radioButtonSpeedSetpoint.CheckedChanged += RadioButtonSpeedSetPoint_CheckedChanged;
            //
            // parameterControl0x2DD3Sub1
            //
            parameterControl0x2DD3Sub1.AllowEdit = false;
            resources.ApplyResources(parameterControl0x2DD3Sub1, "parameterControl0x2DD3Sub1");
            parameterControl0x2DD3Sub1.Name = "parameterControl0x2DD3Sub1";
            parameterControl0x2DD3Sub1.ParameterId = "I2DD3:1";
            parameterControl0x2DD3Sub1.ParameterMonitor = parameterMonitorComponent;
            //
            // ledControl0x500DSub5Bit13
            //
            ledControl0x500DSub5Bit13.BitExpression = null;
            ledControl0x500DSub5Bit13.BitIndex = 13;
            ledControl0x500DSub5Bit13.LedColor = LedColorStyle.Green;
            resources.ApplyResources(ledControl0x500DSub5Bit13, "ledControl0x500DSub5Bit13");
            ledControl0x500DSub5Bit13.Name = "ledControl0x500DSub5Bit13";
            ledControl0x500DSub5Bit13.ParameterId = "I500D:5";
            ledControl0x500DSub5Bit13.ParameterMonitor = parameterMonitorComponent;
            ledControl0x500DSub5Bit13.TabStop = false;
            //
            // labelQuickStopDistanceUnit
            //
            resources.ApplyResources(labelQuickStopDistanceUnit, "labelQuickStopDistanceUnit");
            labelQuickStopDistanceUnit.Name = "labelQuickStopDistanceUnit";
            //
            // textBoxQuickStopDistance
            //
            resources.ApplyResources(textBoxQuickStopDistance, "textBoxQuickStopDistance");
            textBoxQuickStopDistance.Name = "textBoxQuickStopDistance";
            textBoxQuickStopDistance.ReadOnly = true;
            //
            // labelQuickStopTimeUnit1
            //
            resources.ApplyResources(labelQuickStopTimeUnit1, "labelQuickStopTimeUnit1");
            labelQuickStopTimeUnit1.Name = "labelQuickStopTimeUnit1";
            //
            // textBoxQuickStopTime1
            //
            resources.ApplyResources(textBoxQuickStopTime1, "textBoxQuickStopTime1");
            textBoxQuickStopTime1.Name = "textBoxQuickStopTime1";
            textBoxQuickStopTime1.ReadOnly = true;
            //
            // labelQuickStopDistance
            //
            resources.ApplyResources(labelQuickStopDistance, "labelQuickStopDistance");
            labelQuickStopDistance.Name = "labelQuickStopDistance";
            //
            // labelQuickStopTime
            //
            resources.ApplyResources(labelQuickStopTime, "labelQuickStopTime");
            labelQuickStopTime.Name = "labelQuickStopTime";
            //
            // offlineParameterControl0x2DD3Sub1
            //
            resources.ApplyResources(offlineParameterControl0x2DD3Sub1, "offlineParameterControl0x2DD3Sub1");
            offlineParameterControl0x2DD3Sub1.Name = "offlineParameterControl0x2DD3Sub1";
            offlineParameterControl0x2DD3Sub1.ParameterName = "$DISPLAYNAME$";
            offlineParameterControl0x2DD3Sub1.ParameterUnit = "$UNIT$";
            offlineParameterControl0x2DD3Sub1.ParameterValue = 0d;
            //
            // pictureBoxRamp
            //
            pictureBoxRamp.Image = Resource.quick_stop_ramp2_300x225;
            resources.ApplyResources(pictureBoxRamp, "pictureBoxRamp");
            pictureBoxRamp.Name = "pictureBoxRamp";
            pictureBoxRamp.TabStop = false;
            //
            // parameterValueComponent0x2C01Sub4
            //
            parameterValueComponent0x2C01Sub4.ParameterId = "I2C01:4";
            parameterValueComponent0x2C01Sub4.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent0x2C01Sub4.ParameterResultNotified += parameterValueComponent0x2C01Sub4_ParameterResultNotified;
            //
            // parameterValueComponent0x2DD3Sub1
            //
            parameterValueComponent0x2DD3Sub1.ParameterId = "I2DD3:1";
            parameterValueComponent0x2DD3Sub1.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent0x2DD3Sub1.ParameterResultNotified += parameterValueComponent0x2DD3Sub1_ParameterResultNotified;
            //
            // labelQuickStopTimeUnit2
            //
            resources.ApplyResources(labelQuickStopTimeUnit2, "labelQuickStopTimeUnit2");
            labelQuickStopTimeUnit2.Name = "labelQuickStopTimeUnit2";
            //
            // textBoxQuickStopTime2
            //
            resources.ApplyResources(textBoxQuickStopTime2, "textBoxQuickStopTime2");
            textBoxQuickStopTime2.Name = "textBoxQuickStopTime2";
            textBoxQuickStopTime2.ReadOnly = true;
            //
            // referenceNumberControl1
            //
            resources.ApplyResources(referenceNumberControl1, "referenceNumberControl1");
            referenceNumberControl1.Name = "referenceNumberControl1";
            referenceNumberControl1.ReferenceNumber = 1;
            //
            // referenceNumberControl2
            //
            resources.ApplyResources(referenceNumberControl2, "referenceNumberControl2");
            referenceNumberControl2.Name = "referenceNumberControl2";
            referenceNumberControl2.ReferenceNumber = 2;
            //
            // parameterControl0x2C01Sub4
            //
            parameterControl0x2C01Sub4.AllowEdit = false;
            resources.ApplyResources(parameterControl0x2C01Sub4, "parameterControl0x2C01Sub4");
            parameterControl0x2C01Sub4.Name = "parameterControl0x2C01Sub4";
            parameterControl0x2C01Sub4.ParameterId = "I2C01:4";
            parameterControl0x2C01Sub4.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterValueComponent0x608FSub1
            //
            parameterValueComponent0x608FSub1.ParameterId = "I608F:1";
            parameterValueComponent0x608FSub1.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent0x608FSub1.ParameterResultNotified += parameterValueComponent0x608FSub1_ParameterResultNotified;
            //
            // parameterValueComponent0x500DSub48
            //
            parameterValueComponent0x500DSub48.ParameterId = "I500D:48";
            parameterValueComponent0x500DSub48.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent0x500DSub48.ParameterResultNotified += parameterValueComponent0x500DSub48_ParameterResultNotified;
            //
            // parameterValueComponent0x500DSub49
            //
            parameterValueComponent0x500DSub49.ParameterId = "I500D:49";
            parameterValueComponent0x500DSub49.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent0x500DSub49.ParameterResultNotified += parameterValueComponent0x500DSub49_ParameterResultNotified;
            //
            // QuickStopControl2
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(parameterControl0x2C01Sub4);
            Controls.Add(referenceNumberControl2);
            Controls.Add(referenceNumberControl1);
            Controls.Add(labelQuickStopTimeUnit2);
            Controls.Add(textBoxQuickStopTime2);
            Controls.Add(pictureBoxRamp);
            Controls.Add(offlineParameterControl0x2DD3Sub1);
            Controls.Add(labelQuickStopTime);
            Controls.Add(labelQuickStopDistance);
            Controls.Add(labelQuickStopTimeUnit1);
            Controls.Add(textBoxQuickStopTime1);
            Controls.Add(labelQuickStopDistanceUnit);
            Controls.Add(textBoxQuickStopDistance);
            Controls.Add(ledControl0x500DSub5Bit13);
            Controls.Add(parameterControl0x2DD3Sub1);
            Controls.Add(radioButtonSpeedSetpoint);
            Controls.Add(radioButtonRatedSpeed);
            Name = "QuickStopControl2";
            ((ISupportInitialize)pictureBoxRamp).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
