#region Using Directives

using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.SignalflowToolbox;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.MotionControlBase;

#endregion

namespace Lanrovel.Gui.MotionControls {
    /// <summary>
    /// Axis_PosControler control.
    /// </summary>
    public class Axis_PosControler : MotionBaseControl {

        #region ctor

        /// <summary>
        /// Default ctor.
        /// </summary>
        public Axis_PosControler() {
            this.InitializeComponent();
        }
        #endregion

        private ushort DeviceMode;

        #region MotionControlBase Members

        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription) {
            try {
                parameterValueComponentAxisMode.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":27";
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);

                IIndexParameterManager ipm = Lanrovel.Engineering.SystemManager.GetService<IIndexParameterManager>();

                this.DeviceMode = 1;

                IIndexParameter ip = ipm.GetIndexParameter(motionControlHandler.Device, indexList[0], 27);
                if (ip != null) {
                    IParameterResult pr = ipm.Read(ip);
                    if (!pr.HasError)
                        if (pr.ParameterValue != null)
                            if (pr.ParameterValue.Value != null)
                                this.DeviceMode = Convert.ToUInt16(pr.ParameterValue.Value);
                }

                this.Enabled = this.DeviceMode!=0;
            } catch {
            }
        }
        #endregion

        private void parameterValueComponentAxisMode_ParameterResultNotified(object sender, ParameterResultEventArgs e) {
            if (e.ParameterResult != null)
                if (!e.ParameterResult.HasError)
                    if (e.ParameterResult.ParameterValue != null)
                        if (e.ParameterResult.ParameterValue.Value != null)
                            this.DeviceMode = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
                            else this.DeviceMode = 1; else this.DeviceMode = 1; else this.DeviceMode = 1; else this.DeviceMode = 1;

            this.Enabled = this.DeviceMode != 0;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Axis_PosControler));
            this.pcControlMode = new ParameterControl();
            this.pcEncoderSelection = new ParameterControl();
            this.pcGain = new ParameterControl();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.lineControl52 = new LineControl();
            this.lineControl1 = new LineControl();
            this.pictureBox3 = new PictureBox();
            this.lineControl2 = new LineControl();
            this.pcOutputLimit = new ParameterControl();
            this.lineControl3 = new LineControl();
            this.pictureBox54 = new PictureBox();
            this.parameterControl1 = new ParameterControl();
            this.lineControl4 = new LineControl();
            this.pictureBox4 = new PictureBox();
            this.parameterControl2 = new ParameterControl();
            this.pictureBox5 = new PictureBox();
            this.parameterControl3 = new ParameterControl();
            this.parameterControl4 = new ParameterControl();
            this.pictureBox6 = new PictureBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.parameterValueComponentAxisMode = new ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // pcControlMode
            // 
            this.pcControlMode.LanrovelLayout = LanrovelLayout.Horizontal;
            resources.ApplyResources(this.pcControlMode, "pcControlMode");
            this.pcControlMode.Name = "pcControlMode";
            this.pcControlMode.ParameterId = "Sub90Offset0";
            this.pcControlMode.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcEncoderSelection
            // 
            this.pcEncoderSelection.LanrovelLayout = LanrovelLayout.Horizontal;
            resources.ApplyResources(this.pcEncoderSelection, "pcEncoderSelection");
            this.pcEncoderSelection.Name = "pcEncoderSelection";
            this.pcEncoderSelection.ParameterId = "Sub92Offset0";
            this.pcEncoderSelection.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcGain
            // 
            this.pcGain.LanrovelLayout = LanrovelLayout.Vertical2;
            resources.ApplyResources(this.pcGain, "pcGain");
            this.pcGain.Name = "pcGain";
            this.pcGain.ParameterId = "Sub93Offset0";
            this.pcGain.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.P_controller_Bold_60x42;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.Limitation_Bold_60x42;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lineControl52
            // 
            this.lineControl52.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Left;
            this.lineControl52.ArrowEdge = EdgeType.Left;
            this.lineControl52.ArrowType = ArrowType.Filled;
            this.lineControl52.BackColor = System.Drawing.Color.Transparent;
            this.lineControl52.HintText = null;
            this.lineControl52.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl52, "lineControl52");
            this.lineControl52.Name = "lineControl52";
            this.lineControl52.ParameterId = "I607A";
            // 
            // lineControl1
            // 
            this.lineControl1.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Left;
            this.lineControl1.ArrowEdge = EdgeType.Left;
            this.lineControl1.ArrowType = ArrowType.Filled;
            this.lineControl1.BackColor = System.Drawing.Color.Transparent;
            this.lineControl1.HintText = null;
            this.lineControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl1, "lineControl1");
            this.lineControl1.Name = "lineControl1";
            this.lineControl1.ParameterId = "I607A";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.AddPoint;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // lineControl2
            // 
            this.lineControl2.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Left;
            this.lineControl2.ArrowEdge = EdgeType.Left;
            this.lineControl2.ArrowType = ArrowType.Filled;
            this.lineControl2.BackColor = System.Drawing.Color.Transparent;
            this.lineControl2.HintText = null;
            this.lineControl2.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl2, "lineControl2");
            this.lineControl2.Name = "lineControl2";
            this.lineControl2.ParameterId = "I607A";
            // 
            // pcOutputLimit
            // 
            this.pcOutputLimit.LanrovelLayout = LanrovelLayout.Vertical2;
            resources.ApplyResources(this.pcOutputLimit, "pcOutputLimit");
            this.pcOutputLimit.Name = "pcOutputLimit";
            this.pcOutputLimit.ParameterId = "Sub94Offset0";
            this.pcOutputLimit.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // lineControl3
            // 
            this.lineControl3.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Left;
            this.lineControl3.ArrowEdge = EdgeType.Left;
            this.lineControl3.ArrowType = ArrowType.Filled;
            this.lineControl3.BackColor = System.Drawing.Color.Transparent;
            this.lineControl3.HintText = null;
            this.lineControl3.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl3, "lineControl3");
            this.lineControl3.Name = "lineControl3";
            this.lineControl3.ParameterId = "I607A";
            // 
            // pictureBox54
            // 
            resources.ApplyResources(this.pictureBox54, "pictureBox54");
            this.pictureBox54.Name = "pictureBox54";
            this.pictureBox54.TabStop = false;
            // 
            // parameterControl1
            // 
            this.parameterControl1.LanrovelLayout = LanrovelLayout.Vertical2;
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "Sub10Offset0";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // lineControl4
            // 
            this.lineControl4.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Right;
            this.lineControl4.ArrowEdge = EdgeType.Left;
            this.lineControl4.ArrowType = ArrowType.Filled;
            this.lineControl4.BackColor = System.Drawing.Color.Transparent;
            this.lineControl4.HintText = null;
            this.lineControl4.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl4, "lineControl4");
            this.lineControl4.Name = "lineControl4";
            this.lineControl4.ParameterId = "";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.Point_R_Cdown_5;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // parameterControl2
            // 
            this.parameterControl2.LanrovelLayout = LanrovelLayout.Vertical2;
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "Sub14Offset0";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.Point_R_Cdown_2;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // parameterControl3
            // 
            this.parameterControl3.LanrovelLayout = LanrovelLayout.Vertical2;
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "Sub57Offset0";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // parameterControl4
            // 
            this.parameterControl4.LanrovelLayout = LanrovelLayout.Vertical2;
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "Sub95Offset0";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.Point_R_Cdown_2;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterValueComponentAxisMode
            // 
            this.parameterValueComponentAxisMode.ParameterId = "Sub27Offset0";
            this.parameterValueComponentAxisMode.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentAxisMode.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisMode_ParameterResultNotified);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.parameterControl4);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.parameterControl3);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.parameterControl2);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.lineControl4);
            this.Controls.Add(this.parameterControl1);
            this.Controls.Add(this.pictureBox54);
            this.Controls.Add(this.lineControl3);
            this.Controls.Add(this.pcOutputLimit);            
            this.Controls.Add(this.lineControl2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.lineControl1);
            this.Controls.Add(this.lineControl52);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);            
            this.Controls.Add(this.pcGain);
            this.Controls.Add(this.pcEncoderSelection);
            this.Controls.Add(this.pcControlMode);
            this.Name = "Axis_PosControler";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private ParameterControl pcControlMode;
        private ParameterControl pcEncoderSelection;
        private ParameterControl pcGain;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private LineControl lineControl52;
        private LineControl lineControl1;
        private PictureBox pictureBox3;
        private LineControl lineControl2;
        private ParameterControl pcOutputLimit;
        private LineControl lineControl3;
        private PictureBox pictureBox54;
        private ParameterControl parameterControl1;
        private LineControl lineControl4;
        private PictureBox pictureBox4;
        private ParameterControl parameterControl2;
        private PictureBox pictureBox5;
        private ParameterControl parameterControl3;
        private ParameterControl parameterControl4;
        private PictureBox pictureBox6;
        private Label label2;
        private Label label1;
        private ParameterValueComponent parameterValueComponentAxisMode;
    }
}
