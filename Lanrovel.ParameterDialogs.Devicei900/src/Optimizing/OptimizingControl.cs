/*
 * Shows the device's optimizing page: a navigation bar, parameter controls for I6061:0 and
 * I2C00:0, and a signal-flow panel of up to four links with LEDs. Initialize sets up the
 * navigation bar and the link texts and tags. Three result handlers cache verified device values
 * for I2C00:0, I6061:0 and I6060:0, and each then calls RefreshActiveInDeviceLedState. That method
 * picks which links and LEDs are visible, which LED is lit and whether the warning panel shows.
 * Clicking a link navigates the dialog container to the id stored in the link's Tag.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
	public partial class OptimizingControl : ParameterDialogBase
	{
		/// <summary>
		/// Cached device values start at 0 until a verified result arrives, so before any result
		/// RefreshActiveInDeviceLedState takes its last branch and shows only the "no signal flow"
		/// label.
		/// </summary>
		private int value0x2C00;
		private int value0x6061;
		private int value0x6060;

		public OptimizingControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			base.Initialize(device, description, container);
			// The navigation control gets the device, the container, a dialog id string and the
			// main dialog list from Defines.
			navigationControl1.Initialize(device, container, "PdIdOptimizing", (new Defines()).GetMainDialogs(device));
			// Widens this control so the navigation bar fits, with a 10 pixel margin, and fixes
			// that as the minimum size. For example, a 610 wide bar in a 500 wide control gives a
			// width of 620.
			if (navigationControl1.Width > Width)
			{
				Width = navigationControl1.Width + 10; 
				MinimumSize = Size;
			}

			// These texts come from GetDisplayNameAfterColon. RefreshActiveInDeviceLedState later
			// rewrites links 1 and 2 with GetDisplayName, while links 3 and 4 keep these texts.
			// Each Tag holds the dialog id that linkLabel_LinkClicked navigates to.
			linkLabelSignalFlow1.Text = Defines.GetDisplayNameAfterColon("PdIdServoControlCiAVelocityMode");
			linkLabelSignalFlow1.Tag = "PdIdServoControlCiAVelocityMode";
			linkLabelSignalFlow2.Text = Defines.GetDisplayNameAfterColon("PdIdServoControlCyclicSyncPositionMode");
			linkLabelSignalFlow2.Tag = "PdIdServoControlCyclicSyncPositionMode";
            linkLabelSignalFlow3.Text = Defines.GetDisplayNameAfterColon("PdIdServoControlCyclicSyncVelocityMode");
            linkLabelSignalFlow3.Tag = "PdIdServoControlCyclicSyncVelocityMode";
            linkLabelSignalFlow4.Text = Defines.GetDisplayNameAfterColon("PdIdServoControlCyclicSyncTorqueMode");
            linkLabelSignalFlow4.Tag = "PdIdServoControlCyclicSyncTorqueMode";
        }

		/// <summary>
		/// Navigation from UI
		/// </summary>
		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Clicks from anything that is not a LinkLabel with a Tag are ignored.
			if (sender == null) return;
			LinkLabel linkLabel = sender as LinkLabel;
			if (linkLabel == null) return;
			if (linkLabel.Tag == null) return;
			ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
		}

		private void parameterValueComponent0x2C00Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// Results with missing parts or an error are dropped and cause no refresh. An
			// unverified result keeps the old cached value but still refreshes the panel.
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) 
				return;
			if (e.ParameterResult.HasError) return;
			if (e.ParameterResult.ParameterValue.IsVerified)
			{
				value0x2C00 = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
			}
			RefreshActiveInDeviceLedState();
		}

		/// <summary>
		/// The designer wires this handler to the I6061:0 component, so it updates value0x6061,
		/// which selects the lit LED.
		/// </summary>
		private void parameterValueComponent0x6060Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) 
				return;
			if (e.ParameterResult.HasError) return;
			if (e.ParameterResult.ParameterValue.IsVerified)
			{
				value0x6061 = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
			}
			RefreshActiveInDeviceLedState();
		}

		/// <summary>
		/// The designer wires this handler to the I6060:0 component. value0x6060 only decides the
		/// warning panel, and only when value0x2C00 is 6.
		/// </summary>
		private void parameterValueComponent0x6060Sub0_ParameterResultNotified_1(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) 
				return;
			if (e.ParameterResult.HasError) return;
			if (e.ParameterResult.ParameterValue.IsVerified)
			{
				value0x6060 = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
			}
			RefreshActiveInDeviceLedState();
		}

		private void RefreshActiveInDeviceLedState()
		{
			// When value0x2C00 is 1 or 2, all four links and LEDs are shown, and links 1 and 2 get
			// servo-control ids.
			if (value0x2C00 == 1 || value0x2C00 == 2)
			{
				labelNoSignalFlow.Visible = false;
				labelSignalflow.Visible = true;
				labelActiveInDevice.Visible = true;
				linkLabelSignalFlow1.Text = Defines.GetDisplayName("PdIdServoControlCiAVelocityMode");
				linkLabelSignalFlow1.Tag = "PdIdServoControlCiAVelocityMode";
				linkLabelSignalFlow2.Text = Defines.GetDisplayName("PdIdServoControlCyclicSyncPositionMode");
				linkLabelSignalFlow2.Tag = "PdIdServoControlCyclicSyncPositionMode";
				linkLabelSignalFlow1.Visible = true;
				linkLabelSignalFlow2.Visible = true;
				linkLabelSignalFlow3.Visible = true;
				linkLabelSignalFlow4.Visible = true;
				ledControlActiveInDevice1.Visible = true;
				ledControlActiveInDevice2.Visible = true;
				ledControlActiveInDevice3.Visible = true;
				ledControlActiveInDevice4.Visible = true;
				// At most one LED is lit: 2 lights LED 1, 8 lights LED 2, 9 lights LED 3 and 10
				// lights LED 4. Any other value leaves all four off.
				switch (value0x6061)
				{
					case 2:
						ledControlActiveInDevice1.LedState = true;
						ledControlActiveInDevice2.LedState = false;
						ledControlActiveInDevice3.LedState = false;
						ledControlActiveInDevice4.LedState = false;
						break;
					case 8:
						ledControlActiveInDevice1.LedState = false;
						ledControlActiveInDevice2.LedState = true;
						ledControlActiveInDevice3.LedState = false;
						ledControlActiveInDevice4.LedState = false;
						break;
					case 9:
						ledControlActiveInDevice1.LedState = false;
						ledControlActiveInDevice2.LedState = false;
						ledControlActiveInDevice3.LedState = true;
						ledControlActiveInDevice4.LedState = false;
						break;
					case 10:
						ledControlActiveInDevice1.LedState = false;
						ledControlActiveInDevice2.LedState = false;
						ledControlActiveInDevice3.LedState = false;
						ledControlActiveInDevice4.LedState = true;
						break;
					default:
						ledControlActiveInDevice1.LedState = false;
						ledControlActiveInDevice2.LedState = false;
						ledControlActiveInDevice3.LedState = false;
						ledControlActiveInDevice4.LedState = false;
						break;
				}
					
				panelWarning.Visible = false;
			}
			else if (value0x2C00 == 6)
			{
				// When value0x2C00 is 6, only links 1 and 2 are shown, with Vf-control ids. LEDs 3
				// and 4 are hidden and switched off.
				labelNoSignalFlow.Visible = false;
				labelSignalflow.Visible = true;
				labelActiveInDevice.Visible = true;
				linkLabelSignalFlow1.Text = Defines.GetDisplayName("PdIdVfControlCiAVelocityMode");
				linkLabelSignalFlow1.Tag = "PdIdVfControlCiAVelocityMode";
				linkLabelSignalFlow2.Text = Defines.GetDisplayName("PdIdVfControlCyclicSyncVelocityMode");
				linkLabelSignalFlow2.Tag = "PdIdVfControlCyclicSyncVelocityMode";
				linkLabelSignalFlow1.Visible = true;
				linkLabelSignalFlow2.Visible = true;
				linkLabelSignalFlow3.Visible = false;
				linkLabelSignalFlow4.Visible = false;
				ledControlActiveInDevice1.Visible = true;
				ledControlActiveInDevice2.Visible = true;
				ledControlActiveInDevice3.Visible = false;
				ledControlActiveInDevice4.Visible = false;
				ledControlActiveInDevice3.LedState = false;
				ledControlActiveInDevice4.LedState = false;
				// Only 2 (LED 1) and 9 (LED 2) light an LED here. The values 8 and 10, which light
				// an LED in the branch above, light none here.
				switch (value0x6061)
				{
					case 2:
						ledControlActiveInDevice1.LedState = true;
						ledControlActiveInDevice2.LedState = false;
						break;
					case 9:
						ledControlActiveInDevice1.LedState = false;
						ledControlActiveInDevice2.LedState = true;
						break;
					default:
						ledControlActiveInDevice1.LedState = false;
						ledControlActiveInDevice2.LedState = false;
						break;
				}

				// The warning panel is shown only in this branch. The other two branches always
				// hide it.
				if (value0x6060 == 8 || value0x6060 == 10)
				{
					panelWarning.Visible = true;
				}
				else
				{
					panelWarning.Visible = false;
				}
			}
			else
			{
				// In every other case, including the starting value 0, the "no signal flow" label
				// is aligned with the first link's left edge, and all links, LEDs and headings are
				// hidden.
				labelNoSignalFlow.Left = linkLabelSignalFlow1.Left;
				labelNoSignalFlow.Visible = true;
				labelSignalflow.Visible = false;
				labelActiveInDevice.Visible = false;
				linkLabelSignalFlow1.Visible = false;
				linkLabelSignalFlow2.Visible = false;
				linkLabelSignalFlow3.Visible = false;
				linkLabelSignalFlow4.Visible = false;
				ledControlActiveInDevice1.Visible = false;
				ledControlActiveInDevice2.Visible = false;
				ledControlActiveInDevice3.Visible = false;
				ledControlActiveInDevice4.Visible = false;
				panelWarning.Visible = false;
			}
		}
	} 	// class
}	// namespace
