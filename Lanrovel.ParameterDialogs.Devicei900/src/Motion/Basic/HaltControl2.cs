/*
 * Shows quick-stop results for one device: a rated velocity, two stop times and a stop distance,
 * each recomputed from device parameters and the chosen velocity basis. After construction,
 * Initialize must be called with the device; it starts a shared parameter monitor, and the value
 * components on that monitor report results to one handler per parameter. Each handler keeps only
 * present, error-free, verified values in a field and then calls Calculation, which also runs on
 * radio button changes and offline edits. Calculation passes all fields to the Calculations
 * helpers, writes the formatted results and raises ChangedEvent. The connection state, read in
 * Initialize and on each ConnectionStateChanged, picks between an online and an offline
 * set-velocity control and sets the result box colours, and SetValues lets a host restore a stored
 * choice without it being echoed back.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    /// <summary>
    /// The double fields hold the last accepted device values and start at 0.0, so results shown
    /// before every parameter has reported are computed partly from zeros.
    /// </summary>
    public class HaltControl2 : UserControl
    {
        /// <summary>
        /// Fetched in Initialize and used only there, for the one-time read that seeds the offline
        /// set velocity; it stays null when the service is not registered.
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Kept so ConnectionStateChanged can re-read the state for Device; Dispose fetches the
        /// service again to remove the handler.
        /// </summary>
        private IConnectionManager connectionManager = null;
        /// <summary>
        /// Stays Offline until a connection manager reports otherwise.
        /// </summary>
        private ConnectionState connectionState = ConnectionState.Offline;

        /// <summary>
        /// 0x2C01:4
        /// </summary>
        private double nN = 0.0;

        /// <summary>
        /// 0x500A:34
        /// </summary>
        private double z1 = 0.0;

        /// <summary>
        /// 0x500A:33
        /// </summary>
        private double z2 = 0.0;

        /// <summary>
        /// 0x500A:26
        /// </summary>
        private double z3 = 0.0;

        /// <summary>
        /// 0x500A:25
        /// </summary>
        private double z4 = 0.0;

        /// <summary>
        /// 0x500A:32
        /// </summary>
        private double cv = 0.0;

        /// <summary>
        /// 0x500A:186
        /// </summary>
        private double a = 0.0;
        /// <summary>
        /// Filled from 0x500A:187 and passed only to StopTime2.
        /// </summary>
        private double j = 0.0;
        /// <summary>
        /// Rated velocity from CalculationRatedVelocity; it is always recomputed before use in
        /// Calculation.
        /// </summary>
        private double vN = 0.0;
        private double t0 = 0.0;
        private double s0 = 0.0;

        /// <summary>
        /// Raised from Calculation unless SetValues is running.
        /// </summary>
        public event EventHandler<StopEventArgs> ChangedEvent;

        /// <summary>
        /// Selected device
        /// </summary>
        private Lanrovel.Model.Device.IDevice Device { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public HaltControl2()
        {
            // In the designer code the rated-velocity button is checked before its CheckedChanged
            // handler is attached, so building the control runs no Calculation.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize components
        /// </summary>
        /// <param name="device"></param>
        public void Initialize(Lanrovel.Model.Device.IDevice device)
        {
            // Stored for ConnectionStateChanged, which re-reads the state for this device rather
            // than the one named in the event.
            this.Device = device;

            // The monitor gets the device before Start; the value components and the online
            // parameter control only reference it through their ParameterMonitor property.
            this.parameterMonitorComponent.Initialize(device);
            // Start comes before the connection state is read, so if results arrive before the
            // lines below run, Calculation uses the initial Offline state.
            this.parameterMonitorComponent.Start();

            // Without this service the state stays Offline, RefreshGui is not called here, and
            // both set-velocity controls keep their designer visibility.
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            if (this.connectionManager != null)
            {
                // Removed again in Dispose; the handler holds this control, so it must be
                // unsubscribed when the control goes away.
                this.connectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
                this.connectionState = this.connectionManager.GetConnectionState(device);
                // Shows either the online or the offline set-velocity control, so only one of the
                // two is visible at a time.
                this.RefreshGui();
            }

            // Both set-velocity controls get the same caption, since only one of them is visible
            // at a time.
            offlineParameterControl0x500ASub15.ParameterName = Resource.SetVelocity;
            // Attached before the seed read below, so if setting ParameterValue raises
            // ValueChanged, the seeded value also reaches setVelocityOffline and Calculation.
            offlineParameterControl0x500ASub15.ValueChanged += OfflineParameterControl0X500ASub15OnValueChanged;

            this.parameterControl0x500ASub15.LabelText = Resource.SetVelocity;

            // If the service is missing, no seed read is done and the offline control keeps its
            // designer placeholders for name-independent unit and value.
            this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (this.indexParameterManager != null)
            {
                // Same index and subindex as the monitored component I500A:15, so the offline and
                // online controls show the same parameter.
                var parameter0X500ASub15 =
                    this.indexParameterManager.GetIndexParameter(device, 0x500A, 15);

                this.offlineParameterControl0x500ASub15.Initialize(device, parameter0X500ASub15);
                // Assumes GetIndexParameter returns a parameter; its Unit is read without a null
                // check.
                this.offlineParameterControl0x500ASub15.ParameterUnit = parameter0X500ASub15.Unit;

                // A one-time read seeds the offline control. On an error or null result the
                // control keeps its designer value of 0.
                var result = this.indexParameterManager.Read(parameter0X500ASub15);
                if (result != null && result.HasError == false)
                {
                    this.offlineParameterControl0x500ASub15.ParameterValue = Convert.ToDouble(result.ParameterValue.Value);
                }
            }

            var appController = SystemManager.GetService<IApplicationController>();
            // In legacy quick-stop mode the user cannot change the velocity basis, though
            // SetValues can still set the buttons from code.
            if (appController != null && appController.Switches.HasFlag(ApplicationSwitches.QstopLegacyMode))
            {
                this.radioButtonRatedVelocity.Enabled = false;
                this.radioButtonSetVelocity.Enabled = false;
            }
        }

        /// <summary>
        /// Online handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectionManager_ConnectionStateChanged(object sender, Lanrovel.Model.Device.DeviceEventArgs e)
        {
            // The event arguments are not examined; any state change re-reads the state for this
            // control's own device.
            this.connectionState = this.connectionManager.GetConnectionState(Device);
            // RefreshGui only changes visibility and colours; the results keep the old
            // connectionState until the next Calculation.
            this.RefreshGui();
        }

        /// <summary>
        /// Refresh screen and set back-colors
        /// </summary>
        private void RefreshGui()
        {
            // Only Online shows the monitored control; Offline, Error and any other state show the
            // editable offline control.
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

            // These four are the read-only result boxes; their colour signals where the shown
            // values came from.
            this.SetBackColor(this.textBoxQuickstopDistance);
            this.SetBackColor(this.textBoxQuickstopTime);
            this.SetBackColor(this.textBoxQuickstopTime2);
            this.SetBackColor(this.textBoxRatedVelocity);
        }

        /// <summary>
        /// Refresh back-color
        /// </summary>
        /// <param name="textbox"></param>
        private void SetBackColor(TextBox textbox)
        {
            // Error is tested first; any state other than Error or Offline gets the online colour.
            if (this.connectionState == ConnectionState.Error)
            {
                // error
                textbox.BackColor = Colors.ReadError;
            }
            else
            {
                if (this.connectionState == ConnectionState.Offline)
                {
                    // Offline
                    textbox.BackColor = Colors.OfflineReadOnlyValue;
                }
                else
                {
                    // Online
                    textbox.BackColor = Colors.DeviceReadOnlyValue;
                }
            }
        }

        /// <summary>
        /// Event handler - value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void OfflineParameterControl0X500ASub15OnValueChanged(object sender, EventArgs eventArgs)
        {
            // Offline edits only update the offline field; the online value is left as it was.
            this.setVelocityOffline = this.offlineParameterControl0x500ASub15.ParameterValue;
            // The new offline value goes into both stop calculations and into the next
            // ChangedEvent.
            this.Calculation();
        }

        #region event handling

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is always set by InitializeComponent, so this branch is skipped only when
            // disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();

                // Removing a handler that was never attached is a no-op, so this also holds when
                // Initialize was not called.
                this.connectionManager = SystemManager.GetService<IConnectionManager>();
                if (this.connectionManager != null)
                {
                    this.connectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
                }

                // Stops the monitor after components.Dispose; components also owns the monitor.
                this.parameterMonitorComponent.Stop();
            }
            // Base disposal also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 0x2C01:4
        /// </summary>
        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            // The tests go from the outer object inward, so each later test can dereference what
            // the earlier ones checked.
            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            // An unverified value is dropped; the field keeps its last accepted value, which is
            // 0.0 until the first good read.
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            // Every handler below follows this pattern: a result is used only when it is present,
            // error-free and verified, and otherwise the last good value is kept. Each accepted
            // value triggers a full recalculation.
            this.nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }

        /// <summary>
        /// 0x500A:34
        /// </summary>
        private void parameterValueComponent0x500ASub34_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            // z1 to z4 and cv feed only CalculationRatedVelocity, so a change here moves vN and
            // through it both stop results.
            this.z1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }

        /// <summary>
        /// 0x500A:33
        /// </summary>
        private void parameterValueComponent0x500ASub33_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            this.z2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }

        /// <summary>
        /// 0x500A:26
        /// </summary>
        private void parameterValueComponent0x500ASub26_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            this.z3 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }

        /// <summary>
        /// 0x500A:25
        /// </summary>
        private void parameterValueComponent0x500ASub25_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            this.z4 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }

        /// <summary>
        /// 0x500A:32
        /// </summary>
        private void parameterValueComponent0x500ASub32_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            // Like z1 to z4, cv only affects the rated velocity and, through vN, the stop results.
            this.cv = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }
        
        /// <summary>
        /// 0x500A:186
        /// </summary>
        private void parameterValueComponent0x500ASub48_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            // InitializeComponent attaches this handler to parameterValueComponent0x500ASub186.
            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            // The value a is passed to both StopTime and StopTime2, so it moves all three stop
            // results.
            this.a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }

        /// <summary>
        /// 0x500A:187
        /// </summary>
        private void parameterValueComponent0x500ASub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            // InitializeComponent attaches this handler to parameterValueComponent0x500ASub187.
            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion checking consistency

            this.j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            this.Calculation();
        }

        /// <summary>
        /// 0x500A:15			Set Velocity
        /// </summary>
        private void parameterValueComponent0x500ASub15_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            #region checking consistency

            if (e == null)
            {
                return;
            }

            if (e.ParameterResult == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            #endregion

            // Online set velocity is kept apart from setVelocityOffline, so a live read never
            // overwrites the value the user entered offline.
            this.setVelocityOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            // The online value takes part in the calculation beside the offline one;
            // connectionState is also passed.
            this.Calculation();
        }
        #endregion event handling

        #region new code

        /// <summary>
        /// Velocity
        /// </summary>
        private double setVelocityOnline;
        /// <summary>
        /// Written by the offline control's ValueChanged handler and by SetValues; starts at 0.0
        /// and is the only velocity sent in ChangedEvent.
        /// </summary>
        private double setVelocityOffline;

        /// <summary>
        /// Calculation block
        /// </summary>
        private void Calculation()
        {
            // Updates vN before StopTime and StopTime2 take it as an argument; calling it after
            // them would feed the previous rated velocity into the stop results.
            this.CalculationRatedVelocity();
            // Both the online and the offline set velocity are passed; connectionState is passed
            // too, so the calculation can pick which one applies.
            var stop = Calculations.StopTime(
                this.a,
                this.radioButtonRatedVelocity.Checked,
                this.radioButtonSetVelocity.Checked,
                this.setVelocityOnline,
                vN,
                this.setVelocityOffline,
                this.connectionState);
            // StopTime2 also takes j and returns a result with both a stop time and a stop
            // distance; StopTime returns a single value.
            var stop2 =
                Calculations.StopTime2(
                    this.a, 
                    this.radioButtonRatedVelocity.Checked,
                    this.radioButtonSetVelocity.Checked, 
                    this.setVelocityOnline,
                    vN,
                    this.setVelocityOffline,
                    j,
                    this.connectionState);

            // Times and distance are shown with three decimals, for example 0.12345 becomes
            // "0.123"; rated velocity elsewhere uses two.
            this.textBoxQuickstopTime.Text = string.Format("{0:0.000}", stop);
            // The second time and the distance come from the same StopTime2 result, so both always
            // belong to one calculation.
            this.textBoxQuickstopTime2.Text = string.Format("{0:0.000}", stop2.StopTime);
            this.textBoxQuickstopDistance.Text = string.Format("{0:0.000}", stop2.StopDistance);

            // The null check only skips building the arguments; OnChangedEvent still applies the
            // fireEvent guard.
            if (this.ChangedEvent != null)
            {
                // A new argument object is built for each calculation, so a host that keeps it
                // does not see later changes.
                var args = new StopEventArgs();
                // If neither radio button is checked, VelocityMode keeps its default, Undefined.
                if (this.radioButtonRatedVelocity.Checked)
                {
                    args.VelocityMode = StopEventArgs.VelocityModes.Rated;
                }

                // Tested after Rated, so if both buttons were checked, Set would be reported.
                if (this.radioButtonSetVelocity.Checked)
                {
                    args.VelocityMode = StopEventArgs.VelocityModes.Set;
                }

                // Only the offline set velocity goes to the host; the online value comes from the
                // device and is not part of the event.
                args.SetVelocityOffline = this.setVelocityOffline;
                // Goes through OnChangedEvent, so events made while SetValues runs are dropped
                // there.
                this.OnChangedEvent(this, args);
            }
        }

        /// <summary>
        /// Recomputes rated velocity from nN, cv and z1 to z4 and shows it with two decimals, for
        /// example 1500.456 becomes "1500.46". Until each of those parameters has had a verified
        /// read, its field still holds 0.0.
        /// </summary>
        private void CalculationRatedVelocity()
        {
            // Must run before the stop calculations, which take vN as an argument.
            vN = Calculations.RatedVelocity(this.nN, cv, z1, z2, z3, z4);
            this.textBoxRatedVelocity.Text = string.Format("{0:0.00}", vN);
        }

        /// <summary>
        /// Moving the selection raises CheckedChanged on both buttons, so Calculation and
        /// ChangedEvent can run twice; the last run reflects the final state.
        /// </summary>
        private void radioButtonRatedVelocity_CheckedChanged(object sender, EventArgs e)
        {
            this.Calculation();
        }

        private void radioButtonSetVelocity_CheckedChanged(object sender, EventArgs e)
        {
            this.Calculation();
        }

        /// <summary>
        /// Cleared only while SetValues runs; OnChangedEvent drops the event while it is false.
        /// </summary>
        private bool fireEvent = true;
        /// <summary>
        /// Derived classes can override this, but the fireEvent check is inside it, so an override
        /// that skips it would also report values while SetValues runs.
        /// </summary>
        protected virtual void OnChangedEvent(object sender, StopEventArgs e)
        {
            if (!fireEvent)
            {
                return;
            }

            // The null-conditional call reads the delegate once, so a handler removed after the
            // check in Calculation causes no exception.
            this.ChangedEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Restores a stored choice into the radio buttons and the offline set velocity. Changing
        /// Checked raises CheckedChanged, which runs Calculation and would fire ChangedEvent back
        /// to the host; fireEvent is cleared for the whole block so the host does not get back the
        /// values it just supplied.
        /// </summary>
        public void SetValues(StopEventArgs args)
        {
            // Must be set before the first Checked assignment, since that assignment runs
            // Calculation synchronously.
            this.fireEvent = false;

            // For Undefined both buttons end unchecked, so Calculation gets false for both. The
            // buttons are set before the offline value, so any Calculation they trigger still uses
            // the previous setVelocityOffline.
            this.radioButtonRatedVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Rated;
            // Each change of Checked runs Calculation at once, while fireEvent is still false.
            this.radioButtonSetVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Set;
            // The field is assigned as well as the control, so the next Calculation sees the
            // restored value even when the control raises no ValueChanged.
            this.offlineParameterControl0x500ASub15.ParameterValue = this.setVelocityOffline = args.SetVelocityOffline;

            // If any assignment above throws, fireEvent stays false and ChangedEvent is silent
            // from then on.
            this.fireEvent = true;
        }

        #endregion

        #region designer

        /// <summary>
        /// Owns the monitor and the value components, so components.Dispose in Dispose also
        /// disposes them.
        /// </summary>
        private IContainer components = null;
        private RadioButton radioButtonRatedVelocity;
        private RadioButton radioButtonSetVelocity;
        /// <summary>
        /// Shared by every value component and the online parameter control; it is started in
        /// Initialize and stopped in Dispose.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponent;
        /// <summary>
        /// Shown only while Online; AllowEdit is false, so the set velocity cannot be edited here.
        /// </summary>
        private ParameterControl parameterControl0x500ASub15;
        private TextBox textBoxRatedVelocity;
        private Label labelRatedVelocityUnit;
        private PictureBox pictureBox1;
        private Label labelQuickstopDistanceUnit;
        private TextBox textBoxQuickstopDistance;
        private Label labelQuickstopTimeUnit;
        private TextBox textBoxQuickstopTime;
        private Label labelQuickstopDistanceDisplayName;
        private Label labelQuickstopTimeDisplayName;
        private Label labelRatedVelocity;
        /// <summary>
        /// Shown whenever the state is not Online; its edits reach setVelocityOffline through
        /// ValueChanged.
        /// </summary>
        private OfflineParameterControl offlineParameterControl0x500ASub15;
        private PictureBox pictureBoxRamp;
        /// <summary>
        /// Each value component is tied to one parameter id on the shared monitor and reports to
        /// its own handler in the event handling region.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x2C01Sub4;
        private ParameterValueComponent parameterValueComponent0x500ASub34;
        private ParameterValueComponent parameterValueComponent0x500ASub33;
        private ParameterValueComponent parameterValueComponent0x500ASub26;
        private ParameterValueComponent parameterValueComponent0x500ASub25;
        private ParameterValueComponent parameterValueComponent0x500ASub32;
        /// <summary>
        /// Its results go to the handler named
        /// parameterValueComponent0x500ASub48_ParameterResultNotified, which fills a.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x500ASub186;
        /// <summary>
        /// Its results go to the handler named
        /// parameterValueComponent0x500ASub49_ParameterResultNotified, which fills j.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x500ASub187;
        /// <summary>
        /// Watches the same parameter as parameterControl0x500ASub15 and feeds setVelocityOnline.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x500ASub15;
        private Label label1;
        private TextBox textBoxQuickstopTime2;
        private PictureBox pictureBox2;

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HaltControl2));
            this.radioButtonRatedVelocity = new RadioButton();
            this.radioButtonSetVelocity = new RadioButton();
            this.parameterMonitorComponent = new ParameterMonitorComponent(this.components);
            this.parameterControl0x500ASub15 = new ParameterControl();
            this.textBoxRatedVelocity = new TextBox();
            this.labelRatedVelocityUnit = new Label();
            this.pictureBox1 = new PictureBox();
            this.labelQuickstopDistanceUnit = new Label();
            this.textBoxQuickstopDistance = new TextBox();
            this.labelQuickstopTimeUnit = new Label();
            this.textBoxQuickstopTime = new TextBox();
            this.labelQuickstopDistanceDisplayName = new Label();
            this.labelQuickstopTimeDisplayName = new Label();
            this.labelRatedVelocity = new Label();
            this.offlineParameterControl0x500ASub15 = new OfflineParameterControl();
            this.pictureBoxRamp = new PictureBox();
            this.parameterValueComponent0x2C01Sub4 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub34 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub33 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub26 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub25 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub32 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub186 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub187 = new ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub15 = new ParameterValueComponent(this.components);
            this.label1 = new Label();
            this.textBoxQuickstopTime2 = new TextBox();
            this.pictureBox2 = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxRamp)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButtonRatedVelocity
            // 
            resources.ApplyResources(this.radioButtonRatedVelocity, "radioButtonRatedVelocity");
            this.radioButtonRatedVelocity.Checked = true;
            this.radioButtonRatedVelocity.Name = "radioButtonRatedVelocity";
            this.radioButtonRatedVelocity.TabStop = true;
            this.radioButtonRatedVelocity.UseVisualStyleBackColor = true;
            this.radioButtonRatedVelocity.CheckedChanged += new EventHandler(this.radioButtonRatedVelocity_CheckedChanged);
            // 
            // radioButtonSetVelocity
            // 
            resources.ApplyResources(this.radioButtonSetVelocity, "radioButtonSetVelocity");
            this.radioButtonSetVelocity.Name = "radioButtonSetVelocity";
            this.radioButtonSetVelocity.UseVisualStyleBackColor = true;
            this.radioButtonSetVelocity.CheckedChanged += new EventHandler(this.radioButtonSetVelocity_CheckedChanged);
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
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.reference_1_16x16;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelQuickstopDistanceUnit
            // 
            resources.ApplyResources(this.labelQuickstopDistanceUnit, "labelQuickstopDistanceUnit");
            this.labelQuickstopDistanceUnit.Name = "labelQuickstopDistanceUnit";
            // 
            // textBoxQuickstopDistance
            // 
            resources.ApplyResources(this.textBoxQuickstopDistance, "textBoxQuickstopDistance");
            this.textBoxQuickstopDistance.Name = "textBoxQuickstopDistance";
            this.textBoxQuickstopDistance.ReadOnly = true;
            // 
            // labelQuickstopTimeUnit
            // 
            resources.ApplyResources(this.labelQuickstopTimeUnit, "labelQuickstopTimeUnit");
            this.labelQuickstopTimeUnit.Name = "labelQuickstopTimeUnit";
            // 
            // textBoxQuickstopTime
            // 
            resources.ApplyResources(this.textBoxQuickstopTime, "textBoxQuickstopTime");
            this.textBoxQuickstopTime.Name = "textBoxQuickstopTime";
            this.textBoxQuickstopTime.ReadOnly = true;
            // 
            // labelQuickstopDistanceDisplayName
            // 
            resources.ApplyResources(this.labelQuickstopDistanceDisplayName, "labelQuickstopDistanceDisplayName");
            this.labelQuickstopDistanceDisplayName.Name = "labelQuickstopDistanceDisplayName";
            // 
            // labelQuickstopTimeDisplayName
            // 
            resources.ApplyResources(this.labelQuickstopTimeDisplayName, "labelQuickstopTimeDisplayName");
            this.labelQuickstopTimeDisplayName.Name = "labelQuickstopTimeDisplayName";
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
            this.pictureBoxRamp.Image = Resource.stop_ramp2_300x225;
            resources.ApplyResources(this.pictureBoxRamp, "pictureBoxRamp");
            this.pictureBoxRamp.Name = "pictureBoxRamp";
            this.pictureBoxRamp.TabStop = false;
            // 
            // parameterValueComponent0x2C01Sub4
            // 
            this.parameterValueComponent0x2C01Sub4.ParameterId = "I2C01:4";
            this.parameterValueComponent0x2C01Sub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C01Sub4.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x2C01Sub4_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub34
            // 
            this.parameterValueComponent0x500ASub34.ParameterId = "I500A:34";
            this.parameterValueComponent0x500ASub34.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub34.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub34_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub33
            // 
            this.parameterValueComponent0x500ASub33.ParameterId = "I500A:33";
            this.parameterValueComponent0x500ASub33.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub33.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub33_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub26
            // 
            this.parameterValueComponent0x500ASub26.ParameterId = "I500A:26";
            this.parameterValueComponent0x500ASub26.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub26.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub26_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub25
            // 
            this.parameterValueComponent0x500ASub25.ParameterId = "I500A:25";
            this.parameterValueComponent0x500ASub25.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub25.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub25_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub32
            // 
            this.parameterValueComponent0x500ASub32.ParameterId = "I500A:32";
            this.parameterValueComponent0x500ASub32.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub32.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub32_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub186
            // 
            this.parameterValueComponent0x500ASub186.ParameterId = "I500A:186";
            this.parameterValueComponent0x500ASub186.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub186.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub48_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub187
            // 
            this.parameterValueComponent0x500ASub187.ParameterId = "I500A:187";
            this.parameterValueComponent0x500ASub187.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub187.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub49_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub15
            // 
            this.parameterValueComponent0x500ASub15.ParameterId = "I500A:15";
            this.parameterValueComponent0x500ASub15.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub15.ParameterResultNotified += new EventHandler<ParameterResultEventArgs>(this.parameterValueComponent0x500ASub15_ParameterResultNotified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxQuickstopTime2
            // 
            resources.ApplyResources(this.textBoxQuickstopTime2, "textBoxQuickstopTime2");
            this.textBoxQuickstopTime2.Name = "textBoxQuickstopTime2";
            this.textBoxQuickstopTime2.ReadOnly = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.reference_2_16x16;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // HaltControl2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxQuickstopTime2);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBoxRamp);
            this.Controls.Add(this.offlineParameterControl0x500ASub15);
            this.Controls.Add(this.labelRatedVelocity);
            this.Controls.Add(this.labelQuickstopTimeDisplayName);
            this.Controls.Add(this.labelQuickstopDistanceDisplayName);
            this.Controls.Add(this.labelQuickstopTimeUnit);
            this.Controls.Add(this.textBoxQuickstopTime);
            this.Controls.Add(this.labelQuickstopDistanceUnit);
            this.Controls.Add(this.textBoxQuickstopDistance);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelRatedVelocityUnit);
            this.Controls.Add(this.textBoxRatedVelocity);
            this.Controls.Add(this.parameterControl0x500ASub15);
            this.Controls.Add(this.radioButtonSetVelocity);
            this.Controls.Add(this.radioButtonRatedVelocity);
            this.Name = "HaltControl2";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBoxRamp)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Payload of HaltControl2.ChangedEvent and the input of SetValues. It carries the velocity
    /// choice and the offline set velocity, so a host can store them and restore the panel later.
    /// </summary>
    public class StopEventArgs : EventArgs
    {
        /// <summary>
        /// The choice carried to the host; it maps to which radio button is checked.
        /// </summary>
        public enum VelocityModes
        {
            /// <summary>
            /// Listed first, so it has value 0 and is what a new StopEventArgs holds; reordering
            /// the members would change that default.
            /// </summary>
            Undefined,
            Rated,
            Set
        }

        /// <summary>
        /// Undefined is the default when neither radio button is checked.
        /// </summary>
        public VelocityModes VelocityMode { get; set; }

        /// <summary>
        /// Defaults to 0.0; Calculation fills it from setVelocityOffline, and SetValues writes it
        /// to both that field and the offline control.
        /// </summary>
        public double SetVelocityOffline { get; set; }
    }
}
