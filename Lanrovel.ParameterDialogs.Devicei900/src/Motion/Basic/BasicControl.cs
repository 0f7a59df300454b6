/*
 * Shows device motion settings in collapsible panels and adapts them to live parameter values. The
 * constructor saves the captions of three panels and collapses them. When I4000:0 arrives, those
 * panels are either marked unsupported and disabled (value 10) or restored, expanded and enabled.
 * Two halt controls edit the same settings and copy each other's changes. Only one of them is
 * shown at a time, chosen by the value of the parameter wired to
 * parameterValueComponent0x500ASub87.
 */
using System;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion.Basic
{
    public partial class BasicControl : ParameterDialogBase
    {
        /// <summary>
        /// These three fields hold the captions as loaded from resources. The I4000:0 handler
        /// builds the "not supported" text from them, so repeated notifications never stack the
        /// suffix.
        /// </summary>
        private string expandablePanelTargetPositionMonitoringText;
        private string expandablePanelStandstillDetectionText;
        private string expandablePanelControllerInhibitText;
        /// <summary>
        /// Last applied halt selector value. It starts at 0 to match Initialize showing
        /// haltControl1, so a first reading of 0 changes nothing.
        /// </summary>
        double value0x500ASub87 = 0;

        public BasicControl()
        {
            InitializeComponent();

            // TargetPositionMonitoring
            this.expandablePanelTargetPositionMonitoringText = this.expandablePanelTargetPositionMonitoring.Text;
            // Panels stay collapsed until a verified I4000:0 value expands them.
            this.expandablePanelTargetPositionMonitoring.IsExpanded = false;

            // StandstillDetection
            this.expandablePanelStandstillDetectionText = this.expandablePanelStandstillDetection.Text;
            this.expandablePanelStandstillDetection.IsExpanded = false;

            // ControllerInhibit
            this.expandablePanelControllerInhibitText = this.expandablePanelControllerInhibit.Text;
            this.expandablePanelControllerInhibit.IsExpanded = false;

            // Mirrors edits between the two halt controls so both hold the same values whichever
            // one is shown.
            this.haltControl1.ChangedEvent += this.HaltControl1_ChangedEvent;
            this.haltControl2.ChangedEvent += this.HaltControl2_ChangedEvent;
        }

        private void HaltControl1_ChangedEvent(object sender, StopEventArgs stopEventArgs)
        {
            // Only changes from the shown control are copied. Events raised by the hidden control
            // are ignored.
            if (this.haltControl1.Visible == true)
            {
                this.haltControl2.SetValues(stopEventArgs);
            }
        }

        private void HaltControl2_ChangedEvent(object sender, StopEventArgs stopEventArgs)
        {
            if (this.haltControl2.Visible == true)
            {
                this.haltControl1.SetValues(stopEventArgs);
            }
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // The labels take the parameter's display name from the device, not from resources.
            this.label0x500ASub14.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x500A, 14));
            this.label0x500ASub10.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x500A, 10));

            // Halt
            this.haltControl1.Initialize(device);
            this.haltControl2.Initialize(device);
            // Default view until the selector value arrives. It matches the initial
            // value0x500ASub87 of 0.
            this.haltControl1.Visible = true;
            this.haltControl2.Visible = false;
        }

        private void parameterValueComponent0x4000Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Null, failed or unverified results return early and leave the panels as they are.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            // For example, value 10 gives each of the three captions the NotSupportedByApplication
            // suffix, then collapses and disables the panel. Any other value restores the saved
            // caption and re-enables the panel.
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 10)
            {
                // TargetPositionMonitoring
                this.expandablePanelTargetPositionMonitoring.Text = string.Format("{0} {1}", this.expandablePanelTargetPositionMonitoringText, Resource.NotSupportedByApplication);
                this.expandablePanelTargetPositionMonitoring.IsExpanded = false;
                this.expandablePanelTargetPositionMonitoring.Enabled = false;

                // StandstillDetection
                this.expandablePanelStandstillDetection.Text = string.Format("{0} {1}", this.expandablePanelStandstillDetectionText, Resource.NotSupportedByApplication);
                this.expandablePanelStandstillDetection.IsExpanded = false;
                this.expandablePanelStandstillDetection.Enabled = false;

                // ControllerInhibit
                this.expandablePanelControllerInhibit.Text = string.Format("{0} {1}", this.expandablePanelControllerInhibitText, Resource.NotSupportedByApplication);
                this.expandablePanelControllerInhibit.IsExpanded = false;
                this.expandablePanelControllerInhibit.Enabled = false;
            }
            else
            {
                // TargetPositionMonitoring
                this.expandablePanelTargetPositionMonitoring.Text = this.expandablePanelTargetPositionMonitoringText;
                this.expandablePanelTargetPositionMonitoring.IsExpanded = true;
                this.expandablePanelTargetPositionMonitoring.Enabled = true;

                // StandstillDetection
                this.expandablePanelStandstillDetection.Text = this.expandablePanelStandstillDetectionText;
                this.expandablePanelStandstillDetection.IsExpanded = true;
                this.expandablePanelStandstillDetection.Enabled = true;

                // ControllerInhibit
                this.expandablePanelControllerInhibit.Text = this.expandablePanelControllerInhibitText;
                this.expandablePanelControllerInhibit.IsExpanded = true;
                this.expandablePanelControllerInhibit.Enabled = true;
            }
        }

        /// <summary>
        /// Wired in the designer to parameter I500A:187. It picks which halt control is visible.
        /// </summary>
        private void parameterValueComponent0x500ASub87_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError == true)
            {
                return;
            }

            if (e.ParameterResult.ParameterValue.IsVerified == false)
            {
                return;
            }

            // The local variable shadows the field. The comparison below checks the new reading
            // against the cached one.
            double value0x500ASub87 = Convert.ToDouble(e.ParameterResult.ParameterValue.Value);

            // Visibility changes only when the value differs, so repeated identical notifications
            // do nothing.
            if (this.value0x500ASub87 != value0x500ASub87)
            {
                this.value0x500ASub87 = value0x500ASub87;

                // For example, 0 shows haltControl1. Any nonzero value, such as 1 or 2.5, shows
                // haltControl2.
                if (this.value0x500ASub87 == 0)
                {
                    this.haltControl1.Visible = true;
                    this.haltControl2.Visible = false;
                }
                else
                {
                    this.haltControl1.Visible = false;
                    this.haltControl2.Visible = true;
                }
            }
        }
    }
}
