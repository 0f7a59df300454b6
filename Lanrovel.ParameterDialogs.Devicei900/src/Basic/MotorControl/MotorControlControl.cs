/*
 * Presents a motor-control tuning page and derives suggested values for parameters 2980:0, 2900:1
 * and 2900:2 from parameters 2910:1, 2910:2, 2910:4, 2910:5 and 2904:0 read from the device.
 * Initialize reads the inputs into shared fields, and the ParameterResultNotified handlers wired
 * in the designer refresh those fields and call SetModel. SetModel picks one of three use cases,
 * shows either the slider panel or the complex-model panel, and runs the matching calculation.
 * That calculation stores and displays the suggestions and refreshes the commit button.
 * Suggestions are written on commit, or inside SetModel when the immediate radio button is
 * checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.Parameter;
using static Lanrovel.Services.ApplicationController.ApplicationSwitches;

// ReSharper disable string_literal_typo 

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorControl
{
	public partial class MotorControlControl : ParameterDialogBase
	{
		#region Szenarien
		/// <summary>
		/// Result of DetermineUseCase, which SetModel and SetLoadPicture use to pick panels, texts,
		/// pictures and the calculation; neither of them has a branch for Undefined.
		/// </summary>
		private enum UseCase
		{
			/// <summary>
			/// Out of the box configuration
			/// </summary>
			A_OutOfTheBox,

			/// <summary>
			/// Slider for more load
			/// </summary>
			B_Slider,

			/// <summary>
			/// Complex model
			/// </summary>
			C_ComplexModel,

			/// <summary>
			/// Undefined
			/// </summary>
			Undefined
		}
		#endregion

		#region constructor
		public MotorControlControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Initialize & OnShow
		/// <summary>
		/// Reads each input parameter once and caches the parameter objects and values. It does not
		/// call SetModel, so no suggestion is computed until a value notification arrives or the
		/// more-information button is clicked. It must run before OnShow, which reads through
		/// fields set here.
		/// </summary>
		public override void Initialize(IDevice device, 
			IParameterDialogDescription description, 
			IParameterDialogContainer container)
		{
			tracing = SystemManager.GetTracing(this);
			base.Initialize(device, description, container);
			
			parameterManager = SystemManager.GetService<IParameterManager>();
			applicationController = SystemManager.GetService<IApplicationController>();

			// When the application forbids offline/online switch-over, the write-mode choice, the
			// commit button and the slider are disabled, and SetButtonCommitState keeps commit
			// disabled afterwards.
			if (applicationController != null &&
			    applicationController.Switches.HasFlag(OfflineOnlineSwitchOverForbidden))
			{
				radioButtonImmediately.Enabled = false;
				radioButtonTriggered.Enabled = false;
				buttonCommit.Enabled = false;
				trackBar.Enabled = false;
			}


			// The LED takes the full name of 2920:1 as its tooltip; if the parameter is not found,
			// the tooltip stays unset.
			IParameter parameter = parameterManager.GetParameter(device, new IndexId(0x2920, 1));
			if (parameter != null)
			{
				ledControl0x2920Sub1.TooltipText = parameter.FullName;
			}

			labelNoLoad.Text = Resource.NoLoad;
			labelMaxLoad.Text = Resource.MaxLoad;

			//Set Tag of parameterControl0x2C01Sub10 and parameterControl0x2910Sub1 to PdIdMotor
			parameterControl0x2C01Sub10.Tag= "PdIdMotor";
			// Both link-enabled parameter controls and the motor link label carry the same
			// navigation target in Tag, which the link handlers pass to NavigateTo.
			parameterControl0x2910Sub1.Tag = "PdIdMotor";
			linkLabelMotor.Tag = "PdIdMotor";
			linkLabelMotor.Text = Defines.GetDisplayName("PdIdMotor");

			// label5 is sized to its measured text so that the link label can sit directly after
			// it. Math.Ceiling keeps a fractional width from clipping the text, e.g. 83.2 pixels
			// becomes 84.
			using (Graphics s = CreateGraphics())
			{
				SizeF size = s.MeasureString(label5.Text, label5.Font);
				label5.Width = (int) Math.Ceiling(size.Width);
				linkLabelMotor.Left = label5.Left + label5.Width;
			}

			// Description and unit labels come from the device's definitions of the three
			// parameters whose suggestions are shown.
			labelPositionGainDescription.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x2980));
			labelPositionGainUnit.Text = Defines.GetParameterUnit(device, new IndexId(0x2980));

			labelSpeedControllerGainDesc.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x2900, 1));
			labelSpeedControllerGainUnit.Text = Defines.GetParameterUnit(device, new IndexId(0x2900, 1));

			labelSpeedControllerResetTimeDesc.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x2900, 2));
			labelSpeedControllerResetTimeUnit.Text = Defines.GetParameterUnit(device, new IndexId(0x2900, 2));

			// The digit counts must be stored before CalculateJMotor and CalculateJlast1 run,
			// because both round with them; an option that is not ILinearValue counts as 0 digits.
			parameter2910Sub1 = parameterManager.GetParameter(device, new IndexId(0x2910, 1));
			parameter2910Sub1AfterCommaDigits = parameter2910Sub1.Option is ILinearValue parameter2910Sub1ILinearValue
				? parameter2910Sub1ILinearValue.AfterCommaDigits
				: 0;
			// A missing or invalid read leaves jMotor, or jLast1 below, at its previous value,
			// which is 0 on the first call.
			IParameterResult parameterResult = parameterManager.Read(parameter2910Sub1);
			if (parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid)
			{
				CalculateJMotor(parameterResult);
			}

			parameter2910Sub2 = parameterManager.GetParameter(device, new IndexId(0x2910, 2));
			parameter2910Sub2AfterCommaDigits = parameter2910Sub2.Option is ILinearValue parameter2910Sub2ILinearValue
				? parameter2910Sub2ILinearValue.AfterCommaDigits
				: 0;
			parameterResult = parameterManager.Read(parameter2910Sub2);
			if (parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid)
			{
				CalculateJlast1(parameterResult);
			}


			IParameter parameter2910Sub4 = parameterManager.GetParameter(device, new IndexId(0x2910, 4));
			parameterResult = parameterManager.Read(parameter2910Sub4);
			if (parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid)
			{
			
				// A conversion failure is traced and leaves f0 and its flag unchanged; on the
				// first call the flag then stays false, which steers DetermineUseCase to case C.
				try
				{
					f0 = Convert.ToDouble(parameterResult.ParameterValue.Value);
					f0EqualsFactorySetting = DoubleParameterValueEqualsDefault(parameterResult);
				}
				catch (Exception e)
				{
					tracing.Exception(e);
				}
			}

			IParameter parameter2910Sub5 = parameterManager.GetParameter(device, new IndexId(0x2910, 5));
			parameterResult = parameterManager.Read(parameter2910Sub5);
			if (parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid)
			{
				try
				{
					// The raw 2910:5 value is scaled by 0.0001, e.g. 250 gives 0.025.
					jLast2 = Convert.ToDouble(parameterResult.ParameterValue.Value) * 0.0001;
					jLast2EqualsFactorySetting = DoubleParameterValueEqualsDefault(parameterResult);
				}
				catch (Exception e)
				{
					tracing.Exception(e);
				}
			}

			// At this point only the load picture is set; panels and suggestions wait for
			// SetModel.
			UseCase useCase = DetermineUseCase();
			SetLoadPicture(useCase);


			parameter2980Sub0 = parameterManager.GetParameter(device, new IndexId(0x2980, 00));
			parameterResult = parameterManager.Read(parameter2980Sub0);
			// When the read fails, a value created from NaN is kept as the last device value, so
			// the comparisons in SetButtonCommitState and in the write method still have an
			// operand.
			readParameterValue2980Sub0 = parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid
				? parameterResult.ParameterValue
				: parameterManager.CreateParameterValue(parameter2980Sub0, double.NaN);

			parameter2900Sub1 = parameterManager.GetParameter(device, new IndexId(0x2900, 1));
			parameterResult = parameterManager.Read(parameter2900Sub1);
			readParameterValue2900Sub1 = parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid
				? parameterResult.ParameterValue
				: parameterManager.CreateParameterValue(parameter2900Sub1, double.NaN);

			parameter2900Sub2 = parameterManager.GetParameter(device, new IndexId(0x2900, 2));
			parameterResult = parameterManager.Read(parameter2900Sub2);
			readParameterValue2900Sub2 = parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid
				? parameterResult.ParameterValue
				: parameterManager.CreateParameterValue(parameter2900Sub2, double.NaN);

			// tStrom is fixed here. tFilter keeps this starting value only until a 2904:0
			// notification replaces it. Every formula uses their sum, about 0.0011 with these
			// values.
			tStrom = 0.0005f;
			tFilter = 0.0006f;
			// Overrides the designer maximum: 30 × 10 gives 300 positions, so each step is 0.1 of
			// x.
			trackBar.Maximum = Convert.ToInt32(xMax * xScaleFactor);

		}

		/// <summary>
		/// Each time the page is shown, detail mode is switched off and the slider is re-synced
		/// with the device before the base class shows the page.
		/// </summary>
		public override void OnShow()
		{
			detailedInformation = false;
			// Setting the slider position raises ValueChanged when the position changes, and that
			// handler then writes 2910:2 recomputed from the rounded position.
			InitializeTrackbar();
			base.OnShow();
		}

		#endregion

		#region parameterControl_LinkClicked
		/// <summary>
		/// Navigates to the target named in the sender's Tag; a sender that is null, is not a
		/// ParameterControl or has no Tag is ignored.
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

			ParameterDialogContainer.NavigateTo(parameterControl.Tag.ToString());
		}
		/// <summary>
		/// Does the same navigation for the motor link label, driven by the Tag set in Initialize.
		/// </summary>
		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (sender == null)
			{
				return;
			}

			LinkLabel linkLabel = sender as LinkLabel;
			if (linkLabel == null)
			{
				return;
			}

			if (linkLabel.Tag == null)
			{
				return;
			}

			ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
		}
		#endregion

		#region
		/// <summary>
		/// Maps the state in 2920:1 to the LED: 0 is off, 1 green, 2 yellow, 3 red, and any other
		/// value off. Only verified values without error are used. A value that cannot be converted
		/// to Int32 is traced, and the LED keeps its state.
		/// </summary>
		private void parameterValueComponent0x2920Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			try
			{
				switch (Convert.ToInt32(e.ParameterResult.ParameterValue.Value))
				{
					case 0:
						ledControl0x2920Sub1.LedState = false; 
						break;

					case 1:
						ledControl0x2920Sub1.LedState = true;
						ledControl0x2920Sub1.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.LedGreen;
						break;

					case 2:
						ledControl0x2920Sub1.LedState = true;
						ledControl0x2920Sub1.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.LedYellow;
						break;

					case 3:
						ledControl0x2920Sub1.LedState = true;
						ledControl0x2920Sub1.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.LedRed;
						break;

					default:
						ledControl0x2920Sub1.LedState = false;
						break;
				}
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}

		/// <summary>
		/// Unlike the 2920:1 handler, the inertia handlers also accept unverified values, as long
		/// as they carry no error.
		/// </summary>
		private void parameterValueComponent0x2910Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
			{
				return;
			}

			try
			{
				// jMotor changes both x and the formulas, so the use case is determined again
				// after every update.
				CalculateJMotor(e.ParameterResult);
				SetModel();
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}

		private void parameterValueComponent0x2910Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
			{
				return;
			}

			try
			{
				CalculateJlast1(e.ParameterResult);
				SetModel();
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}

		/// <summary>
		/// f0 is taken unscaled, and its factory-default flag is refreshed, since a value off the
		/// default moves the model to case C.
		/// </summary>
		private void parameterValueComponent0x2910Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
			{
				return;
			}

			try
			{
				f0 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);
				f0EqualsFactorySetting = DoubleParameterValueEqualsDefault(e.ParameterResult);
				SetModel();
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}

		private void parameterValueComponent0x2910Sub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
			{
				return;
			}

			try
			{
				// Uses the same 0.0001 scaling as Initialize; the flag compares the raw value with
				// the parameter's default.
				jLast2 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value) * 0.0001;
				jLast2EqualsFactorySetting = DoubleParameterValueEqualsDefault(e.ParameterResult);
				SetModel();
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}

		private void parameterValueComponent0x2904Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError)
			{
				return;
			}

			try
			{
				// The raw 2904:0 value is scaled by 0.001, e.g. 0.6 gives 0.0006, which equals the
				// starting tFilter.
				tFilter = Convert.ToSingle(e.ParameterResult.ParameterValue.Value) * 0.001f;
				SetModel();
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}

		/// <summary>
		/// Only verified device values replace the cached value used to decide whether a suggestion
		/// differs, and the commit button is re-evaluated right away.
		/// </summary>
		private void parameterValueComponent0x2980Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			readParameterValue2980Sub0 = e.ParameterResult.ParameterValue;
			SetButtonCommitState();
		}

		private void parameterValueComponent0x2900Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			readParameterValue2900Sub1 = e.ParameterResult.ParameterValue;
			SetButtonCommitState();
		}

		private void parameterValueComponent0x2900Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null || e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
			{
				return;
			}

			readParameterValue2900Sub2 = e.ParameterResult.ParameterValue;
			SetButtonCommitState();
		}
		#endregion

		#region DetermineUseCase
		/// <summary>
		/// Case A needs both factory-default flags, x equal to 0, detail mode off and a non-zero
		/// jMotor. Case B has the same conditions but with 0 &lt; x ≤ 30. Case C covers any flag
		/// that is off, x above 30, detail mode on, or jMotor equal to 0. If all A/B preconditions
		/// hold but x is negative, none of the cases match and Undefined is returned.
		/// </summary>
		private UseCase DetermineUseCase()
		{
			// x is rounded to ten decimals so that tiny floating residues do not move it away from
			// 0. With jMotor equal to 0, x is set to 0, and the jMotor checks then force case C.
			// Example: jLast1 0.03075 and jMotor 0.0123 give x = 2.5, which is case B.
			x = DoublesAreEqual(0, jMotor) ? 0 : Math.Round(jLast1 / jMotor, 10);

			// Use Case A - Out-of-the-box configuration
			if (f0EqualsFactorySetting && jLast2EqualsFactorySetting && DoublesAreEqual(x, 0) && !detailedInformation && !DoublesAreEqual(0, jMotor))
			{
				return UseCase.A_OutOfTheBox;
			}
			// Use Case B - Slider for more load
			if (f0EqualsFactorySetting && jLast2EqualsFactorySetting && 0 < x && x <= xMax && !detailedInformation && !DoublesAreEqual(0, jMotor))
			{
				return UseCase.B_Slider;
			}
			// Use Case C - Complex model
			if (!f0EqualsFactorySetting || !jLast2EqualsFactorySetting || xMax < x || detailedInformation || DoublesAreEqual(0, jMotor))
			{
				return UseCase.C_ComplexModel;
			}

			return UseCase.Undefined;
		}
		#endregion

		#region private void InitializeTrackbar()
		/// <summary>
		/// Re-reads 2910:1 and 2910:2 and moves the slider to the resulting x; when x exceeds 30,
		/// the slider keeps its position.
		/// </summary>
		private void InitializeTrackbar()
		{
			IParameterResult parameterResult = parameterManager.Read(parameter2910Sub1);
			if (parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid)
			{
				CalculateJMotor(parameterResult);
			}

			parameterResult = parameterManager.Read(parameter2910Sub2);
			if (parameterResult != null && parameterResult.ParameterValue != null && parameterResult.ParameterValue.IsValid)
			{
				CalculateJlast1(parameterResult);
			}

			// Unlike in DetermineUseCase, x is not rounded here; the setter rounds it to the
			// nearest 0.1 step instead.
			x = DoublesAreEqual(0, jMotor) ? 0 : jLast1 / jMotor;
			if (x <= xMax)
			{
				ScaledValueOfTrackbar = x;
			}
		}
		#endregion

		#region SetModel
		/// <summary>
		/// Updates the picture, panels, button and description for the chosen use case and computes
		/// the suggestions. In immediate mode it then writes those that differ from the device. For
		/// Undefined the switch matches no case, so panels and suggestions keep their previous
		/// state.
		/// </summary>
		private void SetModel()
		{
			UseCase useCase = DetermineUseCase();
			SetLoadPicture(useCase);

			switch (useCase)
			{
				case UseCase.A_OutOfTheBox:
				{
					panelSlider.Visible = true;
					panelComplexBaseModel.Visible = false;

					buttonMoreInformation.Enabled = true;
					buttonMoreInformation.Text = Resource.ButtonMotorControlSimple;
					labelModelDescription.Text = Resource.SimpleModelDescription;
					CalculationCaseA();
					break;
				}
				case UseCase.B_Slider:
				{
					panelSlider.Visible = true;
					panelComplexBaseModel.Visible = false;
					
					buttonMoreInformation.Enabled = true;
					buttonMoreInformation.Text = Resource.ButtonMotorControlSimple;
					labelModelDescription.Text = Resource.SimpleModelDescription;
					CalculationCaseB();
					break;
				}
				case UseCase.C_ComplexModel:
				{
					panelSlider.Visible = false;
					panelComplexBaseModel.Visible = true;
					
					// In case C the button is enabled only when the inputs would give A or B once
					// detail mode is off: x at most 30, both factory flags set and a non-zero
					// jMotor.
					buttonMoreInformation.Enabled = xMax >= x && f0EqualsFactorySetting && jLast2EqualsFactorySetting && !DoublesAreEqual(0, jMotor);
					buttonMoreInformation.Text = Resource.ButtonMotorControlComplex;
					labelModelDescription.Text = Resource.MoreComplexBaseModelDescription;
					CalculationCaseC();
					break;
				}
			}

			// Aktualisiere Datensatz-Controller
			if (radioButtonImmediately.Checked)
			{
				// In immediate mode the suggestions go to the device without the commit button,
				// which radioButtonTriggered_CheckedChanged hides in that mode.
				WriteCalculatedValuesWhichDiffersFromDevice();
			}
		}
		#endregion

		#region SetLoadPicture
		private void SetLoadPicture(UseCase usecase)
		{
			switch (usecase)
			{
				case UseCase.A_OutOfTheBox:
					{
						pictureBoxMotorLoad.Image = Resource.motor_control_out_of_the_box_500x75;
						break;
					}
				case UseCase.B_Slider:
					{
						pictureBoxMotorLoad.Image = Resource.motor_control_simple_load_500x75;
						break;
					}
				case UseCase.C_ComplexModel:
					{
						// When f0 equals 0 within the tolerance, the greyed variant of the
						// elasticity picture is shown.
						pictureBoxMotorLoad.Image = DoublesAreEqual(f0, 0) 
							? Resource.motor_control_with_elasticity_greyed_500x75 
							: Resource.motor_control_with_elasticity_500x75;
						break;
					}
			}
		}
		#endregion

		#region buttonMoreInformation_Click
		/// <summary>
		/// Toggles detail mode. Turning it off first re-syncs the slider from the device, so x is
		/// current before SetModel chooses between A, B and C.
		/// </summary>
		private void buttonMoreInformation_Click(object sender, EventArgs e)
		{
			detailedInformation = !detailedInformation;

			if (!detailedInformation)
			{
				InitializeTrackbar();
			}

			SetModel();
		}
		#endregion

		#region SetButtonCommitState
		/// <summary>
		/// Enables commit only when all three suggestions are valid and at least one of them
		/// differs from the last device value. A comparison that throws is traced and leaves the
		/// button unchanged.
		/// </summary>
		private void SetButtonCommitState()
		{
			// Offline-Online-Umschaltung compiliert
			// -> Commit-Button bleibt inaktiv
			if (applicationController != null && applicationController.Switches.HasFlag(OfflineOnlineSwitchOverForbidden))
			{
				buttonCommit.Enabled = false;
				return;
			}
			
			if (calculatedParameterValue2980Sub0 == null || !calculatedParameterValue2980Sub0.IsValid ||
				calculatedParameterValue2900Sub1 == null || !calculatedParameterValue2900Sub1.IsValid ||
				calculatedParameterValue2900Sub2 == null || !calculatedParameterValue2900Sub2.IsValid)
			{
				buttonCommit.Enabled = false;
				return;
			}

			try
			{
				if (calculatedParameterValue2980Sub0.Compare(readParameterValue2980Sub0) != 0 ||
					calculatedParameterValue2900Sub1.Compare(readParameterValue2900Sub1) != 0 ||
					calculatedParameterValue2900Sub2.Compare(readParameterValue2900Sub2) != 0)
				{
					buttonCommit.Enabled = true;
				}
				else
				{
					buttonCommit.Enabled = false;
				}
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}
		#endregion


		#region private IParameterValue CreateParameterValue(...)
		/// <summary>
		/// Truncates the number toward zero to the parameter's decimal digits, using xScaleFactor
		/// (10) as the base, then clamps it to the parameter's limits. Example: 12.3456 with 2
		/// digits gives Truncate(1234.56) / 100 = 12.34. Without an ILinearValue option, a NaN
		/// value is returned.
		/// </summary>
		private IParameterValue CreateParameterValue(IParameter parameter, double doubleValue)
		{
			ILinearValue iLinearValue = parameter.Option as ILinearValue;
			if (iLinearValue == null)
			{
				return parameterManager.CreateParameterValue(parameter, double.NaN);
			}

			double limitedValue = GetLimitedValue(Math.Truncate(doubleValue * Math.Pow(xScaleFactor, iLinearValue.AfterCommaDigits)) / Math.Pow(xScaleFactor, iLinearValue.AfterCommaDigits), parameter);
			return parameterManager.CreateParameterValue(parameter, limitedValue);
		}
		#endregion

		#region CalculationCaseA
		/// <summary>
		/// Uses a fixed a = 4. 2900:1 is (jMotor + jLast1) / (a·(tStrom + tFilter)) × degreeToRad,
		/// 2900:2 is a²·(tStrom + tFilter) × 1000, and 2980:0 is (y1 + 1) / u1. Any exception turns
		/// all three into NaN values, so commit stays disabled.
		/// </summary>
		private void CalculationCaseA()
		{
			double parameter2900Sub1Double;
			float parameter2900Sub2Float;

			const float a = 4.0f;

			try
			{
				parameter2900Sub1Double = (jMotor + jLast1) / (a * (tStrom + tFilter)) * degreeToRad; 
				calculatedParameterValue2900Sub1 = CreateParameterValue(parameter2900Sub1, parameter2900Sub1Double);

				// With the starting times the sum is about 0.0011, giving 16 × 0.0011 = 0.0176,
				// which is about 17.6 after the ×1000 scaling.
				parameter2900Sub2Float = a * a * (tStrom + tFilter);
				calculatedParameterValue2900Sub2 = CreateParameterValue(parameter2900Sub2, parameter2900Sub2Float * 1000f);

				// y1 is jLast1 / (jMotor · 30), capped at 1. In case A jLast1 is 0, so y1 is 0 and
				// 2980:0 becomes 1 / 0.0176, about 56.8.
				double y1 = 1.0 * Math.Min((jLast1 / (jMotor * xMax)), 1.0);
				double u1 = a * a * (tStrom + tFilter);

				double calculated2980Sub0 = (y1 + 1.0) / u1;
				calculatedParameterValue2980Sub0 = CreateParameterValue(parameter2980Sub0, calculated2980Sub0);
			}
			catch
			{
				calculatedParameterValue2900Sub1 = CreateParameterValue(parameter2900Sub1, double.NaN);
				calculatedParameterValue2900Sub2 = CreateParameterValue(parameter2900Sub2, double.NaN);
				calculatedParameterValue2980Sub0 = CreateParameterValue(parameter2980Sub0, double.NaN);
			}

			// Suggestions are shown even when they are NaN; the commit state is refreshed
			// afterwards.
			UpdateSuggestedValueFields();
			SetButtonCommitState();
		}
		#endregion

		#region CalculationCaseB
		/// <summary>
		/// Calculates the controller parameters in current case B
		/// "B - Slider for more load"
		/// </summary>
		private void CalculationCaseB()
		{
			// Uses the same formulas as case A. Here x lies in (0, 30], so y1 lies in (0, 1]; e.g.
			// x = 2.5 gives y1 ≈ 0.083 and 2980:0 ≈ 1.083 / 0.0176 ≈ 61.6.
			const float a = 4.0f;

			try
			{
				double parameter2900Sub1Double=(jMotor+jLast1) /(a*(tStrom+tFilter))* degreeToRad;
				calculatedParameterValue2900Sub1=CreateParameterValue(parameter2900Sub1, parameter2900Sub1Double);

				float parameter2900Sub2Float=a*a*(tStrom+tFilter);
				calculatedParameterValue2900Sub2=CreateParameterValue(parameter2900Sub2, parameter2900Sub2Float * 1000f);

				double y1=1.0 * Math.Min(jLast1 / (jMotor * xMax), 1.0);
				double u1=a*a * (tStrom + tFilter);

				double calculated2980Sub0=(y1 + 1.0) / u1;
				calculatedParameterValue2980Sub0=CreateParameterValue(parameter2980Sub0, calculated2980Sub0);
			}
			catch
			{
				calculatedParameterValue2900Sub1 = CreateParameterValue(parameter2900Sub1, double.NaN);
				calculatedParameterValue2900Sub2 = CreateParameterValue(parameter2900Sub2, double.NaN);
				calculatedParameterValue2980Sub0 = CreateParameterValue(parameter2980Sub0, double.NaN);
			}

			UpdateSuggestedValueFields();
			SetButtonCommitState();
		}

		#endregion

		#region CalculationCaseC
		/// <summary>
		/// Calculates the controller parameters in current case C
		/// "C - More complex model"
		/// </summary>
		private void CalculationCaseC()
		{
			const float a=4.0f;

			try
			{
				// While either factory-default flag is still set, case C reuses the A/B formulas;
				// the elasticity branch runs only when both f0 and jLast2 differ from their
				// defaults.
				if (f0EqualsFactorySetting || jLast2EqualsFactorySetting)
				{
					double parameter2900Sub1Double = (jMotor + jLast1) / (a * (tStrom + tFilter)) * degreeToRad;
					calculatedParameterValue2900Sub1 = CreateParameterValue(parameter2900Sub1, parameter2900Sub1Double);

					float parameter2900Sub2Float = a * a * (tStrom + tFilter);
					calculatedParameterValue2900Sub2 = CreateParameterValue(parameter2900Sub2, parameter2900Sub2Float * 1000f);

					double y1 = 1.0 * Math.Min(jLast1 / (jMotor * xMax), 1.0);
					double u1 = a * a * (tStrom + tFilter);

					double parameter2980Sub0Double = (y1 + 1.0) / u1;
					calculatedParameterValue2980Sub0 = CreateParameterValue(parameter2980Sub0, parameter2980Sub0Double);
				}
				else
				{
					// v1 is built from f0 and the total inertia jGes, and v2 is the A/B speed
					// gain. The larger of the two becomes 2900:1.
					double v1 = 0.65797362673929050937748331286933 * f0 * jGes * Math.Pow((jMotor + jLast1) / jGes, 0.75);
					double v2 = (jMotor + jLast1) / (a * (tStrom + tFilter)) * degreeToRad; 
					double x2;
					double x1;

					// When v1 is larger, the reset time is derived from v1 and jGes; otherwise,
					// including when they are equal, the A/B reset time a²·(tStrom + tFilter) is
					// kept.
					if (v1>v2)
					{
						x2 = v1;
						x1 = degreeToRad * ((4.0 * jGes) / v1);
					}
					else
					{
						x2 = v2;
						x1 = a * a * (tStrom + tFilter);
					}

					calculatedParameterValue2900Sub1 = CreateParameterValue(parameter2900Sub1, x2);
					calculatedParameterValue2900Sub2 = CreateParameterValue(parameter2900Sub2, x1 * 1000.0);
					
					// Because radToDegree × degreeToRad is 1, when v2 is chosen this equals
					// (jMotor + jLast1) / (a·(tStrom + tFilter)·4·jGes).
					double parameter2980Sub0Double = radToDegree * (x2 / (4.0 * jGes));
					calculatedParameterValue2980Sub0 = CreateParameterValue(parameter2980Sub0, parameter2980Sub0Double);
				}
			}
			catch
			{
				calculatedParameterValue2900Sub1 = CreateParameterValue(parameter2900Sub1, double.NaN);
				calculatedParameterValue2900Sub2 = CreateParameterValue(parameter2900Sub2, double.NaN);
				calculatedParameterValue2980Sub0 = CreateParameterValue(parameter2980Sub0, double.NaN);
			}

			UpdateSuggestedValueFields();
			SetButtonCommitState();
		}
		#endregion


		#region buttonCommit_Click
		/// <summary>
		/// Writes the suggestions that differ, then moves focus to the triggered radio button.
		/// </summary>
		private void buttonCommit_Click(object sender, EventArgs e)
		{
			WriteCalculatedValuesWhichDiffersFromDevice();
			radioButtonTriggered.Focus();
		}


		/// <summary>
		/// Writes nothing unless all three suggestions are valid, so a partial set never reaches
		/// the device. The differing values are sent in a single Write call.
		/// </summary>
		private void WriteCalculatedValuesWhichDiffersFromDevice()
		{
			if (parameterManager == null)
			{
				return;
			}

			if (calculatedParameterValue2980Sub0 == null || !calculatedParameterValue2980Sub0.IsValid)
			{
				return;
			}

			if (calculatedParameterValue2900Sub1 == null || !calculatedParameterValue2900Sub1.IsValid)
			{
				return;
			}

			if (calculatedParameterValue2900Sub2 == null || !calculatedParameterValue2900Sub2.IsValid)
			{
				return;
			}

			// Collecting parameters to write af list of values. 
			// Optimized concerning the number of jobs send to the controller
			var parameterList = new System.Collections.Generic.List<IParameterValue>();
			if (calculatedParameterValue2980Sub0.Compare(readParameterValue2980Sub0) != 0)
			{
				parameterList.Add(calculatedParameterValue2980Sub0);
			}

			if (calculatedParameterValue2900Sub1.Compare(readParameterValue2900Sub1) != 0)
			{
				parameterList.Add(calculatedParameterValue2900Sub1);
			}

			if (calculatedParameterValue2900Sub2.Compare(readParameterValue2900Sub2) != 0)
			{
				parameterList.Add(calculatedParameterValue2900Sub2);
			}

			if (0 < parameterList.Count)
			{
				// An empty list means the device already holds every suggestion, so no write is
				// issued.
				parameterManager.Write(parameterList);
			}
		}
		#endregion

		#region static helper methods
		/// <summary>
		/// Uses an absolute tolerance of 1e-6, e.g. 0.0000005 counts as equal to 0. Every zero and
		/// default test in this class goes through this method.
		/// </summary>
		private static bool DoublesAreEqual(double variable1, double variable2)
		{
			const double tolerance = 0.000001;
			return Math.Abs(variable1 - variable2) < tolerance;
		}

		/// <summary>
		/// A missing value, a missing default or a conversion failure counts as not equal to the
		/// default, which drives DetermineUseCase to case C.
		/// </summary>
		private static bool DoubleParameterValueEqualsDefault(IParameterResult parameterResult)
		{
			try
			{
				double value = Convert.ToDouble(parameterResult.ParameterValue.Value);
				double defaultValue = Convert.ToDouble(parameterResult.Parameter.DefaultValue.Value);
				return DoublesAreEqual(value, defaultValue);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Clamps the candidate to the parameter's limits, e.g. 120 with limits 0 and 100 gives
		/// 100. Without a parameter or ILinearValue option, or when a limit cannot be converted,
		/// the candidate is returned as it is. The low limit is checked first, so a candidate below
		/// it is clamped even if reading the high limit would fail.
		/// </summary>
		private static double GetLimitedValue(double candidate, IParameter parameter)
		{
			if (parameter == null)
			{
				return candidate;
			}

			ILinearValue iLinearValue = parameter.Option as ILinearValue;
			if (iLinearValue == null)
			{
				return candidate;
			}

			try
			{
				double lowLimit = Convert.ToDouble(iLinearValue.LowLimit.Value);
				if (candidate < lowLimit)
				{
					return lowLimit;
				}

				double highLimit = Convert.ToDouble(iLinearValue.HighLimit.Value);
				if (candidate > highLimit)
				{
					return highLimit;
				}
			}
			catch
			{
				return candidate;
			}

			return candidate;
		}
		#endregion

		#region radioButtonTriggered_CheckedChanged
		/// <summary>
		/// Only the triggered button's CheckedChanged is wired. It fires both when the button gains
		/// and when it loses the check, so both states are handled here.
		/// </summary>
		private void radioButtonTriggered_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonTriggered.Checked)
			{
				buttonCommit.Visible = true;
			}
			else if (radioButtonImmediately.Checked)
			{
				buttonCommit.Visible = false;
			}
		}
		#endregion

		#region private double ScaledValueOfTrackbar
		/// <summary>
		/// Maps the integer slider position to x in 0.1 steps: position 25 reads as 2.5, and
		/// setting 2.47 rounds to position 25.
		/// </summary>
		private double ScaledValueOfTrackbar
		{
			get { return trackBar.Value / xScaleFactor; }
			set { trackBar.Value = Convert.ToInt32(Math.Round(value * xScaleFactor)); }
		}
		#endregion

		#region trackBar_ValueChanged
		/// <summary>
		/// Writes 2910:2 as x × jMotor × 10000, the inverse of the 0.0001 scaling in
		/// CalculateJlast1. Example: x = 2.5 and jMotor = 0.0123 give 307.5, which read back gives
		/// jLast1 = 0.03075 and x = 2.5. The value is built by the parameter manager directly,
		/// without the truncation and clamping of the local CreateParameterValue.
		/// </summary>
		private void trackBar_ValueChanged(object sender, EventArgs e)
		{
			double values2910Sub2Double = ScaledValueOfTrackbar * jMotor * 10000;
			IParameterValue values2910Sub2Value = parameterManager.CreateParameterValue(parameter2910Sub2, values2910Sub2Double);
			parameterManager.Write(values2910Sub2Value);
		}
		#endregion

		#region private void UpdateSuggestedValueFields()
		/// <summary>
		/// A null suggestion is shown as empty text.
		/// </summary>
		private void UpdateSuggestedValueFields()
		{
			textBoxPositionGain.Text = calculatedParameterValue2980Sub0 != null ? calculatedParameterValue2980Sub0.ValueText : string.Empty;
			textBoxSpeedControllerGain.Text = calculatedParameterValue2900Sub1 != null ? calculatedParameterValue2900Sub1.ValueText : string.Empty;
			textBoxSpeedControllerResetTime.Text = calculatedParameterValue2900Sub2 != null ? calculatedParameterValue2900Sub2.ValueText : string.Empty;
		}
		#endregion

		#region private void CalculateJMotor(...)
		/// <summary>
		/// jMotor is the raw 2910:1 value times 0.0001, rounded to the parameter's digits plus 4 to
		/// drop floating residue; e.g. raw 123.45 with 2 digits gives 0.012345, rounded to 6
		/// decimals. A failure is traced and keeps the old value.
		/// </summary>
		private void CalculateJMotor(IParameterResult parameterResult)
		{
			try
			{
				jMotor = Math.Round(Convert.ToDouble(parameterResult.ParameterValue.Value) * 0.0001, parameter2910Sub1AfterCommaDigits + 4);
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}
		#endregion

		#region private void CalculateJlast1(...)
		private void CalculateJlast1(IParameterResult parameterResult)
		{
			try
			{
				// Applies the same scaling and rounding to jLast1, using the digit count of
				// 2910:2.
				jLast1 = Math.Round(Convert.ToDouble(parameterResult.ParameterValue.Value) * 0.0001, parameter2910Sub2AfterCommaDigits + 4);
			}
			catch (Exception exception)
			{
				tracing.Exception(exception);
			}
		}
		#endregion


		#region private fields

		private ITracing tracing;

		private IParameterManager parameterManager;
		private IApplicationController applicationController;

		/// <summary>
		/// detailedInformation equals false if it is first call of the dialog after startup
		/// 
		/// The trackbar and its description are shown only if detailedInformation equals false and 
		/// x is between 0 and 30. Case B is disabled if x is 0 and if x > 30
		/// </summary>
		private bool detailedInformation;
		/// <summary>
		/// Total inertia; it is used only in the elasticity branch of case C.
		/// </summary>
		private double jGes => jMotor + jLast1 + jLast2;
		private double jMotor;

		private IParameter parameter2910Sub1;
		private int parameter2910Sub1AfterCommaDigits;
		
		private double jLast1;

		private IParameter parameter2910Sub2;
		private int parameter2910Sub2AfterCommaDigits;
		/// <summary>
		/// The scaled 2910:5 value; it enters jGes only, not x.
		/// </summary>
		private double jLast2;
		private bool jLast2EqualsFactorySetting;

		private double f0;
		private bool f0EqualsFactorySetting;

		/// <summary>
		/// Time constants whose sum enters every calculation formula.
		/// </summary>
		private float tFilter;
		private float tStrom;

		private IParameter parameter2980Sub0;
		/// <summary>
		/// Last device value of each suggested parameter, compared with its calculated counterpart
		/// to decide on commit and on immediate writes.
		/// </summary>
		private IParameterValue readParameterValue2980Sub0;
		private IParameterValue calculatedParameterValue2980Sub0;

		private IParameter parameter2900Sub1;
		private IParameterValue readParameterValue2900Sub1;
		private IParameterValue calculatedParameterValue2900Sub1;

		private IParameter parameter2900Sub2;
		private IParameterValue readParameterValue2900Sub2;
		private IParameterValue calculatedParameterValue2900Sub2;

		/// <summary>
		/// Maximum participation factor x of case B
		/// </summary>
		private const double xMax = 30;
		/// <summary>
		/// x must be scaled by 10 to fit to the participation factors min and max
		/// </summary>
		private const double xScaleFactor = 10;
		/// <summary>
		/// Material coefficient c of the load
		/// </summary>
		private const double c = 1;
		/// <summary>
		/// Participation factor x
		/// </summary>
		private double x;

		/// <summary>
		/// The two conversion constants multiply to 1.
		/// </summary>
		private const double degreeToRad = 0.10471975511965977;
		private const double radToDegree = 9.549296585513721;
		#endregion
	}
}
