/*
 * Shows the parameters of one device page and keeps its signal-flow switch pictures in step with
 * live parameter values. The designer code wires four value components to the handlers here: two
 * of them set a picture straight from a 0/1 value. The other two cache their value in a field and
 * call SetSwitchState, which draws two pictures from single bits of those cached values. The two
 * link labels and the linked parameter control navigate to another dialog page, using the key
 * string stored in their Tag by Initialize.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Lanrovel.Gui.ParameterDialogs;
	using Lanrovel.Gui.ParameterToolbox;

	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.Parameter;
	using Lanrovel.Services.Action;
	using Lanrovel.Gui.ApplicationDialogs;

	public partial class DiameterCalculationTension : ParameterDialogBase
	{
		/// <summary>
		/// Last verified value of I5050:10, kept because SetSwitchState needs it even when only
		/// I5050:110 changes. It stays 0 until the first notification arrives, so bit 22 reads as
		/// clear and pictureBox2 shows the Lb image.
		/// </summary>
		private uint parameterValue0x5050Sub10;
		private uint parameterValue0x5050Sub110;

		#region Initialize
		/// <summary>
		/// InitializeComponent creates the controls and subscribes all event handlers, so
		/// notifications can only arrive after it has run.
		/// </summary>
		public DiameterCalculationTension()
		{
			InitializeComponent();
		}	

		// Description:
		//      Initializes the dialog by the given parameter dialog description.
		//
		// Parameters:
		//      device      - A reference to the device, for that the parameter dialog should be created.
		//      description - A reference to the parameter dialog description to be used.
		//
		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			// Call the 'Initialize' method of the base class.
			base.Initialize(device, description, container);

			// Set link labels
			linkLabelInterface.Text = Defines.GetDisplayName("PdIdWinderInterface");
			// Both link labels share linkLabel1_LinkClicked, so the Tag is what picks the target
			// page. The same key also supplies the display text.
			linkLabelInterface.Tag = "PdIdWinderInterface";

			linkLabelAdaptationCurve.Text = Defines.GetDisplayName("PdIdWinderDiameterAdaptation");
			linkLabelAdaptationCurve.Tag = "PdIdWinderDiameterAdaptation";

            // Set Nid IOTerminal Parameter ID to Link2DA4Sub5
            this.parameterControl0x2DA4Sub5.Tag = "PdIdIoTerminals";
		}
		#endregion

		// Description:
		// Navigate from parameter dialog page to parameter dialog page
		//
		private void linkLabel1_LinkClicked(object sender,LinkLabelLinkClickedEventArgs e)
		{
			// Any sender that is not a LinkLabel, or a label without a Tag, is ignored silently.
			// Otherwise Tag.ToString() is handed to the container as the page key.
			if (sender == null)
			{
				return;
			}

			LinkLabel label = sender as LinkLabel;
			if (label == null)
			{
				return;
			}

			if (label.Tag == null)
			{
				return;
			}

			this.ParameterDialogContainer.NavigateTo(label.Tag.ToString());
		}

		/// <summary>
		/// Only parameterControl0x2DA4Sub5 has LinkEnabled and gets a Tag in Initialize, so it is
		/// the only control that reaches NavigateTo here.
		/// </summary>
		private void parameterControl_LinkClicked(object sender, EventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			ParameterControl parameterControl = sender as ParameterControl;
			if (parameterControl == null)
			{
				return;
			}

			if (parameterControl.Tag == null)
			{
				return;
			}
			this.ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
		}

		private void parameterValueComponent0x5051Sub65_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// A missing value, an error result or an unverified value all return early, so the
			// picture keeps whatever image it showed before.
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

			if (true == e.ParameterResult.HasError)
			{
				return;
			}
			if (false == e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			uint parameterValue0x5051Sub65 = 0;
			// Convert.ToUInt32 throws for negative or too-large values. Any result other than 0 or
			// 1 leaves pictureBox5 unchanged.
			parameterValue0x5051Sub65 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

			if (parameterValue0x5051Sub65 == 0)
			{
				this.pictureBox5.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_La_70x55;				
			}
			else if (parameterValue0x5051Sub65 == 1)
			{
				this.pictureBox5.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_Lb_70x55;
			}
		}

		private void parameterValueComponent0x5020Sub22_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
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

			if (true == e.ParameterResult.HasError)
			{
				return;
			}
			if (false == e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			uint parameterValue0x5020Sub22 = 0;
			parameterValue0x5020Sub22 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

			if (parameterValue0x5020Sub22 == 0)
			{
				this.pictureBox4.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_La_70x55;
			}
			else if (parameterValue0x5020Sub22 == 1)
			{
				this.pictureBox4.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_Lb_70x55;
			}
		}

		/// <summary>
		/// Redraws both switch pictures from the two cached fields, so a call from either handler
		/// refreshes both. BitConverter.GetBytes uses machine byte order, and BitArray numbers bits
		/// from the low bit of the first byte. On a little-endian machine, 0x00400000 gives bytes
		/// 00 00 40 00, which sets index 2*8+6 = 22. A set bit shows La for pictureBox2 and R2a for
		/// pictureBox6, and a clear bit shows Lb and R2b.
		/// </summary>
		private void SetSwitchState()
		{
			BitArray bitArray0 = new BitArray(BitConverter.GetBytes(this.parameterValue0x5050Sub10));
			BitArray bitArray1 = new BitArray(BitConverter.GetBytes(this.parameterValue0x5050Sub110));
	
			bool isBitSet0 = bitArray0.Get(22);
			bool isBitSet1 = bitArray1.Get(21);
			
			if (!isBitSet0)
			{
				this.pictureBox2.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_Lb_70x55;				
			}
			else if (isBitSet0)
			{
				this.pictureBox2.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_La_70x55;
			}
			
			if (!isBitSet1)
			{
				this.pictureBox6.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_R2b_70x30;
			}
			else if (isBitSet1)
			{
				this.pictureBox6.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Signal_flow_switch_R2a_70x30;
			}
		}

		private void parameterValueComponent0x5050Sub10_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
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

			if (true == e.ParameterResult.HasError)
			{
				return;
			}
			if (false == e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			uint parameterValue0x5050Sub10 = 0;
			parameterValue0x5050Sub10 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

			// The field must be stored before SetSwitchState, because that method reads the fields
			// and not the event.
			this.parameterValue0x5050Sub10 = parameterValue0x5050Sub10;
			this.SetSwitchState();
		}

		private void parameterValueComponent0x5050Sub110_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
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

			if (true == e.ParameterResult.HasError)
			{
				return;
			}
			if (false == e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			uint parameterValue0x5050Sub110 = 0;
			parameterValue0x5050Sub110 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);

			this.parameterValue0x5050Sub110 = parameterValue0x5050Sub110;
			this.SetSwitchState();
		}

		#region Dispose
		// Description:
		//      Disposes the used resources.
		//
		protected override void Dispose(bool disposing)
		{
			// The four value components were built with this container, so disposing it releases
			// them and their monitor links.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer generated code
		private System.ComponentModel.IContainer components;
		#endregion
	}
}
