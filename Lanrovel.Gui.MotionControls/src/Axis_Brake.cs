/*
 * Shows the brake parameters of one axis as a motion-control page and keeps part of the layout in
 * step with the device. Initialize points the status and starting-torque-source components at the
 * axis from the first entry of indexList, runs base initialization, then reads subindex 117 once
 * to choose between the stopping-value and start-value controls. Later notifications for subindex
 * 117 repeat that choice. Axis status notifications drive the brake-released LED. Axis mode
 * notifications enable or disable the whole page.
 */
using Lanrovel.Engineering;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanrovel.Gui.MotionControls
{
    public class Axis_Brake : MotionBaseControl
    {
        public Axis_Brake()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Last axis mode seen; 0 disables the page.
        /// </summary>
        private UInt16 DeviceMode;
        /// <summary>
        /// Stopping-value visibility captured right after base initialization, so a zero torque
        /// source restores it instead of forcing the control visible.
        /// </summary>
        bool Param_StartingTorqueAvailable;

        public override void Initialize(IMotionControlHandler motionControlHandler, System.Collections.ObjectModel.Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            try
            {
                // Replaces the designer's "Sub5Offset0" with an indexed id. Convert.ToString(int,
                // 16) gives lowercase hex, so index 24586 yields "I0x600a:5".
                this.parameterValueComponentAxisStatus.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":5";
                parameterValueComponentBrakeSourceOfStartingTorque.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":117";
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);
                // Must be read after base.Initialize and before either branch below hides the
                // control.
                Param_StartingTorqueAvailable = pcBrakeStoppingValue.Visible;
                IIndexParameterManager manager1 = SystemManager.GetService<IIndexParameterManager>();
                // Reads the same subindex 117 that the starting-torque component tracks, so
                // visibility is right before its first notification arrives.
                IIndexParameter param = manager1.GetIndexParameter(motionControlHandler.Device, indexList[0], 117);
                IParameterResult paraResult = manager1.Read(param);
                if (!paraResult.HasError && paraResult.ParameterValue != null && paraResult.ParameterValue.Value != null)
                {
                    // Source 0 shows the stopping value (if it was available) and hides the start
                    // value. Any other value, e.g. 2, does the reverse.
                    if (Convert.ToUInt16(paraResult.ParameterValue.Value) == 0)
                    {
                        pcBrakeStoppingValue.Visible = Param_StartingTorqueAvailable;
                        pcBrakeStartValue.Visible = false;
                    }
                    else
                    {
                        pcBrakeStoppingValue.Visible = false;
                        pcBrakeStartValue.Visible = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lights the brake-released LED from the axis status word.
        /// </summary>
        private void parameterValueComponentAxisStatus_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Only values whose data source is the device count; errors, nulls and values from any
            // other source turn the LED off.
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null &&
                e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                UInt32 bit = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
                // Tests bit 12: status 0x1004 & 0x1000 = 0x1000 lights the LED, while 0x0FFF
                // leaves it off.
                ledBrakeReleased.LedState = ((bit & 0x1000) == 0x1000);
            }
            else
            {
                ledBrakeReleased.LedState = false;
            }
        }

        /// <summary>
        /// Enables the page unless the device reports axis mode 0.
        /// </summary>
        private void parameterValueComponentAxisMode_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                DeviceMode = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
            }
            else
            {
                // A missing or failed read counts as mode 1, so only an explicit 0 disables the
                // page.
                DeviceMode = 1;
            }

            base.Enabled = DeviceMode != 0;
        }


        /// <summary>
        /// Repeats Initialize's visibility choice whenever subindex 117 changes. A result with an
        /// error or no value leaves visibility as it is.
        /// </summary>
        private void parameterValueComponentBrakeSourceOfStartingTorque_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                if (Convert.ToUInt16(e.ParameterResult.ParameterValue.Value) == 0)
                {
                    pcBrakeStoppingValue.Visible = Param_StartingTorqueAvailable;
                    pcBrakeStartValue.Visible = false;
                }
                else
                {
                    pcBrakeStoppingValue.Visible = false;
                    pcBrakeStartValue.Visible = true;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container also holds both parameter value components, so disposing it releases
            // them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Axis_Brake));
            this.pcBrakeMode = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcBrakeReleaseTime = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcBrakeActivationTime = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcBrakeStartValue = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcBrakePrecontrolStartValue = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponentAxisStatus = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.ledBrakeReleased = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcBrakeStoppingValue = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcBrakeaActStartValue = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponentBrakeSourceOfStartingTorque = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            base.SuspendLayout();
            // 
            // pcBrakeMode
            // 
            this.pcBrakeMode.LanrovelLayout = Lanrovel.GuiToolbox.LanrovelLayouts.Right;
            resources.ApplyResources(this.pcBrakeMode, "pcBrakeMode");
            this.pcBrakeMode.Name = "pcBrakeMode";
            this.pcBrakeMode.ParameterId = "Sub110Offset0";
            this.pcBrakeMode.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcBrakeReleaseTime
            // 
            resources.ApplyResources(this.pcBrakeReleaseTime, "pcBrakeReleaseTime");
            this.pcBrakeReleaseTime.Name = "pcBrakeReleaseTime";
            this.pcBrakeReleaseTime.ParameterId = "Sub111Offset0";
            this.pcBrakeReleaseTime.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcBrakeActivationTime
            // 
            resources.ApplyResources(this.pcBrakeActivationTime, "pcBrakeActivationTime");
            this.pcBrakeActivationTime.Name = "pcBrakeActivationTime";
            this.pcBrakeActivationTime.ParameterId = "Sub112Offset0";
            this.pcBrakeActivationTime.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcBrakeStartValue
            // 
            resources.ApplyResources(this.pcBrakeStartValue, "pcBrakeStartValue");
            this.pcBrakeStartValue.Name = "pcBrakeStartValue";
            this.pcBrakeStartValue.ParameterId = "Sub118Offset0";
            this.pcBrakeStartValue.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcBrakePrecontrolStartValue
            // 
            this.pcBrakePrecontrolStartValue.LanrovelLayout = Lanrovel.GuiToolbox.LanrovelLayouts.Right;
            resources.ApplyResources(this.pcBrakePrecontrolStartValue, "pcBrakePrecontrolStartValue");
            this.pcBrakePrecontrolStartValue.Name = "pcBrakePrecontrolStartValue";
            this.pcBrakePrecontrolStartValue.ParameterId = "Sub117Offset0";
            this.pcBrakePrecontrolStartValue.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // parameterValueComponentAxisStatus
            // 
            this.parameterValueComponentAxisStatus.ParameterId = "Sub5Offset0";
            this.parameterValueComponentAxisStatus.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentAxisStatus.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisStatus_ParameterResultNotified);
            // 
            // ledBrakeReleased
            // 
            this.ledBrakeReleased.BitExpression = "(value & 0x0020) == 0x0020";
            this.ledBrakeReleased.BitIndex = 4;
            resources.ApplyResources(this.ledBrakeReleased, "ledBrakeReleased");
            this.ledBrakeReleased.Name = "ledBrakeReleased";
            this.ledBrakeReleased.ParameterId = "Sub5Offset0";
            // 
            // parameterControl1
            // 
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "Sub119Offset0";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // parameterControl2
            // 
            this.parameterControl2.LanrovelLayout = Lanrovel.GuiToolbox.LanrovelLayouts.Right;
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "Sub120Offset0";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // parameterControl3
            // 
            this.parameterControl3.LanrovelLayout = Lanrovel.GuiToolbox.LanrovelLayouts.Right;
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "Sub113Offset0";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcBrakeStoppingValue
            // 
            resources.ApplyResources(this.pcBrakeStoppingValue, "pcBrakeStoppingValue");
            this.pcBrakeStoppingValue.Name = "pcBrakeStoppingValue";
            this.pcBrakeStoppingValue.ParameterId = "Sub114Offset0";
            this.pcBrakeStoppingValue.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcBrakeaActStartValue
            // 
            resources.ApplyResources(this.pcBrakeaActStartValue, "pcBrakeaActStartValue");
            this.pcBrakeaActStartValue.Name = "pcBrakeaActStartValue";
            this.pcBrakeaActStartValue.ParameterId = "Sub115Offset0";
            this.pcBrakeaActStartValue.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // parameterValueComponentBrakeSourceOfStartingTorque
            // 
            this.parameterValueComponentBrakeSourceOfStartingTorque.ParameterId = "Sub117Offset0";
            this.parameterValueComponentBrakeSourceOfStartingTorque.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentBrakeSourceOfStartingTorque.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentBrakeSourceOfStartingTorque_ParameterResultNotified);
            // 
            // Axis_Brake
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcBrakeaActStartValue);
            this.Controls.Add(this.pcBrakeStoppingValue);
            this.Controls.Add(this.parameterControl3);
            this.Controls.Add(this.parameterControl2);
            this.Controls.Add(this.parameterControl1);
            this.Controls.Add(this.ledBrakeReleased);
            this.Controls.Add(this.pcBrakePrecontrolStartValue);
            this.Controls.Add(this.pcBrakeStartValue);
            this.Controls.Add(this.pcBrakeActivationTime);
            this.Controls.Add(this.pcBrakeReleaseTime);
            this.Controls.Add(this.pcBrakeMode);
            this.Name = "Axis_Brake";
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private ParameterControl pcBrakeMode;
        private ParameterControl pcBrakeReleaseTime;
        private ParameterControl pcBrakeActivationTime;
        private ParameterControl pcBrakeStartValue;
        private ParameterControl pcBrakePrecontrolStartValue;
        /// <summary>
        /// Bound to subindex 5 of the axis; feeds the LED handler.
        /// </summary>
        private ParameterValueComponent parameterValueComponentAxisStatus;
        private LedControl ledBrakeReleased;
        private ParameterControl parameterControl1;
        private ParameterControl parameterControl2;
        private ParameterControl parameterControl3;
        private ParameterControl pcBrakeStoppingValue;
        private ParameterControl pcBrakeaActStartValue;
        /// <summary>
        /// Bound to subindex 117; its notifications switch the stopping and start value controls.
        /// </summary>
        private ParameterValueComponent parameterValueComponentBrakeSourceOfStartingTorque;
    }
}
