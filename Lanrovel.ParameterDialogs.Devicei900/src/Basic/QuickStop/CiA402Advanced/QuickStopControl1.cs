/*
 * A WinForms user control shows the quick-stop time and distance calculated for a device. Device
 * parameters come in through a shared monitor component. Each value component raises a
 * notification, and its handler stores the verified value in a field and reruns Calculate.
 * Calculate chains rated velocity, set velocity, selected velocity, time and distance through
 * QuickStopCalculations, writes the two read-only text boxes and raises ValuesChangedEvent.
 * Initialize must run after construction: it binds the device, starts monitoring, tracks
 * connection state and loads the offline speed setpoint. SetValues lets another caller push the
 * selection and offline setpoint in without the event echoing back, and Dispose undoes the
 * subscriptions and stops the monitor.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.CiA402Advanced
{
    #region usings

    using Gui.Common;
    using Gui.GraphicsToolbox;
    using Gui.ParameterToolbox;
    using Lanrovel.ParameterDialogs.Devicei900.Motion.Basic;
    using Unity;
    using Model.ConnectionManager;
    using Model.Device;
    using Model.Parameter;
    using Services.ApplicationController;
    using Services.ConnectionManager;
    using Services.Parameter;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Defines the <see cref="QuickStopControl1" />
    /// </summary>
    public class QuickStopControl1 : UserControl
    {
        /// <summary>
        /// Defines the device
        /// </summary>
        private IDevice device;

        /// <summary>
        /// Defines the nN
        /// </summary>
        private double nN = 0;

        /// <summary>
        /// Defines the pres
        /// </summary>
        private double pres = 0;

        /// <summary>
        /// Defines the vN
        /// </summary>
        private double vN = 0;

        /// <summary>
        /// Defines the nsetOnline
        /// </summary>
        private double nsetOnline = 0;

        /// <summary>
        /// Defines the nsetOffline
        /// </summary>
        private double nsetOffline = 0;

        /// <summary>
        /// Defines the vset
        /// </summary>
        private double vset = 0;

        /// <summary>
        /// Defines the v
        /// </summary>
        private double v = 0;

        /// <summary>
        /// Defines the a
        /// </summary>
        private double a = 0;

        /// <summary>
        /// Defines the j
        /// </summary>
        private double j = 0;

        /// <summary>
        /// Defines the t0
        /// </summary>
        private double t0 = 0;

        /// <summary>
        /// Defines the s0
        /// </summary>
        private double s0 = 0;

        /// <summary>
        /// Defines the connectionState
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// Defines the connectionManager
        /// </summary>
        private static IConnectionManager connectionManager;

        /// <summary>
        /// Gets the ConnectionManager
        /// </summary>
        [Dependency]
        private static IConnectionManager ConnectionManager
        {
            // Lazily fetches the service from SystemManager on first access and caches it in a
            // static field, so every instance of this control shares one reference; the same
            // pattern applies to the two properties below.
            get { return connectionManager ?? (connectionManager = Engineering.SystemManager.GetService<IConnectionManager>()); }
        }

        /// <summary>
        /// Defines the indexParameterManager
        /// </summary>
        private static IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Gets the IndexParameterManager
        /// </summary>
        [Dependency]
        private static IIndexParameterManager IndexParameterManager
        {
            get { return indexParameterManager ?? (indexParameterManager = Engineering.SystemManager.GetService<IIndexParameterManager>()); }
        }

        /// <summary>
        /// Defines the applicationController
        /// </summary>
        private static IApplicationController applicationController;

        /// <summary>
        /// Gets the ApplicationController
        /// </summary>
        [Dependency]
        private static IApplicationController ApplicationController
        {
            get { return applicationController ?? (applicationController = Engineering.SystemManager.GetService<IApplicationController>()); }
        }

        /// <summary>
        /// Defines the ValuesChangedEvent
        /// </summary>
        public event EventHandler<ApplicationQuickStopStateEventArgs> ValuesChangedEvent;

        /// <summary>
        /// Defines the canFireEvent
        /// </summary>
        private bool canFireEvent = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickStopControl1"/> class.
        /// </summary>
        public QuickStopControl1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Initialize
        /// </summary>
        /// <param name="currentDevice">The currentDevice<see cref="IDevice"/></param>
        public void Initialize(IDevice currentDevice)
        {
            // The device must be stored first, because the monitor, the connection-state lookup
            // and the offline parameter lookup below all use it.
            device = currentDevice;
            parameterMonitorComponent.Initialize(device);
            // Once monitoring starts, parameter notifications can arrive and run Calculate; until
            // a field has been filled by its handler, it keeps its initial value of 0.
            parameterMonitorComponent.Start();
            // Subscribing to the shared static service ties this control to it until Dispose
            // unsubscribes, so Dispose must mirror this line.
            ConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
            // The state is read once here so RefreshGui has a correct value before any
            // ConnectionStateChanged event arrives.
            connectionState = ConnectionManager.GetConnectionState(device);
            RefreshGui();
            // Runs after RefreshGui; its ValueChanged handler is attached only after the initial
            // value has been written, so loading that value does not go through
            // OfflineParameterControl0x2DD3Sub1_OnValueChanged.
            InitializeOfflineParameterControl0x2DD3Sub1();

            // With this switch set, the radio buttons are disabled, which locks the velocity
            // source to the current choice: rated speed from the designer default, or whatever
            // SetValues selects later.
            if (ApplicationController.Switches.HasFlag(ApplicationSwitches.InverteroperationManual))
            {
                DisableRadioButtons();
            }
        }

        /// <summary>
        /// The ConnectionManager_ConnectionStateChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="DeviceEventArgs"/></param>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Reads the backing field rather than the property; this works because Initialize
            // touched the property before subscribing, so the field is already filled.
            connectionState = connectionManager.GetConnectionState(device);
            RefreshGui();
            // A recalculation is needed because the set velocity depends on connection state, not
            // only on parameter values.
            Calculate();
        }

        /// <summary>
        /// The RefreshGui
        /// </summary>
        private void RefreshGui()
        {
            // Only Online shows the live read-only control; every other state, including
            // DeviceReadFailed, shows the editable offline control.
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
            SetBackColor(textBoxQuickStopTime);
        }

        /// <summary>
        /// The SetBackColor
        /// </summary>
        /// <param name="textBox">The textBox<see cref="Control"/></param>
        private void SetBackColor(Control textBox)
        {
            // States not listed here leave the text box back color unchanged.
            switch (connectionState)
            {
                case ConnectionState.DeviceReadFailed:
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

        /// <summary>
        /// The InitializeOfflineParameterControl0x2DD3Sub1
        /// </summary>
        private void InitializeOfflineParameterControl0x2DD3Sub1()
        {
            // 11731 is 0x2DD3 in decimal, with subindex 1, so this is the same object as the
            // I2DD3:1 bindings used for the online controls.
            var offlineParameter0x2DD3Sub1 = IndexParameterManager.GetIndexParameter(device, 11731, 1);
            offlineParameterControl0x2DD3Sub1.Initialize(device, offlineParameter0x2DD3Sub1);
            offlineParameterControl0x2DD3Sub1.ParameterName = Resource.SpeedSetpoint;
            offlineParameterControl0x2DD3Sub1.ParameterUnit = offlineParameter0x2DD3Sub1.Unit;

            // If the read returns null or an error, nsetOffline keeps its current value (0 on
            // first call) and the control keeps its designer default of 0.
            var parameterResult = IndexParameterManager.Read(offlineParameter0x2DD3Sub1);

            if (parameterResult != null && !parameterResult.HasError)
            {
                // The chained assignment keeps the field and the displayed value in step.
                offlineParameterControl0x2DD3Sub1.ParameterValue = nsetOffline = Convert.ToDouble(parameterResult.ParameterValue.Value);
            }

            offlineParameterControl0x2DD3Sub1.ValueChanged += OfflineParameterControl0x2DD3Sub1_OnValueChanged;
        }

        /// <summary>
        /// The OfflineParameterControl0x2DD3Sub1_OnValueChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void OfflineParameterControl0x2DD3Sub1_OnValueChanged(object sender, EventArgs e)
        {
            // A user edit updates the offline setpoint, and Calculate then raises
            // ValuesChangedEvent so listeners learn the new value.
            nsetOffline = offlineParameterControl0x2DD3Sub1.ParameterValue;
            Calculate();
        }

        /// <summary>
        /// The Calculate
        /// </summary>
        private void Calculate()
        {
            // The order matters: vN and vset feed v, v and a feed t0, and v and t0 feed s0, so
            // reordering would compute from stale fields.
            CalculateRatedVelocity();
            CalculateSetVelocity();
            CalculateVelocity();
            CalculateQuickStopTime();
            CalculateQuickStopDistance();
            RaiseValuesChangedEvent();
        }

        /// <summary>
        /// The CalculateRatedVelocity
        /// </summary>
        private void CalculateRatedVelocity()
        {
            // Combines nN and pres, each of which comes from its own parameter notification.
            vN = QuickStopCalculations.GetRatedVelocity(nN, pres);
        }

        /// <summary>
        /// The CalculateSetVelocity
        /// </summary>
        private void CalculateSetVelocity()
        {
            // Both setpoints are passed in, and the connection state goes along with them;
            // QuickStopCalculations chooses which setpoint applies.
            vset = QuickStopCalculations.GetSetVelocity(nsetOnline, nsetOffline, connectionState, pres);
        }

        /// <summary>
        /// The CalculateVelocity
        /// </summary>
        private void CalculateVelocity()
        {
            // The rated-speed radio button selects between vN and vset.
            v = QuickStopCalculations.GetVelocity(radioButtonRatedSpeed.Checked, vN, vset);
        }

        /// <summary>
        /// The CalculateQuickStopTime
        /// </summary>
        private void CalculateQuickStopTime()
        {
            t0 = QuickStopCalculations.GetQuickStopTime(v, a);
            // The format gives three decimals, so 0.25 shows as "0.250"; string.Format uses the
            // current culture, so the decimal separator follows it.
            textBoxQuickStopTime.Text = string.Format("{0:0.000}", t0);
        }

        /// <summary>
        /// The CalculateQuickStopDistance
        /// </summary>
        private void CalculateQuickStopDistance()
        {
            s0 = QuickStopCalculations.GetQuickStopDistance(v, t0);
            textBoxQuickStopDistance.Text = string.Format("{0:0.000}", s0);
        }

        /// <summary>
        /// The RaiseValuesChangedEvent
        /// </summary>
        protected virtual void RaiseValuesChangedEvent()
        {
            // The flag is false only while SetValues runs, so values pushed in from outside are
            // not raised back out.
            if (canFireEvent)
            {
                // The arguments carry only the selection and the offline setpoint, not the
                // calculated time or distance.
                var args = new ApplicationQuickStopStateEventArgs(radioButtonRatedSpeed.Checked, nsetOffline);
                ValuesChangedEvent?.Invoke(this, args);
            }
        }

        /// <summary>
        /// The DisableRadioButtons
        /// </summary>
        private void DisableRadioButtons()
        {
            radioButtonRatedSpeed.Enabled = radioButtonSpeedSetpoint.Enabled = false;
        }

        /// <summary>
        /// The parameterValueComponent0x2C01Sub4_ParameterResultNotified
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="ParameterResultEventArgs"/></param>
        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Ignores a null event, a missing value, an error or an unverified value; nN then
            // keeps its last accepted value and no recalculation happens.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        /// <summary>
        /// The parameterValueComponent0x608FSub1_ParameterResultNotified
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="ParameterResultEventArgs"/></param>
        private void parameterValueComponent0x608FSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The same guard applies here: only a verified, error-free value replaces pres.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            pres = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        /// <summary>
        /// The parameterValueComponent0x2DD3Sub1_ParameterResultNotified
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="ParameterResultEventArgs"/></param>
        private void parameterValueComponent0x2DD3Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The same guard applies here, for the online speed setpoint that fills nsetOnline.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            nsetOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        /// <summary>
        /// The parameterValueComponent0x500DSub48_ParameterResultNotified
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="ParameterResultEventArgs"/></param>
        private void parameterValueComponent0x500DSub48_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The same guard applies here; the accepted value becomes a, which sets the quick-stop
            // time.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        /// <summary>
        /// The parameterValueComponent0x500DSub49_ParameterResultNotified
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="ParameterResultEventArgs"/></param>
        private void parameterValueComponent0x500DSub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The same guard applies here; an accepted value is stored in j and triggers a
            // recalculation.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculate();
        }

        /// <summary>
        /// The RadioButtonRatedSpeed_CheckedChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void RadioButtonRatedSpeed_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between the two radio buttons raises CheckedChanged on both, so Calculate
            // runs twice per switch with the same inputs.
            Calculate();
        }

        /// <summary>
        /// The RadioButtonSpeedSetPoint_CheckedChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="EventArgs"/></param>
        private void RadioButtonSpeedSetPoint_CheckedChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>
        /// The SetValues
        /// </summary>
        /// <param name="e">The e<see cref="ApplicationQuickStopStateEventArgs"/></param>
        public void SetValues(ApplicationQuickStopStateEventArgs e)
        {
            // Suppresses ValuesChangedEvent for any Calculate that the radio change below
            // triggers, so the caller does not get its own values echoed back.
            canFireEvent = false;

            // Setting Checked raises CheckedChanged, and so Calculate, only when the selection
            // actually changes.
            if (e.IsRatedSpeedSelected)
            {
                radioButtonRatedSpeed.Checked = true;
            }
            else
            {
                radioButtonSpeedSetpoint.Checked = true;
            }

            // A Calculate triggered by the radio change above ran with the previous nsetOffline;
            // this line then updates both the field and the offline control's display.
            offlineParameterControl0x2DD3Sub1.ParameterValue = nsetOffline = e.SpeedSetPointOffline;
            canFireEvent = true;
        }

        /// <summary>
        /// The Dispose
        /// </summary>
        /// <param name="disposing">The disposing<see cref="bool"/></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container owns the monitor and the value components created with it in
                // InitializeComponent.
                components?.Dispose();
                // Unsubscribing is required because the connection manager is static and would
                // otherwise keep calling into a disposed control.
                ConnectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
                offlineParameterControl0x2DD3Sub1.ValueChanged -= OfflineParameterControl0x2DD3Sub1_OnValueChanged;
                // Stopping the monitor ends the parameter notifications that would otherwise run
                // Calculate.
                parameterMonitorComponent.Stop();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;
        private RadioButton radioButtonRatedSpeed;
        private RadioButton radioButtonSpeedSetpoint;
        /// <summary>
        /// This single monitor is assigned as ParameterMonitor to every parameter control, LED
        /// control and value component below, and it is started and stopped by Initialize and
        /// Dispose.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponent;
        private ParameterControl parameterControl0x2DD3Sub1;
        private LedControl ledControl0x500DSub5Bit13;
        private Label labelQuickStopDistanceUnit;
        private TextBox textBoxQuickStopDistance;
        private Label labelQuickStopTimeUnit;
        private TextBox textBoxQuickStopTime;
        private Label labelQuickStopDistance;
        private Label labelQuickStopTime;
        private OfflineParameterControl offlineParameterControl0x2DD3Sub1;
        private PictureBox pictureBoxQuickStop;
        /// <summary>
        /// The value components have no visible UI; each one only forwards one monitored parameter
        /// to its ParameterResultNotified handler.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2C01Sub4;
        private ParameterValueComponent parameterValueComponent0x500DSub48;
        private ParameterValueComponent parameterValueComponent0x500DSub49;
        /// <summary>
        /// This binds the same I2DD3:1 parameter that parameterControl0x2DD3Sub1 shows, and it
        /// feeds nsetOnline for the calculation.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2DD3Sub1;
        private ReferenceNumberControl referenceNumberControl1;
        private ParameterControl parameterControl0x2C01Sub4;
        private ParameterValueComponent parameterValueComponent0x608FSub1;

        /// <summary>
        /// The InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(QuickStopControl1));
            radioButtonRatedSpeed = new RadioButton();
            radioButtonSpeedSetpoint = new RadioButton();
            parameterMonitorComponent = new ParameterMonitorComponent(components);
            parameterControl0x2DD3Sub1 = new ParameterControl();
            ledControl0x500DSub5Bit13 = new LedControl();
            labelQuickStopDistanceUnit = new Label();
            textBoxQuickStopDistance = new TextBox();
            labelQuickStopTimeUnit = new Label();
            textBoxQuickStopTime = new TextBox();
            labelQuickStopDistance = new Label();
            labelQuickStopTime = new Label();
            offlineParameterControl0x2DD3Sub1 = new OfflineParameterControl();
            pictureBoxQuickStop = new PictureBox();
            parameterValueComponent0x2C01Sub4 = new ParameterValueComponent(components);
            parameterValueComponent0x500DSub48 = new ParameterValueComponent(components);
            parameterValueComponent0x500DSub49 = new ParameterValueComponent(components);
            parameterValueComponent0x2DD3Sub1 = new ParameterValueComponent(components);
            referenceNumberControl1 = new ReferenceNumberControl();
            parameterControl0x2C01Sub4 = new ParameterControl();
            parameterValueComponent0x608FSub1 = new ParameterValueComponent(components);
            ((ISupportInitialize)pictureBoxQuickStop).BeginInit();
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
            // labelQuickStopTimeUnit
            // 
            resources.ApplyResources(labelQuickStopTimeUnit, "labelQuickStopTimeUnit");
            labelQuickStopTimeUnit.Name = "labelQuickStopTimeUnit";
            // 
            // textBoxQuickStopTime
            // 
            resources.ApplyResources(textBoxQuickStopTime, "textBoxQuickStopTime");
            textBoxQuickStopTime.Name = "textBoxQuickStopTime";
            textBoxQuickStopTime.ReadOnly = true;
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
            // pictureBoxQuickStop
            // 
            pictureBoxQuickStop.Image = Resource.quick_stop_ramp1_300x225;
            resources.ApplyResources(pictureBoxQuickStop, "pictureBoxQuickStop");
            pictureBoxQuickStop.Name = "pictureBoxQuickStop";
            pictureBoxQuickStop.TabStop = false;
            // 
            // parameterValueComponent0x2C01Sub4
            // 
            parameterValueComponent0x2C01Sub4.ParameterId = "I2C01:4";
            parameterValueComponent0x2C01Sub4.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent0x2C01Sub4.ParameterResultNotified += parameterValueComponent0x2C01Sub4_ParameterResultNotified;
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
            // parameterValueComponent0x2DD3Sub1
            // 
            parameterValueComponent0x2DD3Sub1.ParameterId = "I2DD3:1";
            parameterValueComponent0x2DD3Sub1.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent0x2DD3Sub1.ParameterResultNotified += parameterValueComponent0x2DD3Sub1_ParameterResultNotified;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(referenceNumberControl1, "referenceNumberControl1");
            referenceNumberControl1.Name = "referenceNumberControl1";
            referenceNumberControl1.ReferenceNumber = 1;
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
            // QuickStopControl1
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(parameterControl0x2C01Sub4);
            Controls.Add(referenceNumberControl1);
            Controls.Add(pictureBoxQuickStop);
            Controls.Add(offlineParameterControl0x2DD3Sub1);
            Controls.Add(labelQuickStopTime);
            Controls.Add(labelQuickStopDistance);
            Controls.Add(labelQuickStopTimeUnit);
            Controls.Add(textBoxQuickStopTime);
            Controls.Add(labelQuickStopDistanceUnit);
            Controls.Add(textBoxQuickStopDistance);
            Controls.Add(ledControl0x500DSub5Bit13);
            Controls.Add(parameterControl0x2DD3Sub1);
            Controls.Add(radioButtonSpeedSetpoint);
            Controls.Add(radioButtonRatedSpeed);
            Name = "QuickStopControl1";
            ((ISupportInitialize)pictureBoxQuickStop).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
