/*
 * Shows identification and status data for one axes group in a WinForms control split into two
 * expandable sections. InitializeComponent binds each section's parameter controls and one value
 * component to that section's monitor. Initialize then points both value components at the group's
 * status word and attaches both monitors to the handler's device. Polling of each monitor follows
 * both the communication calls and the section's expanded state. The two ParameterResultNotified
 * handlers decode the status word into LED states: the ident handler sets one lamp and the status
 * handler sets ten.
 */
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>
    /// Diagnosis panel for one axes group. Each expandable section has its own monitor, so a
    /// collapsed section polls nothing.
    /// </summary>
    public class AxesGroupDiagnosis : MotionBaseControl
    {
        /// <summary>
        /// Container passed to both monitors and both value components when they are created, so
        /// Dispose releases them together.
        /// </summary>
        private IContainer components;
        private GuiToolbox.ExpandablePanel expPanelState;
        private GuiToolbox.ExpandablePanel expPanelIdent;
        private ParameterToolbox.ParameterControl pcGroupType;
        private ParameterToolbox.LedControl LedAxesUsedAsVirtual;
        private ParameterToolbox.ParameterControl pcGroupName;
        private ParameterToolbox.LedControl LedAllAxesReady;
        private ParameterToolbox.ParameterControl pcGroupErrorID;
        private ParameterToolbox.LedControl LedGroupError;
        private ParameterToolbox.LedControl LedGroupWarning;
        private ParameterToolbox.LedControl LedHWLimitsAny;
        private ParameterToolbox.LedControl LedSWLimitsAny;
        private ParameterToolbox.LedControl LedSWLimitsEnabledAll;
        private ParameterToolbox.ParameterControl pcSetPathAcc;
        private ParameterToolbox.ParameterControl pcSetPathVelocity;
        private ParameterToolbox.LedControl LedGroupHomed;
        private ParameterToolbox.LedControl LedGroupEnabled;
        private ParameterToolbox.LedControl LedAllAxesEnabled;
        private ParameterToolbox.ParameterControl pcGroupState;
        private ParameterToolbox.ParameterControl pcErrorSource;
        /// <summary>
        /// Feeds pcGroupType, pcGroupName and parameterValueComponentAxisStatus1.
        /// </summary>
        private ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentIdent;
        /// <summary>
        /// Feeds path acceleration and velocity, group state, error id, error source and
        /// parameterValueComponentAxisStatus2.
        /// </summary>
        private ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentStatus;
        /// <summary>
        /// Its result handler drives only LedAxesUsedAsVirtual.
        /// </summary>
        private ParameterToolbox.ParameterValueComponent parameterValueComponentAxisStatus1;
        /// <summary>
        /// Its result handler drives all ten LEDs in the status section.
        /// </summary>
        private ParameterToolbox.ParameterValueComponent parameterValueComponentAxisStatus2;

        public AxesGroupDiagnosis()
        {
            // Creates every control and component field; the other methods use these fields and
            // assume this call has already run.
            this.InitializeComponent();
        }

        /// <summary>
        /// The empty catch swallows any exception in this block, including one from base.Initialize
        /// or a null handler, so a failure is never reported to the caller.
        /// </summary>
        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            try
            {
                // The base setup runs first, before the parameter ids and monitors below are set.
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);
                // Builds the status-word id from the group's index in hex plus subindex 5, e.g.
                // 24832 gives "I0x6100:5". This needs indexList to have at least one entry; if it
                // is empty, the throw is swallowed and neither monitor is initialized.
                parameterValueComponentAxisStatus1.ParameterId = "I0x" +
                                                                Convert.ToString
                                                                        (
                                                                            indexList[0],
                                                                            16
                                                                        ) + ":5";
                // Same id as above, but fed by the status monitor, so the status word arrives
                // while either section is expanded.
                parameterValueComponentAxisStatus2.ParameterId = "I0x" +
                                                 Convert.ToString
                                                         (
                                                             indexList[0],
                                                             16
                                                         ) + ":5";
                // Both monitors use the same device. The ids set above replace the "Sub5Offset0"
                // id given to both value components in InitializeComponent, while the other
                // controls keep their designer ids.
                parameterMonitorComponentIdent.Initialize(motionControlHandler.Device);
                parameterMonitorComponentStatus.Initialize(motionControlHandler.Device);
            }
            catch
            {
            }
        }

        public override void StartCommunication()
        {
            // The base class starts its own communication before the section monitors are started.
            base.StartCommunication();
            // Only expanded sections start polling here; collapsed ones start later from their
            // ExpandedChanged handlers.
            if (expPanelIdent.IsExpanded)
            {
                parameterMonitorComponentIdent.Start();
            }
            if (expPanelState.IsExpanded)
            {
                parameterMonitorComponentStatus.Start();
            }
        }

        public override void StopCommunication()
        {
            // The base class stops its own communication before the section monitors are stopped.
            base.StopCommunication();
            // Collapsed sections were already stopped by their ExpandedChanged handlers, so only
            // expanded ones are stopped here.
            if (expPanelIdent.IsExpanded)
            {
                parameterMonitorComponentIdent.Stop();
            }
            if (expPanelState.IsExpanded)
            {
                parameterMonitorComponentStatus.Stop();
            }
        }


        /// <summary>
        /// Starts or stops polling on every toggle, whether or not StartCommunication has run.
        /// </summary>
        private void expPanelIdent_ExpandedChanged(object sender, EventArgs e)
        {
            // Reads IsExpanded after the toggle, so expanding a section starts polling and
            // collapsing it stops polling.
            if (expPanelIdent.IsExpanded)
            {
                parameterMonitorComponentIdent.Start();
            }
            else
            {
                parameterMonitorComponentIdent.Stop();
            }
        }

        /// <summary>
        /// Follows the same rules as the ident handler, but for the status monitor: each toggle
        /// starts or stops polling, whether or not StartCommunication has run.
        /// </summary>
        private void expandablePanelStatus_ExpandedChanged(object sender, EventArgs e)
        {
            // Expanding this section also starts the value component that feeds all ten status
            // LEDs.
            if (expPanelState.IsExpanded)
            {
                parameterMonitorComponentStatus.Start();
            }
            else
            {
                parameterMonitorComponentStatus.Stop();
            }
        }


        /// <summary>
        /// Feeds only the virtual-axes lamp, which sits in the ident section.
        /// </summary>
        private void parameterValueComponentAxisStatus1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Only a fresh, error-free value read from the device lights lamps; any other result
            // turns them off.
            if (e.ParameterResult != null
                && !e.ParameterResult.HasError
                && e.ParameterResult.ParameterValue != null
                && e.ParameterResult.ParameterValue.Value != null
                && e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                // Throws if the value is not convertible or lies outside 0..65535.
                UInt16 AxesGroupStatus = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
                // Tests bit 0 only. For example, a value of 0x0003 turns the lamp on and 0x0002
                // turns it off.
                LedAxesUsedAsVirtual.LedState = (AxesGroupStatus & 0x0001) == 0x0001;
            }
            else
            {
                // Runs on an error, a null value or a result that did not come from the device.
                LedAxesUsedAsVirtual.LedState = false;
            }
        }

        /// <summary>
        /// Runs only while the status monitor is polling, so the status LEDs keep their last state
        /// while the status section is collapsed.
        /// </summary>
        private void parameterValueComponentAxisStatus2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Uses the same checks as the ident handler: every condition must hold before any bit
            // is decoded.
            if (e.ParameterResult != null
                && !e.ParameterResult.HasError
                && e.ParameterResult.ParameterValue != null
                && e.ParameterResult.ParameterValue.Value != null
                && e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                // Example: 0x3025 lights virtual (0x0001), all enabled (0x0004), homed (0x0020),
                // group enabled (0x1000) and error (0x2000). Bits 0x0008, 0x0010, 0x0100, 0x0400,
                // 0x0800 and 0x8000 are not shown.
                UInt16 AxesGroupStatus = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
                // Both handlers write this lamp. When both sections are expanded, the most recent
                // notification decides its state.
                LedAxesUsedAsVirtual.LedState = (AxesGroupStatus & 0x0001) == 0x0001;
                // Bit 0x0002 is decoded only here. The ident handler never touches this lamp.
                LedAllAxesReady.LedState = (AxesGroupStatus & 0x0002) == 0x0002;
                LedAllAxesEnabled.LedState = (AxesGroupStatus & 0x0004) == 0x0004;
                LedGroupHomed.LedState = (AxesGroupStatus & 0x0020) == 0x0020;
                LedSWLimitsEnabledAll.LedState = (AxesGroupStatus & 0x0040) == 0x0040;
                LedSWLimitsAny.LedState = (AxesGroupStatus & 0x0080) == 0x0080;
                LedHWLimitsAny.LedState = (AxesGroupStatus & 0x0200) == 0x0200;
                // Bits 0x1000, 0x2000 and 0x4000 all lie in the upper byte. A value of 0x7000
                // turns on group enabled, error and warning together.
                LedGroupEnabled.LedState = (AxesGroupStatus & 0x1000) == 0x1000;
                LedGroupError.LedState = (AxesGroupStatus & 0x2000) == 0x2000;
                LedGroupWarning.LedState = (AxesGroupStatus & 0x4000) == 0x4000;
            }
            else
            {
                // Clears every lamp so a failed or non-device read leaves no stale state on
                // screen.
                LedAxesUsedAsVirtual.LedState = false;
                LedAllAxesReady.LedState = false;
                LedAllAxesEnabled.LedState = false;
                LedGroupEnabled.LedState = false;
                LedGroupHomed.LedState = false;
                LedSWLimitsEnabledAll.LedState = false;
                LedSWLimitsAny.LedState = false;
                LedHWLimitsAny.LedState = false;
                LedGroupWarning.LedState = false;
                LedGroupError.LedState = false;
            }
        }

        /// <summary>
        /// Disposing components also disposes the monitors and value components created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent did not reach its first line, for
            // example when the constructor failed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed in both the disposing and the finalizer path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The LEDs get no ParameterMonitor here; their LedState is set only by the two
        /// ParameterResultNotified handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.Gui.MotionControls.AxesGroupDiagnosis));
            this.expPanelIdent = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.pcGroupType = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentIdent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pcGroupName = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.LedAxesUsedAsVirtual = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.expPanelState = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.pcSetPathAcc = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentStatus = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pcGroupState = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcGroupErrorID = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcErrorSource = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.LedSWLimitsAny = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.LedGroupError = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pcSetPathVelocity = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.LedGroupWarning = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.LedHWLimitsAny = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.LedSWLimitsEnabledAll = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.LedAllAxesEnabled = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.LedGroupHomed = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.LedGroupEnabled = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.LedAllAxesReady = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponentAxisStatus1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentAxisStatus2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expPanelIdent.SuspendLayout();
            this.expPanelState.SuspendLayout();
            this.SuspendLayout();
            this.expPanelIdent.Controls.Add(this.pcGroupType);
            this.expPanelIdent.Controls.Add(this.pcGroupName);
            this.expPanelIdent.Controls.Add(this.LedAxesUsedAsVirtual);
            resources.ApplyResources(this.expPanelIdent, "expPanelIdent");
            this.expPanelIdent.ExpandedHeight = 116;
            this.expPanelIdent.Name = "expPanelIdent";
            this.expPanelIdent.ExpandedChanged += new System.EventHandler(this.expPanelIdent_ExpandedChanged);
            this.pcGroupType.LanrovelLayout = 1;
            resources.ApplyResources(this.pcGroupType, "pcGroupType");
            this.pcGroupType.Name = "pcGroupType";
            this.pcGroupType.ParameterId = "Sub3Offset0";
            this.pcGroupType.ParameterMonitor = this.parameterMonitorComponentIdent;
            this.pcGroupName.LanrovelLayout = 1;
            resources.ApplyResources(this.pcGroupName, "pcGroupName");
            this.pcGroupName.Name = "pcGroupName";
            this.pcGroupName.ParameterId = "Sub2Offset0";
            this.pcGroupName.ParameterMonitor = this.parameterMonitorComponentIdent;
            this.LedAxesUsedAsVirtual.BitExpression = "(value & 0x0001) == 0x0001";
            this.LedAxesUsedAsVirtual.BitIndex = 4;
            this.LedAxesUsedAsVirtual.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.LedAxesUsedAsVirtual, "LedAxesUsedAsVirtual");
            this.LedAxesUsedAsVirtual.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.WarningOrange;
            this.LedAxesUsedAsVirtual.Name = "LedAxesUsedAsVirtual";
            this.LedAxesUsedAsVirtual.ParameterId = "Sub5Offset0";
            this.expPanelState.Controls.Add(this.pcSetPathAcc);
            this.expPanelState.Controls.Add(this.pcGroupState);
            this.expPanelState.Controls.Add(this.pcGroupErrorID);
            this.expPanelState.Controls.Add(this.pcErrorSource);
            this.expPanelState.Controls.Add(this.LedSWLimitsAny);
            this.expPanelState.Controls.Add(this.LedGroupError);
            this.expPanelState.Controls.Add(this.pcSetPathVelocity);
            this.expPanelState.Controls.Add(this.LedGroupWarning);
            this.expPanelState.Controls.Add(this.LedHWLimitsAny);
            this.expPanelState.Controls.Add(this.LedSWLimitsEnabledAll);
            this.expPanelState.Controls.Add(this.LedAllAxesEnabled);
            this.expPanelState.Controls.Add(this.LedGroupHomed);
            this.expPanelState.Controls.Add(this.LedGroupEnabled);
            this.expPanelState.Controls.Add(this.LedAllAxesReady);
            resources.ApplyResources(this.expPanelState, "expPanelState");
            this.expPanelState.ExpandedHeight = 358;
            this.expPanelState.Name = "expPanelState";
            this.expPanelState.ExpandedChanged += new System.EventHandler(this.expandablePanelStatus_ExpandedChanged);
            resources.ApplyResources(this.pcSetPathAcc, "pcSetPathAcc");
            this.pcSetPathAcc.Name = "pcSetPathAcc";
            this.pcSetPathAcc.ParameterId = "Sub16Offset0";
            this.pcSetPathAcc.ParameterMonitor = this.parameterMonitorComponentStatus;
            this.pcGroupState.LanrovelLayout = 1;
            resources.ApplyResources(this.pcGroupState, "pcGroupState");
            this.pcGroupState.Name = "pcGroupState";
            this.pcGroupState.ParameterId = "Sub4Offset0";
            this.pcGroupState.ParameterMonitor = this.parameterMonitorComponentStatus;
            this.pcGroupErrorID.LanrovelLayout = 1;
            resources.ApplyResources(this.pcGroupErrorID, "pcGroupErrorID");
            this.pcGroupErrorID.Name = "pcGroupErrorID";
            this.pcGroupErrorID.ParameterId = "Sub6Offset0";
            this.pcGroupErrorID.ParameterMonitor = this.parameterMonitorComponentStatus;
            this.pcErrorSource.LanrovelLayout = 1;
            resources.ApplyResources(this.pcErrorSource, "pcErrorSource");
            this.pcErrorSource.Name = "pcErrorSource";
            this.pcErrorSource.ParameterId = "Sub7Offset0";
            this.pcErrorSource.ParameterMonitor = this.parameterMonitorComponentStatus;
            this.LedSWLimitsAny.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedSWLimitsAny, "LedSWLimitsAny");
            this.LedSWLimitsAny.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.ErrorRed;
            this.LedSWLimitsAny.Name = "LedSWLimitsAny";
            this.LedSWLimitsAny.ParameterId = "Sub5Offset0";
            this.LedGroupError.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedGroupError, "LedGroupError");
            this.LedGroupError.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.ErrorRed;
            this.LedGroupError.Name = "LedGroupError";
            this.LedGroupError.ParameterId = "Sub5Offset0";
            resources.ApplyResources(this.pcSetPathVelocity, "pcSetPathVelocity");
            this.pcSetPathVelocity.Name = "pcSetPathVelocity";
            this.pcSetPathVelocity.ParameterId = "Sub15Offset0";
            this.pcSetPathVelocity.ParameterMonitor = this.parameterMonitorComponentStatus;
            this.LedGroupWarning.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedGroupWarning, "LedGroupWarning");
            this.LedGroupWarning.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.WarningOrange;
            this.LedGroupWarning.Name = "LedGroupWarning";
            this.LedGroupWarning.ParameterId = "Sub5Offset0";
            this.LedHWLimitsAny.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedHWLimitsAny, "LedHWLimitsAny");
            this.LedHWLimitsAny.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.ErrorRed;
            this.LedHWLimitsAny.Name = "LedHWLimitsAny";
            this.LedHWLimitsAny.ParameterId = "Sub5Offset0";
            this.LedSWLimitsEnabledAll.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedSWLimitsEnabledAll, "LedSWLimitsEnabledAll");
            this.LedSWLimitsEnabledAll.Name = "LedSWLimitsEnabledAll";
            this.LedSWLimitsEnabledAll.ParameterId = "Sub5Offset0";
            this.LedAllAxesEnabled.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedAllAxesEnabled, "LedAllAxesEnabled");
            this.LedAllAxesEnabled.Name = "LedAllAxesEnabled";
            this.LedAllAxesEnabled.ParameterId = "Sub5Offset0";
            this.LedGroupHomed.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedGroupHomed, "LedGroupHomed");
            this.LedGroupHomed.Name = "LedGroupHomed";
            this.LedGroupHomed.ParameterId = "Sub5Offset0";
            this.LedGroupEnabled.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedGroupEnabled, "LedGroupEnabled");
            this.LedGroupEnabled.Name = "LedGroupEnabled";
            this.LedGroupEnabled.ParameterId = "Sub5Offset0";
            this.LedAllAxesReady.BitExpression = "(value & 0x0001) == 0x0001";
            resources.ApplyResources(this.LedAllAxesReady, "LedAllAxesReady");
            this.LedAllAxesReady.Name = "LedAllAxesReady";
            this.LedAllAxesReady.ParameterId = "Sub5Offset0";
            this.parameterValueComponentAxisStatus1.ParameterId = "Sub5Offset0";
            this.parameterValueComponentAxisStatus1.ParameterMonitor = this.parameterMonitorComponentIdent;
            this.parameterValueComponentAxisStatus1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisStatus1_ParameterResultNotified);
            this.parameterValueComponentAxisStatus2.ParameterId = "Sub5Offset0";
            this.parameterValueComponentAxisStatus2.ParameterMonitor = this.parameterMonitorComponentStatus;
            this.parameterValueComponentAxisStatus2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisStatus2_ParameterResultNotified);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expPanelState);
            this.Controls.Add(this.expPanelIdent);
            this.Name = "AxesGroupDiagnosis";
            this.expPanelIdent.ResumeLayout(false);
            this.expPanelState.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
