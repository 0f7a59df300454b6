/*
 * Shows an axis's homing parameters in a WinForms panel and tracks two live values from the same
 * axis: the status word and the mode. The constructor builds the child controls, so their
 * parameter IDs exist before Initialize rewrites those of the two value components to subindices 5
 * and 27 of the first entry in indexList. Initialize then reads the mode once to set DeviceMode
 * and the Enabled state. After that, mode notifications keep DeviceMode current and disable the
 * whole panel while it is zero. Status notifications switch the homed LED on bit 0x0020.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>
    /// Homing motion control.
    /// </summary>
    public class Axis_Homing : MotionBaseControl
    {
        #region --- Members ------------------------------------------------------------
        /// <summary>
        /// Last known axis mode; zero disables the panel, and an unreadable mode counts as 1 so the
        /// panel stays enabled.
        /// </summary>
        ushort DeviceMode;

        /// <summary>
        /// Owns the two ParameterValueComponents, which are created with it, so Dispose releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingMode;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingStopMode;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingTargetPosition;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcActPosition;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingThreshold;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcTPConfig;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingVelocity1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingVelocity2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingAcceleration1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingAcceleration2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingJerk;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingTimeTorqueLimit;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHomingTorqueLimit;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcHoomingRestorPosition;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisStatus;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlHomed;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisMode;
        #endregion

        #region --- Construction ------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="Axis_Homing"/> class.
        /// </summary>
        public Axis_Homing()
        {
            this.InitializeComponent();
        }
        #endregion --- Construction ---------------------------------------------------

        #region --- Methods ------------------------------------------------------------
        /// <summary>
        /// Initializes the control.
        /// </summary>
        /// <param name="motionControlHandler">Motion control handler interface</param>
        /// <param name="indexList">Index list</param>
        /// <param name="motionMenuDescription">Motion menu description interface</param>
        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<Int32> indexList, IMotionMenuDescription motionMenuDescription)
        {
            // Any exception, including from an empty indexList, is swallowed, leaving whatever IDs
            // and DeviceMode were set up to that point.
            try
            {
                // Hex text without leading zeros, e.g. indexList[0] = 8192 gives "I0x2000:5", and
                // 26 gives "I0x1a:5".
                this.parameterValueComponentAxisStatus.ParameterId = "I0x" + System.Convert.ToString(indexList[0], 16) + ":5";
                this.parameterValueComponentAxisMode.ParameterId = "I0x" + System.Convert.ToString(indexList[0], 16) + ":27";

                // The two IDs are replaced before base initialization runs.
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);

                IIndexParameterManager serviceManager = SystemManager.GetService<IIndexParameterManager>();
                // Default so that a missing parameter or failed read still leaves the panel
                // enabled.
                DeviceMode = 1;
                IIndexParameter indexParameter = serviceManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 27);
                if (indexParameter != null)
                {
                    IParameterResult result = serviceManager.Read(indexParameter);
                    if (!result.HasError && result.ParameterValue != null && result.ParameterValue.Value != null)
                    {
                        // A value outside 0..65535 makes this throw, so control skips the Enabled
                        // update and goes to the catch.
                        DeviceMode = System.Convert.ToUInt16(result.ParameterValue.Value);
                    }
                }
                this.Enabled = DeviceMode != 0;
            }
            catch
            { }
        }

        private void parameterValueComponentAxisStatus_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Only a successful, device-sourced value can light the LED; errors, nulls and other
            // sources clear it.
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null
                && e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                uint value = System.Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
                // E.g. 0x0027 & 0x0020 = 0x0020 lights it, while 0x0017 & 0x0020 = 0 clears it.
                ledControlHomed.LedState = ((value & 0x0020) == 0x0020) ? true : false;
            }
            else
            {
                ledControlHomed.LedState = false;
            }
        }

        private void parameterValueComponentAxisMode_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Unlike the status handler, this accepts a value from any data source.
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                DeviceMode = System.Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
            }
            else
            {
                // A failed or empty result falls back to 1, enabling the panel rather than locking
                // it.
                DeviceMode = 1;
            }
            // Any nonzero mode enables the panel, e.g. 3 enables it and 0 disables it.
            this.Enabled = DeviceMode != 0;
        }

        /// <summary>
        /// Releases the used resources.
        /// </summary>
        /// <param name="disposing">true to release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Only components is released here; the base class handles its own disposal
            // afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion --- Methods ---------------------------------------------------------

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Axis_Homing));
            this.pcHomingMode = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingStopMode = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingTargetPosition = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcActPosition = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingThreshold = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcTPConfig = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingVelocity1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingVelocity2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingAcceleration1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingAcceleration2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingJerk = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingTimeTorqueLimit = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHomingTorqueLimit = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcHoomingRestorPosition = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponentAxisStatus = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.ledControlHomed = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponentAxisMode = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.SuspendLayout();
            // 
            // pcHomingMode
            // 
            this.pcHomingMode.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelControlLayout.RightAligned;
            resources.ApplyResources(this.pcHomingMode, "pcHomingMode");
            this.pcHomingMode.Name = "pcHomingMode";
            this.pcHomingMode.ParameterId = "Sub70Offset0";
            this.pcHomingMode.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingStopMode
            // 
            this.pcHomingStopMode.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelControlLayout.RightAligned;
            resources.ApplyResources(this.pcHomingStopMode, "pcHomingStopMode");
            this.pcHomingStopMode.Name = "pcHomingStopMode";
            this.pcHomingStopMode.ParameterId = "Sub71Offset0";
            this.pcHomingStopMode.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingTargetPosition
            // 
            resources.ApplyResources(this.pcHomingTargetPosition, "pcHomingTargetPosition");
            this.pcHomingTargetPosition.Name = "pcHomingTargetPosition";
            this.pcHomingTargetPosition.ParameterId = "Sub72Offset0";
            this.pcHomingTargetPosition.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcActPosition
            // 
            resources.ApplyResources(this.pcActPosition, "pcActPosition");
            this.pcActPosition.Name = "pcActPosition";
            this.pcActPosition.ParameterId = "Sub14Offset0";
            this.pcActPosition.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingThreshold
            // 
            resources.ApplyResources(this.pcHomingThreshold, "pcHomingThreshold");
            this.pcHomingThreshold.Name = "pcHomingThreshold";
            this.pcHomingThreshold.ParameterId = "Sub82Offset0";
            this.pcHomingThreshold.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcTPConfig
            // 
            this.pcTPConfig.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelControlLayout.RightAligned;
            resources.ApplyResources(this.pcTPConfig, "pcTPConfig");
            this.pcTPConfig.Name = "pcTPConfig";
            this.pcTPConfig.ParameterId = "Sub80Offset0";
            this.pcTPConfig.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingVelocity1
            // 
            resources.ApplyResources(this.pcHomingVelocity1, "pcHomingVelocity1");
            this.pcHomingVelocity1.Name = "pcHomingVelocity1";
            this.pcHomingVelocity1.ParameterId = "Sub73Offset0";
            this.pcHomingVelocity1.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingVelocity2
            // 
            resources.ApplyResources(this.pcHomingVelocity2, "pcHomingVelocity2");
            this.pcHomingVelocity2.Name = "pcHomingVelocity2";
            this.pcHomingVelocity2.ParameterId = "Sub74Offset0";
            this.pcHomingVelocity2.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingAcceleration1
            // 
            resources.ApplyResources(this.pcHomingAcceleration1, "pcHomingAcceleration1");
            this.pcHomingAcceleration1.Name = "pcHomingAcceleration1";
            this.pcHomingAcceleration1.ParameterId = "Sub75Offset0";
            this.pcHomingAcceleration1.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingAcceleration2
            // 
            resources.ApplyResources(this.pcHomingAcceleration2, "pcHomingAcceleration2");
            this.pcHomingAcceleration2.Name = "pcHomingAcceleration2";
            this.pcHomingAcceleration2.ParameterId = "Sub76Offset0";
            this.pcHomingAcceleration2.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingJerk
            // 
            resources.ApplyResources(this.pcHomingJerk, "pcHomingJerk");
            this.pcHomingJerk.Name = "pcHomingJerk";
            this.pcHomingJerk.ParameterId = "Sub77Offset0";
            this.pcHomingJerk.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingTimeTorqueLimit
            // 
            resources.ApplyResources(this.pcHomingTimeTorqueLimit, "pcHomingTimeTorqueLimit");
            this.pcHomingTimeTorqueLimit.Name = "pcHomingTimeTorqueLimit";
            this.pcHomingTimeTorqueLimit.ParameterId = "Sub79Offset0";
            this.pcHomingTimeTorqueLimit.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHomingTorqueLimit
            // 
            resources.ApplyResources(this.pcHomingTorqueLimit, "pcHomingTorqueLimit");
            this.pcHomingTorqueLimit.Name = "pcHomingTorqueLimit";
            this.pcHomingTorqueLimit.ParameterId = "Sub78Offset0";
            this.pcHomingTorqueLimit.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcHoomingRestorPosition
            // 
            this.pcHoomingRestorPosition.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelControlLayout.RightAligned;
            resources.ApplyResources(this.pcHoomingRestorPosition, "pcHoomingRestorPosition");
            this.pcHoomingRestorPosition.Name = "pcHoomingRestorPosition";
            this.pcHoomingRestorPosition.ParameterId = "Sub81Offset0";
            this.pcHoomingRestorPosition.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // parameterValueComponentAxisStatus
            // 
            this.parameterValueComponentAxisStatus.ParameterId = "Sub5Offset0";
            this.parameterValueComponentAxisStatus.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentAxisStatus.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisStatus_ParameterResultNotified);
            // 
            // ledControlHomed
            // 
            this.ledControlHomed.BitExpression = "(value & 0x0020) == 0x0020";
            this.ledControlHomed.BitIndex = 4;
            resources.ApplyResources(this.ledControlHomed, "ledControlHomed");
            this.ledControlHomed.Name = "ledControlHomed";
            this.ledControlHomed.ParameterId = "Sub5Offset0";
            // 
            // parameterValueComponentAxisMode
            // 
            this.parameterValueComponentAxisMode.ParameterId = "Sub27Offset0";
            this.parameterValueComponentAxisMode.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentAxisMode.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisMode_ParameterResultNotified);
            // 
            // Axis_Homing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledControlHomed);
            this.Controls.Add(this.pcHoomingRestorPosition);
            this.Controls.Add(this.pcHomingTimeTorqueLimit);
            this.Controls.Add(this.pcHomingTorqueLimit);
            this.Controls.Add(this.pcHomingJerk);
            this.Controls.Add(this.pcHomingAcceleration2);
            this.Controls.Add(this.pcHomingAcceleration1);
            this.Controls.Add(this.pcHomingVelocity2);
            this.Controls.Add(this.pcHomingVelocity1);
            this.Controls.Add(this.pcTPConfig);
            this.Controls.Add(this.pcHomingThreshold);
            this.Controls.Add(this.pcActPosition);
            this.Controls.Add(this.pcHomingTargetPosition);
            this.Controls.Add(this.pcHomingStopMode);
            this.Controls.Add(this.pcHomingMode);
            this.Name = "Axis_Homing";
            this.ResumeLayout(false);

        }
    }
}
