/*
 * Shows quick-stop time and distance for a device and recomputes them whenever a monitored
 * parameter, the offline set velocity or the velocity-mode radio buttons change. Initialize must
 * run first: it binds and starts the parameter monitor, subscribes to connection-state changes and
 * loads the offline set velocity. Each ParameterResultNotified handler keeps only non-null,
 * error-free, verified values, stores them in one field and calls Calculation. Calculation passes
 * the stored values and the connection state to Calculations.StopTime and StopTime2 and writes the
 * results into read-only text boxes. It then raises ChangedEvent with the velocity mode and
 * offline set velocity, and SetValues pushes such values back with the event muted.
 */
using Lanrovel.Gui.Common;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.BasicVM
   {
   using System;
   using System.Windows.Forms;
   using Lanrovel.Engineering;
   using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
   using Lanrovel.Gui.ApplicationDialogs;
   using Lanrovel.Gui.ParameterToolbox;
   using Lanrovel.Model.ConnectionManager;
   using Lanrovel.Model.Device;
   using Lanrovel.Model.Parameter;
   using Lanrovel.ParameterDialogs.Devicei900.Motion.Basic;
   using Lanrovel.Services.ConnectionManager;
   using Lanrovel.Services.Parameter;

   public partial class QuickstopVmControl2 : UserControl
      {
      #region Properties
      /// <summary>
      /// Device passed to Initialize; the connection-state handler re-reads the state for this
      /// device.
      /// </summary>
      private IDevice Device { get; set; }
      #endregion

      #region Fields
      /// <summary>
      /// Looked up in Initialize; when it is null the offline set velocity keeps the designer value
      /// of 0.
      /// </summary>
      private IIndexParameterManager indexParameterManager;
      /// <summary>
      /// When the service is missing, the control never subscribes to state changes and
      /// connectionState stays Disconnected.
      /// </summary>
      private IConnectionManager connectionManager;
      /// <summary>
      /// Cleared only while SetValues runs, so the Calculation runs triggered by its assignments
      /// update the text boxes without raising ChangedEvent.
      /// </summary>
      private bool fireEvent = true;
      #endregion

      /// <summary>
      /// Raised from Calculation through OnChangedEvent and carries the velocity mode and offline
      /// set velocity; SetValues accepts the same args type.
      /// </summary>
      public event EventHandler<StopEventArgs> ChangedEvent;

      /// <summary>
      /// Stays Disconnected until Initialize reads the real state; Calculation and the colour and
      /// visibility logic all branch on it.
      /// </summary>
      private ConnectionState connectionState = ConnectionState.Disconnected;
      /// <summary>
      /// nN through vN each hold the latest verified value from one monitored parameter, written by
      /// its handler below; each is 0 until its first notification.
      /// </summary>
      private double nN;
      private double z1;
      private double z2;
      private double z3;
      private double z4;
      private double cv;
      private double a;
      private double j;
      private double vN;
      private double t0;
      private double s0;
      /// <summary>
      /// Filled only from the component the designer binds to I500C:15; setVelocityOffline comes
      /// from the offline editor or SetValues.
      /// </summary>
      private double setVelocityOnline;
      private double setVelocityOffline;

      public QuickstopVmControl2()
         {
         this.InitializeComponent();
         }

      /// <summary>
      /// The shared monitor that feeds every ParameterValueComponent, the online ParameterControl
      /// and the LED is initialized and started first. The ValueChanged handler is attached before
      /// the stored value is loaded, so loading it may already run Calculation if the offline
      /// control raises ValueChanged on assignment.
      /// </summary>
      public void Initialize(IDevice device)
         {
         this.Device = device;

         this.parameterMonitorComponent.Initialize(device);
         this.parameterMonitorComponent.Start();

         this.connectionManager = SystemManager.GetService<IConnectionManager>();
         if (this.connectionManager != null)
            {
            this.connectionManager.ConnectionStateChanged += this.ConnectionManager_ConnectionStateChanged;
            this.connectionState = this.connectionManager.GetConnectionState(device);

            // RefreshGui runs here only when a connection manager exists; otherwise visibility and
            // colours keep their designer defaults.
            this.RefreshGui();
            }

         this.offlineParameterControl0x500ASub15.ParameterName = Resource.SetVelocity;
         this.offlineParameterControl0x500ASub15.ValueChanged += this.OfflineParameterControl0X500ASub15OnValueChanged;
         this.parameterControl0x500ASub15.LabelText = Resource.SetVelocity;

         this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
         if (this.indexParameterManager != null)
            {
            // Index 0x500A subindex 15 is the same parameter the online ParameterControl shows as
            // I500A:15; here it feeds the offline editor.
            var parameter0X500ASub15 = this.indexParameterManager.GetIndexParameter(device, 0x500A, 15);
            this.offlineParameterControl0x500ASub15.Initialize(device, parameter0X500ASub15);
            this.offlineParameterControl0x500ASub15.ParameterUnit = parameter0X500ASub15.Unit;

            var result = this.indexParameterManager.Read(parameter0X500ASub15);
            // On a failed or errored read the offline value stays at its designer default of 0.
            if (result != null && !result.HasError)
               {
               this.offlineParameterControl0x500ASub15.ParameterValue = Convert.ToDouble(result.ParameterValue.Value);
               }
            }

         // Without parameter 0x5045:11 the set-velocity mode is forced, and the rated-velocity
         // controls and the distance unit label are hidden. Checking the button raises
         // CheckedChanged and so runs Calculation.
         if (!Defines.ExistsParameter(this.Device, new IndexId(0x5045, 11)))
            {
            this.radioButtonSetVelocity.Checked = true;
            this.radioButtonRatedVelocity.Visible = false;
            this.labelRatedVelocity.Visible = false;
            this.textBoxRatedVelocity.Visible = false;
            this.labelQuickstopDistanceUnit.Visible = false;
            }
         }

      /// <summary>
      /// The device in the event args is not checked; the state is re-read for this control's own
      /// device. Only visibility and colours update here, and the time and distance text changes on
      /// the next Calculation.
      /// </summary>
      private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
         {
         this.connectionState = this.connectionManager.GetConnectionState(this.Device);
         this.RefreshGui();
         }

      /// <summary>
      /// Connected shows the monitored online set velocity, and every other state shows the
      /// editable offline one.
      /// </summary>
      private void RefreshGui()
         {
         if (this.connectionState == ConnectionState.Connected)
            {
            this.offlineParameterControl0x500ASub15.Visible = false;
            this.parameterControl0x500ASub15.Visible = true;
            }
         else
            {
            this.offlineParameterControl0x500ASub15.Visible = true;
            this.parameterControl0x500ASub15.Visible = false;
            }

         this.SetBackColor(this.textBoxQuickstopDistance);
         this.SetBackColor(this.textBoxQuickstopTime);
         this.SetBackColor(this.textBoxQuickstopTime2);
         this.SetBackColor(this.textBoxRatedVelocity);
         }

      /// <summary>
      /// InError maps to the read-error colour and Disconnected to the offline colour; Connected or
      /// any other state gets the device colour.
      /// </summary>
      private void SetBackColor(TextBox textbox)
         {
         if (this.connectionState == ConnectionState.InError)
            {
            textbox.BackColor = Colors.ReadError;
            }
         else if (this.connectionState == ConnectionState.Disconnected)
            {
            textbox.BackColor = Colors.OfflineReadOnlyValue;
            }
         else
            {
            textbox.BackColor = Colors.DeviceReadOnlyValue;
            }
         }

      /// <summary>
      /// Copies the edited offline value and recomputes.
      /// </summary>
      private void OfflineParameterControl0X500ASub15OnValueChanged(object sender, EventArgs eventArgs)
         {
         this.setVelocityOffline = this.offlineParameterControl0x500ASub15.ParameterValue;
         this.Calculation();
         }
      private void parameterValueComponent0x2C01Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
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

         this.nN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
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

         this.z1 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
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

         this.z2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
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

         this.z3 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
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

         this.z4 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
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

         this.cv = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
         }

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

         // Fed by the component the designer binds to I500C:48; a is the first argument to both
         // stop-time calculations.
         this.a = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
         }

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

         // Fed by the component bound to I500C:49; j is passed only to StopTime2.
         this.j = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
         }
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

         // Only the online component writes this field; the offline editor keeps its own.
         this.setVelocityOnline = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
         }

      /// <summary>
      /// The rated-velocity box is refreshed first, then both stop times are computed from the
      /// current fields, radio states and connection state. Results use three decimals in the
      /// current culture, e.g. 0.12345 becomes 0.123.
      /// </summary>
      private void Calculation()
         {
         this.CalculationRatedVelocity();

         var time = Calculations.StopTime(this.a, this.radioButtonRatedVelocity.Checked, this.radioButtonSetVelocity.Checked, this.setVelocityOnline, this.vN, this.setVelocityOffline, this.connectionState);
         var resultInput = Calculations.StopTime2(this.a, this.radioButtonRatedVelocity.Checked, this.radioButtonSetVelocity.Checked, this.setVelocityOnline, this.vN, this.setVelocityOffline, this.j, this.connectionState);

         // Schnellhalt-Zeit  
         this.textBoxQuickstopTime.Text = string.Format("{0:0.000}", time);

         // Input
         this.textBoxQuickstopTime2.Text = string.Format("{0:0.000}", resultInput.StopTime);
         this.textBoxQuickstopDistance.Text = string.Format("{0:0.000}", resultInput.StopDistance);

         // Args are built only when there is a subscriber. If neither radio button is checked,
         // VelocityMode keeps its default; Set is assigned last, so it wins if both read as
         // checked.
         if (this.ChangedEvent != null)
            {
            var args = new StopEventArgs();

            if (this.radioButtonRatedVelocity.Checked)
               {
               args.VelocityMode = StopEventArgs.VelocityModes.Rated;
               }

            if (this.radioButtonSetVelocity.Checked)
               {
               args.VelocityMode = StopEventArgs.VelocityModes.Set;
               }

            args.SetVelocityOffline = this.setVelocityOffline;

            this.OnChangedEvent(this, args);
            }
         }

      private void CalculationRatedVelocity()
         {
         // Two decimals, e.g. 3000 becomes 3000.00.
         this.textBoxRatedVelocity.Text = string.Format("{0:0.00}", this.vN);
         }

      /// <summary>
      /// Switching modes raises CheckedChanged on both buttons, so Calculation runs twice per
      /// switch, and the second run sees the final states.
      /// </summary>
      private void radioButtonRatedVelocity_CheckedChanged(object sender, EventArgs e)
         {
         this.Calculation();
         }

      private void radioButtonSetVelocity_CheckedChanged(object sender, EventArgs e)
         {
         this.Calculation();
         }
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

         // Stored for the rated-velocity box and passed to both calculations together with the
         // radio states.
         this.vN = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
         this.Calculation();
         }

      /// <summary>
      /// Returns early while fireEvent is false; otherwise it forwards to the subscribers with the
      /// given sender.
      /// </summary>
      protected virtual void OnChangedEvent(object sender, StopEventArgs e)
         {
         if (!this.fireEvent)
            {
            return;
            }

         if (this.ChangedEvent != null)
            {
            this.ChangedEvent(sender, e);
            }
         }

      /// <summary>
      /// Each Checked assignment, and possibly the offline value assignment, triggers Calculation.
      /// fireEvent is cleared first so those runs refresh the text boxes without echoing
      /// ChangedEvent. The chained assignment also sets the field directly, so the value holds even
      /// if no ValueChanged is raised.
      /// </summary>
      public void SetValues(StopEventArgs args)
         {
         this.fireEvent = false;

         this.radioButtonRatedVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Rated;
         this.radioButtonSetVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Set;
         this.offlineParameterControl0x500ASub15.ParameterValue = this.setVelocityOffline = args.SetVelocityOffline;

         this.fireEvent = true;
         }
      }
   }
