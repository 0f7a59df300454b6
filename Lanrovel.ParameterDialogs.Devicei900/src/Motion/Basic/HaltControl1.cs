/*
 * A WinForms control that shows rated velocity, quick-stop time and quick-stop distance, each
 * shown to three decimals. It recomputes them from device parameter values pushed by value
 * components through one shared parameter monitor, and from a set velocity typed in offline. Each
 * accepted value is stored in a field and triggers Calculation, which refreshes all three text
 * boxes and reports the velocity mode and offline set velocity through ChangedEvent. Initialize
 * must run after construction to start the monitor and hook connection changes. SetValues pushes
 * state in without echoing the event, and Dispose unhooks and stops the monitor.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using System;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
	public partial class HaltControl1 : UserControl
	{
		/// <summary>
		/// Raised after every recalculation unless SetValues has set fireEvent to false.
		/// </summary>
		public event EventHandler<StopEventArgs> ChangedEvent;

		/// <summary>
		/// Kept so a connection change can re-query the state of this device only.
		/// </summary>
		private IDevice Device { get; set; }

		private IIndexParameterManager indexParameterManager;

		private IConnectionManager connectionManager;

		/// <summary>
		/// Cached state that chooses which set-velocity control is visible, picks the text box
		/// colours and is passed to the stop-time and stop-distance calculations.
		/// </summary>
		private ConnectionState connectionState;

		/// <summary>
		/// Cleared only inside SetValues so that outside updates do not raise ChangedEvent back to
		/// their sender.
		/// </summary>
		private bool fireEvent = true;

		/// <summary>
		/// Each holds the latest verified value from its handler and stays 0 until the first
		/// notification, so early calculations run partly on zeros; nN comes from I2C01:4, z1 to z4
		/// from I500A:34, 33, 26 and 25, cv from I500A:32 and a from I500A:186.
		/// </summary>
		private double nN, z1, z2, z3, z4, cv, a, j, vN, t0, s0;

		/// <summary>
		/// The online value comes from I500A:15 through the monitor; the offline value comes from
		/// the offline control or from SetValues.
		/// </summary>
		private double setVelocityOnline, setVelocityOffline;

		/// <summary>
		/// Builds the controls only; nothing is read until Initialize starts the monitor.
		/// </summary>
		public HaltControl1()
		{
			this.InitializeComponent();
		}

		public void Initialize(IDevice device)
		{
			this.Device = device;

			// The monitor gets the device before Start, since every value component and the online
			// parameter control hang off this one monitor.
			this.parameterMonitorComponent.Initialize(device);
			this.parameterMonitorComponent.Start();
			// Without a connection manager, connectionState keeps its default and RefreshGui is
			// never called, so both controls keep their layout visibility.
			connectionManager = SystemManager.GetService<IConnectionManager>();
			if (connectionManager != null)
			{
				connectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
				connectionState = connectionManager.GetConnectionState(device);
				RefreshGui();
			}
			offlineParameterControl0x500ASub15.ParameterName = Resource.SetVelocity;
			offlineParameterControl0x500ASub15.ValueChanged += OfflineParameterControl0X500ASub15OnValueChanged;

			this.parameterControl0x500ASub15.LabelText = Resource.SetVelocity;

			this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
			if (this.indexParameterManager != null)
			{
				// 20490 is 0x500A, so this is the same parameter as I500A:15 used by the online
				// controls.
				IIndexParameter indexParameter = this.indexParameterManager.GetIndexParameter(device, 20490, 15);
				offlineParameterControl0x500ASub15.Initialize(device, indexParameter);
				offlineParameterControl0x500ASub15.ParameterUnit = indexParameter.Unit;

				IParameterResult paramRes = this.indexParameterManager.Read(indexParameter);
				// On a failed or missing read the offline control keeps the 0 set at layout time.
				if ((paramRes != null) && (paramRes.HasError == false))
					offlineParameterControl0x500ASub15.ParameterValue = Convert.ToDouble(paramRes.ParameterValue.Value);
			}
			var applicationController = SystemManager.GetService<IApplicationController>();
			// With write access disabled the velocity mode cannot be changed by the user.
			if ((applicationController != null) && applicationController.Switches.HasFlag(ApplicationSwitches.DisableParameterWriteAccess))
			{
				this.radioButtonRatedVelocity.Enabled = false;
				this.radioButtonSetVelocity.Enabled = false;
			}
		}

		/// <summary>
		/// Fires for any device, so the state is re-read for this control's own device.
		/// </summary>
		private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
		{
			connectionState = connectionManager.GetConnectionState(Device);
			RefreshGui();
		}

		/// <summary>
		/// Exactly one of the online and offline set-velocity controls is visible: the online one
		/// only when the device is connected.
		/// </summary>
		private void RefreshGui()
		{
			if (connectionState == ConnectionState.DeviceConnected)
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
		/// A read error and no device get their own colours; every other state, connected included,
		/// gets the device read-only colour.
		/// </summary>
		private void SetBackColor(TextBox textbox)
		{
			if (connectionState == ConnectionState.DeviceReadError)
			{
				textbox.BackColor = Lanrovel.Gui.Common.Colors.ReadError;
			}
			else if (connectionState == ConnectionState.NoDevice)
			{
				textbox.BackColor = Lanrovel.Gui.Common.Colors.OfflineReadOnlyValue;
			}
			else
			{
				textbox.BackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
			}
		}

		private void OfflineParameterControl0X500ASub15OnValueChanged(object sender, EventArgs eventArgs)
		{
			setVelocityOffline = offlineParameterControl0x500ASub15.ParameterValue;
			Calculation();
		}

		/// <summary>
		/// A missing value, an error or an unverified value leaves nN unchanged and skips
		/// recalculation; the other handlers below use the same three guards.
		/// </summary>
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
		/// Wired to I500A:186 despite its name; stores a, which both stop calculations use.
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
		/// Wired to I500A:187 despite its name.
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
		/// Feeds the online set velocity read from I500A:15.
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
		/// Rated velocity is computed first because the stop time and stop distance take the fresh
		/// vN. Switching radio buttons unchecks one and checks the other, so both CheckedChanged
		/// handlers fire and this runs twice.
		/// </summary>
		private void Calculation()
		{
			CalculationRatedVelocity();
			CalculationStopTime();
			CalculationStopDistance();

			if (ChangedEvent != null)
			{
				StopEventArgs args = new StopEventArgs();
				// If neither button is checked, VelocityMode keeps its default in the new args.
				if (radioButtonRatedVelocity.Checked)
				{
					args.VelocityMode = StopEventArgs.VelocityModes.Rated;
				}
				if (radioButtonSetVelocity.Checked)
				{
					args.VelocityMode = StopEventArgs.VelocityModes.Set;
				}
				args.SetVelocityOffline = setVelocityOffline;
				OnChangedEvent(this, args);
			}
		}

		private void CalculationRatedVelocity()
		{
			vN = Calculations.RatedVelocity(nN, cv, z1, z2, z3, z4);
			// Three decimals, so 12.3456 shows as 12.346 in the current culture's format.
			textBoxRatedVelocity.Text = string.Format("{0:0.000}", vN);
		}

		private void CalculationStopTime()
		{
			// Both set velocities and the mode flags are passed, so the calculation chooses the
			// velocity together with connectionState.
			t0 = Calculations.StopTime(a, radioButtonRatedVelocity.Checked, radioButtonSetVelocity.Checked, setVelocityOnline, vN, setVelocityOffline, connectionState);
			textBoxQuickstopTime.Text = string.Format("{0:0.000}", t0);
		}

		private void CalculationStopDistance()
		{
			s0 = Calculations.StopDistance(a, radioButtonRatedVelocity.Checked, radioButtonSetVelocity.Checked, setVelocityOnline, vN, setVelocityOffline, connectionState);
			textBoxQuickstopDistance.Text = string.Format("{0:0.000}", s0);
		}

		private void radioButtonRatedVelocity_CheckedChanged(object sender, EventArgs e)
		{
			Calculation();
		}

		private void radioButtonSetVelocity_CheckedChanged(object sender, EventArgs e)
		{
			Calculation();
		}

		#region Event Agregator
		protected virtual void OnChangedEvent(object sender, StopEventArgs e)
		{
			// Returns while SetValues is applying outside state.
			if (!fireEvent)
			{
				return;
			}

			// Copy to a temporary variable to be thread-safe.
			var localChagedEvent = ChangedEvent;
			if (localChagedEvent != null)
			{
				localChagedEvent(sender, e);
			}
		}
		#endregion


		/// <summary>
		/// Checking the radio buttons can trigger Calculation, which updates the text boxes with
		/// the old offline velocity while the event stays suppressed; fireEvent is restored at the
		/// end.
		/// </summary>
		public void SetValues(StopEventArgs args)
		{
			fireEvent = false;
			this.radioButtonRatedVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Rated;
			this.radioButtonSetVelocity.Checked = args.VelocityMode == StopEventArgs.VelocityModes.Set;
			// Updates the visible offline control and the field used by the calculations together.
			offlineParameterControl0x500ASub15.ParameterValue = setVelocityOffline = args.SetVelocityOffline;
			fireEvent = true;
		}

		/// <summary>
		/// The connection handler is removed and the monitor is stopped only on an explicit
		/// dispose, when the designer container exists.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				//remove IConnectionManagerEventHandler
				connectionManager = SystemManager.GetService<IConnectionManager>();
				if (connectionManager != null)
				{
					connectionManager.ConnectionStateChanged -= ConnectionManager_ConnectionStateChanged;
				}
				this.parameterMonitorComponent.Stop();
			}
			base.Dispose(disposing);
		}
	}
}
