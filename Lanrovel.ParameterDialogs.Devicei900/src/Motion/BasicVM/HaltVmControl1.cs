/*
 * Computes and displays the stop (quickstop) time and distance for a device, from live parameter
 * values when online and from a user-entered set velocity when offline. Designer-wired parameter
 * value components feed verified readings into fields, and each new value, radio button change or
 * offline edit calls Calculation, which refreshes the three read-only text boxes and raises
 * ChangedEvent with the chosen velocity mode. Initialize must run before monitoring or connection
 * tracking begins, and SetValues restores a saved mode and offline velocity without re-raising
 * ChangedEvent.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Gui.Common;
using Lanrovel.ParameterDialogs.Devicei900.Motion.Basic;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM
{
    public partial class HaltVmControl1 : UserControl
    {
        private IIndexParameterManager indexParameterManager = null;
        private IConnectionManager connectionManager = null;
        /// <summary>
        /// Last state read from the connection manager; it decides which set-velocity editor is
        /// visible, the text box colors, and is passed to both stop calculations.
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// Latest verified values from the monitored parameters, each overwritten only by its own
        /// result handler; they start at 0 until a reading arrives.
        /// </summary>
        private double nN = 0;
        private double z1 = 0;
        private double z2 = 0;
        private double z3 = 0;
        private double z4 = 0;
        private double cv = 0;
        private double a = 0;
        private double j = 0;
        private double vN = 0;
        private double t0 = 0;
        private double s0 = 0;
        /// <summary>
        /// Set velocity comes from two sources: the device reading when online and the offline
        /// editor otherwise, so both are kept.
        /// </summary>
        private double setVelocityOnline = 0;
        private double setVelocityOffline = 0;

        private IDevice Device
        {
            get;
            set;
        }

        public HaltVmControl1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once after construction; it starts monitoring, hooks connection changes
        /// and loads the offline set velocity from the stored parameter.
        /// </summary>
        public void Initialize(IDevice device)
        {
            Device = device;

            // Starting the monitor lets the designer-wired value components begin delivering
            // results to the handlers below.
            parameterMonitorComponent.Initialize(device);
            parameterMonitorComponent.Start();

            connectionManager = SystemManager.GetService<IConnectionManager>();
            if (connectionManager != null)
            {
                connectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
                
                // Reads the current state right away so the correct editor and colors show before
                // any state change event arrives.
                connectionState = connectionManager.GetConnectionState(device);
                RefreshGui();
            }

            // Only the display name is replaced here; the unit comes from the parameter below.
            offlineParameterControl0x500ASub15.ParameterName = Resource.SetVelocity;
            offlineParameterControl0x500ASub15.ValueChanged += OfflineParameterControl0X500ASub15OnValueChanged;

            parameterControl0x500ASub15.LabelText = Resource.SetVelocity;
            
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (indexParameterManager != null)
            {
                // Stored index parameter 0x500A sub 15 backs the offline set-velocity editor.
                var parameter = indexParameterManager.GetIndexParameter(device, 0x500A, 15);
                offlineParameterControl0x500ASub15.Initialize(device, parameter);
                offlineParameterControl0x500ASub15.ParameterUnit = parameter.Unit;

                var result = indexParameterManager.Read(parameter);
                // On a missing or failed read the editor keeps its existing value, which the
                // designer sets to 0.
                if (result != null && !result.HasError)
                {
                    offlineParameterControl0x500ASub15.ParameterValue = Convert.ToDouble(result.ParameterValue.Value);
                }
            }

            // Devices without parameter 0x5045 sub 11 cannot supply a rated velocity, so
            // set-velocity mode is forced and the rated controls are hidden.
            if (!Defines.ExistsParameter(Device, new IndexId(0x5045, 11)))
            {
                // Changing Checked raises CheckedChanged, which already recalculates with the new
                // mode.
                radioButtonSetVelocity.Checked = true;
                radioButtonRatedVelocity.Visible = false;
                labelRatedVelocity.Visible = false;
                textBoxRatedVelocity.Visible = false;
                labelQuickstopDistanceUnit.Visible = false;
            }
        }

        /// <summary>
        /// The event argument is ignored; the state is re-queried for this control's own device.
        /// </summary>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            connectionState = connectionManager.GetConnectionState(Device);
            // Only visibility and colors are refreshed; time and distance keep their last values
            // until the next Calculation.
            RefreshGui();
        }

        private void RefreshGui()
        {
            // Exactly one of the two set-velocity editors is visible: the live control when
            // online, the offline editor in every other state.
            if (connectionState == ConnectionState.Online)
            {
                offlineParameterControl0x500ASub15.Visible = false;
                parameterControl0x500ASub15.Visible = true;
            }
            else
            {
                offlineParameterControl0x500ASub15.Visible = true;
                parameterControl0x500ASub15.Visible = false;
            }
            
            SetBackColor(textBoxQuickstopDistance);
            SetBackColor(textBoxQuickstopTime);
            SetBackColor(textBoxRatedVelocity);
        }

        /// <summary>
        /// Maps the connection state to a read-only background color; any state other than
        /// ConnectionNotAvailable or Offline, including Online, gets the device color.
        /// </summary>
        private void SetBackColor(TextBox textbox)
        {
            if (connectionState == ConnectionState.ConnectionNotAvailable)
            {
                textbox.BackColor = Colors.ReadError;
            }
            else if (connectionState == ConnectionState.Offline)
            {
                textbox.BackColor = Colors.OfflineReadOnlyValue;
            }
            else
            {
                textbox.BackColor = Colors.DeviceReadOnlyValue;
            }
        }

        /// <summary>
        /// Offline edits update the stored set velocity and recalculate at once, so the displayed
        /// stop values follow typing in the offline editor.
        /// </summary>
        private void OfflineParameterControl0X500ASub15OnValueChanged(object sender, EventArgs eventArgs)
        {
            setVelocityOffline = offlineParameterControl0x500ASub15.ParameterValue;
            Calculation();
        }

        /// <summary>
        /// Each result handler follows the same pattern: ignore a result that is null anywhere
        /// along its value chain, flagged with an error, or not yet verified, and otherwise store
        /// the value and recalculate.
        /// </summary>
        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Null checks run first so the HasError and IsVerified reads below never dereference
            // null.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Unverified values are dropped, so the field keeps its previous reading rather than a
            // provisional one.
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        private void parameterValueComponent0x500ASub34_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            z1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        private void parameterValueComponent0x500ASub33_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            z2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        private void parameterValueComponent0x500ASub26_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            z3 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        private void parameterValueComponent0x500ASub25_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            z4 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        private void parameterValueComponent0x500ASub32_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            cv = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Wired in the designer to the component watching I500C:186; its value is the a passed to
        /// both stop calculations.
        /// </summary>
        private void parameterValueComponent0x500ASub48_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Wired in the designer to the component watching I500C:187.
        /// </summary>
        private void parameterValueComponent0x500ASub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Wired to the component watching I500C:15; supplies the online set velocity used when
        /// set-velocity mode is chosen.
        /// </summary>
        private void parameterValueComponent0x500ASub15_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            setVelocityOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        /// <summary>
        /// Recomputes every displayed value from the current fields and notifies listeners; it is
        /// called after every input change, so its cost is paid on each reading.
        /// </summary>
        private void Calculation()
        {
            // The rated velocity text only reformats vN; time and distance are computed
            // independently from the same inputs, so their order does not matter.
            CalculationRatedVelocity();
            CalculationStopTime();
            CalculationStopDistance();

            // Building event args is skipped when nobody is subscribed; OnChangedEvent may still
            // suppress the event during SetValues.
            if (ChangedEvent != null)
            {
                var eventArgs = new StopEventArgs();

                // Two separate checks: if neither button is checked, VelocityMode keeps whatever
                // default StopEventArgs gives it.
                if (radioButtonRatedVelocity.Checked)
                {
                    eventArgs.VelocityMode = StopEventArgs.VelocityModes.Rated;
                }
                if (radioButtonSetVelocity.Checked)
                {
                    eventArgs.VelocityMode = StopEventArgs.VelocityModes.Set;
                }

                // Only the offline set velocity is carried in the event, since the online value
                // can be read from the device again.
                eventArgs.SetVelocityOffline = setVelocityOffline;

                OnChangedEvent(this, eventArgs);
            }
        }

        private void CalculationRatedVelocity()
        {
            // Three fixed decimals, for example 1.23456 shows as 1.235 and 12 as 12.000.
            textBoxRatedVelocity.Text = String.Format("{0:0.000}", vN);
        }

        private void CalculationStopTime()
        {
            // Both velocity candidates and the connection state are passed so the calculation can
            // pick between online, offline and rated velocity itself.
            t0 = Calculations.StopTime(a, radioButtonRatedVelocity.Checked,
                radioButtonSetVelocity.Checked, setVelocityOnline, vN, setVelocityOffline, connectionState);

            textBoxQuickstopTime.Text = String.Format("{0:0.000}", t0);
        }

        private void CalculationStopDistance()
        {
            s0 = Calculations.StopDistance(a, radioButtonRatedVelocity.Checked,
                radioButtonSetVelocity.Checked, setVelocityOnline, vN, setVelocityOffline, connectionState);

            textBoxQuickstopDistance.Text = String.Format("{0:0.000}", s0);
        }

        /// <summary>
        /// CheckedChanged fires on both buttons when the selection moves, so one click can run
        /// Calculation twice.
        /// </summary>
        private void radioButtonRatedVelocity_CheckedChanged(object sender, EventArgs e)
        {
            Calculation();
        }

        private void radioButtonSetVelocity_CheckedChanged(object sender, EventArgs e)
        {
            Calculation();
        }

        /// <summary>
        /// Supplies the rated velocity vN; on devices lacking this parameter it stays 0 and the
        /// rated mode is hidden by Initialize.
        /// </summary>
        private void parameterValueComponent0X5045Sub11_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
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

            vN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            Calculation();
        }

        //Changed event

        public event EventHandler<StopEventArgs> ChangedEvent;

        /// <summary>
        /// Returns without raising anything while fireEvent is false, which is how SetValues avoids
        /// echoing restored values back to listeners.
        /// </summary>
        protected virtual void OnChangedEvent(object sender, StopEventArgs e)
        {
            if (fireEvent == false)
            {
                return;
            }

            // Copying the delegate first keeps a subscriber that unsubscribes between the check
            // and the call from causing a null invocation.
            var changedEvent = ChangedEvent;
            if (changedEvent != null)
            {
                changedEvent(sender, e);
            }
        }

        /// <summary>
        /// True except during SetValues.
        /// </summary>
        private bool fireEvent = true;

        /// <summary>
        /// Restores state from saved args; for example VelocityMode Set gives rated unchecked and
        /// set checked, and the resulting CheckedChanged recalculations update the text boxes but
        /// raise no ChangedEvent.
        /// </summary>
        public void SetValues(StopEventArgs args)
        {
            fireEvent = false;

            radioButtonRatedVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Rated;
            radioButtonSetVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Set;

            // Assigns both the field and the offline editor so calculations and display agree even
            // before any ValueChanged from the editor.
            offlineParameterControl0x500ASub15.ParameterValue = setVelocityOffline = args.SetVelocityOffline;

            // Re-enabled only at the end, so listeners hear nothing until the next user or device
            // change.
            fireEvent = true;
        }
    }
}
