/*
 * Builds a device's basic setup page, which links to related setup dialogs and shows
 * control-source and setpoint-source diagrams that follow live parameter values. Initialize sets
 * each link label's dialog id and text, and hides sections for parameters the device lacks.
 * Monitor components then call the handlers for I2824, I2860:1 to 3, I2DB8:1 and 2, and I2602:3,
 * and each handler switches panels, links or switch images to match the value it receives. One
 * click handler serves every link label and navigates the container to the id held in that label's
 * Tag. The warning indicator is created in Initialize, subscribed in OnShow and unsubscribed in
 * OnHide and Dispose.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Basic
{
	/// <summary>
	/// Basic setup page. It links to related setup dialogs and shows the default control and
	/// setpoint source diagrams. Visibility and switch images follow live parameter values from the
	/// monitor components.
	/// </summary>
	public class BasicControl : ParameterDialogBase
	{
		/// <summary>
		/// Raises IndicateWarning for the multiple digital input warning. It is disposed with this
		/// dialog.
		/// </summary>
		private MultipleDigitalInputWarningIndicator warningIndicator = null;
		/// <summary>
		/// Last warning state received. It is applied to both warning picture boxes.
		/// </summary>
		private bool canIndicateWarning = false;
		/// <summary>
		/// Bit 11 of I2DB8:1, combined with keypadFullControl in SetKeypadStatus.
		/// </summary>
		private bool keypadStatus = false;
		/// <summary>
		/// True when I2602:3 equals 1.
		/// </summary>
		private bool keypadFullControl = false;

		/// <summary>
		/// Standard konstruktor.
		/// </summary>
		public BasicControl()
		{
			// Creates every child control and wires the monitor handlers, so it has to run before
			// Initialize sets any label, Tag or panel it names.
			InitializeComponent();
		}

		/// <summary>
		/// Initializes the parameter dialog.
		/// </summary>
		/// <param name="device">The device of the parameter dialog.</param>
		/// <param name="description">The instanced parameter dialog description.</param>
		/// <param name="container">The parameter dialog container.</param>
		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			// The base class is initialized first, before this page adjusts its own labels and
			// panels.
			base.Initialize(device, description, container);

			// Each link label's Tag holds the id of the dialog to open, read by
			// linkLabel_LinkClicked. Several labels share the same id.
			linkLabelLineVoltageSetup.Tag = @"PdIdLineVoltageSetup";
			// The Text comes from the same id as the Tag, so each label names the dialog it opens.
			linkLabelLineVoltageSetup.Text = Defines.GetDisplayName(@"PdIdLineVoltageSetup");
			linkLabelStartingStoppingBehaviorSetup.Tag = @"PdIdStartingStoppingBehaviorSetup";
			linkLabelStartingStoppingBehaviorSetup.Text = Defines.GetDisplayName(@"PdIdStartingStoppingBehaviorSetup");
			linkLabelAcceleration.Tag = @"PdIdAccelerationDecelerationAndFrequencyLimits";
			linkLabelAcceleration.Text = Defines.GetDisplayName(@"PdIdAccelerationDecelerationAndFrequencyLimits");
			linkLabelFunctionIOSetup0.Tag = @"PdIdFunctionAndIoSetup";
			linkLabelFunctionIOSetup0.Text = Defines.GetDisplayName(@"PdIdFunctionAndIoSetup");
			// This label sits in the second control source diagram and leads to the same dialog as
			// linkLabelFunctionIOSetup0 in the first.
			linkLabelFunctionIOSetup1.Tag = @"PdIdFunctionAndIoSetup";
			linkLabelFunctionIOSetup1.Text = Defines.GetDisplayName(@"PdIdFunctionAndIoSetup");
			linkLabelSetpointSelection.Tag = @"PdIdSetpointSelection";
			linkLabelSetpointSelection.Text = Defines.GetDisplayName(@"PdIdSetpointSelection");
			linkLabelQuickStop.Tag = @"PdIdQuickStopSetup";
			linkLabelQuickStop.Text = Defines.GetDisplayName(@"PdIdQuickStopSetup");
			linkLabelSShapedRamps.Tag = @"PdIdSShapedRamps";
			linkLabelSShapedRamps.Text = Defines.GetDisplayName(@"PdIdSShapedRamps");
			linkLabelDualRating.Tag = @"PdIdDualRating";
			linkLabelDualRating.Text = Defines.GetDisplayName(@"PdIdDualRating");

			// Devices without this parameter get no dual rating link or button.
			if (false == Defines.ExistsParameter(device, new IndexId(0x2D43, 1)))
			{
				// The setup button images have no click handler in this class, so hiding the link
				// removes the only way to navigate; hiding the image keeps the row from looking
				// half present.
				linkLabelDualRating.Visible = false;
				pictureBoxDualRatingSetup.Visible = false;
			}


			// Devices without this parameter get no S-ramp link or button.
			if(false == Defines.ExistsParameter(device, new IndexId(0x291E, 1)))
			{
				// Same pattern as the dual rating row: the link and its image are hidden together.
				linkLabelSShapedRamps.Visible = false;
				pictureBoxSRampSetup.Visible = false;
			}


			// Value names 0, 1 and 2 of 282B:1 label the flexible, network and keypad inputs. The
			// second diagram reuses the same texts.
			labelDefCtrlSrcSelFlexible0.Text = Defines.GetParameterValueName(device, new IndexId(0x282B, 1), 0);
			labelDefCtrlSrcSelNetwork0.Text = Defines.GetParameterValueName(device, new IndexId(0x282B, 1), 1);
			labelDefCtrlSrcSelKeypad0.Text = Defines.GetParameterValueName(device, new IndexId(0x282B, 1), 2);
			labelDefCtrlSrcSelFlexible1.Text = labelDefCtrlSrcSelFlexible0.Text;
			labelDefCtrlSrcSelNetwork1.Text = labelDefCtrlSrcSelNetwork0.Text;
			labelDefCtrlSrcSelKeypad1.Text = labelDefCtrlSrcSelKeypad0.Text;
			// Both control source diagrams start hidden. The I2824 handler then shows exactly one
			// of them once a valid value arrives.
			panelDefCtrlSrcSel_2824Equals0.Visible = false;
			panelDefCtrlSrcSel_2824Equals1.Visible = false;

			// Without 2602:3, both the keypad full-control field and its message are hidden, and
			// the I2602:3 handler has nothing visible to change.
			if(false == Defines.ExistsParameter(device, new IndexId(0x2602, 3)))
			{
				// panelKeypadFullControl sits inside the I2824 = 0 diagram, while
				// panelMessageKeypadFullControl sits in the setpoint section, so both places are
				// covered.
				panelKeypadFullControl.Visible = false;
				panelMessageKeypadFullControl.Visible = false;
			}


			// The label shows the parameter's display name up to the colon, so the diagram row
			// carries the device's own wording.
			labelFrequencyControl.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(0x2860, 1));
			// The suffix on each link's name gives the I2860:1 values that show it. Values 2–3
			// lead to analog input setup, 4 to digital input configuration, 5 to fieldbus setup,
			// 11–25 to setpoint selection, 31–38 to the sequencer and 50 to setpoint selection.
			linkLabelFreqCtrl_2_3.Tag = @"PdIdAnalogInputSetup";
			linkLabelFreqCtrl_2_3.Text = Defines.GetDisplayName(@"PdIdAnalogInputSetup");
			linkLabelFreqCtrl_4.Tag = @"PdIdDigitalInputConfiguration";
			linkLabelFreqCtrl_4.Text = Defines.GetDisplayName(@"PdIdDigitalInputConfiguration");
			linkLabelFreqCtrl_5.Tag = @"PdIdFieldbusSetup";
			linkLabelFreqCtrl_5.Text = Defines.GetDisplayName(@"PdIdFieldbusSetup");
			linkLabelFreqCtrl_11_25.Tag = @"PdIdSetpointSelection";
			linkLabelFreqCtrl_11_25.Text = Defines.GetDisplayName(@"PdIdSetpointSelection");
			linkLabelFreqCtrl_31_38.Tag = @"PdIdSequencer";
			linkLabelFreqCtrl_31_38.Text = Defines.GetDisplayName(@"PdIdSequencer");
			linkLabelFreqCtrl_50.Tag = @"PdIdSetpointSelection";
			linkLabelFreqCtrl_50.Text = Defines.GetDisplayName(@"PdIdSetpointSelection");

			// The PID row uses I2860:2 and has the same six link targets as the frequency row.
			labelPidControl.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(0x2860, 2));
			linkLabelPidCtrl_2_3.Tag = @"PdIdAnalogInputSetup";
			linkLabelPidCtrl_2_3.Text = Defines.GetDisplayName(@"PdIdAnalogInputSetup");
			linkLabelPidCtrl_4.Tag = @"PdIdDigitalInputConfiguration";
			linkLabelPidCtrl_4.Text = Defines.GetDisplayName(@"PdIdDigitalInputConfiguration");
			linkLabelPidCtrl_5.Tag = @"PdIdFieldbusSetup";
			linkLabelPidCtrl_5.Text = Defines.GetDisplayName(@"PdIdFieldbusSetup");
			linkLabelPidCtrl_11_25.Tag = @"PdIdSetpointSelection";
			linkLabelPidCtrl_11_25.Text = Defines.GetDisplayName(@"PdIdSetpointSelection");
			linkLabelPidCtrl_31_38.Tag = @"PdIdSequencer";
			linkLabelPidCtrl_31_38.Text = Defines.GetDisplayName(@"PdIdSequencer");
			linkLabelPidCtrl_50.Tag = @"PdIdSetpointSelection";
			linkLabelPidCtrl_50.Text = Defines.GetDisplayName(@"PdIdSetpointSelection");

			// The torque row uses I2860:3 and has the same six link targets. Its whole panel may
			// still be hidden further down.
			labelTorqueControl.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(0x2860, 3));
			linkLabelTorqueCtrl_2_3.Tag = @"PdIdAnalogInputSetup";
			linkLabelTorqueCtrl_2_3.Text = Defines.GetDisplayName(@"PdIdAnalogInputSetup");
			linkLabelTorqueCtrl_4.Tag = @"PdIdDigitalInputConfiguration";
			linkLabelTorqueCtrl_4.Text = Defines.GetDisplayName(@"PdIdDigitalInputConfiguration");
			linkLabelTorqueCtrl_5.Tag = @"PdIdFieldbusSetup";
			linkLabelTorqueCtrl_5.Text = Defines.GetDisplayName(@"PdIdFieldbusSetup");
			linkLabelTorqueCtrl_11_25.Tag = @"PdIdSetpointSelection";
			linkLabelTorqueCtrl_11_25.Text = Defines.GetDisplayName(@"PdIdSetpointSelection");
			linkLabelTorqueCtrl_31_38.Tag = @"PdIdSequencer";
			linkLabelTorqueCtrl_31_38.Text = Defines.GetDisplayName(@"PdIdSequencer");
			linkLabelTorqueCtrl_50.Tag = @"PdIdSetpointSelection";
			linkLabelTorqueCtrl_50.Text = Defines.GetDisplayName(@"PdIdSetpointSelection");

			// Created before the service lookup so that it exists even when the lookup returns
			// early. OnShow and Dispose depend on it.
			this.warningIndicator = new MultipleDigitalInputWarningIndicator(device);
			// Fetched from the system manager here rather than through Defines.ExistsParameter,
			// which the checks above use.
			var parameterManager = Engineering.SystemManager.GetService<IIndexParameterManager>();
			// Without the parameter manager, the torque control panel keeps its designer
			// visibility.
			if (parameterManager == null)
				return;

			var parameter = parameterManager.GetIndexParameter(device, 0x2860, 3);
			// Devices without 2860:3 do not show the torque control setpoint section.
			if (parameter == null)
			{
				// Nothing in this class sets this panel visible again, so if 2860:3 exists the
				// panel keeps its designer visibility.
				panelDefSetpSrcSelTorqueControl.Visible = false;
			}
		}

		/// <summary>
		/// Is called, when the parameter dialog is shown.
		/// </summary>
		public override void OnShow()
		{
			// The base class handles showing first, then this page subscribes to warnings.
			base.OnShow();

			// Subscribed only while shown and removed again in OnHide, so warnings update only the
			// visible dialog. Keep these two calls paired.
			warningIndicator.IndicateWarning += new EventHandler<IndicateWarningEventArgs>(WarningIndicator_OnIndicateWarning);
		}

		/// <summary>
		/// Receives IndicateWarning from warningIndicator only while the dialog is subscribed, that
		/// is between OnShow and OnHide.
		/// </summary>
		private void WarningIndicator_OnIndicateWarning(object sender, IndicateWarningEventArgs e)
		{
			// Cache the flag so that BasicControl_Load can apply it if the event fires before the
			// control is loaded.
			this.canIndicateWarning = e.CanIndicateWarning;

			// The event can arrive on another thread. Invoke marshals the visibility change onto
			// the thread that owns each picture box.
			if (this.pictureBoxWarning1.InvokeRequired)
				this.pictureBoxWarning1.Invoke(new System.Action(() => UpdateWarningPictureBoxVisibility(this.pictureBoxWarning1)));

			// Each picture box is checked on its own because they sit in different diagram panels.
			// Both read the same cached flag.
			if (this.pictureBoxWarning2.InvokeRequired)
				this.pictureBoxWarning2.Invoke(new System.Action(() => UpdateWarningPictureBoxVisibility(this.pictureBoxWarning2)));
		}

		/// <summary>
		/// Reads the field instead of taking the flag as an argument, so the event handler and the
		/// Load handler share one stored state.
		/// </summary>
		private void UpdateWarningPictureBoxVisibility(Control pictureBoxWarning)
		{
			pictureBoxWarning.Visible = this.canIndicateWarning;
		}

		/// <summary>
		/// Applies the cached warning state once the control loads, since an event raised earlier
		/// may not have reached the picture boxes.
		/// </summary>
		private void BasicControl_Load(object sender, EventArgs e)
		{
			UpdateWarningPictureBoxVisibility(this.pictureBoxWarning1);
			UpdateWarningPictureBoxVisibility(this.pictureBoxWarning2);
		}

		/// <summary>
		/// Is called, when the parameter dialog is hidden.
		/// </summary>
		public override void OnHide()
		{
			// Mirrors OnShow: the base class handles hiding, then the warning subscription is
			// removed.
			base.OnHide();

			// Removing with a new delegate instance works because delegates compare equal by
			// target and method.
			warningIndicator.IndicateWarning -= new EventHandler<IndicateWarningEventArgs>(WarningIndicator_OnIndicateWarning);
		}

		/// <summary>
		/// Shared handler for every link label on the page. A sender without a string Tag is
		/// ignored.
		/// </summary>
		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The "as" cast yields null for any sender that is not a LinkLabel, and such a sender
			// is ignored.
			var linkLabel = sender as LinkLabel;
			if (linkLabel == null)
				return;

			// Tags are set as strings in Initialize, so a click before Initialize has run finds no
			// id and does nothing.
			var pdId = linkLabel.Tag as string;
			if (pdId == null)
				return;

			// The container receives the dialog id itself, for example "PdIdSequencer" from the
			// 31_38 links.
			this.ParameterDialogContainer.NavigateTo(pdId);
		}

		/// <summary>
		/// Picks which control source diagram to show from I2824. A null result or a result with an
		/// error leaves both panels unchanged.
		/// </summary>
		private void parameterValueComponentI2824_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
		{
			if (e == null)
				return;

			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			Int32 i;
			try
			{
				// InvariantCulture makes a string value such as "1" convert the same way whatever
				// the regional settings are.
				i = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			}
			catch
			{
				return;
			}

			// Any value other than 1 shows the diagram for I2824 = 0. If the value cannot be
			// converted, the method returns and leaves both panels as they were, which after
			// Initialize means both are hidden.
			if (false == (1 == i))
			{
				// For example, both 0 and 2 reach this branch and show the I2824 = 0 diagram.
				panelDefCtrlSrcSel_2824Equals0.Visible = true;
				panelDefCtrlSrcSel_2824Equals1.Visible = false;
			}
			else
			{
				panelDefCtrlSrcSel_2824Equals0.Visible = false;
				panelDefCtrlSrcSel_2824Equals1.Visible = true;
			}
		}

		/// <summary>
		/// Picks the one frequency-control choice that matches I2860:1. Each time a valid result
		/// arrives, every choice is first hidden and then at most one is shown.
		/// </summary>
		private void parameterValueComponentI2860_1_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
		{
			if (e == null)
				return;

			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			// Hide every choice first so that at most one link or parameter control is visible
			// after this value. A value that matches no branch leaves them all hidden.
			parameterControl_2601_1.Visible = false;
			linkLabelFreqCtrl_2_3.Visible = false;
			linkLabelFreqCtrl_4.Visible = false;
			linkLabelFreqCtrl_5.Visible = false;
			linkLabelFreqCtrl_11_25.Visible = false;
			linkLabelFreqCtrl_31_38.Visible = false;
			linkLabelFreqCtrl_50.Visible = false;

			Int32 value;
			try
			{
				// For example, the value 3 fails the first test, matches the second, shows
				// linkLabelFreqCtrl_2_3 and returns, so the later range tests are never reached.
				value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				// A value that cannot be converted falls back to 0. No branch matches 0, so
				// nothing is shown.
				value = 0;
			}
			// Value 1 shows the I2601:1 parameter control instead of a link to another dialog.
			if (value == 1)
			{
				parameterControl_2601_1.Visible = true;
				return;
			}
			if ((value == 2) || (value == 3))
			{
				linkLabelFreqCtrl_2_3.Visible = true;
				return;
			}
			if ((value == 4))
			{
				linkLabelFreqCtrl_4.Visible = true;
				return;
			}
			if ((value == 5))
			{
				linkLabelFreqCtrl_5.Visible = true;
				return;
			}
			// Both ranges are inclusive. For example, 11 and 25 match here, and 26 to 30 match
			// nothing.
			if (value >= 11 && value <= 25)
			{
				linkLabelFreqCtrl_11_25.Visible = true;
				return;
			}
			if (value >= 31 && value <= 38)
			{
				linkLabelFreqCtrl_31_38.Visible = true;
				return;
			}
			if ((value == 50))
			{
				// This is the last test, so it needs no return. Values such as 6, 30 or 49 match
				// nothing and leave every choice hidden.
				linkLabelFreqCtrl_50.Visible = true;
			}
		}

		/// <summary>
		/// Uses I2860:2 to pick the PID-control choice. It has the same guards as the frequency
		/// handler.
		/// </summary>
		private void parameterValueComponentI2860_2_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
		{
			if (e == null)
				return;

			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			// Same mapping as the frequency-control handler, applied to the PID-control controls.
			parameterControl_2601_2.Visible = false;
			linkLabelPidCtrl_2_3.Visible = false;
			linkLabelPidCtrl_4.Visible = false;
			linkLabelPidCtrl_5.Visible = false;
			linkLabelPidCtrl_11_25.Visible = false;
			linkLabelPidCtrl_31_38.Visible = false;
			linkLabelPidCtrl_50.Visible = false;

			Int32 value;
			try
			{
				value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				// As in the frequency handler, the fallback 0 matches no branch and leaves every
				// PID choice hidden.
				value = 0;
			}
			if (value == 1)
			{
				// Value 1 shows the I2601:2 parameter control.
				parameterControl_2601_2.Visible = true;
				return;
			}
			if ((value == 2) || (value == 3))
			{
				linkLabelPidCtrl_2_3.Visible = true;
				return;
			}
			if ((value == 4))
			{
				linkLabelPidCtrl_4.Visible = true;
				return;
			}
			if ((value == 5))
			{
				linkLabelPidCtrl_5.Visible = true;
				return;
			}
			if (value >= 11 && value <= 25)
			{
				linkLabelPidCtrl_11_25.Visible = true;
				return;
			}
			if (value >= 31 && value <= 38)
			{
				linkLabelPidCtrl_31_38.Visible = true;
				return;
			}
			if ((value == 50))
			{
				linkLabelPidCtrl_50.Visible = true;
			}
		}

		/// <summary>
		/// Uses I2860:3 to pick the torque-control choice. It has the same guards as the frequency
		/// handler.
		/// </summary>
		private void parameterValueComponentI2860_3_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
		{
			if (e == null)
				return;

			if (e.ParameterResult == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			// Same mapping as the frequency-control handler, applied to the torque-control
			// controls.
			parameterControl_2601_3.Visible = false;
			linkLabelTorqueCtrl_2_3.Visible = false;
			linkLabelTorqueCtrl_4.Visible = false;
			linkLabelTorqueCtrl_5.Visible = false;
			linkLabelTorqueCtrl_11_25.Visible = false;
			linkLabelTorqueCtrl_31_38.Visible = false;
			linkLabelTorqueCtrl_50.Visible = false;

			Int32 value;
			try
			{
				value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
				// The fallback 0 leaves every torque choice hidden.
				value = 0;
			}
			if (value == 1)
			{
				// Value 1 shows the I2601:3 parameter control.
				parameterControl_2601_3.Visible = true;
				return;
			}
			if ((value == 2) || (value == 3))
			{
				linkLabelTorqueCtrl_2_3.Visible = true;
				return;
			}
			if ((value == 4))
			{
				linkLabelTorqueCtrl_4.Visible = true;
				return;
			}
			if ((value == 5))
			{
				linkLabelTorqueCtrl_5.Visible = true;
				return;
			}
			if (value >= 11 && value <= 25)
			{
				linkLabelTorqueCtrl_11_25.Visible = true;
				return;
			}
			if (value >= 31 && value <= 38)
			{
				linkLabelTorqueCtrl_31_38.Visible = true;
				return;
			}
			if ((value == 50))
			{
				linkLabelTorqueCtrl_50.Visible = true;
			}
		}

		/// <summary>
		/// Takes the keypad status bit from I2DB8:1 and passes it to SetKeypadStatus.
		/// </summary>
		private void parameterValueComponentI2DB8_1_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
		{
			// Value must be non-null to go on, but the bits below are taken from DeviceValue.
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			// BitConverter.GetBytes on a UInt32 gives 4 bytes, so the BitArray holds 32 bits,
			// least significant first on little-endian Windows. For example, a device value of
			// 0x800 sets bit 11, which turns the keypad state on.
			BitArray bits = new BitArray(BitConverter.GetBytes((UInt32)e.ParameterResult.ParameterValue.DeviceValue));
			// Reset before reading so an earlier true does not stick when the new value has bit 11
			// clear.
			keypadStatus = false;
			// A 4-byte array gives a BitArray of 32 bits, so this test holds for every value that
			// reaches it.
			if(bits.Count >= 11)
			{
				keypadStatus = bits[11];
			}
			// Called from this handler and from the I2602:3 handler, so the keypad switch image is
			// re-evaluated whichever value arrives last.
			SetKeypadStatus();
		}

		/// <summary>
		/// Sets the full-control flag from I2602:3 and shows or hides the full-control message. It
		/// then updates the keypad switch image.
		/// </summary>
		private void parameterValueComponentI2602_003_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			// Cleared first so that a previous 1 does not stay in effect when a different value
			// arrives.
			this.keypadFullControl = false;
			// Only the value 1 counts as full control. Any other value clears the flag and hides
			// the message panel.
			if(Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 1)
			{
				this.keypadFullControl = true;
				panelMessageKeypadFullControl.Visible = true;
			}
			else
			{
				panelMessageKeypadFullControl.Visible = false;
			}
			// The keypad image depends on both this flag and keypadStatus, so it is recalculated
			// here as well as in the I2DB8:1 handler.
			SetKeypadStatus();
		}

		/// <summary>
		/// The keypad switch shows "on" if either the status bit from I2DB8:1 or the full-control
		/// flag from I2602:3 is set. It shows "off" only when both are false.
		/// </summary>
		private void SetKeypadStatus()
		{
			// For example, with keypadStatus false and keypadFullControl true, the "on" image is
			// shown.
			if (this.keypadStatus || this.keypadFullControl)
				pictureBoxSwitchKeypad.Image = Resource.Switch_2_on_50x75;
			else
				pictureBoxSwitchKeypad.Image = Resource.Switch_2_off_50x75;
		}

		/// <summary>
		/// Sets the network switch image from a single status bit of I2DB8:2.
		/// </summary>
		private void parameterValueComponentI2DB8_2_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
				return;

			if (e.ParameterResult.HasError)
				return;

			// Same 32-bit layout as for I2DB8:1. Here bit 4 (value 0x10) drives the network switch
			// image.
			BitArray bits = new BitArray(BitConverter.GetBytes((UInt32)e.ParameterResult.ParameterValue.DeviceValue));
			// As with I2DB8:1, the BitArray holds 32 bits here, so this check does not return.
			if (bits.Count < 4)
				return;

			// With an error or a null value, the method returns before this point and the image
			// stays unchanged, showing the unknown-state image until a good value arrives.
			if (bits[4])
				pictureBoxSwitchNetwork.Image = Resource.Switch_2_on_50x75;
			else
				pictureBoxSwitchNetwork.Image = Resource.Switch_2_off_50x75;
		}

		#region component designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed objects are released only when disposing is true, that is when Dispose is
			// called explicitly and not from a finalizer.
			if (disposing)
			{
				if (warningIndicator != null)
				{
					// Also unsubscribes here in case the dialog is disposed without OnHide.
					// Removing a handler that is not attached has no effect.
					warningIndicator.IndicateWarning -= new EventHandler<IndicateWarningEventArgs>(WarningIndicator_OnIndicateWarning);
					// Disposing the indicator after unsubscribing means it cannot call into this
					// control while it is being released.
					warningIndicator.Dispose();
				}

				// The seven monitor components and the tooltip were created with this container,
				// so disposing it also disposes them.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base class is disposed last, after this page's own resources are released.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicControl));
			this.linkLabelLineVoltageSetup = new System.Windows.Forms.LinkLabel();
			this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.linkLabelStartingStoppingBehaviorSetup = new System.Windows.Forms.LinkLabel();
			this.linkLabelAcceleration = new System.Windows.Forms.LinkLabel();
			this.linkLabelFunctionIOSetup0 = new System.Windows.Forms.LinkLabel();
			this.linkLabelQuickStop = new System.Windows.Forms.LinkLabel();
			this.linkLabelSShapedRamps = new System.Windows.Forms.LinkLabel();
			this.panelTop = new System.Windows.Forms.Panel();
			this.linkLabelDualRating = new System.Windows.Forms.LinkLabel();
			this.pictureBoxSRampSetup = new System.Windows.Forms.PictureBox();
			this.pictureBoxQickStopSetup = new System.Windows.Forms.PictureBox();
			this.pictureBoxAccDecSetup = new System.Windows.Forms.PictureBox();
			this.pictureBoxDualRatingSetup = new System.Windows.Forms.PictureBox();
			this.pictureBoxStartStopSetup = new System.Windows.Forms.PictureBox();
			this.pictureBoxLineVoltageSetup = new System.Windows.Forms.PictureBox();
			this.expandablePanelDefaultControlSourceSelection = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.panelDefCtrlSrcSel_2824Equals0 = new System.Windows.Forms.Panel();
			this.pictureBoxWarning1 = new System.Windows.Forms.PictureBox();
			this.panelKeypadFullControl = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.parameterControlI2602_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelDefCtrlSrcSelNetwork0 = new System.Windows.Forms.Label();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.labelDefCtrlSrcSelKeypad0 = new System.Windows.Forms.Label();
			this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelDefCtrlSrcSelFlexible0 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBoxSwitchNetwork = new System.Windows.Forms.PictureBox();
			this.parameterControl_282B_1_Flexible = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.pictureBoxSwitchKeypad = new System.Windows.Forms.PictureBox();
			this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2631_12 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.pictureBox_2824Equals0 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.panelDefCtrlSrcSel_2824Equals1 = new System.Windows.Forms.Panel();
			this.pictureBoxWarning2 = new System.Windows.Forms.PictureBox();
			this.parameterControl6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.linkLabelFunctionIOSetup1 = new System.Windows.Forms.LinkLabel();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.labelDefCtrlSrcSelNetwork1 = new System.Windows.Forms.Label();
			this.labelDefCtrlSrcSelKeypad1 = new System.Windows.Forms.Label();
			this.labelDefCtrlSrcSelFlexible1 = new System.Windows.Forms.Label();
			this.pictureBox_2824Equals1 = new System.Windows.Forms.PictureBox();
			this.expandablePanelDefaultSetpointSourceSelection = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.parameterControl_2602_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panelMessageKeypadFullControl = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.panelDefSetpSrcSelContainer = new System.Windows.Forms.Panel();
			this.panelDefSetpSrcSelOptionOverwrite = new System.Windows.Forms.Panel();
			this.panelOptionalOverwrite = new System.Windows.Forms.Panel();
			this.linkLabelSetpointSelection = new System.Windows.Forms.LinkLabel();
			this.labelLeft = new System.Windows.Forms.Label();
			this.panelDefSetpSrcSelTorqueControl = new System.Windows.Forms.Panel();
			this.parameterControl_2860_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelTorqueControl = new System.Windows.Forms.Label();
			this.linkLabelTorqueCtrl_50 = new System.Windows.Forms.LinkLabel();
			this.linkLabelTorqueCtrl_2_3 = new System.Windows.Forms.LinkLabel();
			this.linkLabelTorqueCtrl_4 = new System.Windows.Forms.LinkLabel();
			this.linkLabelTorqueCtrl_5 = new System.Windows.Forms.LinkLabel();
			this.linkLabelTorqueCtrl_11_25 = new System.Windows.Forms.LinkLabel();
			this.linkLabelTorqueCtrl_31_38 = new System.Windows.Forms.LinkLabel();
			this.parameterControl_2601_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panelDefSetpSrcSelFrequencyControl = new System.Windows.Forms.Panel();
			this.parameterControl_2860_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.labelPidControl = new System.Windows.Forms.Label();
			this.labelFrequencyControl = new System.Windows.Forms.Label();
			this.parameterControl_2860_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.linkLabelPidCtrl_50 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreqCtrl_50 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPidCtrl_31_38 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreqCtrl_31_38 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPidCtrl_11_25 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreqCtrl_11_25 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPidCtrl_5 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreqCtrl_5 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPidCtrl_4 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreqCtrl_4 = new System.Windows.Forms.LinkLabel();
			this.linkLabelPidCtrl_2_3 = new System.Windows.Forms.LinkLabel();
			this.linkLabelFreqCtrl_2_3 = new System.Windows.Forms.LinkLabel();
			this.parameterControl_2601_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2601_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterValueComponentI2824 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponentI2860_1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponentI2860_2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponentI2860_3 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponentI2DB8_1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponentI2DB8_2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponentI2602_003 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSRampSetup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxQickStopSetup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAccDecSetup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDualRatingSetup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStartStopSetup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineVoltageSetup)).BeginInit();
			this.expandablePanelDefaultControlSourceSelection.SuspendLayout();
			this.panelDefCtrlSrcSel_2824Equals0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning1)).BeginInit();
			this.panelKeypadFullControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitchNetwork)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitchKeypad)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_2824Equals0)).BeginInit();
			this.panelDefCtrlSrcSel_2824Equals1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_2824Equals1)).BeginInit();
			this.expandablePanelDefaultSetpointSourceSelection.SuspendLayout();
			this.panelMessageKeypadFullControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.panelDefSetpSrcSelContainer.SuspendLayout();
			this.panelDefSetpSrcSelOptionOverwrite.SuspendLayout();
			this.panelOptionalOverwrite.SuspendLayout();
			this.panelDefSetpSrcSelTorqueControl.SuspendLayout();
			this.panelDefSetpSrcSelFrequencyControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// linkLabelLineVoltageSetup
			// 
			resources.ApplyResources(this.linkLabelLineVoltageSetup, "linkLabelLineVoltageSetup");
			this.linkLabelLineVoltageSetup.Name = "linkLabelLineVoltageSetup";
			this.linkLabelLineVoltageSetup.TabStop = true;
			this.linkLabelLineVoltageSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// parameterControl2
			// 
			this.parameterControl2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Overwrite;
			resources.ApplyResources(this.parameterControl2, "parameterControl2");
			this.parameterControl2.Name = "parameterControl2";
			this.parameterControl2.ParameterId = "I2001";
			this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// linkLabelStartingStoppingBehaviorSetup
			// 
			resources.ApplyResources(this.linkLabelStartingStoppingBehaviorSetup, "linkLabelStartingStoppingBehaviorSetup");
			this.linkLabelStartingStoppingBehaviorSetup.Name = "linkLabelStartingStoppingBehaviorSetup";
			this.linkLabelStartingStoppingBehaviorSetup.TabStop = true;
			this.linkLabelStartingStoppingBehaviorSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelAcceleration
			// 
			resources.ApplyResources(this.linkLabelAcceleration, "linkLabelAcceleration");
			this.linkLabelAcceleration.Name = "linkLabelAcceleration";
			this.linkLabelAcceleration.TabStop = true;
			this.linkLabelAcceleration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelFunctionIOSetup0
			// 
			resources.ApplyResources(this.linkLabelFunctionIOSetup0, "linkLabelFunctionIOSetup0");
			this.linkLabelFunctionIOSetup0.Name = "linkLabelFunctionIOSetup0";
			this.linkLabelFunctionIOSetup0.TabStop = true;
			this.linkLabelFunctionIOSetup0.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelQuickStop
			// 
			resources.ApplyResources(this.linkLabelQuickStop, "linkLabelQuickStop");
			this.linkLabelQuickStop.Name = "linkLabelQuickStop";
			this.linkLabelQuickStop.TabStop = true;
			this.linkLabelQuickStop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelSShapedRamps
			// 
			resources.ApplyResources(this.linkLabelSShapedRamps, "linkLabelSShapedRamps");
			this.linkLabelSShapedRamps.Name = "linkLabelSShapedRamps";
			this.linkLabelSShapedRamps.TabStop = true;
			this.linkLabelSShapedRamps.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.linkLabelDualRating);
			this.panelTop.Controls.Add(this.pictureBoxSRampSetup);
			this.panelTop.Controls.Add(this.pictureBoxQickStopSetup);
			this.panelTop.Controls.Add(this.pictureBoxAccDecSetup);
			this.panelTop.Controls.Add(this.pictureBoxDualRatingSetup);
			this.panelTop.Controls.Add(this.pictureBoxStartStopSetup);
			this.panelTop.Controls.Add(this.pictureBoxLineVoltageSetup);
			this.panelTop.Controls.Add(this.linkLabelLineVoltageSetup);
			this.panelTop.Controls.Add(this.parameterControl2);
			this.panelTop.Controls.Add(this.linkLabelSShapedRamps);
			this.panelTop.Controls.Add(this.linkLabelStartingStoppingBehaviorSetup);
			this.panelTop.Controls.Add(this.linkLabelQuickStop);
			this.panelTop.Controls.Add(this.linkLabelAcceleration);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			// 
			// linkLabelDualRating
			// 
			resources.ApplyResources(this.linkLabelDualRating, "linkLabelDualRating");
			this.linkLabelDualRating.Name = "linkLabelDualRating";
			this.linkLabelDualRating.TabStop = true;
			this.linkLabelDualRating.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// pictureBoxSRampSetup
			// 
			this.pictureBoxSRampSetup.Image = Resource.S_Ramp_Setup_Button_70x40;
			resources.ApplyResources(this.pictureBoxSRampSetup, "pictureBoxSRampSetup");
			this.pictureBoxSRampSetup.Name = "pictureBoxSRampSetup";
			this.pictureBoxSRampSetup.TabStop = false;
			// 
			// pictureBoxQickStopSetup
			// 
			this.pictureBoxQickStopSetup.Image = Resource.Qick_Stop_Setup_Button_70x40;
			resources.ApplyResources(this.pictureBoxQickStopSetup, "pictureBoxQickStopSetup");
			this.pictureBoxQickStopSetup.Name = "pictureBoxQickStopSetup";
			this.pictureBoxQickStopSetup.TabStop = false;
			// 
			// pictureBoxAccDecSetup
			// 
			this.pictureBoxAccDecSetup.Image = Resource.Acc_Dec_Setup_Button_70x40;
			resources.ApplyResources(this.pictureBoxAccDecSetup, "pictureBoxAccDecSetup");
			this.pictureBoxAccDecSetup.Name = "pictureBoxAccDecSetup";
			this.pictureBoxAccDecSetup.TabStop = false;
			// 
			// pictureBoxDualRatingSetup
			// 
			this.pictureBoxDualRatingSetup.Image = Resource.Dual_Rating_Setup_Button_70x40;
			resources.ApplyResources(this.pictureBoxDualRatingSetup, "pictureBoxDualRatingSetup");
			this.pictureBoxDualRatingSetup.Name = "pictureBoxDualRatingSetup";
			this.pictureBoxDualRatingSetup.TabStop = false;
			// 
			// pictureBoxStartStopSetup
			// 
			this.pictureBoxStartStopSetup.Image = Resource.Start_Stop_Setup_Button_70x40;
			resources.ApplyResources(this.pictureBoxStartStopSetup, "pictureBoxStartStopSetup");
			this.pictureBoxStartStopSetup.Name = "pictureBoxStartStopSetup";
			this.pictureBoxStartStopSetup.TabStop = false;
			// 
			// pictureBoxLineVoltageSetup
			// 
			this.pictureBoxLineVoltageSetup.Image = Resource.Line_Voltage_Setup_Button_70x40;
			resources.ApplyResources(this.pictureBoxLineVoltageSetup, "pictureBoxLineVoltageSetup");
			this.pictureBoxLineVoltageSetup.Name = "pictureBoxLineVoltageSetup";
			this.pictureBoxLineVoltageSetup.TabStop = false;
			// 
			// expandablePanelDefaultControlSourceSelection
			// 
			this.expandablePanelDefaultControlSourceSelection.Controls.Add(this.panelDefCtrlSrcSel_2824Equals0);
			this.expandablePanelDefaultControlSourceSelection.Controls.Add(this.panelDefCtrlSrcSel_2824Equals1);
			resources.ApplyResources(this.expandablePanelDefaultControlSourceSelection, "expandablePanelDefaultControlSourceSelection");
			this.expandablePanelDefaultControlSourceSelection.ExpandedHeight = 315;
			this.expandablePanelDefaultControlSourceSelection.Name = "expandablePanelDefaultControlSourceSelection";
			// 
			// panelDefCtrlSrcSel_2824Equals0
			// 
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.pictureBoxWarning1);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.panelKeypadFullControl);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.labelDefCtrlSrcSelNetwork0);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.pictureBox4);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.labelDefCtrlSrcSelKeypad0);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.linkLabelFunctionIOSetup0);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.parameterControl1);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.labelDefCtrlSrcSelFlexible0);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.label4);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.pictureBoxSwitchNetwork);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.parameterControl_282B_1_Flexible);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.pictureBoxSwitchKeypad);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.parameterControl_2631_37);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.parameterControl_2631_12);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.pictureBox_2824Equals0);
			this.panelDefCtrlSrcSel_2824Equals0.Controls.Add(this.label5);
			resources.ApplyResources(this.panelDefCtrlSrcSel_2824Equals0, "panelDefCtrlSrcSel_2824Equals0");
			this.panelDefCtrlSrcSel_2824Equals0.Name = "panelDefCtrlSrcSel_2824Equals0";
			// 
			// pictureBoxWarning1
			// 
			this.pictureBoxWarning1.Image = Resource.message_warning_20x20;
			resources.ApplyResources(this.pictureBoxWarning1, "pictureBoxWarning1");
			this.pictureBoxWarning1.Name = "pictureBoxWarning1";
			this.pictureBoxWarning1.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxWarning1, resources.GetString("pictureBoxWarning1.ToolTip"));
			// 
			// panelKeypadFullControl
			// 
			this.panelKeypadFullControl.Controls.Add(this.label1);
			this.panelKeypadFullControl.Controls.Add(this.parameterControlI2602_003);
			resources.ApplyResources(this.panelKeypadFullControl, "panelKeypadFullControl");
			this.panelKeypadFullControl.Name = "panelKeypadFullControl";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// parameterControlI2602_003
			// 
			this.parameterControlI2602_003.AllowEdit = false;
			this.parameterControlI2602_003.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Overwrite;
			resources.ApplyResources(this.parameterControlI2602_003, "parameterControlI2602_003");
			this.parameterControlI2602_003.Name = "parameterControlI2602_003";
			this.parameterControlI2602_003.ParameterId = "I2602:3";
			this.parameterControlI2602_003.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// labelDefCtrlSrcSelNetwork0
			// 
			resources.ApplyResources(this.labelDefCtrlSrcSelNetwork0, "labelDefCtrlSrcSelNetwork0");
			this.labelDefCtrlSrcSelNetwork0.Name = "labelDefCtrlSrcSelNetwork0";
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = Resource.message_info_40x40;
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// labelDefCtrlSrcSelKeypad0
			// 
			resources.ApplyResources(this.labelDefCtrlSrcSelKeypad0, "labelDefCtrlSrcSelKeypad0");
			this.labelDefCtrlSrcSelKeypad0.Name = "labelDefCtrlSrcSelKeypad0";
			// 
			// parameterControl1
			// 
			this.parameterControl1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Default;
			resources.ApplyResources(this.parameterControl1, "parameterControl1");
			this.parameterControl1.Name = "parameterControl1";
			this.parameterControl1.ParameterId = "I2824:0";
			this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// labelDefCtrlSrcSelFlexible0
			// 
			resources.ApplyResources(this.labelDefCtrlSrcSelFlexible0, "labelDefCtrlSrcSelFlexible0");
			this.labelDefCtrlSrcSelFlexible0.Name = "labelDefCtrlSrcSelFlexible0";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// pictureBoxSwitchNetwork
			// 
			this.pictureBoxSwitchNetwork.Image = Resource.Switch_2_unknown_50x75_160301;
			resources.ApplyResources(this.pictureBoxSwitchNetwork, "pictureBoxSwitchNetwork");
			this.pictureBoxSwitchNetwork.Name = "pictureBoxSwitchNetwork";
			this.pictureBoxSwitchNetwork.TabStop = false;
			// 
			// parameterControl_282B_1_Flexible
			// 
			this.parameterControl_282B_1_Flexible.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Overwrite;
			resources.ApplyResources(this.parameterControl_282B_1_Flexible, "parameterControl_282B_1_Flexible");
			this.parameterControl_282B_1_Flexible.Name = "parameterControl_282B_1_Flexible";
			this.parameterControl_282B_1_Flexible.ParameterId = "I282B:1";
			this.parameterControl_282B_1_Flexible.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// pictureBoxSwitchKeypad
			// 
			this.pictureBoxSwitchKeypad.Image = Resource.Switch_2_unknown_50x75_160301;
			resources.ApplyResources(this.pictureBoxSwitchKeypad, "pictureBoxSwitchKeypad");
			this.pictureBoxSwitchKeypad.Name = "pictureBoxSwitchKeypad";
			this.pictureBoxSwitchKeypad.TabStop = false;
			// 
			// parameterControl_2631_37
			// 
			this.parameterControl_2631_37.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Overwrite;
			resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
			this.parameterControl_2631_37.Name = "parameterControl_2631_37";
			this.parameterControl_2631_37.ParameterId = "I2631:37";
			this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2631_12
			// 
			this.parameterControl_2631_12.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Overwrite;
			resources.ApplyResources(this.parameterControl_2631_12, "parameterControl_2631_12");
			this.parameterControl_2631_12.Name = "parameterControl_2631_12";
			this.parameterControl_2631_12.ParameterId = "I2631:12";
			this.parameterControl_2631_12.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// pictureBox_2824Equals0
			// 
			this.pictureBox_2824Equals0.Image = Resource.Default_Control_Source_Selection_2824_0__375x150;
			resources.ApplyResources(this.pictureBox_2824Equals0, "pictureBox_2824Equals0");
			this.pictureBox_2824Equals0.Name = "pictureBox_2824Equals0";
			this.pictureBox_2824Equals0.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.label5.UseMnemonic = false;
			// 
			// panelDefCtrlSrcSel_2824Equals1
			// 
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.pictureBoxWarning2);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.parameterControl6);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.parameterControl5);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.pictureBox2);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.linkLabelFunctionIOSetup1);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.label9);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.label10);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.labelDefCtrlSrcSelNetwork1);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.labelDefCtrlSrcSelKeypad1);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.labelDefCtrlSrcSelFlexible1);
			this.panelDefCtrlSrcSel_2824Equals1.Controls.Add(this.pictureBox_2824Equals1);
			resources.ApplyResources(this.panelDefCtrlSrcSel_2824Equals1, "panelDefCtrlSrcSel_2824Equals1");
			this.panelDefCtrlSrcSel_2824Equals1.Name = "panelDefCtrlSrcSel_2824Equals1";
			// 
			// pictureBoxWarning2
			// 
			this.pictureBoxWarning2.Image = Resource.message_warning_20x20;
			resources.ApplyResources(this.pictureBoxWarning2, "pictureBoxWarning2");
			this.pictureBoxWarning2.Name = "pictureBoxWarning2";
			this.pictureBoxWarning2.TabStop = false;
			this.toolTip.SetToolTip(this.pictureBoxWarning2, resources.GetString("pictureBoxWarning2.ToolTip"));
			// 
			// parameterControl6
			// 
			this.parameterControl6.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Overwrite;
			resources.ApplyResources(this.parameterControl6, "parameterControl6");
			this.parameterControl6.Name = "parameterControl6";
			this.parameterControl6.ParameterId = "I282B:1";
			this.parameterControl6.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl5
			// 
			this.parameterControl5.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Default;
			resources.ApplyResources(this.parameterControl5, "parameterControl5");
			this.parameterControl5.Name = "parameterControl5";
			this.parameterControl5.ParameterId = "I2824:0";
			this.parameterControl5.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = Resource.message_info_40x40;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// linkLabelFunctionIOSetup1
			// 
			resources.ApplyResources(this.linkLabelFunctionIOSetup1, "linkLabelFunctionIOSetup1");
			this.linkLabelFunctionIOSetup1.Name = "linkLabelFunctionIOSetup1";
			this.linkLabelFunctionIOSetup1.TabStop = true;
			this.linkLabelFunctionIOSetup1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			this.label10.UseMnemonic = false;
			// 
			// labelDefCtrlSrcSelNetwork1
			// 
			resources.ApplyResources(this.labelDefCtrlSrcSelNetwork1, "labelDefCtrlSrcSelNetwork1");
			this.labelDefCtrlSrcSelNetwork1.Name = "labelDefCtrlSrcSelNetwork1";
			// 
			// labelDefCtrlSrcSelKeypad1
			// 
			resources.ApplyResources(this.labelDefCtrlSrcSelKeypad1, "labelDefCtrlSrcSelKeypad1");
			this.labelDefCtrlSrcSelKeypad1.Name = "labelDefCtrlSrcSelKeypad1";
			// 
			// labelDefCtrlSrcSelFlexible1
			// 
			resources.ApplyResources(this.labelDefCtrlSrcSelFlexible1, "labelDefCtrlSrcSelFlexible1");
			this.labelDefCtrlSrcSelFlexible1.Name = "labelDefCtrlSrcSelFlexible1";
			// 
			// pictureBox_2824Equals1
			// 
			this.pictureBox_2824Equals1.Image = Resource.Default_Control_Source_Selection_2824_1__375x150;
			resources.ApplyResources(this.pictureBox_2824Equals1, "pictureBox_2824Equals1");
			this.pictureBox_2824Equals1.Name = "pictureBox_2824Equals1";
			this.pictureBox_2824Equals1.TabStop = false;
			// 
			// expandablePanelDefaultSetpointSourceSelection
			// 
			this.expandablePanelDefaultSetpointSourceSelection.Controls.Add(this.parameterControl_2602_003);
			this.expandablePanelDefaultSetpointSourceSelection.Controls.Add(this.panelMessageKeypadFullControl);
			this.expandablePanelDefaultSetpointSourceSelection.Controls.Add(this.panelDefSetpSrcSelContainer);
			resources.ApplyResources(this.expandablePanelDefaultSetpointSourceSelection, "expandablePanelDefaultSetpointSourceSelection");
			this.expandablePanelDefaultSetpointSourceSelection.ExpandedHeight = 265;
			this.expandablePanelDefaultSetpointSourceSelection.Name = "expandablePanelDefaultSetpointSourceSelection";
			// 
			// parameterControl_2602_003
			// 
			this.parameterControl_2602_003.AllowEdit = false;
			this.parameterControl_2602_003.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Overwrite;
			resources.ApplyResources(this.parameterControl_2602_003, "parameterControl_2602_003");
			this.parameterControl_2602_003.Name = "parameterControl_2602_003";
			this.parameterControl_2602_003.ParameterId = "I2602:3";
			this.parameterControl_2602_003.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// panelMessageKeypadFullControl
			// 
			this.panelMessageKeypadFullControl.Controls.Add(this.label2);
			this.panelMessageKeypadFullControl.Controls.Add(this.pictureBox3);
			resources.ApplyResources(this.panelMessageKeypadFullControl, "panelMessageKeypadFullControl");
			this.panelMessageKeypadFullControl.Name = "panelMessageKeypadFullControl";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = Resource.message_warning_40x40;
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// panelDefSetpSrcSelContainer
			// 
			this.panelDefSetpSrcSelContainer.Controls.Add(this.panelDefSetpSrcSelOptionOverwrite);
			this.panelDefSetpSrcSelContainer.Controls.Add(this.panelDefSetpSrcSelTorqueControl);
			this.panelDefSetpSrcSelContainer.Controls.Add(this.panelDefSetpSrcSelFrequencyControl);
			resources.ApplyResources(this.panelDefSetpSrcSelContainer, "panelDefSetpSrcSelContainer");
			this.panelDefSetpSrcSelContainer.Name = "panelDefSetpSrcSelContainer";
			// 
			// panelDefSetpSrcSelOptionOverwrite
			// 
			this.panelDefSetpSrcSelOptionOverwrite.Controls.Add(this.panelOptionalOverwrite);
			resources.ApplyResources(this.panelDefSetpSrcSelOptionOverwrite, "panelDefSetpSrcSelOptionOverwrite");
			this.panelDefSetpSrcSelOptionOverwrite.Name = "panelDefSetpSrcSelOptionOverwrite";
			// 
			// panelOptionalOverwrite
			// 
			this.panelOptionalOverwrite.Controls.Add(this.linkLabelSetpointSelection);
			this.panelOptionalOverwrite.Controls.Add(this.labelLeft);
			resources.ApplyResources(this.panelOptionalOverwrite, "panelOptionalOverwrite");
			this.panelOptionalOverwrite.Name = "panelOptionalOverwrite";
			// 
			// linkLabelSetpointSelection
			// 
			resources.ApplyResources(this.linkLabelSetpointSelection, "linkLabelSetpointSelection");
			this.linkLabelSetpointSelection.Name = "linkLabelSetpointSelection";
			this.linkLabelSetpointSelection.TabStop = true;
			this.linkLabelSetpointSelection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// labelLeft
			// 
			resources.ApplyResources(this.labelLeft, "labelLeft");
			this.labelLeft.Name = "labelLeft";
			// 
			// panelDefSetpSrcSelTorqueControl
			// 
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.parameterControl_2860_3);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.labelTorqueControl);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_50);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_2_3);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_4);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_5);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_11_25);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_31_38);
			this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.parameterControl_2601_3);
			resources.ApplyResources(this.panelDefSetpSrcSelTorqueControl, "panelDefSetpSrcSelTorqueControl");
			this.panelDefSetpSrcSelTorqueControl.Name = "panelDefSetpSrcSelTorqueControl";
			// 
			// parameterControl_2860_3
			// 
			this.parameterControl_2860_3.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Default;
			resources.ApplyResources(this.parameterControl_2860_3, "parameterControl_2860_3");
			this.parameterControl_2860_3.Name = "parameterControl_2860_3";
			this.parameterControl_2860_3.ParameterId = "I2860:3";
			this.parameterControl_2860_3.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// labelTorqueControl
			// 
			this.labelTorqueControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelTorqueControl, "labelTorqueControl");
			this.labelTorqueControl.Name = "labelTorqueControl";
			this.labelTorqueControl.UseCompatibleTextRendering = true;
			// 
			// linkLabelTorqueCtrl_50
			// 
			resources.ApplyResources(this.linkLabelTorqueCtrl_50, "linkLabelTorqueCtrl_50");
			this.linkLabelTorqueCtrl_50.Name = "linkLabelTorqueCtrl_50";
			this.linkLabelTorqueCtrl_50.TabStop = true;
			this.linkLabelTorqueCtrl_50.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelTorqueCtrl_2_3
			// 
			resources.ApplyResources(this.linkLabelTorqueCtrl_2_3, "linkLabelTorqueCtrl_2_3");
			this.linkLabelTorqueCtrl_2_3.Name = "linkLabelTorqueCtrl_2_3";
			this.linkLabelTorqueCtrl_2_3.TabStop = true;
			this.linkLabelTorqueCtrl_2_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelTorqueCtrl_4
			// 
			resources.ApplyResources(this.linkLabelTorqueCtrl_4, "linkLabelTorqueCtrl_4");
			this.linkLabelTorqueCtrl_4.Name = "linkLabelTorqueCtrl_4";
			this.linkLabelTorqueCtrl_4.TabStop = true;
			this.linkLabelTorqueCtrl_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelTorqueCtrl_5
			// 
			resources.ApplyResources(this.linkLabelTorqueCtrl_5, "linkLabelTorqueCtrl_5");
			this.linkLabelTorqueCtrl_5.Name = "linkLabelTorqueCtrl_5";
			this.linkLabelTorqueCtrl_5.TabStop = true;
			this.linkLabelTorqueCtrl_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelTorqueCtrl_11_25
			// 
			resources.ApplyResources(this.linkLabelTorqueCtrl_11_25, "linkLabelTorqueCtrl_11_25");
			this.linkLabelTorqueCtrl_11_25.Name = "linkLabelTorqueCtrl_11_25";
			this.linkLabelTorqueCtrl_11_25.TabStop = true;
			this.linkLabelTorqueCtrl_11_25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelTorqueCtrl_31_38
			// 
			resources.ApplyResources(this.linkLabelTorqueCtrl_31_38, "linkLabelTorqueCtrl_31_38");
			this.linkLabelTorqueCtrl_31_38.Name = "linkLabelTorqueCtrl_31_38";
			this.linkLabelTorqueCtrl_31_38.TabStop = true;
			this.linkLabelTorqueCtrl_31_38.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// parameterControl_2601_3
			// 
			resources.ApplyResources(this.parameterControl_2601_3, "parameterControl_2601_3");
			this.parameterControl_2601_3.Name = "parameterControl_2601_3";
			this.parameterControl_2601_3.ParameterId = "I2601:3";
			this.parameterControl_2601_3.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// panelDefSetpSrcSelFrequencyControl
			// 
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2860_2);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.labelPidControl);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.labelFrequencyControl);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2860_1);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_50);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_50);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_31_38);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_31_38);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_11_25);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_11_25);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_5);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_5);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_4);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_4);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_2_3);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_2_3);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2601_1);
			this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2601_2);
			resources.ApplyResources(this.panelDefSetpSrcSelFrequencyControl, "panelDefSetpSrcSelFrequencyControl");
			this.panelDefSetpSrcSelFrequencyControl.Name = "panelDefSetpSrcSelFrequencyControl";
			// 
			// parameterControl_2860_2
			// 
			this.parameterControl_2860_2.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Default;
			resources.ApplyResources(this.parameterControl_2860_2, "parameterControl_2860_2");
			this.parameterControl_2860_2.Name = "parameterControl_2860_2";
			this.parameterControl_2860_2.ParameterId = "I2860:2";
			this.parameterControl_2860_2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// labelPidControl
			// 
			this.labelPidControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelPidControl, "labelPidControl");
			this.labelPidControl.Name = "labelPidControl";
			this.labelPidControl.UseCompatibleTextRendering = true;
			// 
			// labelFrequencyControl
			// 
			this.labelFrequencyControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelFrequencyControl, "labelFrequencyControl");
			this.labelFrequencyControl.Name = "labelFrequencyControl";
			this.labelFrequencyControl.UseCompatibleTextRendering = true;
			// 
			// parameterControl_2860_1
			// 
			this.parameterControl_2860_1.LanrovelLayout = Gui.ParameterToolbox.LanrovelLayout.Default;
			resources.ApplyResources(this.parameterControl_2860_1, "parameterControl_2860_1");
			this.parameterControl_2860_1.Name = "parameterControl_2860_1";
			this.parameterControl_2860_1.ParameterId = "I2860:1";
			this.parameterControl_2860_1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// linkLabelPidCtrl_50
			// 
			resources.ApplyResources(this.linkLabelPidCtrl_50, "linkLabelPidCtrl_50");
			this.linkLabelPidCtrl_50.Name = "linkLabelPidCtrl_50";
			this.linkLabelPidCtrl_50.TabStop = true;
			this.linkLabelPidCtrl_50.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelFreqCtrl_50
			// 
			resources.ApplyResources(this.linkLabelFreqCtrl_50, "linkLabelFreqCtrl_50");
			this.linkLabelFreqCtrl_50.Name = "linkLabelFreqCtrl_50";
			this.linkLabelFreqCtrl_50.TabStop = true;
			this.linkLabelFreqCtrl_50.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelPidCtrl_31_38
			// 
			resources.ApplyResources(this.linkLabelPidCtrl_31_38, "linkLabelPidCtrl_31_38");
			this.linkLabelPidCtrl_31_38.Name = "linkLabelPidCtrl_31_38";
			this.linkLabelPidCtrl_31_38.TabStop = true;
			this.linkLabelPidCtrl_31_38.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelFreqCtrl_31_38
			// 
			resources.ApplyResources(this.linkLabelFreqCtrl_31_38, "linkLabelFreqCtrl_31_38");
			this.linkLabelFreqCtrl_31_38.Name = "linkLabelFreqCtrl_31_38";
			this.linkLabelFreqCtrl_31_38.TabStop = true;
			this.linkLabelFreqCtrl_31_38.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelPidCtrl_11_25
			// 
			resources.ApplyResources(this.linkLabelPidCtrl_11_25, "linkLabelPidCtrl_11_25");
			this.linkLabelPidCtrl_11_25.Name = "linkLabelPidCtrl_11_25";
			this.linkLabelPidCtrl_11_25.TabStop = true;
			this.linkLabelPidCtrl_11_25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelFreqCtrl_11_25
			// 
			resources.ApplyResources(this.linkLabelFreqCtrl_11_25, "linkLabelFreqCtrl_11_25");
			this.linkLabelFreqCtrl_11_25.Name = "linkLabelFreqCtrl_11_25";
			this.linkLabelFreqCtrl_11_25.TabStop = true;
			this.linkLabelFreqCtrl_11_25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelPidCtrl_5
			// 
			resources.ApplyResources(this.linkLabelPidCtrl_5, "linkLabelPidCtrl_5");
			this.linkLabelPidCtrl_5.Name = "linkLabelPidCtrl_5";
			this.linkLabelPidCtrl_5.TabStop = true;
			this.linkLabelPidCtrl_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelFreqCtrl_5
			// 
			resources.ApplyResources(this.linkLabelFreqCtrl_5, "linkLabelFreqCtrl_5");
			this.linkLabelFreqCtrl_5.Name = "linkLabelFreqCtrl_5";
			this.linkLabelFreqCtrl_5.TabStop = true;
			this.linkLabelFreqCtrl_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelPidCtrl_4
			// 
			resources.ApplyResources(this.linkLabelPidCtrl_4, "linkLabelPidCtrl_4");
			this.linkLabelPidCtrl_4.Name = "linkLabelPidCtrl_4";
			this.linkLabelPidCtrl_4.TabStop = true;
			this.linkLabelPidCtrl_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelFreqCtrl_4
			// 
			resources.ApplyResources(this.linkLabelFreqCtrl_4, "linkLabelFreqCtrl_4");
			this.linkLabelFreqCtrl_4.Name = "linkLabelFreqCtrl_4";
			this.linkLabelFreqCtrl_4.TabStop = true;
			this.linkLabelFreqCtrl_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelPidCtrl_2_3
			// 
			resources.ApplyResources(this.linkLabelPidCtrl_2_3, "linkLabelPidCtrl_2_3");
			this.linkLabelPidCtrl_2_3.Name = "linkLabelPidCtrl_2_3";
			this.linkLabelPidCtrl_2_3.TabStop = true;
			this.linkLabelPidCtrl_2_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// linkLabelFreqCtrl_2_3
			// 
			resources.ApplyResources(this.linkLabelFreqCtrl_2_3, "linkLabelFreqCtrl_2_3");
			this.linkLabelFreqCtrl_2_3.Name = "linkLabelFreqCtrl_2_3";
			this.linkLabelFreqCtrl_2_3.TabStop = true;
			this.linkLabelFreqCtrl_2_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// parameterControl_2601_1
			// 
			resources.ApplyResources(this.parameterControl_2601_1, "parameterControl_2601_1");
			this.parameterControl_2601_1.Name = "parameterControl_2601_1";
			this.parameterControl_2601_1.ParameterId = "I2601:1";
			this.parameterControl_2601_1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2601_2
			// 
			resources.ApplyResources(this.parameterControl_2601_2, "parameterControl_2601_2");
			this.parameterControl_2601_2.Name = "parameterControl_2601_2";
			this.parameterControl_2601_2.ParameterId = "I2601:2";
			this.parameterControl_2601_2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterValueComponentI2824
			// 
			this.parameterValueComponentI2824.ParameterId = "I2824";
			this.parameterValueComponentI2824.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2824.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2824_ParameterResultNotified);
			// 
			// parameterValueComponentI2860_1
			// 
			this.parameterValueComponentI2860_1.ParameterId = "I2860:1";
			this.parameterValueComponentI2860_1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2860_1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2860_1_ParameterResultNotified);
			// 
			// parameterValueComponentI2860_2
			// 
			this.parameterValueComponentI2860_2.ParameterId = "I2860:2";
			this.parameterValueComponentI2860_2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2860_2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2860_2_ParameterResultNotified);
			// 
			// parameterValueComponentI2860_3
			// 
			this.parameterValueComponentI2860_3.ParameterId = "I2860:3";
			this.parameterValueComponentI2860_3.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2860_3.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2860_3_ParameterResultNotified);
			// 
			// parameterValueComponentI2DB8_1
			// 
			this.parameterValueComponentI2DB8_1.ParameterId = "I2DB8:1";
			this.parameterValueComponentI2DB8_1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2DB8_1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2DB8_1_ParameterResultNotified);
			// 
			// parameterValueComponentI2DB8_2
			// 
			this.parameterValueComponentI2DB8_2.ParameterId = "I2DB8:2";
			this.parameterValueComponentI2DB8_2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2DB8_2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2DB8_2_ParameterResultNotified);
			// 
			// parameterValueComponentI2602_003
			// 
			this.parameterValueComponentI2602_003.ParameterId = "I2602:3";
			this.parameterValueComponentI2602_003.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2602_003.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2602_003_ParameterResultNotified);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.expandablePanelDefaultSetpointSourceSelection);
			this.Controls.Add(this.expandablePanelDefaultControlSourceSelection);
			this.Controls.Add(this.panelTop);
			this.Name = "BasicControl";
			this.Load += new System.EventHandler(this.BasicControl_Load);
			this.Controls.SetChildIndex(this.panelTop, 0);
			this.Controls.SetChildIndex(this.expandablePanelDefaultControlSourceSelection, 0);
			this.Controls.SetChildIndex(this.expandablePanelDefaultSetpointSourceSelection, 0);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSRampSetup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxQickStopSetup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAccDecSetup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDualRatingSetup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxStartStopSetup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLineVoltageSetup)).EndInit();
			this.expandablePanelDefaultControlSourceSelection.ResumeLayout(false);
			this.panelDefCtrlSrcSel_2824Equals0.ResumeLayout(false);
			this.panelDefCtrlSrcSel_2824Equals0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning1)).EndInit();
			this.panelKeypadFullControl.ResumeLayout(false);
			this.panelKeypadFullControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitchNetwork)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSwitchKeypad)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_2824Equals0)).EndInit();
			this.panelDefCtrlSrcSel_2824Equals1.ResumeLayout(false);
			this.panelDefCtrlSrcSel_2824Equals1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_2824Equals1)).EndInit();
			this.expandablePanelDefaultSetpointSourceSelection.ResumeLayout(false);
			this.panelMessageKeypadFullControl.ResumeLayout(false);
			this.panelMessageKeypadFullControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.panelDefSetpSrcSelContainer.ResumeLayout(false);
			this.panelDefSetpSrcSelOptionOverwrite.ResumeLayout(false);
			this.panelOptionalOverwrite.ResumeLayout(false);
			this.panelOptionalOverwrite.PerformLayout();
			this.panelDefSetpSrcSelTorqueControl.ResumeLayout(false);
			this.panelDefSetpSrcSelTorqueControl.PerformLayout();
			this.panelDefSetpSrcSelFrequencyControl.ResumeLayout(false);
			this.panelDefSetpSrcSelFrequencyControl.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region private fields

		/// <summary>
		/// The container that the monitor components and the tooltip are created with, and that
		/// Dispose releases.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private LinkLabel linkLabelLineVoltageSetup;
		/// <summary>
		/// Shows I2001 in the top panel with the Overwrite layout.
		/// </summary>
		private ParameterControl parameterControl2;
		private LinkLabel linkLabelStartingStoppingBehaviorSetup;
		private LinkLabel linkLabelAcceleration;
		private LinkLabel linkLabelFunctionIOSetup0;
		private LinkLabel linkLabelQuickStop;
		private LinkLabel linkLabelSShapedRamps;
		private Panel panelTop;
		private GuiToolbox.ExpandablePanel expandablePanelDefaultControlSourceSelection;
		private GuiToolbox.ExpandablePanel expandablePanelDefaultSetpointSourceSelection;
		/// <summary>
		/// Diagram image for I2824 = 0. The panel around it is shown or hidden by the I2824
		/// handler.
		/// </summary>
		private PictureBox pictureBox_2824Equals0;
		private Label labelDefCtrlSrcSelFlexible0;
		private Label labelDefCtrlSrcSelKeypad0;
		private Label labelDefCtrlSrcSelNetwork0;
		/// <summary>
		/// Starts with the unknown-state image. Only the I2DB8:2 handler replaces it, with the on
		/// or off image.
		/// </summary>
		private PictureBox pictureBoxSwitchNetwork;
		/// <summary>
		/// Starts with the unknown-state image. Only SetKeypadStatus replaces it.
		/// </summary>
		private PictureBox pictureBoxSwitchKeypad;
		/// <summary>
		/// Together with parameterControl_2631_12, this shows an I2631 subindex in the I2824 = 0
		/// diagram. Neither is referenced outside the designer code.
		/// </summary>
		private ParameterControl parameterControl_2631_37;
		/// <summary>
		/// Bound to I282B:1 in the first diagram. parameterControl6 shows the same parameter in the
		/// second diagram.
		/// </summary>
		private ParameterControl parameterControl_282B_1_Flexible;
		private ParameterControl parameterControl_2631_12;
		private PictureBox pictureBox4;
		private Label label4;
		private Label label5;
		/// <summary>
		/// Bound to I2824:0 in the first diagram. parameterControl5 shows the same parameter in the
		/// second diagram.
		/// </summary>
		private ParameterControl parameterControl1;
		/// <summary>
		/// Its ParameterId is I2824 with no subindex. Its results drive the choice between the two
		/// control source panels.
		/// </summary>
		private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentI2824;
		private Panel panelDefCtrlSrcSel_2824Equals0;
		private Panel panelDefCtrlSrcSel_2824Equals1;
		private PictureBox pictureBox_2824Equals1;
		private Label labelDefCtrlSrcSelNetwork1;
		private Label labelDefCtrlSrcSelKeypad1;
		private Label labelDefCtrlSrcSelFlexible1;
		private PictureBox pictureBox2;
		private LinkLabel linkLabelFunctionIOSetup1;
		private Label label9;
		private Label label10;
		private ParameterControl parameterControl5;
		private ParameterControl parameterControl6;
		private Panel panelDefSetpSrcSelContainer;
		private Panel panelDefSetpSrcSelOptionOverwrite;
		private Panel panelOptionalOverwrite;
		private LinkLabel linkLabelSetpointSelection;
		private Label labelLeft;
		private Panel panelDefSetpSrcSelTorqueControl;
		private ParameterControl parameterControl_2860_2;
		private Label labelPidControl;
		/// <summary>
		/// Made visible only when I2860:2 equals 1. The other five PID choices are links.
		/// </summary>
		private ParameterControl parameterControl_2601_2;
		private Panel panelDefSetpSrcSelFrequencyControl;
		private Label labelFrequencyControl;
		private ParameterControl parameterControl_2860_1;
		/// <summary>
		/// Made visible only when I2860:1 equals 1.
		/// </summary>
		private ParameterControl parameterControl_2601_1;
		private LinkLabel linkLabelFreqCtrl_2_3;
		private ParameterControl parameterControl_2860_3;
		private Label labelTorqueControl;
		/// <summary>
		/// Made visible only when I2860:3 equals 1.
		/// </summary>
		private ParameterControl parameterControl_2601_3;
		private LinkLabel linkLabelFreqCtrl_50;
		private LinkLabel linkLabelFreqCtrl_31_38;
		private LinkLabel linkLabelFreqCtrl_11_25;
		private LinkLabel linkLabelFreqCtrl_5;
		private LinkLabel linkLabelFreqCtrl_4;
		private LinkLabel linkLabelTorqueCtrl_50;
		private LinkLabel linkLabelTorqueCtrl_2_3;
		private LinkLabel linkLabelTorqueCtrl_4;
		private LinkLabel linkLabelTorqueCtrl_5;
		private LinkLabel linkLabelTorqueCtrl_11_25;
		private LinkLabel linkLabelTorqueCtrl_31_38;
		private LinkLabel linkLabelPidCtrl_50;
		private LinkLabel linkLabelPidCtrl_31_38;
		private LinkLabel linkLabelPidCtrl_11_25;
		private LinkLabel linkLabelPidCtrl_5;
		private LinkLabel linkLabelPidCtrl_4;
		private LinkLabel linkLabelPidCtrl_2_3;
		/// <summary>
		/// These monitor components show nothing themselves. Their ParameterResultNotified handlers
		/// update the visible controls.
		/// </summary>
		private ParameterValueComponent parameterValueComponentI2860_1;
		private ParameterValueComponent parameterValueComponentI2860_2;
		private ParameterValueComponent parameterValueComponentI2860_3;
		private ParameterValueComponent parameterValueComponentI2DB8_1;
		private ParameterValueComponent parameterValueComponentI2DB8_2;
		private ParameterValueComponent parameterValueComponentI2602_003;
		private Panel panelKeypadFullControl;
		private Label label1;
		/// <summary>
		/// Read-only view of I2602:3 inside the keypad full-control panel.
		/// parameterControl_2602_003 shows the same parameter, also read-only, in the setpoint
		/// section.
		/// </summary>
		private ParameterControl parameterControlI2602_003;
		private ParameterControl parameterControl_2602_003;
		/// <summary>
		/// Its visibility follows I2602:3, and Initialize hides it when that parameter does not
		/// exist.
		/// </summary>
		private Panel panelMessageKeypadFullControl;
		private Label label2;
		private PictureBox pictureBox3;
		private PictureBox pictureBoxLineVoltageSetup;
		private PictureBox pictureBoxStartStopSetup;
		private PictureBox pictureBoxSRampSetup;
		private PictureBox pictureBoxQickStopSetup;
		private PictureBox pictureBoxAccDecSetup;
		private PictureBox pictureBoxDualRatingSetup;
		private LinkLabel linkLabelDualRating;
		/// <summary>
		/// Shown or hidden only through UpdateWarningPictureBoxVisibility, with the same flag as
		/// pictureBoxWarning1.
		/// </summary>
		private PictureBox pictureBoxWarning2;
		/// <summary>
		/// Holds the tooltip texts for the two warning picture boxes, which are loaded from the
		/// resources.
		/// </summary>
		private ToolTip toolTip;
		private PictureBox pictureBoxWarning1;
		#endregion
	}
}
