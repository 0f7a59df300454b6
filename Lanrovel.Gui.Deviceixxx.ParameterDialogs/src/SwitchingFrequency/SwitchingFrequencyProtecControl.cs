/*
 * Lets the user pick one switching-frequency option, fixed or variable, with radio buttons, and
 * keeps those buttons in step with parameter 0x2939 subindex 0 of the device. Device values arrive
 * through the designer's value component: the handler caches the integer and checks the matching
 * button. A user click goes through SelectionChanged to EvaluateAndWriteParameterValue, which maps
 * the checked button to an integer. WriteValue then writes that integer only if it differs from
 * what the device reports. The reacting flag keeps the two directions apart, and view-only mode or
 * write protection disables all seven buttons.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Services;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.WriteAccessProtection;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SwitchingFrequency
{
    public partial class SwitchingFrequencyProtecControl : ParameterDialogBase
    {
        #region Members

        /// <summary>
        /// Resolved from SystemManager on first use; both Initialize and WriteValue check it for
        /// null before calling it.
        /// </summary>
        private IParameterManager parameterManager;

        /// <summary>
        /// Handle for index 0x2939 subindex 0, the same parameter the designer binds as "I2939:0";
        /// WriteValue reads it, checks values against its Id and writes it.
        /// </summary>
        private IParameter par_0x2939_0;

        /// <summary>
        /// True while the code itself checks buttons or writes a value; SelectionChanged and the
        /// notification handler both return early while it is set.
        /// </summary>
        private bool reacting;
        private bool initalizing;
        /// <summary>
        /// Set in Initialize when view-only mode is active; OnUpdateWriteProtectionState reads it
        /// so a lifted write protection doesn't re-enable the buttons.
        /// </summary>
        private bool isViewOnlyMode;

        /// <summary>
        /// Last verified device value, which OnShow uses to restore the selection. It starts at 0,
        /// which matches no case in SetRadioButtons, so no button is checked before the first
        /// notification.
        /// </summary>
        int par_0x2939_0_val;

        #endregion

        #region Construktor

        public SwitchingFrequencyProtecControl()
        {
            initalizing = false;
            InitializeComponent();
        }

        #endregion

        #region member functions

        [SuppressMessage("Gendarme.Rules.New", "DoNotOpenGuiInInitializeRule", Justification = "So far, this is allowed")]
        public override void Initialize(Model.Device.IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            if (parameterManager == null)
            {
                parameterManager = SystemManager.GetService<IParameterManager>();
            }

            // Looked up once per Initialize for this device; WriteValue relies on it being set
            // before any click.
            par_0x2939_0 = parameterManager.GetParameter(device, new IndexId(0x2939, 0));
            
            IApplicationLogic applicationLogicService = SystemManager.GetService<IApplicationLogic>();
            if (applicationLogicService != null && applicationLogicService.IsViewOnlyModeActive)
            {
                isViewOnlyMode = true;

                //general
                rbtnFixed4kHz.Enabled = false;
                rbtnFixed8kHz.Enabled = false;
                rbtnFixed12kHz.Enabled = false;
                rbtnFixed16kHz.Enabled = false;
                rbtnVar2to4kHz.Enabled = false;
                rbtnVar2to8kHz.Enabled = false;
                rbtnVar2to12kHz.Enabled = false;
            }
        }

        public override void OnShow()
        {
            base.OnShow();

            // Every button is cleared first so that a stale selection doesn't remain when the
            // cached value maps to no button; these changes write nothing, because
            // SelectionChanged ignores unchecked senders.
            rbtnFixed4kHz.Checked = false;
            rbtnFixed8kHz.Checked = false;
            rbtnFixed12kHz.Checked = false;
            rbtnFixed16kHz.Checked = false;
            rbtnVar2to4kHz.Checked = false;
            rbtnVar2to8kHz.Checked = false;
            rbtnVar2to12kHz.Checked = false;

            // Re-checks the button for the cached value; SetRadioButtons sets reacting, so this
            // never writes back.
            SetRadioButtons(par_0x2939_0_val);

            initalizing = false;
        }

        public override void OnUpdateWriteProtectionState()
        {
            base.OnUpdateWriteProtectionState();

            // Each button is enabled only when the container reports no write protection and
            // view-only mode is off; e.g. state None with view-only mode on still leaves them
            // disabled.
            rbtnFixed4kHz.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.None) && !isViewOnlyMode;
            rbtnFixed8kHz.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.None) && !isViewOnlyMode;
            rbtnFixed12kHz.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.None) && !isViewOnlyMode;
            rbtnFixed16kHz.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.None) && !isViewOnlyMode; 
            rbtnVar2to4kHz.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.None) && !isViewOnlyMode; 
            rbtnVar2to8kHz.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.None) && !isViewOnlyMode; 
            rbtnVar2to12kHz.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.None) && !isViewOnlyMode; 
        }

        /// <summary>
        /// All seven CheckedChanged handlers forward to SelectionChanged, which takes the value
        /// from the buttons' state, not from which handler fired.
        /// </summary>
        private void rbtnFixed4kHz_CheckedChanged(object sender, EventArgs e)
        {
            SelectionChanged(sender);
        }

        private void rbtnFixed8kHz_CheckedChanged(object sender, EventArgs e)
        {
            SelectionChanged(sender);
        }

        private void rbtnFixed16khz_CheckedChanged(object sender, EventArgs e)
        {
            SelectionChanged(sender);
        }

        private void rbtnVar2to4kHz_CheckedChanged(object sender, EventArgs e)
        {
            SelectionChanged(sender);
        }

        private void rbtnVar2to8kHz_CheckedChanged(object sender, EventArgs e)
        {
            SelectionChanged(sender);
        }

        private void rbtnFixed12kHz_CheckedChanged(object sender, EventArgs e)
        {
            SelectionChanged(sender);
        }

        private void rbtnVar2to16kHz_CheckedChanged(object sender, EventArgs e)
        {
            SelectionChanged(sender);
        }

        /// <summary>
        /// Evaluates which radiobutton signalized SelectionChanged.
        /// </summary>
        /// <param name="sender">The object that triggered the selection change.</param>
        private void SelectionChanged(object sender)
        {
            if (reacting || initalizing)
            {
                // event is used by application -> nothing to do here
                return;
            }

            // control is used by the user -> something to do here
            reacting = true;
            // A click on another button fires CheckedChanged twice: once for the button being
            // unchecked and once for the button being checked. Only the checked sender leads to a
            // write, so one click gives one write.
            RadioButton selectedControl = sender as RadioButton;
            if (selectedControl != null && selectedControl.Checked)
            {
                EvaluateAndWriteParameterValue();
            }

            reacting = false;
        }

        /// <summary>
        /// Writes new parameter value if necessary.
        /// </summary>
        private void EvaluateAndWriteParameterValue()
        {
            // Stays 0 only if no button is checked; WriteValue then returns early unless
            // ExistsParameterValue accepts 0.
            int newValue = 0;    // no selection

            if (rbtnFixed4kHz.Checked)
            {
                newValue = 16;
            }
            else if (rbtnFixed8kHz.Checked)
            {
                newValue = 17;
            }
            else if (rbtnFixed12kHz.Checked)
            {
                // The fixed 12 kHz button maps to 19 and the 16 kHz button to 18, out of ascending
                // order; SetRadioButtons uses the same pairs, so both places must change together.
                newValue = 19;
            }
            else if (rbtnFixed16kHz.Checked)
            {
                newValue = 18;
            }
            else if (rbtnVar2to4kHz.Checked)
            {
                newValue = 11;
            }
            else if (rbtnVar2to8kHz.Checked)
            {
                newValue = 12;
            }
            else if (rbtnVar2to12kHz.Checked)
            {
                newValue = 14;
            }

            WriteValue(newValue);
        }

        /// <summary>
        /// Writes a value if it is different to the current one. 
        /// </summary>
        /// <param name="selectionValue">The value to write.</param>
        [SuppressMessage("Gendarme.Rules.Correctness", "EnsureLocalDisposalRule", Justification = "parameterManager is created by SystemManager")]
        private void WriteValue(int selectionValue)
        {
            if (parameterManager == null)
            {
                parameterManager = SystemManager.GetService<IParameterManager>();
            }

            // return if value doesn't exist
            if (!Defines.ExistsParameterValue(Device, par_0x2939_0.Id, selectionValue))
            {
                // A value the device doesn't define for this parameter is dropped silently, with
                // no write.
                return;
            }

            // The current value is read so that an unchanged selection causes no write; e.g.
            // picking the button already shown for 17 reads 17 and stops here. A read error also
            // skips the write.
            IParameterResult result = parameterManager.Read(par_0x2939_0);

            // make sure we're not creating any endless loop
            if (!result.HasError && System.Convert.ToInt32(result.ParameterValue.Value) != selectionValue)
            {
                // The integer is formatted and parsed with the invariant culture, so the text is
                // plain digits, e.g. "17", whatever the user's locale; a failed parse skips the
                // write.
                IParseResult parseResult = parameterManager.Parse(par_0x2939_0, selectionValue.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);

                if (parseResult.Successful)
                {
                    // Write changes
                    parameterManager.Write(parseResult.Value);
                }
            }
        }

        #region EventHandling

        /// <summary>
        /// Wired by the designer to parValComp_2939_0 on the same parameter and monitor. Results
        /// that carry an error, are unverified, or arrive while reacting is set are ignored, so a
        /// notification can't change the buttons during a write.
        /// </summary>
        private void parValComp_2939_0_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // return if no parameter value
            if (e == null || e.ParameterResult == null || e.ParameterResult.HasError 
                || e.ParameterResult.ParameterValue == null || !e.ParameterResult.ParameterValue.IsVerified
                || reacting == true)
            {
                return;
            }

            // fetch value
            int intResult;
            // DeviceValue is converted through its text form, so any integer type works; text that
            // doesn't parse as an int leaves the cache and the buttons unchanged.
            if (!int.TryParse(e.ParameterResult.ParameterValue.DeviceValue.ToString(), out intResult))
            {
                return;
            }

            // Cached before the buttons are updated so OnShow can restore this selection later.
            par_0x2939_0_val = intResult;
            SetRadioButtons(intResult);
        }

        private void SetRadioButtons(int value)
        {
            // Setting Checked raises CheckedChanged, and this flag makes SelectionChanged ignore
            // it, so showing a device value never writes it back.
            reacting = true;
            // Values outside these seven cases change nothing; whichever button was checked before
            // stays checked.
            switch (value)
            {
                case 16:
                    rbtnFixed4kHz.Checked = true;
                    break;
                case 17:
                    rbtnFixed8kHz.Checked = true;
                    break;
                case 18:
                    rbtnFixed16kHz.Checked = true;
                    break;
                case 19:
                    rbtnFixed12kHz.Checked = true;
                    break;
                case 11:
                    rbtnVar2to4kHz.Checked = true;
                    break;
                case 12:
                    rbtnVar2to8kHz.Checked = true;
                    break;
                case 14:
                    rbtnVar2to12kHz.Checked = true;
                    break;
            };
            reacting = false;
        }

        #endregion

        #endregion
    }
}
