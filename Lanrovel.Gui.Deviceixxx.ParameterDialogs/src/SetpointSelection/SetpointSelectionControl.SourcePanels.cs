/*
 * Sets up and drives one part of the setpoint-selection page of a parameter dialog for a single
 * device. Initialize checks which parameters the device has and shows, hides or covers groups of
 * controls to match. It reads current values to decide which override panels start expanded, and
 * gives every link label its display text and navigation target. ScaleControl keeps a running
 * scale factor that Initialize uses to place its covering panels. OnShow, OnHide and the expansion
 * handlers start and stop live monitors. The ParameterResultNotified handlers swap images and
 * links as values arrive, and the link handlers navigate through ParameterDialogContainer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Gui.EditControls;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

using Resource = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource;
using LanrovelDocumentPackage;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SetpointSelection
{
    /// <summary>
    /// Description of setpoint selection.
    /// </summary>
    public partial class SetpointSelectionControl : ParameterDialogBase
    {
        /// <summary>
        /// Initializes the specified device.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="description"></param>
        /// <param name="container"></param>
        /// <seealso cref="Lanrovel.Gui.ParameterDialogs.ParameterDialogBase.Initialize(Lanrovel.Model.Device.IDevice, Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription, Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer)"/>
        public override void Initialize(IDevice device, Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description, Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            // Base initialization runs first, so the device, description and container are in
            // place before anything below reads from them.
            base.Initialize(device, description, container);
            // These monitor components are bound to the device here. OnShow and the
            // ExpandedChanged handlers start and stop the first two later.
            parameterMonitorComponentOverrideWithFixedPresetValues.Initialize(device);
            parameterMonitorComponentMotorPoti.Initialize(device);
            parameterMonitorComponentSequencerSegmentValue.Initialize(device);
            parameterMonitorComponentFrequencyInputValue.Initialize(device);
            // These four links each have a dedicated LinkClicked handler with a hard-coded target,
            // so they get display text only and no Tag.
            linkLabelDefaultAnalogInputSetup.Text = Defines.GetDisplayName("PdIdAnalogInputSetup");
            linkLabelKeypadSetup.Text = Defines.GetDisplayName("PdIdKeypadSetup");
            linkLabelAccelerationDecelerationAndFrequencyLimits.Text = Defines.GetDisplayName("PdIdAccelerationDecelerationAndFrequencyLimits");
            linkLabel_ProcessControllerSetup.Text = Defines.GetDisplayName("PdIdProcessControllerSetup");

            // The sixteen selected-value LEDs and the sixteen sequencer LEDs switch together on
            // one existence check, so the device shows either all 32 or none of them.
            if (Defines.ExistsParameter(device, ParameterId2Db8Sub1))
            {
                ledControlSelectedValue0.Visible  = true;
                ledControlSelectedValue1.Visible  = true;
                ledControlSelectedValue2.Visible  = true;
                ledControlSelectedValue3.Visible  = true;
                ledControlSelectedValue4.Visible  = true;
                ledControlSelectedValue5.Visible  = true;
                ledControlSelectedValue6.Visible  = true;
                ledControlSelectedValue7.Visible  = true;
                ledControlSelectedValue8.Visible  = true;
                ledControlSelectedValue9.Visible  = true;
                ledControlSelectedValue10.Visible = true;
                ledControlSelectedValue11.Visible = true;
                ledControlSelectedValue12.Visible = true;
                ledControlSelectedValue13.Visible = true;
                ledControlSelectedValue14.Visible = true;
                ledControlSelectedValue15.Visible = true;

                ledControlSequencerValue0.Visible  = true;
                ledControlSequencerValue1.Visible  = true;
                ledControlSequencerValue2.Visible  = true;
                ledControlSequencerValue3.Visible  = true;
                ledControlSequencerValue4.Visible  = true;
                ledControlSequencerValue5.Visible  = true;
                ledControlSequencerValue6.Visible  = true;
                ledControlSequencerValue7.Visible  = true;
                ledControlSequencerValue8.Visible  = true;
                ledControlSequencerValue9.Visible  = true;
                ledControlSequencerValue10.Visible = true;
                ledControlSequencerValue11.Visible = true;
                ledControlSequencerValue12.Visible = true;
                ledControlSequencerValue13.Visible = true;
                ledControlSequencerValue14.Visible = true;
                ledControlSequencerValue15.Visible = true;           
            }
            else
            {
                // When ParameterId2Db8Sub1 is absent, all 32 LEDs are hidden explicitly, whatever
                // state the designer left them in.
                ledControlSelectedValue0.Visible  = false;
                ledControlSelectedValue1.Visible  = false;
                ledControlSelectedValue2.Visible  = false;
                ledControlSelectedValue3.Visible  = false;
                ledControlSelectedValue4.Visible  = false;
                ledControlSelectedValue5.Visible  = false;
                ledControlSelectedValue6.Visible  = false;
                ledControlSelectedValue7.Visible  = false;
                ledControlSelectedValue8.Visible  = false;
                ledControlSelectedValue9.Visible  = false;
                ledControlSelectedValue10.Visible = false;
                ledControlSelectedValue11.Visible = false;
                ledControlSelectedValue12.Visible = false;
                ledControlSelectedValue13.Visible = false;
                ledControlSelectedValue14.Visible = false;
                ledControlSelectedValue15.Visible = false;

                ledControlSequencerValue0.Visible  = false;
                ledControlSequencerValue1.Visible  = false;
                ledControlSequencerValue2.Visible  = false;
                ledControlSequencerValue3.Visible  = false;
                ledControlSequencerValue4.Visible  = false;
                ledControlSequencerValue5.Visible  = false;
                ledControlSequencerValue6.Visible  = false;
                ledControlSequencerValue7.Visible  = false;
                ledControlSequencerValue8.Visible  = false;
                ledControlSequencerValue9.Visible  = false;
                ledControlSequencerValue10.Visible = false;
                ledControlSequencerValue11.Visible = false;
                ledControlSequencerValue12.Visible = false;
                ledControlSequencerValue13.Visible = false;
                ledControlSequencerValue14.Visible = false;
                ledControlSequencerValue15.Visible = false;
            }

            if (Defines.ExistsParameter(device, ParameterId2912Sub1))
            {
                //parameter 10514 exists.
                panelHideTorque.Visible = false;
                // With the parameter present, the covering panel is hidden above and all nine
                // torque-related parameter controls are shown.
                parameterControl_4026_007.Visible = true;
                parameterControl_4027_007.Visible = true;
                parameterControl6parameterControl_4028_007.Visible = true;
                parameterControl_4029_007.Visible = true;
                parameterControl_402A_007.Visible = true;
                parameterControl_402B_007.Visible = true;
                parameterControl_402C_007.Visible = true;
                parameterControl_402D_007.Visible = true;
                parameterControl9.Visible = true;
            }
            else
            {
                //parameter 10514 does not exist.
                panelHideTorque.Location = new System.Drawing.Point(Convert.ToInt32(Math.Round(490f * currentScaleFactor.Width)), Convert.ToInt32(Math.Round(220f * currentScaleFactor.Height)));
                panelHideTorque.Size = new System.Drawing.Size(Convert.ToInt32(Math.Round(190f * currentScaleFactor.Width)), Convert.ToInt32(Math.Round(325f * currentScaleFactor.Height)));
                // The location and size set here are designer-unit numbers multiplied by the scale
                // factor collected in ScaleControl, with Math.Round's default to-even rounding.
                // Example: at a factor of 1.25 the left edge is 490 × 1.25 = 612.5, which rounds
                // to 612, and the width is 190 × 1.25 = 237.5, which rounds to 238. The panel is
                // then shown over the area, and the nine controls beneath it are hidden as well.
                panelHideTorque.Visible = true;
                parameterControl_4026_007.Visible = false;
                parameterControl_4027_007.Visible = false;
                parameterControl6parameterControl_4028_007.Visible = false;
                parameterControl_4029_007.Visible = false;
                parameterControl_402A_007.Visible = false;
                parameterControl_402B_007.Visible = false;
                parameterControl_402C_007.Visible = false;
                parameterControl_402D_007.Visible = false;
                parameterControl9.Visible = false;
            }

            // Same pattern with two covering panels: when ParameterIdI282BSub13 exists, both
            // covers are hidden and parameterControl10 and parameterControl11 are shown.
            if (Defines.ExistsParameter(device, ParameterIdI282BSub13))
            {
                panelHideOthers.Visible = false;
                panelHideOthers2.Visible = false;
                parameterControl10.Visible = true;
                parameterControl11.Visible = true;
            }
            else
            {
                // Both covers are scaled the same way as the torque cover. Example at a factor of
                // 1.0: the first cover spans (325, 475) with size 360 × 220, and the second spans
                // (210, 645) with size 150 × 50.
                panelHideOthers.Location = new System.Drawing.Point(Convert.ToInt32(Math.Round(325f * currentScaleFactor.Width)), Convert.ToInt32(Math.Round(475f * currentScaleFactor.Height)));
                panelHideOthers.Size = new System.Drawing.Size(Convert.ToInt32(Math.Round(360f * currentScaleFactor.Width)), Convert.ToInt32(Math.Round(220f * currentScaleFactor.Height)));
                panelHideOthers.Visible = true;
                panelHideOthers2.Location = new System.Drawing.Point(Convert.ToInt32(Math.Round(210f * currentScaleFactor.Width)), Convert.ToInt32(Math.Round(645f * currentScaleFactor.Height)));
                panelHideOthers2.Size = new System.Drawing.Size(Convert.ToInt32(Math.Round(150f * currentScaleFactor.Width)), Convert.ToInt32(Math.Round(50f * currentScaleFactor.Height)));
                panelHideOthers2.Visible = true;
                parameterControl10.Visible = false;
                parameterControl11.Visible = false;
            }

            // Each override panel starts expanded only if at least one of its related values reads
            // non-zero. GetParameterValue returns 0 when a value cannot be read, so an unreadable
            // parameter leaves its panel collapsed.
            if ((GetParameterValue(device, ParameterId2631Sub14) != 0) || (GetParameterValue(device, ParameterId2631Sub15) != 0))
            {
                expandablePanelOverrideWithAnalogInput.IsExpanded = true;
            }
            else
            {
                expandablePanelOverrideWithAnalogInput.IsExpanded = false;
            }

            if (GetParameterValue(device, ParameterId2631Sub16) != 0)
            {
                expandablePanelOverrideWithKeypadSignal.IsExpanded = true;
            }
            else
            {
                expandablePanelOverrideWithKeypadSignal.IsExpanded = false;
            }

            // Four values feed the fixed-preset panel. Any single non-zero value among them
            // expands it.
            if ((GetParameterValue(device, ParameterId2631Sub18) != 0) ||
                (GetParameterValue(device, ParameterId2631Sub19) != 0) ||
                (GetParameterValue(device, ParameterId2631Sub20) != 0) ||
                (GetParameterValue(device, ParameterId2631Sub21) != 0))
            {
                expandablePanelOverrideWithFixedPresetValues.IsExpanded = true;
            }
            else
            {
                expandablePanelOverrideWithFixedPresetValues.IsExpanded = false;
            }

            // The expansion state set here decides whether OnShow starts the motor-potentiometer
            // monitor.
            if (GetParameterValue(device, ParameterId2631Sub25) != 0)
            {
                expandablePanelOverrideWithMotorPotentiometerValue.IsExpanded = true;
            }
            else
            {
                expandablePanelOverrideWithMotorPotentiometerValue.IsExpanded = false;
            }

            // The next three panels depend on the parameter existing, not on its value. If the
            // parameter is present, the panel is shown collapsed. If it is absent, the panel is
            // hidden and its IsExpanded is left as it was.
            if (Defines.ExistsParameter(device, new IndexId(9777, 17)))
            {
                expandablePanelNetworkValue.IsExpanded = false;
            }
            else
            {
                expandablePanelNetworkValue.Visible = false;
            }

            if (Defines.ExistsParameter(device, new IndexId(9777, 22)))
            {
                expandablePanelFrequencyInputValue.IsExpanded = false;
            }
            else
            {
                expandablePanelFrequencyInputValue.Visible = false;
            }

            if (Defines.ExistsParameter(device, new IndexId(9777, 26)))
            {
                expandablePanelSequencerSegmentValue.IsExpanded = false;
            }
            else
            {
                expandablePanelSequencerSegmentValue.Visible = false;
            }

            Label frequencyControlLable = labelFrequencyControl;
            ParameterDialogLabel sequencerSegmentValueFrequencyLabel = labelSequencerSegmentValueFrequency;
            // The chained assignment reads the display name once and writes it to four labels,
            // from right to left. The two local variables above only alias labelFrequencyControl
            // and labelSequencerSegmentValueFrequency.
            labelFrequencyControl.Text = sequencerSegmentValueFrequencyLabel.Text = parameterDialogLabelSpeed.Text = parameterDialogLabelSpeed2.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(10336, 1));

            // Each Tag holds the navigation target that linkLabel_LinkClicked reads. Text and Tag
            // name the same page here, so the link text always matches where it leads.
            linkLabelFreqCtrl_2_3.Tag = "PdIdAnalogInputSetup";
            linkLabelFreqCtrl_2_3.Text = Defines.GetDisplayName("PdIdAnalogInputSetup");

            linkLabelFreqCtrl_4.Tag = "PdIdDigitalInputConfiguration";
            linkLabelFreqCtrl_4.Text = Defines.GetDisplayName("PdIdDigitalInputConfiguration");

            linkLabelFreqCtrl_5.Tag = "PdIdFieldbusSetup";
            linkLabelFreqCtrl_5.Text = Defines.GetDisplayName("PdIdFieldbusSetup");

            linkLabelFreqCtrl_11_25.Tag = "PdIdSetpointSelection";
            linkLabelFreqCtrl_11_25.Text = Defines.GetDisplayName("PdIdSetpointSelection");

            linkLabelFreqCtrl_31_38.Tag = "PdIdSequencer";
            linkLabelFreqCtrl_31_38.Text = Defines.GetDisplayName("PdIdSequencer");

            linkLabelFreqCtrl_50.Tag = "PdIdSetpointSelection";
            linkLabelFreqCtrl_50.Text = Defines.GetDisplayName("PdIdSetpointSelection");

            Label pidControlLable = labelPidControl;
            ParameterDialogLabel sequencerValuePidLabel = labelSequencerSegmentValuePid;
            // The process-controller row follows the frequency row: one display name from
            // IndexId(10336, 2) goes to four labels, and six links get matching Tag and Text.
            labelPidControl.Text = sequencerValuePidLabel.Text = parameterDialogLabelProcessController.Text = parameterDialogLabelProcessController2.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(10336, 2));

            linkLabelPidCtrl_2_3.Tag = "PdIdAnalogInputSetup";
            linkLabelPidCtrl_2_3.Text = Defines.GetDisplayName("PdIdAnalogInputSetup");

            linkLabelPidCtrl_4.Tag = "PdIdDigitalInputConfiguration";
            linkLabelPidCtrl_4.Text = Defines.GetDisplayName("PdIdDigitalInputConfiguration");

            linkLabelPidCtrl_5.Tag = "PdIdFieldbusSetup";
            linkLabelPidCtrl_5.Text = Defines.GetDisplayName("PdIdFieldbusSetup");

            linkLabelPidCtrl_11_25.Tag = "PdIdSetpointSelection";
            linkLabelPidCtrl_11_25.Text = Defines.GetDisplayName("PdIdSetpointSelection");

            linkLabelPidCtrl_31_38.Tag = "PdIdSequencer";
            linkLabelPidCtrl_31_38.Text = Defines.GetDisplayName("PdIdSequencer");

            linkLabelPidCtrl_50.Tag = "PdIdSetpointSelection";
            linkLabelPidCtrl_50.Text = Defines.GetDisplayName("PdIdSetpointSelection");

            Label torqueControlLable = labelTorqueControl;
            ParameterDialogLabel sequencerValueTorqueLabel = labelSequencerSegmentValueTorque;
            // The torque row gets three labels instead of four. Its links use the same six targets
            // as the other two rows.
            labelTorqueControl.Text = sequencerValueTorqueLabel.Text = parameterDialogLabelPresetTorque.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, new IndexId(10336, 3));

            linkLabelTorqueCtrl_2_3.Tag = "PdIdAnalogInputSetup";
            linkLabelTorqueCtrl_2_3.Text = Defines.GetDisplayName("PdIdAnalogInputSetup");

            linkLabelTorqueCtrl_4.Tag = "PdIdDigitalInputConfiguration";
            linkLabelTorqueCtrl_4.Text = Defines.GetDisplayName("PdIdDigitalInputConfiguration");

            linkLabelTorqueCtrl_5.Tag = "PdIdFieldbusSetup";
            linkLabelTorqueCtrl_5.Text = Defines.GetDisplayName("PdIdFieldbusSetup");

            linkLabelTorqueCtrl_11_25.Tag = "PdIdSetpointSelection";
            linkLabelTorqueCtrl_11_25.Text = Defines.GetDisplayName("PdIdSetpointSelection");

            linkLabelTorqueCtrl_31_38.Tag = "PdIdSequencer";
            linkLabelTorqueCtrl_31_38.Text = Defines.GetDisplayName("PdIdSequencer");

            linkLabelTorqueCtrl_50.Tag = "PdIdSetpointSelection";
            linkLabelTorqueCtrl_50.Text = Defines.GetDisplayName("PdIdSetpointSelection");

            // The label text is made from the names that Defines returns for values 2 and 3 of
            // IndexId(9776, 2), each followed by its number in brackets and joined by the
            // localized Resource.Or text. Example: "NameA [2] or NameB [3]".
            label4.Text = string.Format("{0} [{1}] {2} {3} [{4}]",
                Defines.GetParameterValueName(device, new IndexId(9776, 2), 2), 2, Resource.Or,
                Defines.GetParameterValueName(device, new IndexId(9776, 2), 3), 3);  

            // Without the index parameter service the method returns here, and
            // panelDefSetpSrcSelTorqueControl keeps its designer visibility. Every other setup
            // step above has already run.
            IIndexParameterManager indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            if (indexParameterManager == null)
            {
                return;
            }
            // The torque-control source panel is hidden when the device has no index parameter
            // 0x2860 sub 3. If the parameter exists, the panel keeps whatever visibility it
            // already had.
            IIndexParameter PdIdTorqueControl = indexParameterManager.GetIndexParameter(device, 0x2860, 3);
            if (PdIdTorqueControl == null)
            {
                panelDefSetpSrcSelTorqueControl.Visible = false;
            }
            return;
        }

        /// <summary>
        /// Gets the parameter value.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>parameter value</returns>
        static int GetParameterValue(IDevice device, ParameterId parameterId)
        {
            // 0 is the fallback for every failure path. It is returned when the service is
            // missing, the id is null, the parameter is not found, or the read returns null or an
            // error. Callers treat 0 as both "off" and "unavailable".
            int returnValue = 0;
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager != null && parameterId != null)
            {
                IParameter parameter = parameterManager.GetParameter(device, parameterId);
                if (parameter != null)
                {
                    // The value is read from the parameter manager on each call, so Initialize
                    // makes one read per GetParameterValue call.
                    IParameterResult parameterResult = parameterManager.Read(parameter);
                    if ((parameterResult != null) && !parameterResult.HasError)
                    {
                        // The value is converted with the invariant culture, so the result does
                        // not depend on the user's locale settings.
                        returnValue = Convert.ToInt32(parameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Occurs when [Dialog is shown].
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // Both handlers are called directly with a null sender because they only look at the
            // panels' IsExpanded. This brings the two monitors in line with the expansion state
            // chosen in Initialize each time the page is shown.
            this.expandablePanelOverrideWithFixedPresetValues_ExpandedChanged(null, new System.EventArgs());
            this.expandablePanelOverrideWithMotorPotentiometerValue_ExpandedChanged(null, new System.EventArgs());
        }

        /// <summary>
        /// Occurs when [Dialog is hidden].
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            // Stopping both monitors on hide keeps them from running while the page is not
            // visible. OnShow restarts them according to the current expansion state.
            this.parameterMonitorComponentOverrideWithFixedPresetValues.Stop();
            this.parameterMonitorComponentMotorPoti.Stop();
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabelDefaultAnalogInputSetup.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabelDefaultAnalogInputSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdAnalogInputSetup");
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabelKeypadSetup.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabelKeypadSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdKeypadSetup");
        }

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelOverrideWithFixedPresetValues.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelOverrideWithFixedPresetValues_ExpandedChanged(object sender, EventArgs e)
        {
            // The fixed-preset monitor runs only while its panel is expanded. It is also called
            // from OnShow to apply the initial state.
            if (this.expandablePanelOverrideWithFixedPresetValues.IsExpanded)
            {
                this.parameterMonitorComponentOverrideWithFixedPresetValues.Start();
            }
            else
            {
                this.parameterMonitorComponentOverrideWithFixedPresetValues.Stop();
            }
        }

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelOverrideWithMotorPotentiometerValue.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelOverrideWithMotorPotentiometerValue_ExpandedChanged(object sender, EventArgs e)
        {
            // Same start/stop rule for the motor-potentiometer monitor, driven by its own panel's
            // expansion.
            if (this.expandablePanelOverrideWithMotorPotentiometerValue.IsExpanded)
            {
                this.parameterMonitorComponentMotorPoti.Start();
            }
            else
            {
                this.parameterMonitorComponentMotorPoti.Stop();
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_4003_000 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_4003_000_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A missing result or value leaves the current picture unchanged.
            if (e.ParameterResult == null)
            {
                return;
            }
            if (e.ParameterResult.ParameterValue == null)
            {
                return;
            }
            // The value is converted with the invariant culture, then 0, 1 and 2 select their own
            // pictures.
            switch (Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture))
            {
                case 0:
                    //Starts with "Stored value".
                    this.pictureBoxMotorpoti.Image = Resource.Motor_potentiometer_start_with_retained_value_700x375;
                    break;

                case 1:
                    //Starts with "Init value".
                    this.pictureBoxMotorpoti.Image = Resource.Motor_potentiometer_start_with_init_value_700x375;
                    break;

                case 2:
                    //Starts with "Minimum value".
                    this.pictureBoxMotorpoti.Image = Resource.Motor_potentiometer_start_with_min_value_700x375;
                    break;

                // Every other value, such as 3, a negative number or anything out of range, falls
                // through to the zero-start picture.
                default:
                    //Starts with "Zero value".
                    this.pictureBoxMotorpoti.Image = Resource.Motor_potentiometer_start_with_zero_700x375;
                    break;
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabel_AccelerationDecelerationAndFrequencyLimits.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabelAccelerationDecelerationAndFrequencyLimits_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdAccelerationDecelerationAndFrequencyLimits");
        }

        /// <summary>
        /// Handles the LinkClicked event of the parameterControl_FunctionAndIoSetup.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void parameterControl_FunctionAndIoSetup_LinkClicked(object sender, EventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        /// <summary>
        /// Handles the NavigateToAccDecAndFeqLimits event of the parameterControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void parameterControl_NavigateToAccDecAndFeqLimits(object sender, EventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdAccelerationDecelerationAndFrequencyLimits");
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkLabel_ProcessControllerSetup.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabel_ProcessControllerSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdProcessControllerSetup");
        }

        /// <summary>
        /// Handles the LinkClicked event of the link labels that carry their navigation target in the tag.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This handler serves any LinkLabel whose Tag was set in Initialize. It ignores clicks
            // from anything that is not a LinkLabel, or whose Tag is not a string.
            LinkLabel linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }
            string target = linkLabel.Tag as string;
            if (target == null)
            {
                return;
            }
            // The Tag string is passed unchanged as the page identifier. Example:
            // linkLabelFreqCtrl_31_38 carries "PdIdSequencer".
            this.ParameterDialogContainer.NavigateTo(target);
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2860_001 control to show the frequency reference input selections link.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2860_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A null event, a null result or a result with an error returns before the reset
            // below, so the links keep the visibility they had from the last good value.
            if (e == null)
            {
                return;
            }
            if (e.ParameterResult == null)
            {
                return;
            }
            if (e.ParameterResult.HasError)
            {
                return;
            }
            // Every candidate control in the frequency row is hidden first, so at most one of them
            // is visible after the branches below.
            parameterControl_2601_1.Visible = false;
            linkLabelFreqCtrl_2_3.Visible = false;
            linkLabelFreqCtrl_4.Visible = false;
            linkLabelFreqCtrl_5.Visible = false;
            linkLabelFreqCtrl_11_25.Visible = false;
            linkLabelFreqCtrl_31_38.Visible = false;
            linkLabelFreqCtrl_50.Visible = false;
            int value;
            // A null ParameterValue throws here and is caught like a failed conversion, so both
            // cases become 0. Since 0 matches no branch, all seven controls stay hidden.
            try
            {
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                value = 0;
            }
            // Example: a value of 1 shows the parameter control directly on this page, while 4
            // shows only the digital-input link.
            if (value == 1)
            {
                //Analog input.
                parameterControl_2601_1.Visible = true;
                return;
            }
            if ((value == 2) || (value == 3))
            {
                //Default analog input.
                linkLabelFreqCtrl_2_3.Visible = true;
                return;
            }
            if ((value == 4))
            {
                //Digital input.
                linkLabelFreqCtrl_4.Visible = true;
                return;
            }
            if ((value == 5))
            {
                //Bus.
                linkLabelFreqCtrl_5.Visible = true;
                return;
            }
            // Values 31 to 38 share the sequencer link. Any value not handled above or here, such
            // as 0, 6 or 50, leaves every control in the row hidden.
            if ((value >= 31) && (value <= 38))
            {
                //Sequencer.
                linkLabelFreqCtrl_31_38.Visible = true;          
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2860_002 control to show the process controller setpoint selections link.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2860_002_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The process-controller row follows the same guards: a null or failed result leaves
            // the previous visibility in place.
            if (e == null)
            {
                return;
            }
            if (e.ParameterResult == null)
            {
                return;
            }
            if (e.ParameterResult.HasError)
            {
                return;
            }
            // This row is reset the same way before at most one of its controls is shown again.
            parameterControl_2601_2.Visible = false;
            linkLabelPidCtrl_2_3.Visible = false;
            linkLabelPidCtrl_4.Visible = false;
            linkLabelPidCtrl_5.Visible = false;
            linkLabelPidCtrl_11_25.Visible = false;
            linkLabelPidCtrl_31_38.Visible = false;
            linkLabelPidCtrl_50.Visible = false;
            int value;
            try
            {
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                value = 0;
            }
            // The mapping matches the frequency handler: 1 shows parameterControl_2601_2, 2 or 3
            // the analog-input link, 4 the digital-input link, 5 the fieldbus link and 31 to 38
            // the sequencer link.
            if (value == 1)
            {
                //Analog input.
                parameterControl_2601_2.Visible = true;
                return;
            }
            if ((value == 2) || (value == 3))
            {
                //Default analog input.
                linkLabelPidCtrl_2_3.Visible = true;
                return;
            }
            if ((value == 4))
            {
                //Digital input.
                linkLabelPidCtrl_4.Visible = true;
                return;
            }
            if ((value == 5))
            {
                //Bus.
                linkLabelPidCtrl_5.Visible = true;
                return;
            }
            if ((value >= 31) && (value <= 38))
            {
                //Sequencer.
                linkLabelPidCtrl_31_38.Visible = true;
            }
        }

        /// <summary>
        /// Handles the ParameterResultNotified event of the parameterValueComponent_2860_003 control to show the torque control setpoint selections link.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanrovel.Model.Parameter.ParameterResultEventArgs"/> instance containing the event data.</param>
        private void parameterValueComponent_2860_003_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // The torque row uses the same guards. Its panel is also the one Initialize hides when
            // index parameter 0x2860 sub 3 is missing.
            if (e == null)
            {
                return;
            }
            if (e.ParameterResult == null)
            {
                return;
            }
            if (e.ParameterResult.HasError)
            {
                return;
            }
            // The torque row is reset before the value is mapped, so a new value never leaves an
            // earlier link showing.
            parameterControl_2601_3.Visible = false;
            linkLabelTorqueCtrl_2_3.Visible = false;
            linkLabelTorqueCtrl_4.Visible = false;
            linkLabelTorqueCtrl_5.Visible = false;
            linkLabelTorqueCtrl_11_25.Visible = false;
            linkLabelTorqueCtrl_31_38.Visible = false;
            linkLabelTorqueCtrl_50.Visible = false;
            int value;
            try
            {
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                value = 0;
            }
            // The torque mapping is the same as in the other two handlers. A value that cannot be
            // converted is treated as 0 and shows nothing.
            if (value == 1)
            {
                //Analog input.
                parameterControl_2601_3.Visible = true;
                return;
            }
            if ((value == 2) || (value == 3))
            {
                //Default analog input.
                linkLabelTorqueCtrl_2_3.Visible = true;
                return;
            }
            if ((value == 4))
            {
                //Digital input.
                linkLabelTorqueCtrl_4.Visible = true;
                return;
            }
            if ((value == 5))
            {
                //Bus.
                linkLabelTorqueCtrl_5.Visible = true;
                return;
            }
            // A value in the 31 to 38 range shows the sequencer link. Any other value leaves the
            // whole row hidden after the reset above.
            if ((value >= 31) && (value <= 38))
            {
                //Sequencer.
                linkLabelTorqueCtrl_31_38.Visible = true;
            }
        }

        /// <summary>
        /// ScaleControl.
        /// </summary>
        /// <param name="factor">The factor.</param>
        /// <param name="specified">The specified.</param>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The base call scales the child controls. The line below then records the same factor
            // for the panels that Initialize positions by hand.
            base.ScaleControl(factor, specified);
            // The factor accumulates by multiplication rather than being replaced. Example:
            // scalings of 1.25 and then 1.2 give 1.25 × 1.2 = 1.5 in width. Initialize multiplies
            // its designer coordinates by whatever product has been reached when it runs.
            currentScaleFactor = new SizeF(currentScaleFactor.Width * factor.Width, currentScaleFactor.Height * factor.Height);
        }
    }
}
