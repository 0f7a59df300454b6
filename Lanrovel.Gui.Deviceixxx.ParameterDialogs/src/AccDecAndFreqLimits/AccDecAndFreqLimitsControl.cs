/*
 * Drives four LEDs on a parameter page from values pushed by the parameter value components that
 * the designer code subscribes to. Each result handler ignores null or errored results, stores the
 * bits or numbers it needs in fields, and then calls RefreshLedStatus, which re-evaluates all
 * stored state and switches exactly one LED on. Initialize sets the navigation target in a link
 * control's Tag, which parameterControl_LinkClicked later reads.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AccDecAndFreqLimits
{
	public partial class AccDecAndFreqLimitsControl : ParameterDialogBase
	{
		#region Fields

		/// <summary>
		/// Cached state from the latest successful results. Until the first notifications arrive,
		/// all flags are false and the numbers are zero, so RefreshLedStatus falls through to its
		/// last branch and lights ledControl1.
		/// </summary>
		bool parameterValue_6041_000_5;
		bool parameterValue_6041_000_IsVerified;
		int parameterValue_2B0E_000;
		bool parameterValue_2B0E_000_IsVerified;
		/// <summary>
		/// Has no matching verified flag, so any successful result updates it.
		/// </summary>
		int parameterValue_291B_000;
		bool parameterValue_401F_003_0;
		bool parameterValue_401F_003_5;
		bool parameterValue_401F_003_IsVerified;
		bool parameterValue_2DB8_002_6;
		bool parameterValue_2DB8_002_IsVerified;

		#endregion

		#region Constructor, Destructor

		public AccDecAndFreqLimitsControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Initialization

		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			base.Initialize(device, description, container);

			// parameterControl_LinkClicked reads this Tag as the navigation target; without it,
			// clicking the link does nothing.
			parCtrl_2631_2.Tag = "PdIdFunctionAndIoSetup";
			// 16417 is 0x4021, the same index that parCtrl_4021_001 and parCtrl_4021_002 edit, so
			// these labels name subindexes 1 and 2.
			labelAccelerationTime.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(16417, 0x1));
			labelDecelerationTime.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(16417, 0x2));
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Shared click handler for link controls; it returns quietly if the sender is not a
		/// Control or its Tag is not a string.
		/// </summary>
		void parameterControl_LinkClicked(object sender, EventArgs e)
		{
			Control ctrl = sender as Control;

			if (ctrl == null)
				return;

			string navigateToName = ctrl.Tag as string;

			if (navigateToName == null)
				return;

			ParameterDialogContainer.NavigateTo(navigateToName);
		}

		/// <summary>
		/// The first matching branch wins, so the order sets the priority. Example: if I6041:0 bit
		/// 5 is clear and verified, ledControl4 lights whatever the other values are. In the third
		/// branch, a verified I2B0E:0 of 120 with I291B:0 of 100 lights ledControl2; if I291B:0 is
		/// 0, the comparison never matches.
		/// </summary>
		void RefreshLedStatus()
		{
			if (!parameterValue_6041_000_5 && parameterValue_6041_000_IsVerified)
			{
				ledControl1.LedState = false;
				ledControl2.LedState = false;
				ledControl3.LedState = false;
				ledControl4.LedState = true;
			}
			else if (!parameterValue_401F_003_0 && !parameterValue_401F_003_5 && parameterValue_401F_003_IsVerified)
			{
				ledControl1.LedState = false;
				ledControl2.LedState = false;
				ledControl3.LedState = true;
				ledControl4.LedState = false;
			}
			else if ( (parameterValue_2DB8_002_6    && parameterValue_2DB8_002_IsVerified) || 
				      (parameterValue_2B0E_000 > parameterValue_291B_000 &&
                       parameterValue_291B_000 > 0 && parameterValue_2B0E_000_IsVerified))
			{
				ledControl1.LedState = false;
				ledControl2.LedState = true;
				ledControl3.LedState = false;
				ledControl4.LedState = false;
			}
			else
			{
				ledControl1.LedState = true;
				ledControl2.LedState = false;
				ledControl3.LedState = false;
				ledControl4.LedState = false;
			}
		}

		/// <summary>
		/// Example: b = 0x20 and index = 5 gives 1 &lt;&lt; 5 = 32, and 32 &amp; 32 is nonzero, so
		/// the result is true. Index should stay within 0 to 31 for an int.
		/// </summary>
		bool IsBitSet(int b, int index)
		{
		    return (b & (1 << index)) != 0;
		}

		/// <summary>
		/// Stores nothing; it only re-evaluates the LEDs when a valid result arrives.
		/// </summary>
		void parameterValueComponent_4020_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			RefreshLedStatus();
		}

		void parameterValueComponent_6041_000_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			parameterValue_6041_000_IsVerified = e.ParameterResult.ParameterValue.IsVerified;
			// Convert.ToInt32 throws if the value cannot be converted or lies outside the int
			// range.
			int result = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			parameterValue_6041_000_5 = IsBitSet(result, 5);

			RefreshLedStatus();
		}

		void parameterValueComponent_401F_003_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			parameterValue_401F_003_IsVerified = e.ParameterResult.ParameterValue.IsVerified;
			int result = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			parameterValue_401F_003_0 = IsBitSet(result, 0);
			parameterValue_401F_003_5 = IsBitSet(result, 5);

			RefreshLedStatus();
		}

		void parameterValueComponent_2DB8_002_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			parameterValue_2DB8_002_IsVerified = e.ParameterResult.ParameterValue.IsVerified;
			int result = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			parameterValue_2DB8_002_6 = IsBitSet(result, 6);

			RefreshLedStatus();
		}

		void parameterValueComponent_2B0E_000_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			parameterValue_2B0E_000_IsVerified = e.ParameterResult.ParameterValue.IsVerified;
			int result = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			parameterValue_2B0E_000 = result;

			RefreshLedStatus();
		}

		void parameterValueComponent_291B_000_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			// Unlike the other handlers, this one does not read IsVerified.
			int result = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			parameterValue_291B_000 = result;

			RefreshLedStatus();
		}


		#endregion
	}
}
