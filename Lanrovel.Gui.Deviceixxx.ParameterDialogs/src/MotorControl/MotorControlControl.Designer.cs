namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorControl
{
    partial class MotorControlControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.LinkLabel linkLabel_VfShape;
        private ParameterToolbox.ParameterControl parameterControl1;

        private System.Windows.Forms.LinkLabel linkLabel_AdvancedMotorSetupControl;
        private System.Windows.Forms.LinkLabel linkLabel_MotorRotationalDirection;

        private ParameterToolbox.ParameterControl parameterControl2;
        private ParameterToolbox.ParameterControl parameterControl3;

        private System.Windows.Forms.LinkLabel linkLabel_SwitchingFrequency;

        private ParameterToolbox.ParameterControl parameterControl4;
        private ParameterToolbox.ParameterControl parameterControl5;
        private ParameterToolbox.ParameterControl parameterControl6;
        private ParameterToolbox.ParameterControl parameterControl7;
        private ParameterToolbox.ParameterControl parameterControl8;
        private ParameterToolbox.ParameterControl parameterControl9;

        private System.Windows.Forms.LinkLabel linkLabel_Boosts;

        private ParameterToolbox.ParameterControl parameterControl12;
        private ParameterToolbox.ParameterControl parameterControl13;
        private ParameterToolbox.ParameterControl parameterControl10;
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.LinkLabel linkLabel_SkipFrequencies;

        private System.Windows.Forms.LinkLabel linkLabel_OscillationDamping;

        private System.Windows.Forms.LinkLabel linkLabel_OverridePointOfFieldWeakening;
        private System.Windows.Forms.LinkLabel linkLabel_MotorProtection;
        private ParameterToolbox.ParameterControl parCtrl_2C00_0;
        private System.Windows.Forms.Panel panelTextSlvc;
        private System.Windows.Forms.Label lblTextSlvc;
        private System.Windows.Forms.Panel panelTextVfcOpenLoop;
        private System.Windows.Forms.Label lblTextVfcOpenLoop;
        private ParameterToolbox.ParameterValueComponent parValueComp_2C00_0;
        private System.Windows.Forms.Panel panelVf;
        private System.Windows.Forms.LinkLabel linkLabel_EncoderSetup;
        private System.Windows.Forms.Panel panelTextServoAsm;
        private System.Windows.Forms.Label lblTextServoAsm;
        private System.Windows.Forms.Panel panelTextSLPSM;
        private System.Windows.Forms.Label lblTextSLPSM;
        private System.Windows.Forms.LinkLabel linkLabel_SlipCompensation;
        private ParameterToolbox.ParameterControl parameterControl_6060_000;
        private System.Windows.Forms.LinkLabel linkLabel_TorqueControl;
        private System.Windows.Forms.Panel panelTextVfcClosedLoop;
        private System.Windows.Forms.Label labelTextVfcClosedLoop;
        private System.Windows.Forms.Label lblTextVfcClosedLoop;
        private System.Windows.Forms.Label lblSlsmPsm;
        private System.Windows.Forms.Panel panelTextSlsmPsm;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorControlControl));
            this.linkLabel_VfShape = new System.Windows.Forms.LinkLabel();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabel_AdvancedMotorSetupControl = new System.Windows.Forms.LinkLabel();
            this.linkLabel_MotorRotationalDirection = new System.Windows.Forms.LinkLabel();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabel_SwitchingFrequency = new System.Windows.Forms.LinkLabel();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabel_Boosts = new System.Windows.Forms.LinkLabel();
            this.parameterControl12 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl13 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel_SkipFrequencies = new System.Windows.Forms.LinkLabel();
            this.linkLabel_OscillationDamping = new System.Windows.Forms.LinkLabel();
            this.linkLabel_OverridePointOfFieldWeakening = new System.Windows.Forms.LinkLabel();
            this.linkLabel_MotorProtection = new System.Windows.Forms.LinkLabel();
            this.parCtrl_2C00_0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelTextSlvc = new System.Windows.Forms.Panel();
            this.lblTextSlvc = new System.Windows.Forms.Label();
            this.panelTextVfcOpenLoop = new System.Windows.Forms.Panel();
            this.lblTextVfcOpenLoop = new System.Windows.Forms.Label();
            this.parValueComp_2C00_0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelVf = new System.Windows.Forms.Panel();
            this.linkLabel_EncoderSetup = new System.Windows.Forms.LinkLabel();
            this.panelTextServoAsm = new System.Windows.Forms.Panel();
            this.lblTextServoAsm = new System.Windows.Forms.Label();
            this.panelTextSLPSM = new System.Windows.Forms.Panel();
            this.lblTextSLPSM = new System.Windows.Forms.Label();
            this.linkLabel_SlipCompensation = new System.Windows.Forms.LinkLabel();
            this.parameterControl_6060_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabel_TorqueControl = new System.Windows.Forms.LinkLabel();
            this.panelTextVfcClosedLoop = new System.Windows.Forms.Panel();
            this.lblTextVfcClosedLoop = new System.Windows.Forms.Label();
            this.labelTextVfcClosedLoop = new System.Windows.Forms.Label();
            this.lblSlsmPsm = new System.Windows.Forms.Label();
            this.panelTextSlsmPsm = new System.Windows.Forms.Panel();
            this.panelTextSlvc.SuspendLayout();
            this.panelTextVfcOpenLoop.SuspendLayout();
            this.panelVf.SuspendLayout();
            this.panelTextServoAsm.SuspendLayout();
            this.panelTextSLPSM.SuspendLayout();
            this.panelTextVfcClosedLoop.SuspendLayout();
            this.panelTextSlsmPsm.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabel_VfShape
            // 
            resources.ApplyResources(this.linkLabel_VfShape, "linkLabel_VfShape");
            this.linkLabel_VfShape.Name = "linkLabel_VfShape";
            this.linkLabel_VfShape.TabStop = true;
            this.linkLabel_VfShape.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // parameterControl1
            // 
            this.parameterControl1.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.ValueControl.LanrovelLayoutMode.LanrovelLayout;
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I2B00";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabel_AdvancedMotorSetupControl
            // 
            resources.ApplyResources(this.linkLabel_AdvancedMotorSetupControl, "linkLabel_AdvancedMotorSetupControl");
            this.linkLabel_AdvancedMotorSetupControl.Name = "linkLabel_AdvancedMotorSetupControl";
            this.linkLabel_AdvancedMotorSetupControl.TabStop = true;
            this.linkLabel_AdvancedMotorSetupControl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // linkLabel_MotorRotationalDirection
            // 
            resources.ApplyResources(this.linkLabel_MotorRotationalDirection, "linkLabel_MotorRotationalDirection");
            this.linkLabel_MotorRotationalDirection.Name = "linkLabel_MotorRotationalDirection";
            this.linkLabel_MotorRotationalDirection.TabStop = true;
            this.linkLabel_MotorRotationalDirection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // parameterControl2
            // 
            this.parameterControl2.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.ValueControl.LanrovelLayoutMode.LanrovelLayout;
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "I283A";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl3
            // 
            this.parameterControl3.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.ValueControl.LanrovelLayoutMode.LanrovelLayout;
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2939";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabel_SwitchingFrequency
            // 
            resources.ApplyResources(this.linkLabel_SwitchingFrequency, "linkLabel_SwitchingFrequency");
            this.linkLabel_SwitchingFrequency.Name = "linkLabel_SwitchingFrequency";
            this.linkLabel_SwitchingFrequency.TabStop = true;
            this.linkLabel_SwitchingFrequency.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // parameterControl4
            // 
            this.parameterControl4.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.ValueControl.LanrovelLayoutMode.LanrovelLayout;
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2C01:010";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl5
            // 
            resources.ApplyResources(this.parameterControl5, "parameterControl5");
            this.parameterControl5.Name = "parameterControl5";
            this.parameterControl5.ParameterId = "I6075";
            this.parameterControl5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl6
            // 
            resources.ApplyResources(this.parameterControl6, "parameterControl6");
            this.parameterControl6.Name = "parameterControl6";
            this.parameterControl6.ParameterId = "I2C01:4";
            this.parameterControl6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl7
            // 
            resources.ApplyResources(this.parameterControl7, "parameterControl7");
            this.parameterControl7.Name = "parameterControl7";
            this.parameterControl7.ParameterId = "I2C01:5";
            this.parameterControl7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl8
            // 
            resources.ApplyResources(this.parameterControl8, "parameterControl8");
            this.parameterControl8.Name = "parameterControl8";
            this.parameterControl8.ParameterId = "I2C01:7";
            this.parameterControl8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl9
            // 
            resources.ApplyResources(this.parameterControl9, "parameterControl9");
            this.parameterControl9.Name = "parameterControl9";
            this.parameterControl9.ParameterId = "I2C01:8";
            this.parameterControl9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabel_Boosts
            // 
            resources.ApplyResources(this.linkLabel_Boosts, "linkLabel_Boosts");
            this.linkLabel_Boosts.Name = "linkLabel_Boosts";
            this.linkLabel_Boosts.TabStop = true;
            this.linkLabel_Boosts.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // parameterControl12
            // 
            resources.ApplyResources(this.parameterControl12, "parameterControl12");
            this.parameterControl12.Name = "parameterControl12";
            this.parameterControl12.ParameterId = "I2D4B:1";
            this.parameterControl12.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl13
            // 
            resources.ApplyResources(this.parameterControl13, "parameterControl13");
            this.parameterControl13.Name = "parameterControl13";
            this.parameterControl13.ParameterId = "I6073";
            this.parameterControl13.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl10
            // 
            resources.ApplyResources(this.parameterControl10, "parameterControl10");
            this.parameterControl10.Name = "parameterControl10";
            this.parameterControl10.ParameterId = "I2D46:1";
            this.parameterControl10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // linkLabel_SkipFrequencies
            // 
            resources.ApplyResources(this.linkLabel_SkipFrequencies, "linkLabel_SkipFrequencies");
            this.linkLabel_SkipFrequencies.Name = "linkLabel_SkipFrequencies";
            this.linkLabel_SkipFrequencies.TabStop = true;
            this.linkLabel_SkipFrequencies.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // linkLabel_OscillationDamping
            // 
            resources.ApplyResources(this.linkLabel_OscillationDamping, "linkLabel_OscillationDamping");
            this.linkLabel_OscillationDamping.Name = "linkLabel_OscillationDamping";
            this.linkLabel_OscillationDamping.TabStop = true;
            this.linkLabel_OscillationDamping.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // linkLabel_OverridePointOfFieldWeakening
            // 
            resources.ApplyResources(this.linkLabel_OverridePointOfFieldWeakening, "linkLabel_OverridePointOfFieldWeakening");
            this.linkLabel_OverridePointOfFieldWeakening.Name = "linkLabel_OverridePointOfFieldWeakening";
            this.linkLabel_OverridePointOfFieldWeakening.TabStop = true;
            this.linkLabel_OverridePointOfFieldWeakening.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // linkLabel_MotorProtection
            // 
            resources.ApplyResources(this.linkLabel_MotorProtection, "linkLabel_MotorProtection");
            this.linkLabel_MotorProtection.Name = "linkLabel_MotorProtection";
            this.linkLabel_MotorProtection.TabStop = true;
            this.linkLabel_MotorProtection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // parCtrl_2C00_0
            // 
            this.parCtrl_2C00_0.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.ValueControl.LanrovelLayoutMode.LanrovelLayout;
            resources.ApplyResources(this.parCtrl_2C00_0, "parCtrl_2C00_0");
            this.parCtrl_2C00_0.Name = "parCtrl_2C00_0";
            this.parCtrl_2C00_0.ParameterId = "I2C00:0";
            this.parCtrl_2C00_0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelTextSlvc
            // 
            this.panelTextSlvc.Controls.Add(this.lblTextSlvc);
            resources.ApplyResources(this.panelTextSlvc, "panelTextSlvc");
            this.panelTextSlvc.Name = "panelTextSlvc";
            // 
            // lblTextSlvc
            // 
            resources.ApplyResources(this.lblTextSlvc, "lblTextSlvc");
            this.lblTextSlvc.Name = "lblTextSlvc";
            // 
            // panelTextVfcOpenLoop
            // 
            this.panelTextVfcOpenLoop.Controls.Add(this.lblTextVfcOpenLoop);
            resources.ApplyResources(this.panelTextVfcOpenLoop, "panelTextVfcOpenLoop");
            this.panelTextVfcOpenLoop.Name = "panelTextVfcOpenLoop";
            // 
            // lblTextVfcOpenLoop
            // 
            resources.ApplyResources(this.lblTextVfcOpenLoop, "lblTextVfcOpenLoop");
            this.lblTextVfcOpenLoop.Name = "lblTextVfcOpenLoop";
            // 
            // parValueComp_2C00_0
            // 
            this.parValueComp_2C00_0.ParameterId = "I2C00:0";
            this.parValueComp_2C00_0.ParameterMonitor = this.parameterMonitorComponent;
            this.parValueComp_2C00_0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValueComp_2C00_0_ParameterResultNotified);
            // 
            // panelVf
            // 
            this.panelVf.Controls.Add(this.parameterControl1);
            this.panelVf.Controls.Add(this.linkLabel_VfShape);
            resources.ApplyResources(this.panelVf, "panelVf");
            this.panelVf.Name = "panelVf";
            // 
            // linkLabel_EncoderSetup
            // 
            resources.ApplyResources(this.linkLabel_EncoderSetup, "linkLabel_EncoderSetup");
            this.linkLabel_EncoderSetup.Name = "linkLabel_EncoderSetup";
            this.linkLabel_EncoderSetup.TabStop = true;
            this.linkLabel_EncoderSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // panelTextServoAsm
            // 
            this.panelTextServoAsm.Controls.Add(this.lblTextServoAsm);
            resources.ApplyResources(this.panelTextServoAsm, "panelTextServoAsm");
            this.panelTextServoAsm.Name = "panelTextServoAsm";
            // 
            // lblTextServoAsm
            // 
            resources.ApplyResources(this.lblTextServoAsm, "lblTextServoAsm");
            this.lblTextServoAsm.Name = "lblTextServoAsm";
            // 
            // panelTextSLPSM
            // 
            this.panelTextSLPSM.Controls.Add(this.lblTextSLPSM);
            resources.ApplyResources(this.panelTextSLPSM, "panelTextSLPSM");
            this.panelTextSLPSM.Name = "panelTextSLPSM";
            // 
            // lblTextSLPSM
            // 
            resources.ApplyResources(this.lblTextSLPSM, "lblTextSLPSM");
            this.lblTextSLPSM.Name = "lblTextSLPSM";
            // 
            // linkLabel_SlipCompensation
            // 
            resources.ApplyResources(this.linkLabel_SlipCompensation, "linkLabel_SlipCompensation");
            this.linkLabel_SlipCompensation.Name = "linkLabel_SlipCompensation";
            this.linkLabel_SlipCompensation.TabStop = true;
            this.linkLabel_SlipCompensation.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // parameterControl_6060_000
            // 
            this.parameterControl_6060_000.LanrovelLayout = Lanrovel.Gui.GraphicsToolbox.ValueControl.LanrovelLayoutMode.LanrovelLayout;
            resources.ApplyResources(this.parameterControl_6060_000, "parameterControl_6060_000");
            this.parameterControl_6060_000.Name = "parameterControl_6060_000";
            this.parameterControl_6060_000.ParameterId = "I6060:0";
            this.parameterControl_6060_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabel_TorqueControl
            // 
            resources.ApplyResources(this.linkLabel_TorqueControl, "linkLabel_TorqueControl");
            this.linkLabel_TorqueControl.Name = "linkLabel_TorqueControl";
            this.linkLabel_TorqueControl.TabStop = true;
            this.linkLabel_TorqueControl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClicked);
            // 
            // panelTextVfcClosedLoop
            // 
            this.panelTextVfcClosedLoop.Controls.Add(this.lblTextVfcClosedLoop);
            this.panelTextVfcClosedLoop.Controls.Add(this.labelTextVfcClosedLoop);
            resources.ApplyResources(this.panelTextVfcClosedLoop, "panelTextVfcClosedLoop");
            this.panelTextVfcClosedLoop.Name = "panelTextVfcClosedLoop";
            // 
            // lblTextVfcClosedLoop
            // 
            resources.ApplyResources(this.lblTextVfcClosedLoop, "lblTextVfcClosedLoop");
            this.lblTextVfcClosedLoop.Name = "lblTextVfcClosedLoop";
            // 
            // labelTextVfcClosedLoop
            // 
            resources.ApplyResources(this.labelTextVfcClosedLoop, "labelTextVfcClosedLoop");
            this.labelTextVfcClosedLoop.Name = "labelTextVfcClosedLoop";
            // 
            // lblSlsmPsm
            // 
            resources.ApplyResources(this.lblSlsmPsm, "lblSlsmPsm");
            this.lblSlsmPsm.Name = "lblSlsmPsm";
            // 
            // panelTextSlsmPsm
            // 
            this.panelTextSlsmPsm.Controls.Add(this.lblSlsmPsm);
            resources.ApplyResources(this.panelTextSlsmPsm, "panelTextSlsmPsm");
            this.panelTextSlsmPsm.Name = "panelTextSlsmPsm";
            // 
            // MotorControlControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTextSlsmPsm);
            this.Controls.Add(this.linkLabel_TorqueControl);
            this.Controls.Add(this.panelTextVfcClosedLoop);
            this.Controls.Add(this.parameterControl_6060_000);
            this.Controls.Add(this.panelTextSLPSM);
            this.Controls.Add(this.panelTextServoAsm);
            this.Controls.Add(this.panelTextSlvc);
            this.Controls.Add(this.panelVf);
            this.Controls.Add(this.panelTextVfcOpenLoop);
            this.Controls.Add(this.parCtrl_2C00_0);
            this.Controls.Add(this.linkLabel_MotorProtection);
            this.Controls.Add(this.linkLabel_OverridePointOfFieldWeakening);
            this.Controls.Add(this.linkLabel_SlipCompensation);
            this.Controls.Add(this.linkLabel_OscillationDamping);
            this.Controls.Add(this.linkLabel_SkipFrequencies);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.parameterControl10);
            this.Controls.Add(this.parameterControl13);
            this.Controls.Add(this.parameterControl12);
            this.Controls.Add(this.linkLabel_Boosts);
            this.Controls.Add(this.parameterControl9);
            this.Controls.Add(this.parameterControl8);
            this.Controls.Add(this.parameterControl7);
            this.Controls.Add(this.parameterControl6);
            this.Controls.Add(this.parameterControl5);
            this.Controls.Add(this.parameterControl4);
            this.Controls.Add(this.parameterControl3);
            this.Controls.Add(this.linkLabel_SwitchingFrequency);
            this.Controls.Add(this.parameterControl2);
            this.Controls.Add(this.linkLabel_MotorRotationalDirection);
            this.Controls.Add(this.linkLabel_EncoderSetup);
            this.Controls.Add(this.linkLabel_AdvancedMotorSetupControl);
            this.MinimumSize = new System.Drawing.Size(1140, 560);
            this.Name = "MotorControlControl";
            this.Controls.SetChildIndex(this.linkLabel_AdvancedMotorSetupControl, 0);
            this.Controls.SetChildIndex(this.linkLabel_EncoderSetup, 0);
            this.Controls.SetChildIndex(this.linkLabel_MotorRotationalDirection, 0);
            this.Controls.SetChildIndex(this.parameterControl2, 0);
            this.Controls.SetChildIndex(this.linkLabel_SwitchingFrequency, 0);
            this.Controls.SetChildIndex(this.parameterControl3, 0);
            this.Controls.SetChildIndex(this.parameterControl4, 0);
            this.Controls.SetChildIndex(this.parameterControl5, 0);
            this.Controls.SetChildIndex(this.parameterControl6, 0);
            this.Controls.SetChildIndex(this.parameterControl7, 0);
            this.Controls.SetChildIndex(this.parameterControl8, 0);
            this.Controls.SetChildIndex(this.parameterControl9, 0);
            this.Controls.SetChildIndex(this.linkLabel_Boosts, 0);
            this.Controls.SetChildIndex(this.parameterControl12, 0);
            this.Controls.SetChildIndex(this.parameterControl13, 0);
            this.Controls.SetChildIndex(this.parameterControl10, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.linkLabel_SkipFrequencies, 0);
            this.Controls.SetChildIndex(this.linkLabel_OscillationDamping, 0);
            this.Controls.SetChildIndex(this.linkLabel_SlipCompensation, 0);
            this.Controls.SetChildIndex(this.linkLabel_OverridePointOfFieldWeakening, 0);
            this.Controls.SetChildIndex(this.linkLabel_MotorProtection, 0);
            this.Controls.SetChildIndex(this.parCtrl_2C00_0, 0);
            this.Controls.SetChildIndex(this.panelTextVfcOpenLoop, 0);
            this.Controls.SetChildIndex(this.panelVf, 0);
            this.Controls.SetChildIndex(this.panelTextSlvc, 0);
            this.Controls.SetChildIndex(this.panelTextServoAsm, 0);
            this.Controls.SetChildIndex(this.panelTextSLPSM, 0);
            this.Controls.SetChildIndex(this.parameterControl_6060_000, 0);
            this.Controls.SetChildIndex(this.panelTextVfcClosedLoop, 0);
            this.Controls.SetChildIndex(this.linkLabel_TorqueControl, 0);
            this.Controls.SetChildIndex(this.panelTextSlsmPsm, 0);
            this.panelTextSlvc.ResumeLayout(false);
            this.panelTextVfcOpenLoop.ResumeLayout(false);
            this.panelVf.ResumeLayout(false);
            this.panelVf.PerformLayout();
            this.panelTextServoAsm.ResumeLayout(false);
            this.panelTextSLPSM.ResumeLayout(false);
            this.panelTextVfcClosedLoop.ResumeLayout(false);
            this.panelTextSlsmPsm.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
