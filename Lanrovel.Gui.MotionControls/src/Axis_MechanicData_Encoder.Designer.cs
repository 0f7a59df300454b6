namespace Lanrovel.Gui.MotionControls
{
    partial class Axis_MechanicData_Encoder
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the control.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Axis_MechanicData_Encoder));
            this.pcGearNumerator = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcGearDenominator = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcTraversingRange = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcFeedConstant = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcCycleLength = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcOrientation = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcPosResolution = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.Transmission = new Lanrovel.Gui.ParameterToolbox.TextDisplayControl();
            this.lineControl1 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl2 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBoxRef2_CycleLength = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxTraversingRange = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbMotor = new System.Windows.Forms.PictureBox();
            this.parameterValueComponentTraversingRange = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentGearDen = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentGearNum = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.pcMeasuringRange = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef2_CycleLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraversingRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMotor)).BeginInit();
            this.SuspendLayout();
            // 
            // pcGearNumerator
            // 
            resources.ApplyResources(this.pcGearNumerator, "pcGearNumerator");
            this.pcGearNumerator.Name = "pcGearNumerator";
            this.pcGearNumerator.ParameterId = "Sub33Offset0";
            this.pcGearNumerator.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcGearDenominator
            // 
            resources.ApplyResources(this.pcGearDenominator, "pcGearDenominator");
            this.pcGearDenominator.Name = "pcGearDenominator";
            this.pcGearDenominator.ParameterId = "Sub34Offset0";
            this.pcGearDenominator.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcTraversingRange
            // 
            this.pcTraversingRange.LanrovelLayout = 1;
            resources.ApplyResources(this.pcTraversingRange, "pcTraversingRange");
            this.pcTraversingRange.Name = "pcTraversingRange";
            this.pcTraversingRange.ParameterId = "Sub30Offset0";
            this.pcTraversingRange.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcFeedConstant
            // 
            resources.ApplyResources(this.pcFeedConstant, "pcFeedConstant");
            this.pcFeedConstant.Name = "pcFeedConstant";
            this.pcFeedConstant.ParameterId = "Sub32Offset0";
            this.pcFeedConstant.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcCycleLength
            // 
            resources.ApplyResources(this.pcCycleLength, "pcCycleLength");
            this.pcCycleLength.Name = "pcCycleLength";
            this.pcCycleLength.ParameterId = "Sub31Offset0";
            this.pcCycleLength.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcOrientation
            // 
            this.pcOrientation.LanrovelLayout = 1;
            resources.ApplyResources(this.pcOrientation, "pcOrientation");
            this.pcOrientation.Name = "pcOrientation";
            this.pcOrientation.ParameterId = "Sub35Offset0";
            this.pcOrientation.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcPosResolution
            // 
            resources.ApplyResources(this.pcPosResolution, "pcPosResolution");
            this.pcPosResolution.Name = "pcPosResolution";
            this.pcPosResolution.ParameterId = "Sub36Offset0";
            this.pcPosResolution.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // Transmission
            // 
            this.Transmission.IsReadOnly = true;
            this.Transmission.LabelText = "Transmission";
            resources.ApplyResources(this.Transmission, "Transmission");
            this.Transmission.Name = "Transmission";
            this.Transmission.TextBoxText = "1";
            // 
            // lineControl1
            // 
            this.lineControl1.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Right;
            this.lineControl1.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Flat;
            this.lineControl1.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Normal;
            this.lineControl1.BackColor = System.Drawing.Color.Transparent;
            this.lineControl1.HintText = null;
            this.lineControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl1, "lineControl1");
            this.lineControl1.Name = "lineControl1";
            this.lineControl1.ParameterId = null;
            // 
            // lineControl2
            // 
            this.lineControl2.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Right;
            this.lineControl2.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.Flat;
            this.lineControl2.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.Normal;
            this.lineControl2.BackColor = System.Drawing.Color.Transparent;
            this.lineControl2.HintText = null;
            this.lineControl2.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl2, "lineControl2");
            this.lineControl2.Name = "lineControl2";
            this.lineControl2.ParameterId = null;
            // 
            // pictureBoxRef2_CycleLength
            // 
            resources.ApplyResources(this.pictureBoxRef2_CycleLength, "pictureBoxRef2_CycleLength");
            this.pictureBoxRef2_CycleLength.Name = "pictureBoxRef2_CycleLength";
            this.pictureBoxRef2_CycleLength.TabStop = false;
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBoxTraversingRange
            // 
            this.pictureBoxTraversingRange.BackgroundImage = Resources.Modular_150_100;
            resources.ApplyResources(this.pictureBoxTraversingRange, "pictureBoxTraversingRange");
            this.pictureBoxTraversingRange.Name = "pictureBoxTraversingRange";
            this.pictureBoxTraversingRange.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pbMotor
            // 
            this.pbMotor.BackgroundImage = Resources.feedback_64x64;
            resources.ApplyResources(this.pbMotor, "pbMotor");
            this.pbMotor.Name = "pbMotor";
            this.pbMotor.TabStop = false;
            // 
            // parameterValueComponentTraversingRange
            // 
            this.parameterValueComponentTraversingRange.ParameterId = "Sub30Offset0";
            this.parameterValueComponentTraversingRange.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentTraversingRange.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent1_ParameterResultNotified);
            // 
            // parameterValueComponentGearDen
            // 
            this.parameterValueComponentGearDen.ParameterId = "Sub34Offset0";
            this.parameterValueComponentGearDen.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentGearDen.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentGearDen_ParameterResultNotified);
            // 
            // parameterValueComponentGearNum
            // 
            this.parameterValueComponentGearNum.ParameterId = "Sub33Offset0";
            this.parameterValueComponentGearNum.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentGearNum.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentGearNum_ParameterResultNotified);
            // 
            // pcMeasuringRange
            // 
            this.pcMeasuringRange.LanrovelLayout = 1;
            resources.ApplyResources(this.pcMeasuringRange, "pcMeasuringRange");
            this.pcMeasuringRange.Name = "pcMeasuringRange";
            this.pcMeasuringRange.ParameterId = "Sub28Offset0";
            this.pcMeasuringRange.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // Axis_MechanicData_Encoder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcMeasuringRange);
            this.Controls.Add(this.lineControl2);
            this.Controls.Add(this.lineControl1);
            this.Controls.Add(this.pictureBoxRef2_CycleLength);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBoxTraversingRange);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbMotor);
            this.Controls.Add(this.Transmission);
            this.Controls.Add(this.pcPosResolution);
            this.Controls.Add(this.pcOrientation);
            this.Controls.Add(this.pcCycleLength);
            this.Controls.Add(this.pcFeedConstant);
            this.Controls.Add(this.pcTraversingRange);
            this.Controls.Add(this.pcGearDenominator);
            this.Controls.Add(this.pcGearNumerator);
            this.Name = "Axis_MechanicData_Encoder";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef2_CycleLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraversingRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMotor)).EndInit();
            this.ResumeLayout(false);
        }

        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcGearNumerator;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcGearDenominator;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcTraversingRange;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcFeedConstant;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcCycleLength;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcOrientation;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcPosResolution;
        private Lanrovel.Gui.ParameterToolbox.TextDisplayControl Transmission;
        private System.Windows.Forms.PictureBox pbMotor;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBoxTraversingRange;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBoxRef2_CycleLength;
        private System.Windows.Forms.PictureBox pictureBox6;
        private Lanrovel.Gui.SignalflowToolbox.LineControl lineControl1;
        private Lanrovel.Gui.SignalflowToolbox.LineControl lineControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentTraversingRange;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentGearDen;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentGearNum;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl pcMeasuringRange;
    }
}
