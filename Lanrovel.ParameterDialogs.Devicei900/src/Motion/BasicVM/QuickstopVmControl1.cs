/*
 * Displays a quick-stop time, distance and rated velocity derived from device parameters.
 * Parameter value components share one monitor, and their handlers store each verified value in a
 * field and call Calculation. Calculation passes those fields and the radio-button choice to
 * Calculations.StopTime and Calculations.StopDistance, writes the results to read-only text boxes
 * and raises ChangedEvent with the velocity mode and the offline set velocity. The connection
 * state, read in Initialize and refreshed on each connection change, picks which set-velocity
 * control is visible and how the text boxes are coloured. SetValues restores a saved mode and
 * offline velocity without raising ChangedEvent.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.Common;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.ParameterDialogs.Devicei900.Motion.Basic;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM
{
    public partial class QuickstopVmControl1 : UserControl
    {
        #region Field declaration

        /// <summary>
        /// Resolved in Initialize and used there only to set up and read the offline set-velocity
        /// parameter; stays null if the service is not registered.
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        private IConnectionManager connectionManager;
        /// <summary>
        /// Last known state for Device; besides driving visibility and colours, it is passed into
        /// the stop time and distance calculations.
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// Each of the fields below is written only by its parameter handler, or for the offline
        /// velocity by the offline control and SetValues, and keeps its last verified value until a
        /// newer one arrives; until then it is 0.
        /// </summary>
        private double nN;
        private double z1;
        private double z2;
        private double z3;
        private double z4;
        private double cv;
        private double a;
        private double j;
        /// <summary>
        /// Taken from I5045:11 and shown formatted in textBoxRatedVelocity.
        /// </summary>
        private double vN;
        /// <summary>
        /// Result of Calculations.StopTime, kept so the last computed value stays available after
        /// the text box is written.
        /// </summary>
        private double t0;
        private double s0;
        /// <summary>
        /// Filled from I500C:15 by the online monitor.
        /// </summary>
        private double setVelocityOnline;
        /// <summary>
        /// Comes from the offline editor and is also carried in every ChangedEvent, so a host can
        /// restore it later through SetValues.
        /// </summary>
        private double setVelocityOffline;
        #endregion

        #region Properties declaration
        private IDevice Device { get; set; }
        #endregion

        #region Event declaration/end declaration
        /// <summary>
        /// Cleared only while SetValues runs, so that programmatic radio-button changes do not
        /// reach ChangedEvent subscribers.
        /// </summary>
        private bool fireEvent = true;
        /// <summary>
        /// Raised after every recalculation that has a subscriber, unless SetValues is running.
        /// </summary>
        public event EventHandler<StopEventArgs> ChangedEvent;
        #endregion

        #region Constructor

        public QuickstopVmControl1()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Needs the device before any monitored value can be resolved; the designer-created
        /// components only receive their device here.
        /// </summary>
        public void Initialize(IDevice device)
        {
            Device = device;

            // The monitor is shared by every parameter value component, the LED and the online
            // parameter control, so one Initialize and Start serves all of them.
            parameterMonitorComponent.Initialize(device);
            parameterMonitorComponent.Start();

            // Without this service there is no subscription and no RefreshGui call, so
            // connectionState keeps its default value and the designer visibility stays in place.
            connectionManager = SystemManager.GetService<IConnectionManager>();
            if (connectionManager != null)
            {
                connectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
                // Read once here because the ConnectionStateChanged handler only fires on later
                // changes.
                connectionState = connectionManager.GetConnectionState(device);

                RefreshGui();
            }

            // The designer placeholders for the name and unit are replaced here with the resource
            // text and the parameter's own unit.
            offlineParameterControl0x500CSub15.ParameterName = Resource.SetVelocity;
            offlineParameterControl0x500CSub15.ValueChanged += OfflineParameterControl0X500ASub15OnValueChanged;

            parameterControl0x500CSub15.LabelText = Resource.SetVelocity;

            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (indexParameterManager != null)
            {
                // The offline editor is bound to index 0x500A subindex 15, which differs from the
                // I500C:15 id monitored online.
                var parameter = indexParameterManager.GetIndexParameter(device, 0x500A, 15);
                offlineParameterControl0x500CSub15.Initialize(device, parameter);
                offlineParameterControl0x500CSub15.ParameterUnit = parameter.Unit;

                // A failed or null read leaves the editor at its designer value of 0.
                IParameterResult parameterResult = indexParameterManager.Read(parameter);
                if (parameterResult != null && !parameterResult.HasError)
                {
                    offlineParameterControl0x500CSub15.ParameterValue = Convert.ToDouble(parameterResult.ParameterValue.Value);
                }
            }

            // When 0x5045:11 is absent, the set velocity is the only usable mode, so the
            // rated-velocity choice and its fields are hidden.
            if (!Defines.ExistsParameter(Device, new IndexId(0x5045, 11)))
            {
                // Setting this unchecks the rated radio button and raises CheckedChanged, which
                // runs Calculation with the set-velocity mode.
                radioButtonSetVelocity.Checked = true;
                radioButtonRatedVelocity.Visible = false;
                labelRatedVelocity.Visible = false;
                textBoxRatedVelocity.Visible = false;
                labelQuickstopDistanceUnit.Visible = false;
            }
        }

        /// <summary>
        /// The event argument is not inspected; the state is re-read for this control's own Device
        /// on any change.
        /// </summary>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            connectionState = connectionManager.GetConnectionState(Device);

            RefreshGui();
        }

        /// <summary>
        /// Called on start-up and on each connection change, so visibility and colours always
        /// follow connectionState.
        /// </summary>
        private void RefreshGui()
        {
            // Only Online shows the monitored control; every other state, including ReadError,
            // shows the offline editor.
            if (connectionState == ConnectionState.Online)
            {
                offlineParameterControl0x500CSub15.Visible = false;
                parameterControl0x500CSub15.Visible = true;
            }
            else
            {
                offlineParameterControl0x500CSub15.Visible = true;
                parameterControl0x500CSub15.Visible = false;
            }

            SetBackColor(textBoxQuickstopDistance);
            SetBackColor(textBoxQuickstopTime);
            SetBackColor(textBoxRatedVelocity);
        }

        /// <summary>
        /// ReadError and Offline get their own colours; Online and any other state fall through to
        /// the device read-only colour.
        /// </summary>
        private void SetBackColor(TextBox textbox)
        {
            if (connectionState == ConnectionState.ReadError)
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

        #region Event handler

        /// <summary>
        /// The offline editor is the only source of setVelocityOffline apart from SetValues.
        /// </summary>
        private void OfflineParameterControl0X500ASub15OnValueChanged(object sender, EventArgs eventArgs)
        {
            setVelocityOffline = offlineParameterControl0x500CSub15.ParameterValue;

            Calculation();
        }

        /// <summary>
        /// Each handler follows the same pattern: drop null, failed or unverified results, so a
        /// field only changes on a verified value.
        /// </summary>
        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            // Checked in order so each later member access is only reached once the earlier one is
            // known to be non-null.
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Unverified values are ignored, so the field keeps its previous verified value rather
            // than falling back to zero.
            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub34_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            z1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub33_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            z2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub26_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            z3 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub25_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            z4 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub32_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            cv = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub48_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            // The handler's name says 500A:48, but its component monitors I500C:48.
            a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub49_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            // Fed by the component that monitors I500C:49.
            j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        private void parameterValueComponent0x500ASub15_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            // Fed by the component that monitors I500C:15, the same parameter the online control
            // displays.
            setVelocityOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        /// <summary>
        /// Recomputes every displayed value from the current fields, so it can be called from any
        /// handler in any order.
        /// </summary>
        private void Calculation()
        {
            CalculationRatedVelocity();
            CalculationStopTime();
            CalculationStopDistance();

            if (ChangedEvent != null)
            {
                var args = new StopEventArgs();

                // If neither button is checked, VelocityMode keeps its default value.
                if (radioButtonRatedVelocity.Checked)
                {
                    args.VelocityMode = StopEventArgs.VelocityModes.Rated;
                }

                if (radioButtonSetVelocity.Checked)
                {
                    args.VelocityMode = StopEventArgs.VelocityModes.Set;
                }
                // Included in both modes so a saved state always carries the offline velocity.
                args.SetVelocityOffline = setVelocityOffline;

                OnChangedEvent(this, args);
            }
        }

        private void CalculationRatedVelocity()
        {
            // Two decimals in the current culture, e.g. vN = 1500 gives "1500.00".
            textBoxRatedVelocity.Text = string.Format("{0:0.00}", vN);
        }

        private void CalculationStopTime()
        {
            // The mode flags and both velocities are passed, so the choice between the online,
            // offline and rated velocity is made inside Calculations using connectionState.
            t0 = Calculations.StopTime(a, radioButtonRatedVelocity.Checked, radioButtonSetVelocity.Checked,
                setVelocityOnline, vN, setVelocityOffline, connectionState);

            // Three decimals, e.g. 0.12345 is shown as "0.123".
            textBoxQuickstopTime.Text = string.Format("{0:0.000}", t0);
        }

        private void CalculationStopDistance()
        {
            s0 = Calculations.StopDistance(a, radioButtonRatedVelocity.Checked, radioButtonSetVelocity.Checked,
                setVelocityOnline, vN, setVelocityOffline, connectionState);

            textBoxQuickstopDistance.Text = string.Format("{0:0.000}", s0);
        }

        /// <summary>
        /// Switching one radio button raises CheckedChanged on both, so Calculation runs twice per
        /// switch; the result is the same.
        /// </summary>
        private void radioButtonRatedVelocity_CheckedChanged(object sender, EventArgs e)
        {
            Calculation();
        }

        private void radioButtonSetVelocity_CheckedChanged(object sender, EventArgs e)
        {
            Calculation();
        }

         private void parameterValueComponent0X5045Sub11_ParameterResultNotified(object sender,
            ParameterResultEventArgs e)
        {
            if (e == null ||
                e.ParameterResult == null ||
                e.ParameterResult.ParameterValue == null ||
                e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            vN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            Calculation();
        }

        #endregion
        #region Declaration/end declaration of own methods
        /// <summary>
        /// Every ChangedEvent goes through this check, so the suppression in SetValues covers all
        /// recalculations triggered while it runs.
        /// </summary>
        protected virtual void OnChangedEvent(object sender, StopEventArgs e)
        {
            if (!fireEvent) return;

            ChangedEvent?.Invoke(sender, e);
        }
        /// <summary>
        /// Radio-button changes here trigger Calculation through CheckedChanged, which updates the
        /// text boxes while fireEvent blocks the event.
        /// </summary>
        public void SetValues(StopEventArgs args)
        {
            fireEvent = false;
            radioButtonRatedVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Rated;
            radioButtonSetVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Set;
            // Assigns the field directly as well as the editor, so the next Calculation uses the
            // restored velocity whether or not the editor raises ValueChanged.
            offlineParameterControl0x500CSub15.ParameterValue = setVelocityOffline = args.SetVelocityOffline;
            // Restored only after all assignments, so the next user change raises ChangedEvent
            // again.
            fireEvent = true;
        }
        #endregion
        #endregion
    }
}
