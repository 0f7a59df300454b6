/*
 * Shows a device's quick stop settings, computes quick stop time and distance from monitored
 * parameter values, and picks which application quick stop panel to display. Initialize starts the
 * parameter monitor, follows connection state, reads the offline speed setpoint and then selects
 * the panel set by probing which parameters the device has. Four notification handlers and the
 * offline control each store one input field and rerun Calculate, whose steps use the previous
 * step's result. In each pair of application quick stop sub-controls, the visible one pushes its
 * values to the hidden one. Dispose in the designer part unsubscribes the events attached here.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Unity;
using System;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop
{
    /// <summary>
    /// Parameter dialog for the quick stop of the device.
    /// </summary>
    public partial class QuickStopControl : ParameterDialogBase
    {
        private IDevice device;
        /// <summary>
        /// Calculation inputs and intermediate results; they hold 0 until the first valid
        /// notification or offline read supplies a value, so results shown before then are computed
        /// from zeros.
        /// </summary>
        private double nN;
        private double pres;
        private double vN;
        /// <summary>
        /// Two setpoint sources: the online one comes from the monitored I2DD3:1 notification, the
        /// offline one from the offline control; both are handed to GetSetVelocity together with
        /// the connection state.
        /// </summary>
        private double nsetOnline;
        private double nsetOffline;
        private double vset;
        private double v;
        private double a;
        private double t0;
        private double s0;
        /// <summary>
        /// Cached state, set in Initialize and on every connection change; RefreshGui, SetBackColor
        /// and GetSetVelocity all read it.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Last seen selector values; starting at 0 means a first reading of 0 causes no visibility
        /// change, which fits the default layout where the first sub-control is shown.
        /// </summary>
        private double valueOf0x500ASub49;
        private double valueOf0x500DSub49;

        /// <summary>
        /// Static caches shared by every instance, filled on first access through the properties
        /// below from SystemManager.
        /// </summary>
        private static IConnectionManager connectionManager;
        private static IIndexParameterManager indexParameterManager;
        private static IApplicationController applicationController;

        [Dependency]
        private static IConnectionManager ConnectionManager
        {
            get
            {
                return connectionManager ?? (connectionManager = SystemManager.GetService<IConnectionManager>());
            }
        }

        [Dependency]
        private static IIndexParameterManager IndexParameterManager
        {
            get
            {
                return indexParameterManager ?? (indexParameterManager = SystemManager.GetService<IIndexParameterManager>());
            }
        }

        [Dependency]
        private static IApplicationController ApplicationController
        {
            get
            {
                return applicationController ?? (applicationController = SystemManager.GetService<IApplicationController>());
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickStopControl"/> class.
        /// </summary>
        public QuickStopControl()
        {
            // Only builds child controls; device-dependent setup waits for Initialize.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the user control.
        /// </summary>
        /// <param name="currentDevice">The device.</param>
        /// <param name="description">The fast access description of the selected control.</param>
        /// <param name="container">Provides the ability for a user control to interact with the application that is displaying it.</param>
        public override void Initialize(IDevice currentDevice, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(currentDevice, description, container);

            this.device = currentDevice;

            // The monitor needs the device before Start, and it must run for the parameter value
            // components to deliver notifications.
            this.parameterMonitorComponent.Initialize(this.device);
            this.parameterMonitorComponent.Start();

            ConnectionManager.ConnectionStateChanged += this.ConnectionManager_ConnectionStateChanged;
            // Read the current state before RefreshGui so visibility and text box colors match the
            // connection from the start.
            this.connectionState = ConnectionManager.GetConnectionState(this.device);

            this.RefreshGui();
            // Runs after RefreshGui and before the TA setup; it may call Calculate once if the
            // offline read succeeds.
            this.InitializeOfflineParameterControl0x2DD3Sub1();

            // In read-only mode the user cannot switch between rated speed and setpoint; the
            // default remains rated speed as set in the designer.
            if (ApplicationController.Switches.HasFlag(ApplicationSwitches.ReadOnly))
            {
                this.DisableRadioButtons();
            }

            this.InitializeQuickStopControlsForVariousTAs();
        }

        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Uses the backing field directly; it is already filled because Initialize accessed
            // the property while subscribing.
            this.connectionState = connectionManager.GetConnectionState(this.device);
            this.RefreshGui();
            // The connection state is an input to GetSetVelocity, so results are recomputed
            // whenever the state changes.
            this.Calculate();
        }

        private void RefreshGui()
        {
            // Only Online shows the live control; Offline, Error and any other state show the
            // editable offline control.
            if (this.connectionState == ConnectionState.Online)
            {
                this.offlineParameterControl0x2DD3Sub1.Visible = false;
                this.parameterControl0x2DD3Sub1.Visible = true;
            }
            else
            {
                this.offlineParameterControl0x2DD3Sub1.Visible = true;
                this.parameterControl0x2DD3Sub1.Visible = false;
            }

            this.SetBackColor(this.textBoxQuickStopDistance);
            this.SetBackColor(this.textBoxQuickStopTime);
        }

        /// <summary>
        /// Only Error, Offline and Online set a color; any other state keeps whatever color the
        /// text box already had.
        /// </summary>
        private void SetBackColor(Control textBox)
        {
            switch (this.connectionState)
            {
                case ConnectionState.Error:
                    textBox.BackColor = Colors.ReadError;
                    return;
                case ConnectionState.Offline:
                    textBox.BackColor = Colors.OfflineReadOnlyValue;
                    return;
                case ConnectionState.Online:
                    textBox.BackColor = Colors.DeviceReadOnlyValue;
                    return;
                default:
                    return;
            }
        }

        private void InitializeOfflineParameterControl0x2DD3Sub1()
        {
            IIndexParameter parameter = IndexParameterManager.GetIndexParameter(this.device, 0x2DD3, 1);
            this.offlineParameterControl0x2DD3Sub1.Initialize(this.device, parameter);
            this.offlineParameterControl0x2DD3Sub1.ParameterName = Resource.SpeedSetpoint;
            this.offlineParameterControl0x2DD3Sub1.ParameterUnit = parameter.Unit;

            // Reads the value once; on a null or error result nsetOffline stays 0 and the control
            // keeps its designer value of 0.
            IParameterResult result = IndexParameterManager.Read(parameter);
            if (result != null && !result.HasError)
            {
                this.offlineParameterControl0x2DD3Sub1.ParameterValue = Convert.ToDouble(result.ParameterValue.Value);
                this.nsetOffline = this.offlineParameterControl0x2DD3Sub1.ParameterValue;
                this.Calculate();
            }

            // Attached after the initial value is assigned, so that assignment does not pass
            // through OnValueChanged.
            this.offlineParameterControl0x2DD3Sub1.ValueChanged += this.OfflineParameterControl0x2DD3Sub1_OnValueChanged;
        }

        private void OfflineParameterControl0x2DD3Sub1_OnValueChanged(object sender, EventArgs e)
        {
            this.nsetOffline = this.offlineParameterControl0x2DD3Sub1.ParameterValue;
            this.Calculate();
        }

        /// <summary>
        /// Order matters: vN and vset feed v, v and a feed t0, and v and t0 feed s0, so reordering
        /// would use stale values from the previous run.
        /// </summary>
        private void Calculate()
        {
            this.CalculateRatedVelocity();
            this.CalculateSetVelocity();
            this.CalculateVelocity();
            this.CalculateQuickStopTime();
            this.CalculateQuickStopDistance();
        }

        private void CalculateRatedVelocity()
        {
            this.vN = QuickStopCalculations.GetRatedVelocity(this.nN, this.pres);
        }

        private void CalculateSetVelocity()
        {
            this.vset = QuickStopCalculations.GetSetVelocity(this.nsetOnline, this.nsetOffline, this.connectionState, this.pres);
        }

        private void CalculateVelocity()
        {
            // The radio choice is passed as a flag together with both velocities.
            this.v = QuickStopCalculations.GetVelocity(this.radioButtonRatedSpeed.Checked, this.vN, this.vset);
        }

        private void CalculateQuickStopTime()
        {
            this.t0 = QuickStopCalculations.GetQuickStopTime(this.v, this.a);
            // Three decimals in the current culture; for example 1.23456 is shown as 1.235.
            this.textBoxQuickStopTime.Text = string.Format("{0:0.000}", this.t0);
        }

        private void CalculateQuickStopDistance()
        {
            this.s0 = QuickStopCalculations.GetQuickStopDistance(this.v, this.t0);
            this.textBoxQuickStopDistance.Text = string.Format("{0:0.000}", this.s0);
        }

        private void DisableRadioButtons()
        {
            // Chained assignment disables both buttons in one statement.
            this.radioButtonRatedSpeed.Enabled = this.radioButtonSpeedSetpoint.Enabled = false;
        }

        private static bool IsValidResult(ParameterResultEventArgs e)
        {
            // Rejects null arguments, a missing result or value, error results and values that are
            // not verified; the null-conditional chain ensures HasError is read only once
            // ParameterResult is known to be non-null.
            return e != null
                && e.ParameterResult?.ParameterValue?.Value != null
                && !e.ParameterResult.HasError
                && e.ParameterResult.ParameterValue.IsVerified;
        }

        private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!IsValidResult(e))
            {
                return;
            }

            this.nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x608FSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!IsValidResult(e))
            {
                return;
            }

            this.pres = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x2DD3Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!IsValidResult(e))
            {
                return;
            }

            this.nsetOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void parameterValueComponent0x6085Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!IsValidResult(e))
            {
                return;
            }

            this.a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            this.Calculate();
        }

        private void RadioButtonRatedSpeed_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises CheckedChanged on both, so Calculate runs twice; the
            // second run sees the final checked state.
            this.Calculate();
        }

        private void RadioButtonSpeedSetPoint_CheckedChanged(object sender, EventArgs e)
        {
            this.Calculate();
        }

        /// <summary>
        /// Shows the application quick stop controls that fit the technology application of the device.
        /// </summary>
        private void InitializeQuickStopControlsForVariousTAs()
        {
            // The device variant is detected by which parameter exists; 500A is checked first, so
            // a device reporting both gets the standard panel.
            IIndexParameter parameter0x500ASub48 = IndexParameterManager.GetIndexParameter(this.device, 0x500A, 48);
            IIndexParameter parameter0x500DSub48 = IndexParameterManager.GetIndexParameter(this.device, 0x500D, 48);

            if (parameter0x500ASub48 != null)
            {
                this.InitializeQuickStopControlsForStandardTAs();
                return;
            }

            if (parameter0x500DSub48 != null)
            {
                this.InitializeQuickStopControlsForCiA402Advanced();
                return;
            }

            this.InitializeQuickStopControlsForI900DevicesWithoutTAs();
        }

        private void InitializeQuickStopControlsForI900DevicesWithoutTAs()
        {
            // Leaves only the basic quick stop panel visible.
            this.panelHeader.Visible = this.expandablePanelApplicationQuickStop1.Visible = this.expandablePanelApplicationQuickStop2.Visible = false;
        }

        private void InitializeQuickStopControlsForStandardTAs()
        {
            // Navigation target read by LinkLabelKinematics_LinkClicked; it is set only here
            // because the link lives in the panel this path shows.
            this.linkLabelKinematics.Tag = "PdIdKinematics";
            this.expandablePanelApplicationQuickStop2.Visible = false;

            // Subscribed before Initialize, so any value change raised while the sub-controls
            // initialize already reaches the mirror handlers.
            this.quickStopControl1ForStandardTAs.ValuesChangedEvent += this.QuickStopControl1ForStandardTAs_OnValuesChangedEvent;
            this.quickStopControl2ForStandardTAs.ValuesChangedEvent += this.QuickStopControl2ForStandardTAs_OnValuesChangedEvent;

            this.quickStopControl1ForStandardTAs.Initialize(this.device);
            this.quickStopControl2ForStandardTAs.Initialize(this.device);

            // Matches the initial valueOf0x500ASub49 of 0, which selects the first sub-control.
            this.quickStopControl1ForStandardTAs.Visible = true;
            this.quickStopControl2ForStandardTAs.Visible = false;
        }

        private void QuickStopControl1ForStandardTAs_OnValuesChangedEvent(object sender, StandardTAs.ApplicationQuickStopStateEventArgs e)
        {
            // Only the visible control forwards its values; if SetValues on the hidden control
            // raises its own event, that handler sees it hidden and does nothing, so the exchange
            // stops after one hop.
            if (this.quickStopControl1ForStandardTAs.Visible)
            {
                this.quickStopControl2ForStandardTAs.SetValues(e);
            }
        }

        private void QuickStopControl2ForStandardTAs_OnValuesChangedEvent(object sender, StandardTAs.ApplicationQuickStopStateEventArgs e)
        {
            if (this.quickStopControl2ForStandardTAs.Visible)
            {
                this.quickStopControl1ForStandardTAs.SetValues(e);
            }
        }

        private void parameterValueComponent0x500ASub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!IsValidResult(e))
            {
                return;
            }

            double value = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            // Visibility changes only when the value differs from the last one seen; for example 0
            // then 0 changes nothing, 0 then 2 shows the second control, and 2 then 0 shows the
            // first again. Any nonzero value selects the second control.
            if (!value.Equals(this.valueOf0x500ASub49))
            {
                this.valueOf0x500ASub49 = value;
                if (this.valueOf0x500ASub49.Equals(0d))
                {
                    this.quickStopControl1ForStandardTAs.Visible = true;
                    this.quickStopControl2ForStandardTAs.Visible = false;
                    return;
                }

                this.quickStopControl1ForStandardTAs.Visible = false;
                this.quickStopControl2ForStandardTAs.Visible = true;
            }
        }

        private void LinkLabelKinematics_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the Tag string as the dialog id to navigate to.
            this.ParameterDialogContainer.NavigateTo(this.linkLabelKinematics.Tag.ToString());
        }

        private void InitializeQuickStopControlsForCiA402Advanced()
        {
            // Mirrors the standard TA setup, but hides the other application panel and keeps the
            // header visible.
            this.expandablePanelApplicationQuickStop1.Visible = false;

            this.quickStopControl1ForCiA402Advanced.ValuesChangedEvent += this.QuickStopControl1ForCiA402Advanced_OnValuesChangedEvent;
            this.quickStopControl2ForCiA402Advanced.ValuesChangedEvent += this.QuickStopControl2ForCiA402Advanced_OnValuesChangedEvent;

            this.quickStopControl1ForCiA402Advanced.Initialize(this.device);
            this.quickStopControl2ForCiA402Advanced.Initialize(this.device);

            this.quickStopControl1ForCiA402Advanced.Visible = true;
            this.quickStopControl2ForCiA402Advanced.Visible = false;
        }

        private void QuickStopControl1ForCiA402Advanced_OnValuesChangedEvent(object sender, CiA402Advanced.ApplicationQuickStopStateEventArgs e)
        {
            if (this.quickStopControl1ForCiA402Advanced.Visible)
            {
                this.quickStopControl2ForCiA402Advanced.SetValues(e);
            }
        }

        private void QuickStopControl2ForCiA402Advanced_OnValuesChangedEvent(object sender, CiA402Advanced.ApplicationQuickStopStateEventArgs e)
        {
            // Same one-way forwarding rule as the standard TA pair: only the visible control
            // pushes values to the hidden one.
            if (this.quickStopControl2ForCiA402Advanced.Visible)
            {
                this.quickStopControl1ForCiA402Advanced.SetValues(e);
            }
        }

        private void parameterValueComponent0x500DSub49_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!IsValidResult(e))
            {
                return;
            }

            double value = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
            // Same change-only rule as for 500A:49: 0 selects the first CiA402 control and any
            // other value the second.
            if (!value.Equals(this.valueOf0x500DSub49))
            {
                this.valueOf0x500DSub49 = value;
                if (this.valueOf0x500DSub49.Equals(0d))
                {
                    this.quickStopControl1ForCiA402Advanced.Visible = true;
                    this.quickStopControl2ForCiA402Advanced.Visible = false;
                    return;
                }

                this.quickStopControl1ForCiA402Advanced.Visible = false;
                this.quickStopControl2ForCiA402Advanced.Visible = true;
            }
        }
    }
}
