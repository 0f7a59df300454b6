using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{

	/// <summary>
	/// Controls used to inout under Optimizing.
	/// </summary>
	public partial class SpeedRangeLimitationControl : OptimizingBaseControl
	{
		private int Index60c2_1, Index60c2_2;
		private bool Index60c2_1HasError, Index60c2_2HasError;
		private bool Index60c2_1IsOnline, Index60c2_2IsOnline;

		/// <summary>
		/// The constructor of the <see cref="SpeedRangeLimitationControl"/>
		/// class.
		/// </summary>
		public SpeedRangeLimitationControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// When implemented in a derived class, it gets the dialog ID that
		/// identifies the <see cref="OptimizingControl"/> object.
		/// </summary>
		internal override string DialogId
		{
			get
			{
				return "PdIdSpeedRangeLimitation";
			}
		}

		private void parameterValueComponent0x6041Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// Null, errored or unverified results return early, so both switch images keep
			// whatever they last showed.
			if ((e == null) || (e.ParameterResult == null) ||
				(e.ParameterResult.ParameterValue == null) ||
				(e.ParameterResult.ParameterValue.Value == null))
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

			// Check bit 3 of 0x6041
			BitArray ControllerInhibit = new BitArray(BitConverter.GetBytes(Convert.
				ToUInt32(e.ParameterResult.ParameterValue.Value)));
			// BitArray index 3 is the 0x8 bit of the value on a little-endian host: 0x0008 sets
			// it, 0x0237 leaves it clear. Convert.ToUInt32 throws for negative values.
			if (ControllerInhibit.Get(3))
			{
				// The two switches always change together, each in the opposite position.
				pictureBoxSwitch.Image = Resource.Signal_flow_switch_L2b_70x55;
				pictureBoxSwitch2.Image = Resource.Signal_flow_switch_La_70x55;
			}
			else
			{
				pictureBoxSwitch.Image = Resource.Signal_flow_switch_L2a_70x55;
				pictureBoxSwitch2.Image = Resource.Signal_flow_switch_Lb_70x55;
			}
		}
	}
}
