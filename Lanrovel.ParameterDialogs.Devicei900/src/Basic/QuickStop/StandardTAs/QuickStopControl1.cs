namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Engineering;
    using GuiToolbox;
    using Unity;
    using Model.ConnectionManager;
    using Model.Device;
    using Model.Motor;
    using Services.ApplicationController;
    using Services.ConnectionManager;
    using Services.Motor;
    using Services.Parameter;

    /// <summary>
    /// This class develops the Quick Stop Control1.
    /// </summary>
    public class QuickStopControl1 : UserControl
    {
        /// <summary>
        /// Represents IDevice interface
        /// </summary>
        private IDevice device = null;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double nN;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double z1;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double z2;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double z3;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double z4;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double cv;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double vN;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double vsetOnline;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double vsetOffline;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double v;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double a;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double j;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double t0;

        /// <summary>
        /// Represents double value
        /// </summary>
        private double s0;

        /// <summary>
        /// Represents ConnectionState
        /// </summary>
        private ConnectionState connectionState = ConnectionState.Offline;

        /// <summary>
        /// Represents whether the values changed event may be raised
        /// </summary>
        private bool canFireEvent = true;

        /// <summary>
        /// Get connection manager service
        /// </summary>
        [Dependency]
        private static IConnectionManager ConnectionManager =>
            connectionManager ?? (connectionManager = SystemManager.GetService<IConnectionManager>());

        /// <summary>
        /// Get index parameter manager service
        /// </summary>
        [Dependency]
        private static IIndexParameterManager IndexParameterManager =>
            indexParameterManager ?? (indexParameterManager = SystemManager.GetService<IIndexParameterManager>());

        /// <summary>
        /// Get application controller service
        /// </summary>
        [Dependency]
        private static IApplicationController ApplicationController =>
            applicationController ?? (applicationController = SystemManager.GetService<IApplicationController>());

        /// <summary>
        /// Represents connection manager
        /// </summary>
        private static IConnectionManager connectionManager;

        /// <summary>
        /// Represents index Parameter Manager
        /// </summary>
        private static IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Represents IApplicationController
        /// </summary>
        private static IApplicationController applicationController;

        /// <summary>
        /// Represents the IContainer
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Represents radioButtonRatedVelocity
        /// </summary>
        private RadioButton radioButtonRatedVelocity;

        /// <summary>
        /// Represents radioButtonSetVelocity
        /// </summary>
        private RadioButton radioButtonSetVelocity;

        /// <summary>
        /// Represents ParameterMonitorComponent
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;

        /// <summary>
        /// Represents ParameterControl0x500ASub15
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub15;

        /// <summary>
        /// Represents textBoxRatedVelocity
        /// </summary>
        private TextBox textBoxRatedVelocity;

        /// <summary>
        /// Represents labelRatedVelocityUnit
        /// </summary>
        private Label labelRatedVelocityUnit;

        /// <summary>
        /// ledControl0x500ASub5Bit13
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x500ASub5Bit13;

        /// <summary>
        /// Represents labelQuickStopDistanceUnit
        /// </summary>
        private Label labelQuickStopDistanceUnit;

        /// <summary>
        /// Represents textBoxQuickStopDistance
        /// </summary>
        private TextBox textBoxQuickStopDistance;

        /// <summary>
        /// Represents labelQuickStopTimeUnit
        /// </summary>
        private Label labelQuickStopTimeUnit;

        /// <summary>
        /// Represents textBoxQuickStopTime
        /// </summary>
        private TextBox textBoxQuickStopTime;

        /// <summary>
        /// Represents labelQuickStopDistance
        /// </summary>
        private Label labelQuickStopDistance;

        /// <summary>
        /// Represents labelQuickStopTime
        /// </summary>
        private Label labelQuickStopTime;

        /// <summary>
        /// Represents labelRatedVelocity
        /// </summary>
        private Label labelRatedVelocity;

        /// <summary>
        /// Represents OfflineParameterControl0x500ASub15
        /// </summary>
        private Motion.Basic.OfflineParameterControl offlineParameterControl0x500ASub15;

        /// <summary>
        /// Represents pictureBoxQuickStop
        /// </summary>
        private PictureBox pictureBoxQuickStop;

        /// <summary>
        /// Represents parameterValueComponent0x2C01Sub4
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C01Sub4;

        /// <summary>
        /// Represents ParameterValueComponent0x500ASub34
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub34;

        /// <summary>
        /// Represents parameterValueComponent0x500ASub33
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub33;

        /// <summary>
        /// Represents parameterValueComponent0x500ASub26
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub26;

        /// <summary>
        /// Represents parameterValueComponent0x500ASub25
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub25;

        /// <summary>
        /// Represents parameterValueComponent0x500ASub32
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub32;

        /// <summary>
        /// Represents ParameterValueComponent0x500ASub48
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub48;

        /// <summary>
        /// Represents ParameterValueComponent0x500ASub49
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub49;

        /// <summary>
        /// Represents parameterValueComponent0x500ASub15
        /// </summary>
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub15;

        /// <summary>
        /// Represents ReferenceNumberControl1
        /// </summary>
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickStopControl1"/> class.
        /// </summary>
        public QuickStopControl1()
        {
            // Builds the child controls and wires their handlers; the rated velocity radio button
            // starts checked, so until SetValues runs the rated velocity is the one used for the
            // calculation.
            this.InitializeComponent();
        }

        /// <summary>
        /// Represents ValuesChangedEvent
        /// </summary>
        public event EventHandler<ApplicationQuickStopStateEventArgs> ValuesChangedEvent;

        /// <summary>
        /// This is used to Initialize
        /// </summary>
        /// <param name="currentDevice">Represents the device</param>
        public void Initialize(IDevice currentDevice)
        {
            // The device must be set before the monitor is started and the connection state is
            // read, because both use it to find their parameters and state.
            this.device = currentDevice;
            this.parameterMonitorComponent.Initialize(this.device);
            this.parameterMonitorComponent.Start();
            // The handler is removed again in Dispose; without that the static connection manager
            // would keep this control alive and keep calling RefreshGui after it is gone.
            ConnectionManager.ConnectionStateChanged += this.ConnectionManager_ConnectionStateChanged;
            // The state is read once here, because ConnectionStateChanged only fires on later
            // changes and the panel would otherwise show the offline layout for a device that is
            // already connected.
            this.connectionState = ConnectionManager.GetConnectionState(this.device);

            // RefreshGui runs before the offline control is initialized, so the first view already
            // has the right control visible and the right back colors.
            this.RefreshGui();

            // The offline control gets its name, unit and current value before its ValueChanged
            // handler is attached, so loading the value here does not start a calculation or raise
            // ValuesChangedEvent.
            this.InitializeOfflineParameterControl0x2DD3Sub1();

            // The flag test checks only the TAs bit, so other switches set together with it do not
            // change the result.
            if ((ApplicationController.Switches & ApplicationSwitches.TAs) == ApplicationSwitches.TAs)
            {
                // With the TAs switch set the user cannot change the velocity source; it can still
                // be set from code through SetValues.
                this.DisableRadioButtons();
            }
        }

        /// <summary>
        /// This event handler method is used to find out the device connection state.
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents DeviceEventArgs</param>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // This uses the backing field rather than the property, so it relies on Initialize
            // having filled the field through the property first.
            this.connectionState = connectionManager.GetConnectionState(this.device);
            this.RefreshGui();
            this.Calculate();
        }

        /// <summary>
        /// This is used to RefreshGui
        /// </summary>
        private void RefreshGui()
        {
            // Only the Device state shows the live control; every other state, including
            // DeviceReadError, shows the offline control.
            if (this.connectionState == ConnectionState.Device)
            {
                this.offlineParameterControl0x500ASub15.Visible = false;
                this.parameterControl0x500ASub15.Visible = true;
            }
            else
            {
                this.offlineParameterControl0x500ASub15.Visible = true;
                this.parameterControl0x500ASub15.Visible = false;
            }

            // The three result boxes are read-only, so their back color is the only sign of
            // whether the numbers come from the device, from offline values or from a failed read.
            this.SetBackColor(this.textBoxQuickStopDistance);
            this.SetBackColor(this.textBoxQuickStopTime);
            this.SetBackColor(this.textBoxRatedVelocity);
        }

        /// <summary>
        /// This method is used to set back color.
        /// </summary>
        /// <param name="textBox">represents Control</param>
        private void SetBackColor(Control textBox)
        {
            // States not listed here fall to the default case and leave the color unchanged, so
            // the box keeps whatever color the last listed state gave it.
            switch (this.connectionState)
            {
                case ConnectionState.DeviceReadError:
                    textBox.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
                    break;
                case ConnectionState.Offline:
                    textBox.BackColor = Lanrovel.Gui.Common.Colors.OfflineReadOnlyValue;
                    break;
                case ConnectionState.Device:
                    textBox.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This is used to Initialize the offline parameter control
        /// </summary>
        private void InitializeOfflineParameterControl0x2DD3Sub1()
        {
            // The offline control edits the same parameter index and subindex that the live
            // control shows as "I500A:15".
            var parameter = IndexParameterManager.GetIndexParameter(this.device, 0x500A, 15);
            this.offlineParameterControl0x500ASub15.Initialize(this.device, parameter);
            this.offlineParameterControl0x500ASub15.ParameterName = Resource.SetVelocity;
            this.offlineParameterControl0x500ASub15.ParameterUnit = parameter.Unit;

            // If the read fails or returns null, the control keeps the 0 set in
            // InitializeComponent, and vsetOffline stays 0 until the user enters a value.
            var result = IndexParameterManager.Read(parameter);

            if (result != null && !result.HasError)
            {
                this.offlineParameterControl0x500ASub15.ParameterValue = this.vsetOffline = Convert.ToDouble(result.ParameterValue.Value);
            }

            this.offlineParameterControl0x500ASub15.ValueChanged += this.OfflineParameterControl0x2DD3Sub1_OnValueChanged;
        }

        /// <summary>
        /// This event handler method is used to offline parameter control
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents EventArgs</param>
        private void OfflineParameterControl0x2DD3Sub1_OnValueChanged(object sender, EventArgs e)
        {
            // The offline value is copied into a field so that Calculate can use it later, for
            // example after a change of connection state, without reading the control again.
            this.vsetOffline = this.offlineParameterControl0x500ASub15.ParameterValue;
            this.Calculate();
        }

        /// <summary>
        /// This method is used to Calculate
        /// </summary>
        private void Calculate()
        {
            // The order matters: the velocity can depend on the rated velocity, the stop time
            // depends on the velocity, and the stop distance depends on both the velocity and the
            // stop time.
            this.CalculateRatedVelocity();
            this.CalculateVelocity();
            this.CalculateQuickStopTime();
            this.CalculateQuickStopDistance();
            // The event is raised on every recalculation, including ones started by device values,
            // but only while canFireEvent is true.
            this.RaiseValuesChangedEvent();
        }

        /// <summary>
        /// This is used to Calculate RatedVelocity
        /// </summary>
        private void CalculateRatedVelocity()
        {
            // Every handler calls Calculate on its own, so until all the gear and feed values have
            // arrived this uses zeros for the rest, where a zero revolution value gives a rated
            // velocity of 0.
            this.vN = StandardTAsCalculations.GetRatedVelocity(this.nN, this.cv, this.z1, this.z2, this.z3, this.z4);
            // The format gives three decimals, for example 1.23456 is shown as "1.235".
            this.textBoxRatedVelocity.Text = string.Format("{0:0.000}", this.vN);
        }

        /// <summary>
        /// This is used Calculate Velocity
        /// </summary>
        private void CalculateVelocity()
        {
            // Only the radio button for the rated velocity is read; when it is not checked the set
            // velocity is used, online or offline depending on the connection state.
            this.v = StandardTAsCalculations.GetVelocity(this.radioButtonRatedVelocity.Checked, this.vN, this.vsetOnline, this.vsetOffline, this.connectionState);
        }

        /// <summary>
        /// This is used to Calculate QuickStopTime
        /// </summary>
        private void CalculateQuickStopTime()
        {
            // The stop time depends only on the velocity and the deceleration; the jerk j is read
            // from the device but is not passed on.
            this.t0 = QuickStopCalculations.GetQuickStopTime(this.v, this.a);
            this.textBoxQuickStopTime.Text = string.Format("{0:0.000}", this.t0);
        }

        /// <summary>
        /// This is used to Calculate QuickStopDistance
        /// </summary>
        private void CalculateQuickStopDistance()
        {
            // The distance is worked out from the stop time just calculated, so this step has to
            // run after CalculateQuickStopTime.
            this.s0 = QuickStopCalculations.GetQuickStopDistance(this.v, this.t0);
            this.textBoxQuickStopDistance.Text = string.Format("{0:0.000}", this.s0);
        }

        /// <summary>
        /// This is used to RaiseValuesChangedEvent
        /// </summary>
        protected virtual void RaiseValuesChangedEvent()
        {
            // SetValues turns this off while it copies incoming values in, so a panel updated from
            // outside does not send the same values back through the event.
            if (this.canFireEvent)
            {
                // Only the radio button choice and the offline set velocity are passed on; the
                // results that were calculated are not part of the event data.
                var quickStopData = new ApplicationQuickStopStateEventArgs(
                this.radioButtonRatedVelocity.Checked, this.vsetOffline);

                this.ValuesChangedEvent?.Invoke(this, quickStopData);
            }
        }

        /// <summary>
        /// This is used to Disable RadioButtons
        /// </summary>
        private void DisableRadioButtons()
        {
            this.radioButtonRatedVelocity.Enabled = this.radioButtonSetVelocity.Enabled = false;
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x2C01Sub4
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // Values that are null, come with an error or are not verified are ignored, so the
            // last good value stays in use and no recalculation happens.
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub34
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub34_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub33
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub33_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub26
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub26_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z3 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub25
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub25_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.z4 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub32
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub32_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.cv = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub15
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub15_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // vsetOnline is used only while the state is Device; otherwise GetVelocity takes the
            // offline value.
            this.vsetOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub48
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub48_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            this.a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to parameter Value Component0x500ASub49
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents ParameterResultEventArgs</param>
        private void parameterValueComponent0x500ASub49_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult?.ParameterValue?.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // j is stored and starts a recalculation, but none of the shown calculations read it.
            this.j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to subscribe the rated velocity radio button.
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents EventArgs</param>
        private void RadioButtonRatedVelocity_CheckedChanged(object sender, EventArgs e)
        {
            // This handler and the set velocity handler both run when the choice switches, because
            // one button turns off and the other turns on, so Calculate runs twice and the event
            // fires twice.
            this.Calculate();
        }

        /// <summary>
        /// This event handler method is used to subscribe set velocity radio button.
        /// </summary>
        /// <param name="sender">Represents sender   </param>
        /// <param name="e">Represents EventArgs</param>
        private void RadioButtonSetVelocity_CheckedChanged(object sender, EventArgs e)
        {
            this.Calculate();
        }

        /// <summary>
        /// This is used to Set Values 
        /// </summary>
        /// <param name="e">Represents ApplicationQuickStopStateEventArgs</param>
        public void SetValues(ApplicationQuickStopStateEventArgs e)
        {
            // Setting Checked here fires CheckedChanged and so Calculate; with the flag off those
            // runs update the display but do not raise ValuesChangedEvent.
            this.canFireEvent = false;

            // Setting a button that is already checked does not fire CheckedChanged, so in that
            // case nothing is recalculated at this step.
            if (e.IsRatedSpeedSelected)
            {
                this.radioButtonRatedVelocity.Checked = true;
            }
            else
            {
                this.radioButtonSetVelocity.Checked = true;
            }

            // vsetOffline is assigned before the control value. If the control's ValueChanged
            // fires, its handler reads the same value and still finds canFireEvent false.
            this.offlineParameterControl0x500ASub15.ParameterValue = this.vsetOffline = e.SpeedSetPointOffline;
            // The flag is set back only at the end, so an exception above would leave events
            // turned off for this control.
            this.canFireEvent = true;
        }

        /// <summary>
        /// This method is used to dispose
        /// </summary>
        /// <param name="disposing">Represents bool value</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
                // The static manager outlives this control, so this unsubscribe is what lets the
                // control be collected.
                ConnectionManager.ConnectionStateChanged -= this.ConnectionManager_ConnectionStateChanged;
                this.offlineParameterControl0x500ASub15.ValueChanged -= this.OfflineParameterControl0x2DD3Sub1_OnValueChanged;
                // The monitor is stopped after components are disposed, so it must still allow
                // Stop to be called once it has been disposed.
                this.parameterMonitorComponent.Stop();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is used to create and lay out the controls
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QuickStopControl1));
            this.radioButtonRatedVelocity = new RadioButton();
            this.radioButtonSetVelocity = new RadioButton();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl0x500ASub15 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.textBoxRatedVelocity = new TextBox();
            this.labelRatedVelocityUnit = new Label();
            this.ledControl0x500ASub5Bit13 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.labelQuickStopDistanceUnit = new Label();
            this.textBoxQuickStopDistance = new TextBox();
            this.labelQuickStopTimeUnit = new Label();
            this.textBoxQuickStopTime = new TextBox();
            this.labelQuickStopDistance = new Label();
            this.labelQuickStopTime = new Label();
            this.labelRatedVelocity = new Label();
            this.offlineParameterControl0x500ASub15 = new Motion.Basic.OfflineParameterControl();
            this.pictureBoxQuickStop = new PictureBox();
            this.parameterValueComponent0x2C01Sub4 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub34 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub33 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub26 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub25 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub32 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub48 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub49 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub15 = new Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.referenceNumberControl1 = new Gui.GraphicsToolbox.ReferenceNumberControl();
            ((ISupportInitialize)this.pictureBoxQuickStop).BeginInit();
            this.SuspendLayout();

            // radioButtonRatedVelocity
            resources.ApplyResources(this.radioButtonRatedVelocity, "radioButtonRatedVelocity");
            this.radioButtonRatedVelocity.Checked = true;
            this.radioButtonRatedVelocity.Name = "radioButtonRatedVelocity";
            this.radioButtonRatedVelocity.TabStop = true;
            this.radioButtonRatedVelocity.UseVisualStyleBackColor = true;
            this.radioButtonRatedVelocity.CheckedChanged += this.RadioButtonRatedVelocity_CheckedChanged;

            // radioButtonSetVelocity
            resources.ApplyResources(this.radioButtonSetVelocity, "radioButtonSetVelocity");
            this.radioButtonSetVelocity.Name = "radioButtonSetVelocity";
            this.radioButtonSetVelocity.TabStop = true;
            this.radioButtonSetVelocity.UseVisualStyleBackColor = true;
            this.radioButtonSetVelocity.CheckedChanged += this.RadioButtonSetVelocity_CheckedChanged;

            // parameterControl0x500ASub15
            this.parameterControl0x500ASub15.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x500ASub15, "parameterControl0x500ASub15");
            this.parameterControl0x500ASub15.Name = "parameterControl0x500ASub15";
            this.parameterControl0x500ASub15.ParameterId = "I500A:15";
            this.parameterControl0x500ASub15.ParameterMonitor = this.parameterMonitorComponent;

            // textBoxRatedVelocity
            resources.ApplyResources(this.textBoxRatedVelocity, "textBoxRatedVelocity");
            this.textBoxRatedVelocity.Name = "textBoxRatedVelocity";
            this.textBoxRatedVelocity.ReadOnly = true;

            // labelRatedVelocityUnit
            resources.ApplyResources(this.labelRatedVelocityUnit, "labelRatedVelocityUnit");
            this.labelRatedVelocityUnit.Name = "labelRatedVelocityUnit";

            // ledControl0x500ASub5Bit13
            this.ledControl0x500ASub5Bit13.BitExpression = null;
            this.ledControl0x500ASub5Bit13.BitIndex = 13;
            this.ledControl0x500ASub5Bit13.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x500ASub5Bit13, "ledControl0x500ASub5Bit13");
            this.ledControl0x500ASub5Bit13.Name = "ledControl0x500ASub5Bit13";
            this.ledControl0x500ASub5Bit13.ParameterId = "I500A:5";
            this.ledControl0x500ASub5Bit13.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x500ASub5Bit13.TabStop = false;

            // labelQuickStopDistanceUnit
            resources.ApplyResources(this.labelQuickStopDistanceUnit, "labelQuickStopDistanceUnit");
            this.labelQuickStopDistanceUnit.Name = "labelQuickStopDistanceUnit";

            // textBoxQuickStopDistance
            resources.ApplyResources(this.textBoxQuickStopDistance, "textBoxQuickStopDistance");
            this.textBoxQuickStopDistance.Name = "textBoxQuickStopDistance";
            this.textBoxQuickStopDistance.ReadOnly = true;

            // labelQuickStopTimeUnit
            resources.ApplyResources(this.labelQuickStopTimeUnit, "labelQuickStopTimeUnit");
            this.labelQuickStopTimeUnit.Name = "labelQuickStopTimeUnit";

            // textBoxQuickStopTime
            resources.ApplyResources(this.textBoxQuickStopTime, "textBoxQuickStopTime");
            this.textBoxQuickStopTime.Name = "textBoxQuickStopTime";
            this.textBoxQuickStopTime.ReadOnly = true;

            // labelQuickStopDistance
            resources.ApplyResources(this.labelQuickStopDistance, "labelQuickStopDistance");
            this.labelQuickStopDistance.Name = "labelQuickStopDistance";

            // labelQuickStopTime
            resources.ApplyResources(this.labelQuickStopTime, "labelQuickStopTime");
            this.labelQuickStopTime.Name = "labelQuickStopTime";

            // labelRatedVelocity
            resources.ApplyResources(this.labelRatedVelocity, "labelRatedVelocity");
            this.labelRatedVelocity.Name = "labelRatedVelocity";

            // offlineParameterControl0x500ASub15
            resources.ApplyResources(this.offlineParameterControl0x500ASub15, "offlineParameterControl0x500ASub15");
            this.offlineParameterControl0x500ASub15.Name = "offlineParameterControl0x500ASub15";
            this.offlineParameterControl0x500ASub15.ParameterName = "$DISPLAYNAME$";
            this.offlineParameterControl0x500ASub15.ParameterUnit = "$UNIT$";
            this.offlineParameterControl0x500ASub15.ParameterValue = 0d;

            // pictureBoxQuickStop
            this.pictureBoxQuickStop.Image = Resource.quick_stop_ramp1_300x225;
            resources.ApplyResources(this.pictureBoxQuickStop, "pictureBoxQuickStop");
            this.pictureBoxQuickStop.Name = "pictureBoxQuickStop";
            this.pictureBoxQuickStop.TabStop = false;

            // parameterValueComponent0x2C01Sub4
            this.parameterValueComponent0x2C01Sub4.ParameterId = "I2C01:4";
            this.parameterValueComponent0x2C01Sub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C01Sub4.ParameterResultNotified += this.parameterValueComponent0x2C01Sub4_ParameterResultNotified;

            // parameterValueComponent0x500ASub34
            this.parameterValueComponent0x500ASub34.ParameterId = "I500A:34";
            this.parameterValueComponent0x500ASub34.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub34.ParameterResultNotified += this.parameterValueComponent0x500ASub34_ParameterResultNotified;

            // parameterValueComponent0x500ASub33
            this.parameterValueComponent0x500ASub33.ParameterId = "I500A:33";
            this.parameterValueComponent0x500ASub33.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub33.ParameterResultNotified += this.parameterValueComponent0x500ASub33_ParameterResultNotified;

            // parameterValueComponent0x500ASub26
            this.parameterValueComponent0x500ASub26.ParameterId = "I500A:26";
            this.parameterValueComponent0x500ASub26.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub26.ParameterResultNotified += this.parameterValueComponent0x500ASub26_ParameterResultNotified;

            // parameterValueComponent0x500ASub25
            this.parameterValueComponent0x500ASub25.ParameterId = "I500A:25";
            this.parameterValueComponent0x500ASub25.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub25.ParameterResultNotified += this.parameterValueComponent0x500ASub25_ParameterResultNotified;

            // parameterValueComponent0x500ASub32
            this.parameterValueComponent0x500ASub32.ParameterId = "I500A:32";
            this.parameterValueComponent0x500ASub32.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub32.ParameterResultNotified += this.parameterValueComponent0x500ASub32_ParameterResultNotified;

            // parameterValueComponent0x500ASub48
            this.parameterValueComponent0x500ASub48.ParameterId = "I500A:48";
            this.parameterValueComponent0x500ASub48.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub48.ParameterResultNotified += this.parameterValueComponent0x500ASub48_ParameterResultNotified;

            // parameterValueComponent0x500ASub49
            this.parameterValueComponent0x500ASub49.ParameterId = "I500A:49";
            this.parameterValueComponent0x500ASub49.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub49.ParameterResultNotified += this.parameterValueComponent0x500ASub49_ParameterResultNotified;

            // parameterValueComponent0x500ASub15
            this.parameterValueComponent0x500ASub15.ParameterId = "I500A:15";
            this.parameterValueComponent0x500ASub15.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub15.ParameterResultNotified += this.parameterValueComponent0x500ASub15_ParameterResultNotified;

            // referenceNumberControl1
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;

            // QuickStopControl1
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.pictureBoxQuickStop);
            this.Controls.Add(this.offlineParameterControl0x500ASub15);
            this.Controls.Add(this.labelRatedVelocity);
            this.Controls.Add(this.labelQuickStopTime);
            this.Controls.Add(this.labelQuickStopDistance);
            this.Controls.Add(this.labelQuickStopTimeUnit);
            this.Controls.Add(this.textBoxQuickStopTime);
            this.Controls.Add(this.labelQuickStopDistanceUnit);
            this.Controls.Add(this.textBoxQuickStopDistance);
            this.Controls.Add(this.ledControl0x500ASub5Bit13);
            this.Controls.Add(this.labelRatedVelocityUnit);
            this.Controls.Add(this.textBoxRatedVelocity);
            this.Controls.Add(this.parameterControl0x500ASub15);
            this.Controls.Add(this.radioButtonSetVelocity);
            this.Controls.Add(this.radioButtonRatedVelocity);
            this.Name = "QuickStopControl1";
            ((ISupportInitialize)this.pictureBoxQuickStop).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
