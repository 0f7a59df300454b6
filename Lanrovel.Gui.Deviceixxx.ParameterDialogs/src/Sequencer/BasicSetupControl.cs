/*
 * A WinForms settings page shows three enumerated device parameters (0x4025, 0x402F and 0x4040,
 * each at subindex 0) as radio-button groups and writes the user's choice back through the
 * parameter manager. Values also flow the other way. ParameterValueComponents report monitored
 * values through ParameterResultNotified, and the handlers check the matching radio button.
 * Checking a button raises CheckedChanged, and WriteValueMode then reads the device and writes
 * only when the value differs, so echoing a device value back causes no write. A shared reacting
 * flag keeps CheckedChanged events raised during a write from starting another one. Initialize
 * fills labels and navigation Tags, shows or hides sixteen LEDs, and records view-only mode. A
 * fourth handler decodes bits 17 to 20 of I2DB8:2 into a number from 0 to 15 and lights the
 * matching LED.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.WriteAccessProtection;

    /// <summary>
    /// Some members used here are not declared in this class: ParameterDialogContainer, Device and
    /// parameterMonitorComponent. They come from ParameterDialogBase or its ancestors.
    /// </summary>
    public class BasicSetupControl : ParameterDialogBase
    {
        /// <summary>
        /// These three IDs are the parameters the radio groups write to. The same index/subindex
        /// pairs also appear as the strings "I4025:0", "I402F:0" and "I4040:0" on the
        /// ParameterValueComponents in InitializeComponent. Changing one form without the other
        /// would make a group write to one parameter while reading another.
        /// </summary>
        private static readonly Model.Parameter.IndexId ParameterId4025Sub0 = new Model.Parameter.IndexId(0x4025, 0);
        private static readonly Model.Parameter.IndexId ParameterId402FSub0 = new Model.Parameter.IndexId(0x402F, 0);
        private static readonly Model.Parameter.IndexId ParameterId4040Sub0 = new Model.Parameter.IndexId(0x4040, 0);
        /// <summary>
        /// This ID is used only by the existence check in Initialize that decides whether the
        /// sixteen selected-value LEDs are visible. The LEDs themselves are driven from subindex 2.
        /// </summary>
        private static readonly Model.Parameter.IndexId ParameterId2Db8Sub1 = new Model.Parameter.IndexId(0x2DB8, 1);

        /// <summary>
        /// Starts as null. WriteValueMode fetches it from SystemManager on the first write and
        /// reuses it after that.
        /// </summary>
        private Services.Parameter.IParameterManager parameterManager;
        /// <summary>
        /// Set by Initialize from the application's ViewOnly switch. OnUpdateWriteProtectionState
        /// ANDs it in, so a later write-protection change cannot re-enable the radio buttons while
        /// view-only mode is on.
        /// </summary>
        private bool isViewOnlyMode;
        /// <summary>
        /// One flag is shared by all three selection handlers. While it is true, any CheckedChanged
        /// event raised from inside a write, in any group, returns at once instead of starting a
        /// nested write.
        /// </summary>
        private bool reacting;
        /// <summary>
        /// This container is passed to each ParameterValueComponent constructor in
        /// InitializeComponent, and Dispose disposes it.
        /// </summary>
        private IContainer components;
        private RadioButton rbSequencerMode0;
        private Label lblSequencerMode;
        private RadioButton rbSequencerMode1;
        private Label lblSequencerMode1Desc;
        private Label lblSequencerMode1;
        private Label lblSequencerMode0;
        private Label lblSequencerMode2;
        private Label lblSequencerMode2Desc;
        private RadioButton rbSequencerMode2;
        private Label lblSequencerMode3;
        private Label lblSequencerMode3Desc;
        private RadioButton rbSequencerMode3;
        private Label lblEndAction3;
        private Label lblEndAction3Desc;
        private RadioButton rbEndAction3;
        private Label lblEndAction2;
        private Label lblEndAction2Desc;
        private RadioButton rbEndAction2;
        private Label lblEndAction0;
        private Label lblEndAction1;
        private Label lblEndAction1Desc;
        private RadioButton rbEndAction1;
        private Label lblEndAction;
        private RadioButton rbEndAction0;
        private Label lblResetAction3;
        private RadioButton rbResetAction3;
        private Label lblResetAction2;
        private RadioButton rbResetAction2;
        private Label lblResetAction0;
        private Label lblResetAction1;
        private RadioButton rbResetAction1;
        private Label lblResetAction;
        private RadioButton rbResetAction0;
        private Label lblResetAction4;
        private RadioButton rbResetAction4;
        private Label lblEndAction0Desc;
        private ParameterControl parameterControlI2631S30;
        private ParameterControl parameterControlI2631S31;
        private ParameterControl parameterControlI2631S32;
        private ParameterControl parameterControlI2631S33;
        private ParameterControl parameterControlI2631S34;
        private ParameterControl parameterControlI2631S35;
        private ParameterControl parameterControlI2631S36;
        private ParameterControl parameterControlI2838S3;
        private PictureBox pictureBox1;
        private Label label1;
        private ParameterControl parameterControlI2631S50;
        private ParameterControl parameterControlI2631S51;
        private ParameterControl parameterControlI2631S52;
        private ParameterControl parameterControlI2631S53;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private LinkLabel linkLabelSequence1;
        private LinkLabel linkLabelSequence2;
        private LinkLabel linkLabelSequence3;
        private LinkLabel linkLabelSequence4;
        private LinkLabel linkLabelSequence5;
        private LinkLabel linkLabelSequence6;
        private LinkLabel linkLabelSequence7;
        private LinkLabel linkLabelSequence8;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// Each of these three components monitors one enumerated parameter. Its
        /// ParameterResultNotified handler checks the radio button whose index equals the reported
        /// value.
        /// </summary>
        private ParameterValueComponent parameterValueComponentI402F;
        private ParameterValueComponent parameterValueComponentI4025;
        private ParameterValueComponent parameterValueComponentI4040;
        /// <summary>
        /// These LEDs are bound directly to single bits of I2DB8:1 or I2DB8:2 through ParameterId,
        /// BitIndex and the shared monitor. No code in this class sets their state.
        /// </summary>
        private LedControl ledControlI0x2DB8_1_29;
        private LedControl ledControlI0x2DB8_1_30;
        private LedControl ledControlI0x2DB8_1_31;
        private LedControl ledControlI0x2DB8_2_0;
        private LedControl ledControlI0x2DB8_2_1;
        private LedControl ledControlI0x2DB8_2_2;
        private LedControl ledControlI0x2DB8_2_3;
        private LedControl ledControlI0x2DB8_2_17;
        private LedControl ledControlI0x2DB8_2_18;
        private LedControl ledControlI0x2DB8_2_19;
        private LedControl ledControlI0x2DB8_2_20;
        /// <summary>
        /// These sixteen LEDs have a null ParameterId, so nothing updates them except
        /// parameterValueComponentI2DB8_2_ParameterResultNotified. It sets exactly one of them on
        /// for each valid result.
        /// </summary>
        private LedControl ledControlSelectedValue15;
        private LedControl ledControlSelectedValue14;
        private LedControl ledControlSelectedValue13;
        private LedControl ledControlSelectedValue12;
        private LedControl ledControlSelectedValue11;
        private LedControl ledControlSelectedValue10;
        private LedControl ledControlSelectedValue9;
        private LedControl ledControlSelectedValue8;
        private LedControl ledControlSelectedValue7;
        private LedControl ledControlSelectedValue6;
        private LedControl ledControlSelectedValue5;
        private LedControl ledControlSelectedValue4;
        private LedControl ledControlSelectedValue3;
        private LedControl ledControlSelectedValue2;
        private LedControl ledControlSelectedValue1;
        private LedControl ledControlSelectedValue0;
        /// <summary>
        /// Reports I2DB8:2 as a whole. Its handler decodes bits 17 to 20 from that value to choose
        /// which selected-value LED to light.
        /// </summary>
        private ParameterValueComponent parameterValueComponentI2DB8_2;

        public BasicSetupControl()
        {
            // The constructor only builds controls and wires events. Label texts, link targets,
            // LED visibility and view-only handling are left to Initialize, which needs the
            // device.
            InitializeComponent();
        }

        /// <summary>
        /// Assigned in Initialize from SystemManager. It is read only there, to test the ViewOnly
        /// switch.
        /// </summary>
        private Services.ApplicationController.IApplicationController ApplicationController { get; set; }

        /// <summary>
        /// Re-evaluates which radio buttons may be edited whenever the container's write-protection
        /// state changes. The other parameter controls are not touched here.
        /// </summary>
        public override void OnUpdateWriteProtectionState()
        {
            // Called first so the base class applies its own handling before this class adjusts
            // its radio buttons.
            base.OnUpdateWriteProtectionState();
            // A button is enabled only when the state is exactly Unprotected and view-only mode is
            // off. For example, Unprotected with isViewOnlyMode true gives true & false, so the
            // button stays disabled. Each of the thirteen buttons below uses the same rule.
            rbSequencerMode0.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbSequencerMode1.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbSequencerMode2.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbSequencerMode3.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbEndAction0.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbEndAction1.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbEndAction2.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbEndAction3.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbResetAction0.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbResetAction1.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbResetAction2.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbResetAction3.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
            rbResetAction4.Enabled = (base.ParameterDialogContainer.WriteProtectionState == WriteProtectionState.Unprotected) & !isViewOnlyMode;
        }

        /// <summary>
        /// Prepares the page for one device. Labels come from device definitions, navigation
        /// targets go into control Tags, LED visibility follows parameter existence, and view-only
        /// mode is captured for later enable decisions.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // The base call comes before anything that uses the container or the device. Later
            // members read ParameterDialogContainer and Device, which this call provides.
            base.Initialize(device, description, container);
            // The controller is fetched here rather than in the constructor, and is used
            // immediately below for the ViewOnly check.
            ApplicationController = SystemManager.GetService<Services.ApplicationController.IApplicationController>();
            // Group captions and option texts come from the device's parameter definitions rather
            // than fixed resource strings, so they follow the connected device.
            lblSequencerMode.Text = Defines.GetParameterDisplayName(device, ParameterId4025Sub0);
            // The value passed here (0 to 3) must match the index in the control name.
            // WriteParameterValueMode writes that same number for the button, and the result
            // handler checks the button whose case equals the reported value.
            lblSequencerMode0.Text = Defines.GetParameterValueName(device, ParameterId4025Sub0, 0);
            lblSequencerMode1.Text = Defines.GetParameterValueName(device, ParameterId4025Sub0, 1);
            lblSequencerMode2.Text = Defines.GetParameterValueName(device, ParameterId4025Sub0, 2);
            lblSequencerMode3.Text = Defines.GetParameterValueName(device, ParameterId4025Sub0, 3);
            lblEndAction.Text = Defines.GetParameterDisplayName(device, ParameterId402FSub0);
            lblEndAction0.Text = Defines.GetParameterValueName(device, ParameterId402FSub0, 0);
            lblEndAction1.Text = Defines.GetParameterValueName(device, ParameterId402FSub0, 1);
            lblEndAction2.Text = Defines.GetParameterValueName(device, ParameterId402FSub0, 2);
            lblEndAction3.Text = Defines.GetParameterValueName(device, ParameterId402FSub0, 3);
            // The reset group has five options (0 to 4), one more than the other two groups. This
            // matches rbResetAction4 and case 4 in its handlers.
            lblResetAction.Text = Defines.GetParameterDisplayName(device, ParameterId4040Sub0);
            lblResetAction0.Text = Defines.GetParameterValueName(device, ParameterId4040Sub0, 0);
            lblResetAction1.Text = Defines.GetParameterValueName(device, ParameterId4040Sub0, 1);
            lblResetAction2.Text = Defines.GetParameterValueName(device, ParameterId4040Sub0, 2);
            lblResetAction3.Text = Defines.GetParameterValueName(device, ParameterId4040Sub0, 3);
            lblResetAction4.Text = Defines.GetParameterValueName(device, ParameterId4040Sub0, 4);
            // All eight sequence links share one navigation target. linkLabel_LinkClicked reads
            // the Tag back as a string, so before Initialize runs a click does nothing.
            linkLabelSequence1.Tag = "PdIdSequencerSequencesSetup";
            linkLabelSequence2.Tag = "PdIdSequencerSequencesSetup";
            linkLabelSequence3.Tag = "PdIdSequencerSequencesSetup";
            linkLabelSequence4.Tag = "PdIdSequencerSequencesSetup";
            linkLabelSequence5.Tag = "PdIdSequencerSequencesSetup";
            linkLabelSequence6.Tag = "PdIdSequencerSequencesSetup";
            linkLabelSequence7.Tag = "PdIdSequencerSequencesSetup";
            linkLabelSequence8.Tag = "PdIdSequencerSequencesSetup";
            // parameterControl_LinkClicked reads this Tag. It is the only ParameterControl wired
            // to that handler and the only one with LinkEnabled set.
            parameterControlI2838S3.Tag = "PdIdStartingStoppingBehaviorSetup";
            // Visibility depends on whether subindex 1 of 0x2DB8 exists on the device. The LED
            // states are then decoded from subindex 2 by the I2DB8_2 handler.
            if (Defines.ExistsParameter(device, ParameterId2Db8Sub1))
            {
                ledControlSelectedValue0.Visible = true;
                ledControlSelectedValue1.Visible = true;
                ledControlSelectedValue2.Visible = true;
                ledControlSelectedValue3.Visible = true;
                ledControlSelectedValue4.Visible = true;
                ledControlSelectedValue5.Visible = true;
                ledControlSelectedValue6.Visible = true;
                ledControlSelectedValue7.Visible = true;
                ledControlSelectedValue8.Visible = true;
                ledControlSelectedValue9.Visible = true;
                ledControlSelectedValue10.Visible = true;
                ledControlSelectedValue11.Visible = true;
                ledControlSelectedValue12.Visible = true;
                ledControlSelectedValue13.Visible = true;
                ledControlSelectedValue14.Visible = true;
                ledControlSelectedValue15.Visible = true;
            }
            else
            {
                ledControlSelectedValue0.Visible = false;
                ledControlSelectedValue1.Visible = false;
                ledControlSelectedValue2.Visible = false;
                ledControlSelectedValue3.Visible = false;
                ledControlSelectedValue4.Visible = false;
                ledControlSelectedValue5.Visible = false;
                ledControlSelectedValue6.Visible = false;
                ledControlSelectedValue7.Visible = false;
                ledControlSelectedValue8.Visible = false;
                ledControlSelectedValue9.Visible = false;
                ledControlSelectedValue10.Visible = false;
                ledControlSelectedValue11.Visible = false;
                ledControlSelectedValue12.Visible = false;
                ledControlSelectedValue13.Visible = false;
                ledControlSelectedValue14.Visible = false;
                ledControlSelectedValue15.Visible = false;
            }
            // In view-only mode every radio button is disabled at once. The flag is also stored,
            // so later calls to OnUpdateWriteProtectionState keep them disabled whatever the
            // write-protection state.
            if (ApplicationController.IsSwitchSet(Services.ApplicationController.ApplicationSwitches.ViewOnly))
            {
                rbSequencerMode0.Enabled = false;
                rbSequencerMode1.Enabled = false;
                rbSequencerMode2.Enabled = false;
                rbSequencerMode3.Enabled = false;
                rbEndAction0.Enabled = false;
                rbEndAction1.Enabled = false;
                rbEndAction2.Enabled = false;
                rbEndAction3.Enabled = false;
                rbResetAction0.Enabled = false;
                rbResetAction1.Enabled = false;
                rbResetAction2.Enabled = false;
                rbResetAction3.Enabled = false;
                rbResetAction4.Enabled = false;
                isViewOnlyMode = true;
            }
            else
            {
                // Set explicitly so a second Initialize call on a non-view-only application clears
                // an earlier true value.
                isViewOnlyMode = false;
            }
        }

        /// <summary>
        /// Disposing components also releases the ParameterValueComponents created with it.
        /// Controls added to the Controls collection are handled by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles LinkClicked from parameterControlI2838S3. It navigates the container to the
        /// reference stored in the sender's Tag.
        /// </summary>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            // A sender that is not a ParameterControl, or a Tag that is not a string (including
            // the null Tag before Initialize), ends the handler without navigating.
            var parameterControl = sender as ParameterControl;
            if (parameterControl == null)
            {
                return;
            }

            var linkReference = parameterControl.Tag as string;
            if (linkReference == null)
            {
                return;
            }

            base.ParameterDialogContainer.NavigateTo(linkReference);
        }

        /// <summary>
        /// Shared by all eight sequence LinkLabels. The clicked label's Tag decides the target, so
        /// adding a link means wiring this handler and setting a string Tag.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            // The as-cast yields null for a missing or non-string Tag, and the click is then
            // ignored.
            var linkReference = linkLabel.Tag as string;
            if (linkReference == null)
            {
                return;
            }

            base.ParameterDialogContainer.NavigateTo(linkReference);
        }

        /// <summary>
        /// Handles CheckedChanged for the four sequencer-mode buttons. WinForms groups radio
        /// buttons by parent container, and these share panel1, so checking one unchecks the
        /// previously checked one.
        /// </summary>
        private void SelectionChangedMode(object sender, EventArgs e)
        {
            // A CheckedChanged raised while another write is running is dropped here. Without this
            // check a nested event could start a second read-and-write before the first finishes.
            if (reacting)
            {
                return;
            }

            reacting = true;

            var radioButton = sender as RadioButton;
            // A selection change raises CheckedChanged twice, once on the button losing the check
            // and once on the one gaining it. Only the gaining button triggers a write, so each
            // change writes at most once.
            if (radioButton != null && radioButton.Checked)
            {
                WriteParameterValueMode();
            }

            // Cleared after the write so the next user selection is handled.
            reacting = false;
        }

        /// <summary>
        /// Turns the checked sequencer-mode button into its option number and passes it with the
        /// 0x4025 ID to WriteValueMode. For example, rbSequencerMode2 checked gives 2.
        /// </summary>
        private void WriteParameterValueMode()
        {
            // The number stays 0 if no button is checked. The only caller runs it right after a
            // button became checked, so one branch matches.
            var selectionValue = 0;
            if (rbSequencerMode0.Checked)
            {
                selectionValue = 0;
            }
            else if (rbSequencerMode1.Checked)
            {
                selectionValue = 1;
            }
            else if (rbSequencerMode2.Checked)
            {
                selectionValue = 2;
            }
            else if (rbSequencerMode3.Checked)
            {
                selectionValue = 3;
            }

            WriteValueMode(selectionValue, ParameterId4025Sub0);
        }

        /// <summary>
        /// Same pattern as SelectionChangedMode, for the four end-action buttons in panel2. Because
        /// reacting is shared, a write here also blocks mode and reset events raised during it.
        /// </summary>
        private void SelectionChangedEndAction(object sender, EventArgs e)
        {
            if (reacting)
            {
                return;
            }

            reacting = true;

            var radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                WriteParameterValueEndAction();
            }

            reacting = false;
        }

        /// <summary>
        /// Maps rbEndAction0 to rbEndAction3 onto 0 to 3 and writes the result to 0x402F. For
        /// example, rbEndAction3 checked writes 3.
        /// </summary>
        private void WriteParameterValueEndAction()
        {
            var selectionValue = 0;
            if (rbEndAction0.Checked)
            {
                selectionValue = 0;
            }
            else if (rbEndAction1.Checked)
            {
                selectionValue = 1;
            }
            else if (rbEndAction2.Checked)
            {
                selectionValue = 2;
            }
            else if (rbEndAction3.Checked)
            {
                selectionValue = 3;
            }

            WriteValueMode(selectionValue, ParameterId402FSub0);
        }

        /// <summary>
        /// Same pattern for the five reset-action buttons in panel3. Those buttons are wired to
        /// this handler in InitializeComponent.
        /// </summary>
        private void SelectionChangedRestartAction(object sender, EventArgs e)
        {
            if (reacting)
            {
                return;
            }

            reacting = true;

            var radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
                WriteParameterValueRestartAction();
            }

            reacting = false;
        }

        /// <summary>
        /// Maps rbResetAction0 to rbResetAction4 onto 0 to 4. The extra branch for 4 matches the
        /// fifth option label set in Initialize.
        /// </summary>
        private void WriteParameterValueRestartAction()
        {
            var selectionValue = 0;
            if (rbResetAction0.Checked)
            {
                selectionValue = 0;
            }
            else if (rbResetAction1.Checked)
            {
                selectionValue = 1;
            }
            else if (rbResetAction2.Checked)
            {
                selectionValue = 2;
            }
            else if (rbResetAction3.Checked)
            {
                selectionValue = 3;
            }
            else if (rbResetAction4.Checked)
            {
                selectionValue = 4;
            }

            // Writes to 0x4040, whose result handler has a case for each of the five values
            // checked here.
            WriteValueMode(selectionValue, ParameterId4040Sub0);
        }

        /// <summary>
        /// Writes selectionValue to the given parameter only when the device reports a different
        /// value. It resolves the parameter, reads it, and writes only if the read succeeded and
        /// differs. For example, the device holds 1 and the user picks 3: the read gives 1, 1 ≠ 3,
        /// "3" is parsed and written. If the device already holds 3, nothing is sent.
        /// </summary>
        private void WriteValueMode(int selectionValue, Model.Parameter.IndexId indexId)
        {
            // Fetched lazily, so the manager is requested only once a write is actually attempted.
            if (parameterManager == null)
            {
                parameterManager = SystemManager.GetService<Services.Parameter.IParameterManager>();
            }

            // The IndexId is cast to the ParameterId type the manager expects, so one method
            // serves all three groups.
            var motorLoadModeParameter = parameterManager.GetParameter(Device, (Model.Parameter.ParameterId)indexId);
            var readResult = parameterManager.Read(motorLoadModeParameter);
            // The comparison matters because the result handlers set Checked from device values,
            // which raises CheckedChanged and reaches this method. Reading first keeps that echo
            // from writing the same value back. A failed read skips the write altogether.
            if (!readResult.HasError && Convert.ToInt32(readResult.ParameterValue.Value) != selectionValue)
            {
                // The number is formatted and parsed with the invariant culture on both sides, so
                // the text round-trip does not depend on the user's locale. The write happens only
                // if the parse succeeds.
                var parseResult = parameterManager.Parse(motorLoadModeParameter, selectionValue.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                if (parseResult.Successful)
                {
                    parameterManager.Write(parseResult.Value);
                }
            }
        }

        /// <summary>
        /// Updates the sequencer-mode group from a monitored 0x4025 result. Checking a button here
        /// raises CheckedChanged, and WriteValueMode then finds the device value equal and writes
        /// nothing.
        /// </summary>
        private void parameterValueComponentI4025_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            // A result missing any level of the chain from event args to Value is ignored, and the
            // current selection stays.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // Errored results leave the buttons as they are rather than showing a value that was
            // not read.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // The raw value is converted to a byte with the invariant culture. Its number picks
            // the button, the same numbering WriteParameterValueMode uses when writing.
            switch (Convert.ToByte(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture))
            {
                case 0:
                    rbSequencerMode0.Checked = true;
                    break;
                case 1:
                    rbSequencerMode1.Checked = true;
                    break;
                case 2:
                    rbSequencerMode2.Checked = true;
                    break;
                case 3:
                    rbSequencerMode3.Checked = true;
                    break;
                // Any other value leaves the selection unchanged, so the group shows the last
                // valid state.
                default:
                    return;
            }
        }

        /// <summary>
        /// Same decoding for 0x402F into the four end-action buttons. Values outside 0 to 3 leave
        /// the group unchanged.
        /// </summary>
        private void parameterValueComponentI402F_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            switch (Convert.ToByte(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture))
            {
                case 0:
                    rbEndAction0.Checked = true;
                    break;
                case 1:
                    rbEndAction1.Checked = true;
                    break;
                case 2:
                    rbEndAction2.Checked = true;
                    break;
                case 3:
                    rbEndAction3.Checked = true;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Same decoding for 0x4040 into the five reset-action buttons. It accepts 0 to 4 to match
        /// the five options written by WriteParameterValueRestartAction.
        /// </summary>
        private void parameterValueComponentI4040_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Values from 0 to 4 map one-to-one to rbResetAction0 to rbResetAction4.
            switch (Convert.ToByte(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture))
            {
                case 0:
                    rbResetAction0.Checked = true;
                    break;
                case 1:
                    rbResetAction1.Checked = true;
                    break;
                case 2:
                    rbResetAction2.Checked = true;
                    break;
                case 3:
                    rbResetAction3.Checked = true;
                    break;
                case 4:
                    rbResetAction4.Checked = true;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Lights one of the sixteen selected-value LEDs from the I2DB8:2 result. Bits 17 to 20 of
        /// the device value are read as a 4-bit number, and only the LED with that index is turned
        /// on.
        /// </summary>
        private void parameterValueComponentI2DB8_2_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // The device value is cast to uint, and BitConverter.GetBytes turns it into 4 bytes in
            // machine byte order. On a little-endian machine, BitArray index i then equals bit i
            // of the number.
            var deviceValue = new BitArray(BitConverter.GetBytes((uint)e.ParameterResult.ParameterValue.DeviceValue));
            // A BitArray built from 4 bytes has 32 entries, so this check passes and indices 17 to
            // 20 can be read.
            if (deviceValue.Count >= 20)
            {
                // Bit 20 weighs 8, bit 19 weighs 4, bit 18 weighs 2 and bit 17 weighs 1. For
                // example, 0x00140000 has bits 18 and 20 set, so the value is 2 + 8 = 10.
                var value = 0;
                if (deviceValue[20])
                {
                    value = value + 8;
                }
                if (deviceValue[19])
                {
                    value += 4;
                }
                if (deviceValue[18])
                {
                    value += 2;
                }
                if (deviceValue[17])
                {
                    value += 1;
                }

                // Four bits give 0 to 15, one case for each LED. Every case sets its own LED on
                // and the other fifteen off, so exactly one stays lit after each valid result.
                switch (value)
                {
                    // With bits 17 to 20 all clear, only ledControlSelectedValue0 is lit.
                    case 0:
                        ledControlSelectedValue0.LedState = true;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 1:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = true;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 2:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = true;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 3:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = true;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 4:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = true;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 5:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = true;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 6:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = true;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 7:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = true;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 8:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = true;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 9:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = true;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 10:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = true;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 11:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = true;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 12:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = true;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 13:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = true;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 14:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = true;
                        ledControlSelectedValue15.LedState = false;
                        break;
                    case 15:
                        ledControlSelectedValue0.LedState = false;
                        ledControlSelectedValue1.LedState = false;
                        ledControlSelectedValue2.LedState = false;
                        ledControlSelectedValue3.LedState = false;
                        ledControlSelectedValue4.LedState = false;
                        ledControlSelectedValue5.LedState = false;
                        ledControlSelectedValue6.LedState = false;
                        ledControlSelectedValue7.LedState = false;
                        ledControlSelectedValue8.LedState = false;
                        ledControlSelectedValue9.LedState = false;
                        ledControlSelectedValue10.LedState = false;
                        ledControlSelectedValue11.LedState = false;
                        ledControlSelectedValue12.LedState = false;
                        ledControlSelectedValue13.LedState = false;
                        ledControlSelectedValue14.LedState = false;
                        ledControlSelectedValue15.LedState = true;
                        break;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Builds the controls and wires their events. Each radio button's CheckedChanged goes to
        /// its group's handler, and the three groups sit in panel1, panel2 and panel3 so their
        /// selections stay independent. Parameter-bound controls get ID strings and the shared
        /// parameterMonitorComponent. The selected-value LEDs get no ParameterId, so only the
        /// I2DB8_2 handler drives them. Layout is suspended while properties are applied and
        /// resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(BasicSetupControl));
            rbSequencerMode0 = new RadioButton();
            lblSequencerMode = new Label();
            rbSequencerMode1 = new RadioButton();
            lblSequencerMode1Desc = new Label();
            lblSequencerMode1 = new Label();
            lblSequencerMode0 = new Label();
            lblSequencerMode2 = new Label();
            lblSequencerMode2Desc = new Label();
            rbSequencerMode2 = new RadioButton();
            lblSequencerMode3 = new Label();
            lblSequencerMode3Desc = new Label();
            rbSequencerMode3 = new RadioButton();
            lblEndAction3 = new Label();
            lblEndAction3Desc = new Label();
            rbEndAction3 = new RadioButton();
            lblEndAction2 = new Label();
            lblEndAction2Desc = new Label();
            rbEndAction2 = new RadioButton();
            lblEndAction0 = new Label();
            lblEndAction1 = new Label();
            lblEndAction1Desc = new Label();
            rbEndAction1 = new RadioButton();
            lblEndAction = new Label();
            rbEndAction0 = new RadioButton();
            lblResetAction3 = new Label();
            rbResetAction3 = new RadioButton();
            lblResetAction2 = new Label();
            rbResetAction2 = new RadioButton();
            lblResetAction0 = new Label();
            lblResetAction1 = new Label();
            rbResetAction1 = new RadioButton();
            lblResetAction = new Label();
            rbResetAction0 = new RadioButton();
            lblResetAction4 = new Label();
            rbResetAction4 = new RadioButton();
            lblEndAction0Desc = new Label();
            parameterControlI2631S30 = new ParameterControl();
            parameterControlI2631S31 = new ParameterControl();
            parameterControlI2631S32 = new ParameterControl();
            parameterControlI2631S33 = new ParameterControl();
            parameterControlI2631S34 = new ParameterControl();
            parameterControlI2631S35 = new ParameterControl();
            parameterControlI2631S36 = new ParameterControl();
            parameterControlI2838S3 = new ParameterControl();
            pictureBox1 = new PictureBox();
            label1 = new Label();
            parameterControlI2631S50 = new ParameterControl();
            parameterControlI2631S51 = new ParameterControl();
            parameterControlI2631S52 = new ParameterControl();
            parameterControlI2631S53 = new ParameterControl();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            label9 = new Label();
            linkLabelSequence1 = new LinkLabel();
            linkLabelSequence2 = new LinkLabel();
            linkLabelSequence3 = new LinkLabel();
            linkLabelSequence4 = new LinkLabel();
            linkLabelSequence5 = new LinkLabel();
            linkLabelSequence6 = new LinkLabel();
            linkLabelSequence7 = new LinkLabel();
            linkLabelSequence8 = new LinkLabel();
            panel1 = new Panel();
            panel2 = new Panel();
            panel3 = new Panel();
            parameterValueComponentI402F = new ParameterValueComponent(components);
            parameterValueComponentI4025 = new ParameterValueComponent(components);
            parameterValueComponentI4040 = new ParameterValueComponent(components);
            ledControlI0x2DB8_1_29 = new LedControl();
            ledControlI0x2DB8_1_30 = new LedControl();
            ledControlI0x2DB8_1_31 = new LedControl();
            ledControlI0x2DB8_2_0 = new LedControl();
            ledControlI0x2DB8_2_1 = new LedControl();
            ledControlI0x2DB8_2_2 = new LedControl();
            ledControlI0x2DB8_2_3 = new LedControl();
            ledControlI0x2DB8_2_17 = new LedControl();
            ledControlI0x2DB8_2_18 = new LedControl();
            ledControlI0x2DB8_2_19 = new LedControl();
            ledControlI0x2DB8_2_20 = new LedControl();
            ledControlSelectedValue15 = new LedControl();
            ledControlSelectedValue14 = new LedControl();
            ledControlSelectedValue13 = new LedControl();
            ledControlSelectedValue12 = new LedControl();
            ledControlSelectedValue11 = new LedControl();
            ledControlSelectedValue10 = new LedControl();
            ledControlSelectedValue9 = new LedControl();
            ledControlSelectedValue8 = new LedControl();
            ledControlSelectedValue7 = new LedControl();
            ledControlSelectedValue6 = new LedControl();
            ledControlSelectedValue5 = new LedControl();
            ledControlSelectedValue4 = new LedControl();
            ledControlSelectedValue3 = new LedControl();
            ledControlSelectedValue2 = new LedControl();
            ledControlSelectedValue1 = new LedControl();
            ledControlSelectedValue0 = new LedControl();
            parameterValueComponentI2DB8_2 = new ParameterValueComponent(components);
            ((ISupportInitialize)pictureBox1).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            SuspendLayout();
            //
            // rbSequencerMode0
            //
            resources.ApplyResources(rbSequencerMode0, "rbSequencerMode0");
            rbSequencerMode0.Name = "rbSequencerMode0";
            rbSequencerMode0.TabStop = true;
            rbSequencerMode0.UseVisualStyleBackColor = true;
            rbSequencerMode0.CheckedChanged += SelectionChangedMode;
            //
            // lblSequencerMode
            //
            resources.ApplyResources(lblSequencerMode, "lblSequencerMode");
            lblSequencerMode.Name = "lblSequencerMode";
            //
            // rbSequencerMode1
            //
            resources.ApplyResources(rbSequencerMode1, "rbSequencerMode1");
            rbSequencerMode1.Name = "rbSequencerMode1";
            rbSequencerMode1.TabStop = true;
            rbSequencerMode1.UseVisualStyleBackColor = true;
            rbSequencerMode1.CheckedChanged += SelectionChangedMode;
            //
            // lblSequencerMode1Desc
            //
            resources.ApplyResources(lblSequencerMode1Desc, "lblSequencerMode1Desc");
            lblSequencerMode1Desc.Name = "lblSequencerMode1Desc";
            //
            // lblSequencerMode1
            //
            resources.ApplyResources(lblSequencerMode1, "lblSequencerMode1");
            lblSequencerMode1.Name = "lblSequencerMode1";
            //
            // lblSequencerMode0
            //
            resources.ApplyResources(lblSequencerMode0, "lblSequencerMode0");
            lblSequencerMode0.Name = "lblSequencerMode0";
            //
            // lblSequencerMode2
            //
            resources.ApplyResources(lblSequencerMode2, "lblSequencerMode2");
            lblSequencerMode2.Name = "lblSequencerMode2";
            //
            // lblSequencerMode2Desc
            //
            resources.ApplyResources(lblSequencerMode2Desc, "lblSequencerMode2Desc");
            lblSequencerMode2Desc.Name = "lblSequencerMode2Desc";
            //
            // rbSequencerMode2
            //
            resources.ApplyResources(rbSequencerMode2, "rbSequencerMode2");
            rbSequencerMode2.Name = "rbSequencerMode2";
            rbSequencerMode2.TabStop = true;
            rbSequencerMode2.UseVisualStyleBackColor = true;
            rbSequencerMode2.CheckedChanged += SelectionChangedMode;
            //
            // lblSequencerMode3
            //
            resources.ApplyResources(lblSequencerMode3, "lblSequencerMode3");
            lblSequencerMode3.Name = "lblSequencerMode3";
            //
            // lblSequencerMode3Desc
            //
            resources.ApplyResources(lblSequencerMode3Desc, "lblSequencerMode3Desc");
            lblSequencerMode3Desc.Name = "lblSequencerMode3Desc";
            //
            // rbSequencerMode3
            //
            resources.ApplyResources(rbSequencerMode3, "rbSequencerMode3");
            rbSequencerMode3.Name = "rbSequencerMode3";
            rbSequencerMode3.TabStop = true;
            rbSequencerMode3.UseVisualStyleBackColor = true;
            rbSequencerMode3.CheckedChanged += SelectionChangedMode;
            //
            // lblEndAction3
            //
            resources.ApplyResources(lblEndAction3, "lblEndAction3");
            lblEndAction3.Name = "lblEndAction3";
            //
            // lblEndAction3Desc
            //
            resources.ApplyResources(lblEndAction3Desc, "lblEndAction3Desc");
            lblEndAction3Desc.Name = "lblEndAction3Desc";
            //
            // rbEndAction3
            //
            resources.ApplyResources(rbEndAction3, "rbEndAction3");
            rbEndAction3.Name = "rbEndAction3";
            rbEndAction3.TabStop = true;
            rbEndAction3.UseVisualStyleBackColor = true;
            rbEndAction3.CheckedChanged += SelectionChangedEndAction;
            //
            // lblEndAction2
            //
            resources.ApplyResources(lblEndAction2, "lblEndAction2");
            lblEndAction2.Name = "lblEndAction2";
            //
            // lblEndAction2Desc
            //
            resources.ApplyResources(lblEndAction2Desc, "lblEndAction2Desc");
            lblEndAction2Desc.Name = "lblEndAction2Desc";
            //
            // rbEndAction2
            //
            resources.ApplyResources(rbEndAction2, "rbEndAction2");
            rbEndAction2.Name = "rbEndAction2";
            rbEndAction2.TabStop = true;
            rbEndAction2.UseVisualStyleBackColor = true;
            rbEndAction2.CheckedChanged += SelectionChangedEndAction;
            //
            // lblEndAction0
            //
            resources.ApplyResources(lblEndAction0, "lblEndAction0");
            lblEndAction0.Name = "lblEndAction0";
            //
            // lblEndAction1
            //
            resources.ApplyResources(lblEndAction1, "lblEndAction1");
            lblEndAction1.Name = "lblEndAction1";
            //
            // lblEndAction1Desc
            //
            resources.ApplyResources(lblEndAction1Desc, "lblEndAction1Desc");
            lblEndAction1Desc.Name = "lblEndAction1Desc";
            //
            // rbEndAction1
            //
            resources.ApplyResources(rbEndAction1, "rbEndAction1");
            rbEndAction1.Name = "rbEndAction1";
            rbEndAction1.TabStop = true;
            rbEndAction1.UseVisualStyleBackColor = true;
            rbEndAction1.CheckedChanged += SelectionChangedEndAction;
            //
            // lblEndAction
            //
            resources.ApplyResources(lblEndAction, "lblEndAction");
            lblEndAction.Name = "lblEndAction";
            //
            // rbEndAction0
            //
            resources.ApplyResources(rbEndAction0, "rbEndAction0");
            rbEndAction0.Name = "rbEndAction0";
            rbEndAction0.TabStop = true;
            rbEndAction0.UseVisualStyleBackColor = true;
            rbEndAction0.CheckedChanged += SelectionChangedEndAction;
            //
            // lblResetAction3
            //
            resources.ApplyResources(lblResetAction3, "lblResetAction3");
            lblResetAction3.Name = "lblResetAction3";
            //
            // rbResetAction3
            //
            resources.ApplyResources(rbResetAction3, "rbResetAction3");
            rbResetAction3.Name = "rbResetAction3";
            rbResetAction3.TabStop = true;
            rbResetAction3.UseVisualStyleBackColor = true;
            rbResetAction3.CheckedChanged += SelectionChangedRestartAction;
            //
            // lblResetAction2
            //
            resources.ApplyResources(lblResetAction2, "lblResetAction2");
            lblResetAction2.Name = "lblResetAction2";
            //
            // rbResetAction2
            //
            resources.ApplyResources(rbResetAction2, "rbResetAction2");
            rbResetAction2.Name = "rbResetAction2";
            rbResetAction2.TabStop = true;
            rbResetAction2.UseVisualStyleBackColor = true;
            rbResetAction2.CheckedChanged += SelectionChangedRestartAction;
            //
            // lblResetAction0
            //
            resources.ApplyResources(lblResetAction0, "lblResetAction0");
            lblResetAction0.Name = "lblResetAction0";
            //
            // lblResetAction1
            //
            resources.ApplyResources(lblResetAction1, "lblResetAction1");
            lblResetAction1.Name = "lblResetAction1";
            //
            // rbResetAction1
            //
            resources.ApplyResources(rbResetAction1, "rbResetAction1");
            rbResetAction1.Name = "rbResetAction1";
            rbResetAction1.TabStop = true;
            rbResetAction1.UseVisualStyleBackColor = true;
            rbResetAction1.CheckedChanged += SelectionChangedRestartAction;
            //
            // lblResetAction
            //
            resources.ApplyResources(lblResetAction, "lblResetAction");
            lblResetAction.Name = "lblResetAction";
            //
            // rbResetAction0
            //
            resources.ApplyResources(rbResetAction0, "rbResetAction0");
            rbResetAction0.Name = "rbResetAction0";
            rbResetAction0.TabStop = true;
            rbResetAction0.UseVisualStyleBackColor = true;
            rbResetAction0.CheckedChanged += SelectionChangedRestartAction;
            //
            // lblResetAction4
            //
            resources.ApplyResources(lblResetAction4, "lblResetAction4");
            lblResetAction4.Name = "lblResetAction4";
            //
            // rbResetAction4
            //
            resources.ApplyResources(rbResetAction4, "rbResetAction4");
            rbResetAction4.Name = "rbResetAction4";
            rbResetAction4.TabStop = true;
            rbResetAction4.UseVisualStyleBackColor = true;
            rbResetAction4.CheckedChanged += SelectionChangedRestartAction;
            //
            // lblEndAction0Desc
            //
            resources.ApplyResources(lblEndAction0Desc, "lblEndAction0Desc");
            lblEndAction0Desc.Name = "lblEndAction0Desc";
            //
            // parameterControlI2631S30
            //
            parameterControlI2631S30.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S30, "parameterControlI2631S30");
            parameterControlI2631S30.Name = "parameterControlI2631S30";
            parameterControlI2631S30.ParameterId = "I2631:30";
            parameterControlI2631S30.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S31
            //
            parameterControlI2631S31.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S31, "parameterControlI2631S31");
            parameterControlI2631S31.Name = "parameterControlI2631S31";
            parameterControlI2631S31.ParameterId = "I2631:31";
            parameterControlI2631S31.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S32
            //
            parameterControlI2631S32.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S32, "parameterControlI2631S32");
            parameterControlI2631S32.Name = "parameterControlI2631S32";
            parameterControlI2631S32.ParameterId = "I2631:32";
            parameterControlI2631S32.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S33
            //
            parameterControlI2631S33.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S33, "parameterControlI2631S33");
            parameterControlI2631S33.Name = "parameterControlI2631S33";
            parameterControlI2631S33.ParameterId = "I2631:33";
            parameterControlI2631S33.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S34
            //
            parameterControlI2631S34.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S34, "parameterControlI2631S34");
            parameterControlI2631S34.Name = "parameterControlI2631S34";
            parameterControlI2631S34.ParameterId = "I2631:34";
            parameterControlI2631S34.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S35
            //
            parameterControlI2631S35.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S35, "parameterControlI2631S35");
            parameterControlI2631S35.Name = "parameterControlI2631S35";
            parameterControlI2631S35.ParameterId = "I2631:35";
            parameterControlI2631S35.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S36
            //
            parameterControlI2631S36.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S36, "parameterControlI2631S36");
            parameterControlI2631S36.Name = "parameterControlI2631S36";
            parameterControlI2631S36.ParameterId = "I2631:36";
            parameterControlI2631S36.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2838S3
            //
            parameterControlI2838S3.LanrovelLayout = 1;
            parameterControlI2838S3.LinkEnabled = true;
            resources.ApplyResources(parameterControlI2838S3, "parameterControlI2838S3");
            parameterControlI2838S3.Name = "parameterControlI2838S3";
            parameterControlI2838S3.ParameterId = "I2838:3";
            parameterControlI2838S3.ParameterMonitor = parameterMonitorComponent;
            parameterControlI2838S3.LinkClicked += parameterControl_LinkClicked;
            //
            // pictureBox1
            //
            pictureBox1.Image = Resource.Table_150x575;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // parameterControlI2631S50
            //
            parameterControlI2631S50.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S50, "parameterControlI2631S50");
            parameterControlI2631S50.Name = "parameterControlI2631S50";
            parameterControlI2631S50.ParameterId = "I2631:50";
            parameterControlI2631S50.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S51
            //
            parameterControlI2631S51.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S51, "parameterControlI2631S51");
            parameterControlI2631S51.Name = "parameterControlI2631S51";
            parameterControlI2631S51.ParameterId = "I2631:51";
            parameterControlI2631S51.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S52
            //
            parameterControlI2631S52.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S52, "parameterControlI2631S52");
            parameterControlI2631S52.Name = "parameterControlI2631S52";
            parameterControlI2631S52.ParameterId = "I2631:52";
            parameterControlI2631S52.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControlI2631S53
            //
            parameterControlI2631S53.LanrovelLayout = 1;
            resources.ApplyResources(parameterControlI2631S53, "parameterControlI2631S53");
            parameterControlI2631S53.Name = "parameterControlI2631S53";
            parameterControlI2631S53.ParameterId = "I2631:53";
            parameterControlI2631S53.ParameterMonitor = parameterMonitorComponent;
            //
            // label2 .. label9
            //
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            //
            // linkLabelSequence1 .. linkLabelSequence8
            //
            resources.ApplyResources(linkLabelSequence1, "linkLabelSequence1");
            linkLabelSequence1.Name = "linkLabelSequence1";
            linkLabelSequence1.TabStop = true;
            linkLabelSequence1.LinkClicked += linkLabel_LinkClicked;
            resources.ApplyResources(linkLabelSequence2, "linkLabelSequence2");
            linkLabelSequence2.Name = "linkLabelSequence2";
            linkLabelSequence2.TabStop = true;
            linkLabelSequence2.LinkClicked += linkLabel_LinkClicked;
            resources.ApplyResources(linkLabelSequence3, "linkLabelSequence3");
            linkLabelSequence3.Name = "linkLabelSequence3";
            linkLabelSequence3.TabStop = true;
            linkLabelSequence3.LinkClicked += linkLabel_LinkClicked;
            resources.ApplyResources(linkLabelSequence4, "linkLabelSequence4");
            linkLabelSequence4.Name = "linkLabelSequence4";
            linkLabelSequence4.TabStop = true;
            linkLabelSequence4.LinkClicked += linkLabel_LinkClicked;
            resources.ApplyResources(linkLabelSequence5, "linkLabelSequence5");
            linkLabelSequence5.Name = "linkLabelSequence5";
            linkLabelSequence5.TabStop = true;
            linkLabelSequence5.LinkClicked += linkLabel_LinkClicked;
            resources.ApplyResources(linkLabelSequence6, "linkLabelSequence6");
            linkLabelSequence6.Name = "linkLabelSequence6";
            linkLabelSequence6.TabStop = true;
            linkLabelSequence6.LinkClicked += linkLabel_LinkClicked;
            resources.ApplyResources(linkLabelSequence7, "linkLabelSequence7");
            linkLabelSequence7.Name = "linkLabelSequence7";
            linkLabelSequence7.TabStop = true;
            linkLabelSequence7.LinkClicked += linkLabel_LinkClicked;
            resources.ApplyResources(linkLabelSequence8, "linkLabelSequence8");
            linkLabelSequence8.Name = "linkLabelSequence8";
            linkLabelSequence8.TabStop = true;
            linkLabelSequence8.LinkClicked += linkLabel_LinkClicked;
            //
            // panel1
            //
            panel1.Controls.Add(lblSequencerMode0);
            panel1.Controls.Add(rbSequencerMode0);
            panel1.Controls.Add(rbSequencerMode1);
            panel1.Controls.Add(lblSequencerMode1Desc);
            panel1.Controls.Add(lblSequencerMode1);
            panel1.Controls.Add(rbSequencerMode2);
            panel1.Controls.Add(lblSequencerMode2Desc);
            panel1.Controls.Add(lblSequencerMode2);
            panel1.Controls.Add(rbSequencerMode3);
            panel1.Controls.Add(lblSequencerMode3Desc);
            panel1.Controls.Add(lblSequencerMode3);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            //
            // panel2
            //
            panel2.Controls.Add(rbEndAction0);
            panel2.Controls.Add(rbEndAction1);
            panel2.Controls.Add(lblEndAction1Desc);
            panel2.Controls.Add(lblEndAction1);
            panel2.Controls.Add(lblEndAction0);
            panel2.Controls.Add(rbEndAction2);
            panel2.Controls.Add(lblEndAction2Desc);
            panel2.Controls.Add(lblEndAction2);
            panel2.Controls.Add(rbEndAction3);
            panel2.Controls.Add(lblEndAction3Desc);
            panel2.Controls.Add(lblEndAction3);
            panel2.Controls.Add(lblEndAction0Desc);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            //
            // panel3
            //
            panel3.Controls.Add(rbResetAction0);
            panel3.Controls.Add(rbResetAction1);
            panel3.Controls.Add(lblResetAction1);
            panel3.Controls.Add(lblResetAction0);
            panel3.Controls.Add(rbResetAction2);
            panel3.Controls.Add(lblResetAction2);
            panel3.Controls.Add(rbResetAction3);
            panel3.Controls.Add(lblResetAction3);
            panel3.Controls.Add(rbResetAction4);
            panel3.Controls.Add(lblResetAction4);
            resources.ApplyResources(panel3, "panel3");
            panel3.Name = "panel3";
            //
            // parameterValueComponentI402F
            //
            parameterValueComponentI402F.ParameterId = "I402F:0";
            parameterValueComponentI402F.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponentI402F.ParameterResultNotified += parameterValueComponentI402F_ParameterResultNotified;
            //
            // parameterValueComponentI4025
            //
            parameterValueComponentI4025.ParameterId = "I4025:0";
            parameterValueComponentI4025.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponentI4025.ParameterResultNotified += parameterValueComponentI4025_ParameterResultNotified;
            //
            // parameterValueComponentI4040
            //
            parameterValueComponentI4040.ParameterId = "I4040:0";
            parameterValueComponentI4040.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponentI4040.ParameterResultNotified += parameterValueComponentI4040_ParameterResultNotified;
            //
            // ledControlI0x2DB8_1_29
            //
            ledControlI0x2DB8_1_29.BitExpression = null;
            ledControlI0x2DB8_1_29.BitIndex = 29;
            resources.ApplyResources(ledControlI0x2DB8_1_29, "ledControlI0x2DB8_1_29");
            ledControlI0x2DB8_1_29.Name = "ledControlI0x2DB8_1_29";
            ledControlI0x2DB8_1_29.ParameterId = "I2DB8:1";
            ledControlI0x2DB8_1_29.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_1_29.TextRequired = false;
            //
            // ledControlI0x2DB8_1_30
            //
            ledControlI0x2DB8_1_30.BitExpression = null;
            ledControlI0x2DB8_1_30.BitIndex = 30;
            resources.ApplyResources(ledControlI0x2DB8_1_30, "ledControlI0x2DB8_1_30");
            ledControlI0x2DB8_1_30.Name = "ledControlI0x2DB8_1_30";
            ledControlI0x2DB8_1_30.ParameterId = "I2DB8:1";
            ledControlI0x2DB8_1_30.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_1_30.TextRequired = false;
            //
            // ledControlI0x2DB8_1_31
            //
            ledControlI0x2DB8_1_31.BitExpression = null;
            ledControlI0x2DB8_1_31.BitIndex = 31;
            resources.ApplyResources(ledControlI0x2DB8_1_31, "ledControlI0x2DB8_1_31");
            ledControlI0x2DB8_1_31.Name = "ledControlI0x2DB8_1_31";
            ledControlI0x2DB8_1_31.ParameterId = "I2DB8:1";
            ledControlI0x2DB8_1_31.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_1_31.TextRequired = false;
            //
            // ledControlI0x2DB8_2_0
            //
            ledControlI0x2DB8_2_0.BitExpression = null;
            resources.ApplyResources(ledControlI0x2DB8_2_0, "ledControlI0x2DB8_2_0");
            ledControlI0x2DB8_2_0.Name = "ledControlI0x2DB8_2_0";
            ledControlI0x2DB8_2_0.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_0.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_0.TextRequired = false;
            //
            // ledControlI0x2DB8_2_1
            //
            ledControlI0x2DB8_2_1.BitExpression = null;
            ledControlI0x2DB8_2_1.BitIndex = 1;
            resources.ApplyResources(ledControlI0x2DB8_2_1, "ledControlI0x2DB8_2_1");
            ledControlI0x2DB8_2_1.Name = "ledControlI0x2DB8_2_1";
            ledControlI0x2DB8_2_1.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_1.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_1.TextRequired = false;
            //
            // ledControlI0x2DB8_2_2
            //
            ledControlI0x2DB8_2_2.BitExpression = null;
            ledControlI0x2DB8_2_2.BitIndex = 2;
            resources.ApplyResources(ledControlI0x2DB8_2_2, "ledControlI0x2DB8_2_2");
            ledControlI0x2DB8_2_2.Name = "ledControlI0x2DB8_2_2";
            ledControlI0x2DB8_2_2.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_2.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_2.TextRequired = false;
            //
            // ledControlI0x2DB8_2_3
            //
            ledControlI0x2DB8_2_3.BitExpression = null;
            ledControlI0x2DB8_2_3.BitIndex = 3;
            resources.ApplyResources(ledControlI0x2DB8_2_3, "ledControlI0x2DB8_2_3");
            ledControlI0x2DB8_2_3.Name = "ledControlI0x2DB8_2_3";
            ledControlI0x2DB8_2_3.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_3.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_3.TextRequired = false;
            //
            // ledControlI0x2DB8_2_17
            //
            ledControlI0x2DB8_2_17.BitExpression = null;
            ledControlI0x2DB8_2_17.BitIndex = 17;
            resources.ApplyResources(ledControlI0x2DB8_2_17, "ledControlI0x2DB8_2_17");
            ledControlI0x2DB8_2_17.Name = "ledControlI0x2DB8_2_17";
            ledControlI0x2DB8_2_17.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_17.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_17.TextRequired = false;
            //
            // ledControlI0x2DB8_2_18
            //
            ledControlI0x2DB8_2_18.BitExpression = null;
            ledControlI0x2DB8_2_18.BitIndex = 18;
            resources.ApplyResources(ledControlI0x2DB8_2_18, "ledControlI0x2DB8_2_18");
            ledControlI0x2DB8_2_18.Name = "ledControlI0x2DB8_2_18";
            ledControlI0x2DB8_2_18.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_18.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_18.TextRequired = false;
            //
            // ledControlI0x2DB8_2_19
            //
            ledControlI0x2DB8_2_19.BitExpression = null;
            ledControlI0x2DB8_2_19.BitIndex = 19;
            resources.ApplyResources(ledControlI0x2DB8_2_19, "ledControlI0x2DB8_2_19");
            ledControlI0x2DB8_2_19.Name = "ledControlI0x2DB8_2_19";
            ledControlI0x2DB8_2_19.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_19.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_19.TextRequired = false;
            //
            // ledControlI0x2DB8_2_20
            //
            ledControlI0x2DB8_2_20.BitExpression = null;
            ledControlI0x2DB8_2_20.BitIndex = 20;
            resources.ApplyResources(ledControlI0x2DB8_2_20, "ledControlI0x2DB8_2_20");
            ledControlI0x2DB8_2_20.Name = "ledControlI0x2DB8_2_20";
            ledControlI0x2DB8_2_20.ParameterId = "I2DB8:2";
            ledControlI0x2DB8_2_20.ParameterMonitor = parameterMonitorComponent;
            ledControlI0x2DB8_2_20.TextRequired = false;
            //
            // ledControlSelectedValue15 .. ledControlSelectedValue0
            //
            ledControlSelectedValue15.BitExpression = null;
            ledControlSelectedValue15.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue15, "ledControlSelectedValue15");
            ledControlSelectedValue15.Name = "ledControlSelectedValue15";
            ledControlSelectedValue15.ParameterId = null;
            ledControlSelectedValue15.TextRequired = false;
            ledControlSelectedValue14.BitExpression = null;
            ledControlSelectedValue14.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue14, "ledControlSelectedValue14");
            ledControlSelectedValue14.Name = "ledControlSelectedValue14";
            ledControlSelectedValue14.ParameterId = null;
            ledControlSelectedValue14.TextRequired = false;
            ledControlSelectedValue13.BitExpression = null;
            ledControlSelectedValue13.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue13, "ledControlSelectedValue13");
            ledControlSelectedValue13.Name = "ledControlSelectedValue13";
            ledControlSelectedValue13.ParameterId = null;
            ledControlSelectedValue13.TextRequired = false;
            ledControlSelectedValue12.BitExpression = null;
            ledControlSelectedValue12.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue12, "ledControlSelectedValue12");
            ledControlSelectedValue12.Name = "ledControlSelectedValue12";
            ledControlSelectedValue12.ParameterId = null;
            ledControlSelectedValue12.TextRequired = false;
            ledControlSelectedValue11.BitExpression = null;
            ledControlSelectedValue11.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue11, "ledControlSelectedValue11");
            ledControlSelectedValue11.Name = "ledControlSelectedValue11";
            ledControlSelectedValue11.ParameterId = null;
            ledControlSelectedValue11.TextRequired = false;
            ledControlSelectedValue10.BitExpression = null;
            ledControlSelectedValue10.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue10, "ledControlSelectedValue10");
            ledControlSelectedValue10.Name = "ledControlSelectedValue10";
            ledControlSelectedValue10.ParameterId = null;
            ledControlSelectedValue10.TextRequired = false;
            ledControlSelectedValue9.BitExpression = null;
            ledControlSelectedValue9.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue9, "ledControlSelectedValue9");
            ledControlSelectedValue9.Name = "ledControlSelectedValue9";
            ledControlSelectedValue9.ParameterId = null;
            ledControlSelectedValue9.TextRequired = false;
            ledControlSelectedValue8.BitExpression = null;
            ledControlSelectedValue8.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue8, "ledControlSelectedValue8");
            ledControlSelectedValue8.Name = "ledControlSelectedValue8";
            ledControlSelectedValue8.ParameterId = null;
            ledControlSelectedValue8.TextRequired = false;
            ledControlSelectedValue7.BitExpression = null;
            ledControlSelectedValue7.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue7, "ledControlSelectedValue7");
            ledControlSelectedValue7.Name = "ledControlSelectedValue7";
            ledControlSelectedValue7.ParameterId = null;
            ledControlSelectedValue7.TextRequired = false;
            ledControlSelectedValue6.BitExpression = null;
            ledControlSelectedValue6.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue6, "ledControlSelectedValue6");
            ledControlSelectedValue6.Name = "ledControlSelectedValue6";
            ledControlSelectedValue6.ParameterId = null;
            ledControlSelectedValue6.TextRequired = false;
            ledControlSelectedValue5.BitExpression = null;
            ledControlSelectedValue5.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue5, "ledControlSelectedValue5");
            ledControlSelectedValue5.Name = "ledControlSelectedValue5";
            ledControlSelectedValue5.ParameterId = null;
            ledControlSelectedValue5.TextRequired = false;
            ledControlSelectedValue4.BitExpression = null;
            ledControlSelectedValue4.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue4, "ledControlSelectedValue4");
            ledControlSelectedValue4.Name = "ledControlSelectedValue4";
            ledControlSelectedValue4.ParameterId = null;
            ledControlSelectedValue4.TextRequired = false;
            ledControlSelectedValue3.BitExpression = null;
            ledControlSelectedValue3.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue3, "ledControlSelectedValue3");
            ledControlSelectedValue3.Name = "ledControlSelectedValue3";
            ledControlSelectedValue3.ParameterId = null;
            ledControlSelectedValue3.TextRequired = false;
            ledControlSelectedValue2.BitExpression = null;
            ledControlSelectedValue2.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue2, "ledControlSelectedValue2");
            ledControlSelectedValue2.Name = "ledControlSelectedValue2";
            ledControlSelectedValue2.ParameterId = null;
            ledControlSelectedValue2.TextRequired = false;
            ledControlSelectedValue1.BitExpression = null;
            ledControlSelectedValue1.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue1, "ledControlSelectedValue1");
            ledControlSelectedValue1.Name = "ledControlSelectedValue1";
            ledControlSelectedValue1.ParameterId = null;
            ledControlSelectedValue1.TextRequired = false;
            ledControlSelectedValue0.BitExpression = null;
            ledControlSelectedValue0.BitIndex = 20;
            resources.ApplyResources(ledControlSelectedValue0, "ledControlSelectedValue0");
            ledControlSelectedValue0.Name = "ledControlSelectedValue0";
            ledControlSelectedValue0.ParameterId = null;
            ledControlSelectedValue0.TextRequired = false;
            //
            // parameterValueComponentI2DB8_2
            //
            parameterValueComponentI2DB8_2.ParameterId = "I2DB8:2";
            parameterValueComponentI2DB8_2.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponentI2DB8_2.ParameterResultNotified += parameterValueComponentI2DB8_2_ParameterResultNotified;
            //
            // BasicSetupControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ledControlSelectedValue15);
            Controls.Add(ledControlSelectedValue14);
            Controls.Add(ledControlSelectedValue13);
            Controls.Add(ledControlSelectedValue12);
            Controls.Add(ledControlSelectedValue11);
            Controls.Add(ledControlSelectedValue10);
            Controls.Add(ledControlSelectedValue9);
            Controls.Add(ledControlSelectedValue8);
            Controls.Add(ledControlSelectedValue7);
            Controls.Add(ledControlSelectedValue6);
            Controls.Add(ledControlSelectedValue5);
            Controls.Add(ledControlSelectedValue4);
            Controls.Add(ledControlSelectedValue3);
            Controls.Add(ledControlSelectedValue2);
            Controls.Add(ledControlSelectedValue1);
            Controls.Add(ledControlSelectedValue0);
            Controls.Add(ledControlI0x2DB8_2_20);
            Controls.Add(ledControlI0x2DB8_2_19);
            Controls.Add(ledControlI0x2DB8_2_18);
            Controls.Add(ledControlI0x2DB8_2_17);
            Controls.Add(ledControlI0x2DB8_2_3);
            Controls.Add(ledControlI0x2DB8_2_2);
            Controls.Add(ledControlI0x2DB8_2_1);
            Controls.Add(ledControlI0x2DB8_2_0);
            Controls.Add(ledControlI0x2DB8_1_31);
            Controls.Add(ledControlI0x2DB8_1_30);
            Controls.Add(ledControlI0x2DB8_1_29);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(linkLabelSequence8);
            Controls.Add(linkLabelSequence7);
            Controls.Add(linkLabelSequence6);
            Controls.Add(linkLabelSequence5);
            Controls.Add(linkLabelSequence4);
            Controls.Add(linkLabelSequence3);
            Controls.Add(linkLabelSequence2);
            Controls.Add(linkLabelSequence1);
            Controls.Add(label9);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(parameterControlI2631S53);
            Controls.Add(parameterControlI2631S52);
            Controls.Add(parameterControlI2631S51);
            Controls.Add(parameterControlI2631S50);
            Controls.Add(label1);
            Controls.Add(pictureBox1);
            Controls.Add(parameterControlI2838S3);
            Controls.Add(parameterControlI2631S36);
            Controls.Add(parameterControlI2631S35);
            Controls.Add(parameterControlI2631S34);
            Controls.Add(parameterControlI2631S33);
            Controls.Add(parameterControlI2631S32);
            Controls.Add(parameterControlI2631S31);
            Controls.Add(parameterControlI2631S30);
            Controls.Add(lblResetAction);
            Controls.Add(lblEndAction);
            Controls.Add(lblSequencerMode);
            MinimumSize = new Size(1300, 1150);
            Name = "BasicSetupControl";
            ((ISupportInitialize)pictureBox1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
