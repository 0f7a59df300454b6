namespace Lanrovel.ParameterDialogs.Devicei900.MotionCiAAdvanced
{
    partial class PositionControllerControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionControllerControl));
            this.parameterControl_0x500DSub14 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500DSub93 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500DSub94 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500DSub95 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x60F4Sub00 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500DSub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500DSub90 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_0x500DSub90 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
            this.labelTitleExternalEncoder = new System.Windows.Forms.Label();
            this.parameterControl0x500DSub92 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelInternalEncoder = new System.Windows.Forms.Panel();
            this.linkLabelMotorControl = new System.Windows.Forms.LinkLabel();
            this.labelPositionControlSettingIn = new System.Windows.Forms.Label();
            this.ledControlInProgress = new Lanrovel.Gui.ParameterToolbox.LedControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
            this.panelInternalEncoder.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl_0x500DSub14
            // 
            this.parameterControl_0x500DSub14.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl_0x500DSub14, "parameterControl_0x500DSub14");
            this.parameterControl_0x500DSub14.Name = "parameterControl_0x500DSub14";
            this.parameterControl_0x500DSub14.ParameterId = "I500D:14";
            this.parameterControl_0x500DSub14.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_0x500DSub93
            // 
            this.parameterControl_0x500DSub93.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl_0x500DSub93, "parameterControl_0x500DSub93");
            this.parameterControl_0x500DSub93.Name = "parameterControl_0x500DSub93";
            this.parameterControl_0x500DSub93.ParameterId = "I500D:93";
            this.parameterControl_0x500DSub93.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_0x500DSub94
            // 
            this.parameterControl_0x500DSub94.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl_0x500DSub94, "parameterControl_0x500DSub94");
            this.parameterControl_0x500DSub94.Name = "parameterControl_0x500DSub94";
            this.parameterControl_0x500DSub94.ParameterId = "I500D:94";
            this.parameterControl_0x500DSub94.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_0x500DSub95
            // 
            this.parameterControl_0x500DSub95.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl_0x500DSub95, "parameterControl_0x500DSub95");
            this.parameterControl_0x500DSub95.Name = "parameterControl_0x500DSub95";
            this.parameterControl_0x500DSub95.ParameterId = "I500D:95";
            this.parameterControl_0x500DSub95.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_0x60F4Sub00
            // 
            this.parameterControl_0x60F4Sub00.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl_0x60F4Sub00, "parameterControl_0x60F4Sub00");
            this.parameterControl_0x60F4Sub00.Name = "parameterControl_0x60F4Sub00";
            this.parameterControl_0x60F4Sub00.ParameterId = "I60F4:00";
            this.parameterControl_0x60F4Sub00.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_0x500DSub10
            // 
            this.parameterControl_0x500DSub10.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl_0x500DSub10, "parameterControl_0x500DSub10");
            this.parameterControl_0x500DSub10.Name = "parameterControl_0x500DSub10";
            this.parameterControl_0x500DSub10.ParameterId = "I500D:10";
            this.parameterControl_0x500DSub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500DSub90
            // 
            this.parameterControl0x500DSub90.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x500DSub90, "parameterControl0x500DSub90");
            this.parameterControl0x500DSub90.Name = "parameterControl0x500DSub90";
            this.parameterControl0x500DSub90.ParameterId = "I500D:90";
            this.parameterControl0x500DSub90.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_0x500DSub90
            // 
            this.parameterValueComponent_0x500DSub90.ParameterId = "I500D:90";
            this.parameterValueComponent_0x500DSub90.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x500DSub90.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x500DSub90_ParameterResultNotified);
            // 
            // pictureBoxBackground
            // 
            this.pictureBoxBackground.Image = Resource.Position_controller_825x350_;
            resources.ApplyResources(this.pictureBoxBackground, "pictureBoxBackground");
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.TabStop = false;
            // 
            // labelTitleExternalEncoder
            // 
            resources.ApplyResources(this.labelTitleExternalEncoder, "labelTitleExternalEncoder");
            this.labelTitleExternalEncoder.Name = "labelTitleExternalEncoder";
            // 
            // parameterControl0x500DSub92
            // 
            this.parameterControl0x500DSub92.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x500DSub92, "parameterControl0x500DSub92");
            this.parameterControl0x500DSub92.Name = "parameterControl0x500DSub92";
            this.parameterControl0x500DSub92.ParameterId = "I500D:92";
            this.parameterControl0x500DSub92.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelInternalEncoder
            // 
            this.panelInternalEncoder.Controls.Add(this.linkLabelMotorControl);
            this.panelInternalEncoder.Controls.Add(this.labelPositionControlSettingIn);
            resources.ApplyResources(this.panelInternalEncoder, "panelInternalEncoder");
            this.panelInternalEncoder.Name = "panelInternalEncoder";
            // 
            // linkLabelMotorControl
            // 
            resources.ApplyResources(this.linkLabelMotorControl, "linkLabelMotorControl");
            this.linkLabelMotorControl.Name = "linkLabelMotorControl";
            this.linkLabelMotorControl.TabStop = true;
            this.linkLabelMotorControl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMotorControl_LinkClicked);
            // 
            // labelPositionControlSettingIn
            // 
            resources.ApplyResources(this.labelPositionControlSettingIn, "labelPositionControlSettingIn");
            this.labelPositionControlSettingIn.Name = "labelPositionControlSettingIn";
            // 
            // ledControlInProgress
            // 
            this.ledControlInProgress.BitExpression = null;
            this.ledControlInProgress.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
            resources.ApplyResources(this.ledControlInProgress, "ledControlInProgress");
            this.ledControlInProgress.Name = "ledControlInProgress";
            this.ledControlInProgress.ParameterId = "I2831:0";
            this.ledControlInProgress.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlInProgress.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // PositionControllerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelInternalEncoder);
            this.Controls.Add(this.ledControlInProgress);
            this.Controls.Add(this.parameterControl0x500DSub92);
            this.Controls.Add(this.labelTitleExternalEncoder);
            this.Controls.Add(this.parameterControl0x500DSub90);
            this.Controls.Add(this.parameterControl_0x500DSub10);
            this.Controls.Add(this.parameterControl_0x60F4Sub00);
            this.Controls.Add(this.parameterControl_0x500DSub95);
            this.Controls.Add(this.parameterControl_0x500DSub94);
            this.Controls.Add(this.parameterControl_0x500DSub93);
            this.Controls.Add(this.parameterControl_0x500DSub14);
            this.Controls.Add(this.pictureBoxBackground);
            this.Name = "PositionControllerControl";
            this.Controls.SetChildIndex(this.pictureBoxBackground, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500DSub14, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500DSub93, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500DSub94, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500DSub95, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x60F4Sub00, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500DSub10, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500DSub90, 0);
            this.Controls.SetChildIndex(this.labelTitleExternalEncoder, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500DSub92, 0);
            this.Controls.SetChildIndex(this.ledControlInProgress, 0);
            this.Controls.SetChildIndex(this.panelInternalEncoder, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
            this.panelInternalEncoder.ResumeLayout(false);
            this.panelInternalEncoder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x500DSub14;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x500DSub93;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x500DSub94;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x500DSub95;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x60F4Sub00;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x500DSub10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500DSub90;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_0x500DSub90;
        private System.Windows.Forms.PictureBox pictureBoxBackground;
        private System.Windows.Forms.Label labelTitleExternalEncoder;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500DSub92;
        private System.Windows.Forms.Panel panelInternalEncoder;
        private System.Windows.Forms.Label labelPositionControlSettingIn;
        private System.Windows.Forms.LinkLabel linkLabelMotorControl;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlInProgress;
    }
}
