namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MotorProtection
{
    partial class MotorProtectionControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorProtectionControl));
            this.expandablePanel1 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl_2D4B_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelUL = new System.Windows.Forms.Label();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl_6075_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanel_MotorTempSensorSetup = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.parameterControl_2D49_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label4 = new System.Windows.Forms.Label();
            this.expandablePanel3 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl_6075_000_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.parameterControl8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label6 = new System.Windows.Forms.Label();
            this.expandablePanel2 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.linkLabel_AdvancedMotorSetup = new System.Windows.Forms.LinkLabel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label9 = new System.Windows.Forms.Label();
            this.parameterControl_6075_000_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label10 = new System.Windows.Forms.Label();
            this.parameterControl7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label11 = new System.Windows.Forms.Label();
            this.expandablePanelMotorPhaseFailureDetection = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.labelUnit_6075 = new System.Windows.Forms.Label();
            this.valueTextBoxControl2x0x6075 = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput.ValueTextBoxControl();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.parameterControl16 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl15 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl14 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl13 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl12 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_6075_000_4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label14 = new System.Windows.Forms.Label();
            this.expandablePanel5 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelWarningOverspeed = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x6080Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelSetpoint = new System.Windows.Forms.Label();
            this.parameterControl0x2D44Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x400CSub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.parameterControl20 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2C01_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2C01_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label8 = new System.Windows.Forms.Label();
            this.expandablePanel6 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl0x6072Sub0_Bottom = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6072Sub0_Up = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelNetworkTargetTorqueBottom = new System.Windows.Forms.Panel();
            this.labelNetworkTargetTorqueBottom = new System.Windows.Forms.Label();
            this.panelNetworkTargetTorqueUp = new System.Windows.Forms.Panel();
            this.labelNetworkTargetTorqueUp = new System.Windows.Forms.Label();
            this.parameterControl0x60E1Sub0Bottom = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x60E0Sub0Up = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2DA5Sub4Bottom = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2DA5Sub4Up = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2DA4Sub4Bottom = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2DA4Sub4Up = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelFixedLimitBottom = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.labelNameLimitBottom = new System.Windows.Forms.Label();
            this.panelFixedLimitUp = new System.Windows.Forms.Panel();
            this.textBoxLimitUp = new System.Windows.Forms.TextBox();
            this.labelUnitLimitUp = new System.Windows.Forms.Label();
            this.labelNameLimitUp = new System.Windows.Forms.Label();
            this.parameterControl0x2949Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2949Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelMinusBottom = new System.Windows.Forms.Label();
            this.parameterControl0x6072Sub0_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelTorqueMonitoring = new System.Windows.Forms.Panel();
            this.parameterControl0x2D67Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2D67Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel6 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.ledControl_2831_000_3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2949Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl0x2949Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6072Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2B10Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6077Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_6076_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.parameterValueComponentValue = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2949Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2949Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2C00Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6080Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2D44Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.expandablePanel_MotorTempSensorSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.expandablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.expandablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.expandablePanelMotorPhaseFailureDetection.SuspendLayout();
            this.expandablePanel5.SuspendLayout();
            this.panelWarningOverspeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.expandablePanel6.SuspendLayout();
            this.panelNetworkTargetTorqueBottom.SuspendLayout();
            this.panelNetworkTargetTorqueUp.SuspendLayout();
            this.panelFixedLimitBottom.SuspendLayout();
            this.panelFixedLimitUp.SuspendLayout();
            this.panelTorqueMonitoring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.Controls.Add(this.parameterControl_2D4B_3);
            this.expandablePanel1.Controls.Add(this.pictureBox2);
            this.expandablePanel1.Controls.Add(this.parameterControl4);
            this.expandablePanel1.Controls.Add(this.pictureBox1);
            this.expandablePanel1.Controls.Add(this.label3);
            this.expandablePanel1.Controls.Add(this.labelUL);
            this.expandablePanel1.Controls.Add(this.parameterControl3);
            this.expandablePanel1.Controls.Add(this.label1);
            this.expandablePanel1.Controls.Add(this.parameterControl_6075_000);
            this.expandablePanel1.Controls.Add(this.referenceNumberControl1);
            this.expandablePanel1.Controls.Add(this.parameterControl1);
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.ExpandedHeight = 375;
            this.expandablePanel1.Name = "expandablePanel1";
            // 
            // parameterControl_2D4B_3
            // 
            this.parameterControl_2D4B_3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2D4B_3, "parameterControl_2D4B_3");
            this.parameterControl_2D4B_3.Name = "parameterControl_2D4B_3";
            this.parameterControl_2D4B_3.ParameterId = "I2D4B:003";
            this.parameterControl_2D4B_3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // parameterControl4
            // 
            this.parameterControl4.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2D88";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.i2t_500x275;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelUL
            // 
            resources.ApplyResources(this.labelUL, "labelUL");
            this.labelUL.Name = "labelUL";
            // 
            // parameterControl3
            // 
            this.parameterControl3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2D4B:002";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl_6075_000
            // 
            this.parameterControl_6075_000.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_6075_000, "parameterControl_6075_000");
            this.parameterControl_6075_000.Name = "parameterControl_6075_000";
            this.parameterControl_6075_000.ParameterId = "I6075";
            this.parameterControl_6075_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_6075_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // parameterControl1
            // 
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I2D4B:001";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanel_MotorTempSensorSetup
            // 
            this.expandablePanel_MotorTempSensorSetup.Controls.Add(this.label5);
            this.expandablePanel_MotorTempSensorSetup.Controls.Add(this.pictureBox3);
            this.expandablePanel_MotorTempSensorSetup.Controls.Add(this.parameterControl_2D49_002);
            this.expandablePanel_MotorTempSensorSetup.Controls.Add(this.label4);
            resources.ApplyResources(this.expandablePanel_MotorTempSensorSetup, "expandablePanel_MotorTempSensorSetup");
            this.expandablePanel_MotorTempSensorSetup.ExpandedHeight = 205;
            this.expandablePanel_MotorTempSensorSetup.Name = "expandablePanel_MotorTempSensorSetup";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resource.message_info_40x40;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // parameterControl_2D49_002
            // 
            this.parameterControl_2D49_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2D49_002, "parameterControl_2D49_002");
            this.parameterControl_2D49_002.Name = "parameterControl_2D49_002";
            this.parameterControl_2D49_002.ParameterId = "I2D49:002";
            this.parameterControl_2D49_002.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // expandablePanel3
            // 
            this.expandablePanel3.Controls.Add(this.parameterDialogLabel3);
            this.expandablePanel3.Controls.Add(this.parameterDialogLabel4);
            this.expandablePanel3.Controls.Add(this.parameterDialogLabel2);
            this.expandablePanel3.Controls.Add(this.parameterDialogLabel1);
            this.expandablePanel3.Controls.Add(this.parameterControl_6075_000_3);
            this.expandablePanel3.Controls.Add(this.referenceNumberControl2);
            this.expandablePanel3.Controls.Add(this.pictureBox4);
            this.expandablePanel3.Controls.Add(this.parameterControl8);
            this.expandablePanel3.Controls.Add(this.parameterControl6);
            this.expandablePanel3.Controls.Add(this.label6);
            resources.ApplyResources(this.expandablePanel3, "expandablePanel3");
            this.expandablePanel3.ExpandedHeight = 532;
            this.expandablePanel3.Name = "expandablePanel3";
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // parameterDialogLabel4
            // 
            resources.ApplyResources(this.parameterDialogLabel4, "parameterDialogLabel4");
            this.parameterDialogLabel4.Name = "parameterDialogLabel4";
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // parameterControl_6075_000_3
            // 
            this.parameterControl_6075_000_3.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_6075_000_3, "parameterControl_6075_000_3");
            this.parameterControl_6075_000_3.Name = "parameterControl_6075_000_3";
            this.parameterControl_6075_000_3.ParameterId = "I6075";
            this.parameterControl_6075_000_3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_6075_000_3.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 1;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resource.Current_limit_500x375;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // parameterControl8
            // 
            resources.ApplyResources(this.parameterControl8, "parameterControl8");
            this.parameterControl8.Name = "parameterControl8";
            this.parameterControl8.ParameterId = "I6078";
            this.parameterControl8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl6
            // 
            resources.ApplyResources(this.parameterControl6, "parameterControl6");
            this.parameterControl6.Name = "parameterControl6";
            this.parameterControl6.ParameterId = "I6073";
            this.parameterControl6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // expandablePanel2
            // 
            this.expandablePanel2.Controls.Add(this.linkLabel_AdvancedMotorSetup);
            this.expandablePanel2.Controls.Add(this.pictureBox5);
            this.expandablePanel2.Controls.Add(this.label7);
            this.expandablePanel2.Controls.Add(this.parameterControl2);
            this.expandablePanel2.Controls.Add(this.label9);
            this.expandablePanel2.Controls.Add(this.parameterControl_6075_000_2);
            this.expandablePanel2.Controls.Add(this.label10);
            this.expandablePanel2.Controls.Add(this.parameterControl7);
            this.expandablePanel2.Controls.Add(this.label11);
            resources.ApplyResources(this.expandablePanel2, "expandablePanel2");
            this.expandablePanel2.ExpandedHeight = 253;
            this.expandablePanel2.Name = "expandablePanel2";
            // 
            // linkLabel_AdvancedMotorSetup
            // 
            resources.ApplyResources(this.linkLabel_AdvancedMotorSetup, "linkLabel_AdvancedMotorSetup");
            this.linkLabel_AdvancedMotorSetup.Name = "linkLabel_AdvancedMotorSetup";
            this.linkLabel_AdvancedMotorSetup.TabStop = true;
            this.linkLabel_AdvancedMotorSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_AdvancedMotorSetup_LinkClicked);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Resource.message_info_40x40;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // parameterControl2
            // 
            this.parameterControl2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "I2D46:002";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // parameterControl_6075_000_2
            // 
            this.parameterControl_6075_000_2.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_6075_000_2, "parameterControl_6075_000_2");
            this.parameterControl_6075_000_2.Name = "parameterControl_6075_000_2";
            this.parameterControl_6075_000_2.ParameterId = "I6075";
            this.parameterControl_6075_000_2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_6075_000_2.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // parameterControl7
            // 
            resources.ApplyResources(this.parameterControl7, "parameterControl7");
            this.parameterControl7.Name = "parameterControl7";
            this.parameterControl7.ParameterId = "I2D46:001";
            this.parameterControl7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // expandablePanelMotorPhaseFailureDetection
            // 
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.labelUnit_6075);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.valueTextBoxControl2x0x6075);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.label15);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.label13);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.parameterControl16);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.parameterControl15);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.parameterControl14);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.parameterControl13);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.parameterControl12);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.parameterControl11);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.parameterControl_6075_000_4);
            this.expandablePanelMotorPhaseFailureDetection.Controls.Add(this.label14);
            resources.ApplyResources(this.expandablePanelMotorPhaseFailureDetection, "expandablePanelMotorPhaseFailureDetection");
            this.expandablePanelMotorPhaseFailureDetection.ExpandedHeight = 269;
            this.expandablePanelMotorPhaseFailureDetection.Name = "expandablePanelMotorPhaseFailureDetection";
            // 
            // labelUnit_6075
            // 
            resources.ApplyResources(this.labelUnit_6075, "labelUnit_6075");
            this.labelUnit_6075.Name = "labelUnit_6075";
            // 
            // valueTextBoxControl2x0x6075
            // 
            this.valueTextBoxControl2x0x6075.AppliedDeviceState = Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput.DeviceState.Unknown;
            this.valueTextBoxControl2x0x6075.BackColor = System.Drawing.Color.Khaki;
            resources.ApplyResources(this.valueTextBoxControl2x0x6075, "valueTextBoxControl2x0x6075");
            this.valueTextBoxControl2x0x6075.ForeColor = System.Drawing.SystemColors.WindowText;
            this.valueTextBoxControl2x0x6075.FormatString = "";
            this.valueTextBoxControl2x0x6075.IsEditable = false;
            this.valueTextBoxControl2x0x6075.Name = "valueTextBoxControl2x0x6075";
            this.valueTextBoxControl2x0x6075.Parameter = null;
            this.valueTextBoxControl2x0x6075.ReadOnly = true;
            this.valueTextBoxControl2x0x6075.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // parameterControl16
            // 
            this.parameterControl16.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl16, "parameterControl16");
            this.parameterControl16.Name = "parameterControl16";
            this.parameterControl16.ParameterId = "I2C00:000";
            this.parameterControl16.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl15
            // 
            this.parameterControl15.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl15, "parameterControl15");
            this.parameterControl15.Name = "parameterControl15";
            this.parameterControl15.ParameterId = "I2D45:001";
            this.parameterControl15.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl14
            // 
            resources.ApplyResources(this.parameterControl14, "parameterControl14");
            this.parameterControl14.Name = "parameterControl14";
            this.parameterControl14.ParameterId = "I2D45:003";
            this.parameterControl14.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl13
            // 
            resources.ApplyResources(this.parameterControl13, "parameterControl13");
            this.parameterControl13.Name = "parameterControl13";
            this.parameterControl13.ParameterId = "I2D89:000";
            this.parameterControl13.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl12
            // 
            resources.ApplyResources(this.parameterControl12, "parameterControl12");
            this.parameterControl12.Name = "parameterControl12";
            this.parameterControl12.ParameterId = "I2D45:002";
            this.parameterControl12.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl11
            // 
            resources.ApplyResources(this.parameterControl11, "parameterControl11");
            this.parameterControl11.Name = "parameterControl11";
            this.parameterControl11.ParameterId = "I6078:000";
            this.parameterControl11.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_6075_000_4
            // 
            this.parameterControl_6075_000_4.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_6075_000_4, "parameterControl_6075_000_4");
            this.parameterControl_6075_000_4.Name = "parameterControl_6075_000_4";
            this.parameterControl_6075_000_4.ParameterId = "I6075:000";
            this.parameterControl_6075_000_4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_6075_000_4.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // expandablePanel5
            // 
            this.expandablePanel5.Controls.Add(this.panelWarningOverspeed);
            this.expandablePanel5.Controls.Add(this.parameterControl0x6080Sub0);
            this.expandablePanel5.Controls.Add(this.labelSetpoint);
            this.expandablePanel5.Controls.Add(this.parameterControl0x2D44Sub1);
            this.expandablePanel5.Controls.Add(this.parameterControl0x400CSub4);
            this.expandablePanel5.Controls.Add(this.pictureBox7);
            this.expandablePanel5.Controls.Add(this.parameterControl20);
            this.expandablePanel5.Controls.Add(this.parameterControl_2C01_005);
            this.expandablePanel5.Controls.Add(this.parameterControl_2C01_004);
            this.expandablePanel5.Controls.Add(this.label8);
            resources.ApplyResources(this.expandablePanel5, "expandablePanel5");
            this.expandablePanel5.ExpandedHeight = 306;
            this.expandablePanel5.Name = "expandablePanel5";
            // 
            // panelWarningOverspeed
            // 
            this.panelWarningOverspeed.Controls.Add(this.label2);
            this.panelWarningOverspeed.Controls.Add(this.pictureBox8);
            resources.ApplyResources(this.panelWarningOverspeed, "panelWarningOverspeed");
            this.panelWarningOverspeed.Name = "panelWarningOverspeed";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // parameterControl0x6080Sub0
            // 
            this.parameterControl0x6080Sub0.LanrovelLayout = 11;
            this.parameterControl0x6080Sub0.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x6080Sub0, "parameterControl0x6080Sub0");
            this.parameterControl0x6080Sub0.Name = "parameterControl0x6080Sub0";
            this.parameterControl0x6080Sub0.ParameterId = "I6080:0";
            this.parameterControl0x6080Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x6080Sub0.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // labelSetpoint
            // 
            resources.ApplyResources(this.labelSetpoint, "labelSetpoint");
            this.labelSetpoint.Name = "labelSetpoint";
            // 
            // parameterControl0x2D44Sub1
            // 
            this.parameterControl0x2D44Sub1.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x2D44Sub1, "parameterControl0x2D44Sub1");
            this.parameterControl0x2D44Sub1.Name = "parameterControl0x2D44Sub1";
            this.parameterControl0x2D44Sub1.ParameterId = "I2D44:001";
            this.parameterControl0x2D44Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x400CSub4
            // 
            this.parameterControl0x400CSub4.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x400CSub4, "parameterControl0x400CSub4");
            this.parameterControl0x400CSub4.Name = "parameterControl0x400CSub4";
            this.parameterControl0x400CSub4.ParameterId = "I400C:004";
            this.parameterControl0x400CSub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = Resource.Overspeed_monitoring_725x100;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // parameterControl20
            // 
            this.parameterControl20.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl20, "parameterControl20");
            this.parameterControl20.Name = "parameterControl20";
            this.parameterControl20.ParameterId = "I2D44:002";
            this.parameterControl20.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2C01_005
            // 
            this.parameterControl_2C01_005.LanrovelLayout = 11;
            this.parameterControl_2C01_005.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2C01_005, "parameterControl_2C01_005");
            this.parameterControl_2C01_005.Name = "parameterControl_2C01_005";
            this.parameterControl_2C01_005.ParameterId = "I2C01:005";
            this.parameterControl_2C01_005.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2C01_005.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl_2C01_004
            // 
            this.parameterControl_2C01_004.LanrovelLayout = 11;
            this.parameterControl_2C01_004.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2C01_004, "parameterControl_2C01_004");
            this.parameterControl_2C01_004.Name = "parameterControl_2C01_004";
            this.parameterControl_2C01_004.ParameterId = "I2C01:004";
            this.parameterControl_2C01_004.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2C01_004.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // expandablePanel6
            // 
            this.expandablePanel6.Controls.Add(this.parameterControl0x6072Sub0_Bottom);
            this.expandablePanel6.Controls.Add(this.parameterControl0x6072Sub0_Up);
            this.expandablePanel6.Controls.Add(this.panelNetworkTargetTorqueBottom);
            this.expandablePanel6.Controls.Add(this.panelNetworkTargetTorqueUp);
            this.expandablePanel6.Controls.Add(this.parameterControl0x60E1Sub0Bottom);
            this.expandablePanel6.Controls.Add(this.parameterControl0x60E0Sub0Up);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2DA5Sub4Bottom);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2DA5Sub4Up);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2DA4Sub4Bottom);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2DA4Sub4Up);
            this.expandablePanel6.Controls.Add(this.panelFixedLimitBottom);
            this.expandablePanel6.Controls.Add(this.panelFixedLimitUp);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2949Sub4);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2949Sub3);
            this.expandablePanel6.Controls.Add(this.labelMinusBottom);
            this.expandablePanel6.Controls.Add(this.parameterControl0x6072Sub0_2);
            this.expandablePanel6.Controls.Add(this.panelTorqueMonitoring);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2949Sub2);
            this.expandablePanel6.Controls.Add(this.parameterDialogLabel5);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2949Sub1);
            this.expandablePanel6.Controls.Add(this.parameterControl0x6072Sub0);
            this.expandablePanel6.Controls.Add(this.parameterControl0x2B10Sub1);
            this.expandablePanel6.Controls.Add(this.parameterControl0x6077Sub0);
            this.expandablePanel6.Controls.Add(this.parameterControl_6076_000);
            this.expandablePanel6.Controls.Add(this.pictureBox6);
            resources.ApplyResources(this.expandablePanel6, "expandablePanel6");
            this.expandablePanel6.ExpandedHeight = 486;
            this.expandablePanel6.Name = "expandablePanel6";
            // 
            // parameterControl0x6072Sub0_Bottom
            // 
            resources.ApplyResources(this.parameterControl0x6072Sub0_Bottom, "parameterControl0x6072Sub0_Bottom");
            this.parameterControl0x6072Sub0_Bottom.Name = "parameterControl0x6072Sub0_Bottom";
            this.parameterControl0x6072Sub0_Bottom.ParameterId = "I6072:0";
            this.parameterControl0x6072Sub0_Bottom.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6072Sub0_Up
            // 
            resources.ApplyResources(this.parameterControl0x6072Sub0_Up, "parameterControl0x6072Sub0_Up");
            this.parameterControl0x6072Sub0_Up.Name = "parameterControl0x6072Sub0_Up";
            this.parameterControl0x6072Sub0_Up.ParameterId = "I6072:0";
            this.parameterControl0x6072Sub0_Up.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelNetworkTargetTorqueBottom
            // 
            this.panelNetworkTargetTorqueBottom.Controls.Add(this.labelNetworkTargetTorqueBottom);
            resources.ApplyResources(this.panelNetworkTargetTorqueBottom, "panelNetworkTargetTorqueBottom");
            this.panelNetworkTargetTorqueBottom.Name = "panelNetworkTargetTorqueBottom";
            // 
            // labelNetworkTargetTorqueBottom
            // 
            resources.ApplyResources(this.labelNetworkTargetTorqueBottom, "labelNetworkTargetTorqueBottom");
            this.labelNetworkTargetTorqueBottom.Name = "labelNetworkTargetTorqueBottom";
            // 
            // panelNetworkTargetTorqueUp
            // 
            this.panelNetworkTargetTorqueUp.Controls.Add(this.labelNetworkTargetTorqueUp);
            resources.ApplyResources(this.panelNetworkTargetTorqueUp, "panelNetworkTargetTorqueUp");
            this.panelNetworkTargetTorqueUp.Name = "panelNetworkTargetTorqueUp";
            // 
            // labelNetworkTargetTorqueUp
            // 
            resources.ApplyResources(this.labelNetworkTargetTorqueUp, "labelNetworkTargetTorqueUp");
            this.labelNetworkTargetTorqueUp.Name = "labelNetworkTargetTorqueUp";
            // 
            // parameterControl0x60E1Sub0Bottom
            // 
            resources.ApplyResources(this.parameterControl0x60E1Sub0Bottom, "parameterControl0x60E1Sub0Bottom");
            this.parameterControl0x60E1Sub0Bottom.Name = "parameterControl0x60E1Sub0Bottom";
            this.parameterControl0x60E1Sub0Bottom.ParameterId = "I60E1:0";
            this.parameterControl0x60E1Sub0Bottom.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x60E0Sub0Up
            // 
            resources.ApplyResources(this.parameterControl0x60E0Sub0Up, "parameterControl0x60E0Sub0Up");
            this.parameterControl0x60E0Sub0Up.Name = "parameterControl0x60E0Sub0Up";
            this.parameterControl0x60E0Sub0Up.ParameterId = "I60E0:0";
            this.parameterControl0x60E0Sub0Up.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2DA5Sub4Bottom
            // 
            this.parameterControl0x2DA5Sub4Bottom.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x2DA5Sub4Bottom, "parameterControl0x2DA5Sub4Bottom");
            this.parameterControl0x2DA5Sub4Bottom.Name = "parameterControl0x2DA5Sub4Bottom";
            this.parameterControl0x2DA5Sub4Bottom.ParameterId = "I2DA5:4";
            this.parameterControl0x2DA5Sub4Bottom.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2DA5Sub4Bottom.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x2DA5Sub4Up
            // 
            this.parameterControl0x2DA5Sub4Up.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x2DA5Sub4Up, "parameterControl0x2DA5Sub4Up");
            this.parameterControl0x2DA5Sub4Up.Name = "parameterControl0x2DA5Sub4Up";
            this.parameterControl0x2DA5Sub4Up.ParameterId = "I2DA5:4";
            this.parameterControl0x2DA5Sub4Up.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2DA5Sub4Up.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x2DA4Sub4Bottom
            // 
            this.parameterControl0x2DA4Sub4Bottom.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x2DA4Sub4Bottom, "parameterControl0x2DA4Sub4Bottom");
            this.parameterControl0x2DA4Sub4Bottom.Name = "parameterControl0x2DA4Sub4Bottom";
            this.parameterControl0x2DA4Sub4Bottom.ParameterId = "I2DA4:4";
            this.parameterControl0x2DA4Sub4Bottom.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2DA4Sub4Bottom.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x2DA4Sub4Up
            // 
            this.parameterControl0x2DA4Sub4Up.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x2DA4Sub4Up, "parameterControl0x2DA4Sub4Up");
            this.parameterControl0x2DA4Sub4Up.Name = "parameterControl0x2DA4Sub4Up";
            this.parameterControl0x2DA4Sub4Up.ParameterId = "I2DA4:4";
            this.parameterControl0x2DA4Sub4Up.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2DA4Sub4Up.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // panelFixedLimitBottom
            // 
            this.panelFixedLimitBottom.Controls.Add(this.textBox1);
            this.panelFixedLimitBottom.Controls.Add(this.label17);
            this.panelFixedLimitBottom.Controls.Add(this.labelNameLimitBottom);
            resources.ApplyResources(this.panelFixedLimitBottom, "panelFixedLimitBottom");
            this.panelFixedLimitBottom.Name = "panelFixedLimitBottom";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // labelNameLimitBottom
            // 
            resources.ApplyResources(this.labelNameLimitBottom, "labelNameLimitBottom");
            this.labelNameLimitBottom.Name = "labelNameLimitBottom";
            // 
            // panelFixedLimitUp
            // 
            this.panelFixedLimitUp.Controls.Add(this.textBoxLimitUp);
            this.panelFixedLimitUp.Controls.Add(this.labelUnitLimitUp);
            this.panelFixedLimitUp.Controls.Add(this.labelNameLimitUp);
            resources.ApplyResources(this.panelFixedLimitUp, "panelFixedLimitUp");
            this.panelFixedLimitUp.Name = "panelFixedLimitUp";
            // 
            // textBoxLimitUp
            // 
            resources.ApplyResources(this.textBoxLimitUp, "textBoxLimitUp");
            this.textBoxLimitUp.Name = "textBoxLimitUp";
            this.textBoxLimitUp.ReadOnly = true;
            // 
            // labelUnitLimitUp
            // 
            resources.ApplyResources(this.labelUnitLimitUp, "labelUnitLimitUp");
            this.labelUnitLimitUp.Name = "labelUnitLimitUp";
            // 
            // labelNameLimitUp
            // 
            resources.ApplyResources(this.labelNameLimitUp, "labelNameLimitUp");
            this.labelNameLimitUp.Name = "labelNameLimitUp";
            // 
            // parameterControl0x2949Sub4
            // 
            this.parameterControl0x2949Sub4.AllowEdit = false;
            this.parameterControl0x2949Sub4.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x2949Sub4, "parameterControl0x2949Sub4");
            this.parameterControl0x2949Sub4.Name = "parameterControl0x2949Sub4";
            this.parameterControl0x2949Sub4.ParameterId = "I2949:4";
            this.parameterControl0x2949Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2949Sub3
            // 
            this.parameterControl0x2949Sub3.AllowEdit = false;
            this.parameterControl0x2949Sub3.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x2949Sub3, "parameterControl0x2949Sub3");
            this.parameterControl0x2949Sub3.Name = "parameterControl0x2949Sub3";
            this.parameterControl0x2949Sub3.ParameterId = "I2949:3";
            this.parameterControl0x2949Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelMinusBottom
            // 
            resources.ApplyResources(this.labelMinusBottom, "labelMinusBottom");
            this.labelMinusBottom.Name = "labelMinusBottom";
            // 
            // parameterControl0x6072Sub0_2
            // 
            this.parameterControl0x6072Sub0_2.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x6072Sub0_2, "parameterControl0x6072Sub0_2");
            this.parameterControl0x6072Sub0_2.Name = "parameterControl0x6072Sub0_2";
            this.parameterControl0x6072Sub0_2.ParameterId = "I6072:0";
            this.parameterControl0x6072Sub0_2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelTorqueMonitoring
            // 
            this.panelTorqueMonitoring.Controls.Add(this.parameterControl0x2D67Sub1);
            this.panelTorqueMonitoring.Controls.Add(this.parameterControl0x2D67Sub2);
            this.panelTorqueMonitoring.Controls.Add(this.parameterDialogLabel6);
            this.panelTorqueMonitoring.Controls.Add(this.ledControl_2831_000_3);
            resources.ApplyResources(this.panelTorqueMonitoring, "panelTorqueMonitoring");
            this.panelTorqueMonitoring.Name = "panelTorqueMonitoring";
            // 
            // parameterControl0x2D67Sub1
            // 
            this.parameterControl0x2D67Sub1.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2D67Sub1, "parameterControl0x2D67Sub1");
            this.parameterControl0x2D67Sub1.Name = "parameterControl0x2D67Sub1";
            this.parameterControl0x2D67Sub1.ParameterId = "I2D67:1";
            this.parameterControl0x2D67Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2D67Sub2
            // 
            this.parameterControl0x2D67Sub2.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x2D67Sub2, "parameterControl0x2D67Sub2");
            this.parameterControl0x2D67Sub2.Name = "parameterControl0x2D67Sub2";
            this.parameterControl0x2D67Sub2.ParameterId = "I2D67:2";
            this.parameterControl0x2D67Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel6
            // 
            resources.ApplyResources(this.parameterDialogLabel6, "parameterDialogLabel6");
            this.parameterDialogLabel6.Name = "parameterDialogLabel6";
            // 
            // ledControl_2831_000_3
            // 
            this.ledControl_2831_000_3.BitExpression = null;
            this.ledControl_2831_000_3.BitIndex = 3;
            this.ledControl_2831_000_3.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl_2831_000_3, "ledControl_2831_000_3");
            this.ledControl_2831_000_3.Name = "ledControl_2831_000_3";
            this.ledControl_2831_000_3.ParameterId = "I2831:0";
            this.ledControl_2831_000_3.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_2831_000_3.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            // 
            // parameterControl0x2949Sub2
            // 
            this.parameterControl0x2949Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2949Sub2, "parameterControl0x2949Sub2");
            this.parameterControl0x2949Sub2.Name = "parameterControl0x2949Sub2";
            this.parameterControl0x2949Sub2.ParameterId = "I2949:2";
            this.parameterControl0x2949Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel5
            // 
            resources.ApplyResources(this.parameterDialogLabel5, "parameterDialogLabel5");
            this.parameterDialogLabel5.Name = "parameterDialogLabel5";
            // 
            // parameterControl0x2949Sub1
            // 
            this.parameterControl0x2949Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2949Sub1, "parameterControl0x2949Sub1");
            this.parameterControl0x2949Sub1.Name = "parameterControl0x2949Sub1";
            this.parameterControl0x2949Sub1.ParameterId = "I2949:1";
            this.parameterControl0x2949Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6072Sub0
            // 
            this.parameterControl0x6072Sub0.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x6072Sub0, "parameterControl0x6072Sub0");
            this.parameterControl0x6072Sub0.Name = "parameterControl0x6072Sub0";
            this.parameterControl0x6072Sub0.ParameterId = "I6072:0";
            this.parameterControl0x6072Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2B10Sub1
            // 
            this.parameterControl0x2B10Sub1.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x2B10Sub1, "parameterControl0x2B10Sub1");
            this.parameterControl0x2B10Sub1.Name = "parameterControl0x2B10Sub1";
            this.parameterControl0x2B10Sub1.ParameterId = "I2B10:1";
            this.parameterControl0x2B10Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2B10Sub1.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl0x6077Sub0
            // 
            resources.ApplyResources(this.parameterControl0x6077Sub0, "parameterControl0x6077Sub0");
            this.parameterControl0x6077Sub0.Name = "parameterControl0x6077Sub0";
            this.parameterControl0x6077Sub0.ParameterId = "I6077:000";
            this.parameterControl0x6077Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_6076_000
            // 
            this.parameterControl_6076_000.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_6076_000, "parameterControl_6076_000");
            this.parameterControl_6076_000.Name = "parameterControl_6076_000";
            this.parameterControl_6076_000.ParameterId = "I6076:000";
            this.parameterControl_6076_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_6076_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Resource.Torque_limitation_1200x450;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // parameterValueComponentValue
            // 
            this.parameterValueComponentValue.ParameterId = "I6075:0";
            this.parameterValueComponentValue.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentValue.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentValue_ParameterResultNotified);
            // 
            // parameterValueComponent0x2949Sub1
            // 
            this.parameterValueComponent0x2949Sub1.ParameterId = "I2949:1";
            this.parameterValueComponent0x2949Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2949Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2949Sub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x2949Sub2
            // 
            this.parameterValueComponent0x2949Sub2.ParameterId = "I2949:2";
            this.parameterValueComponent0x2949Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2949Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2949Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2C00Sub0
            // 
            this.parameterValueComponent0x2C00Sub0.ParameterId = "I2C00:0";
            this.parameterValueComponent0x2C00Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C00Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C00Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x6080Sub0
            // 
            this.parameterValueComponent0x6080Sub0.ParameterId = "I6080:0";
            this.parameterValueComponent0x6080Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x6080Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6080Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x2D44Sub1
            // 
            this.parameterValueComponent0x2D44Sub1.ParameterId = "I2D44:1";
            this.parameterValueComponent0x2D44Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2D44Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2D44Sub1_ParameterResultNotified);
            // 
            // MotorProtectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanel6);
            this.Controls.Add(this.expandablePanel5);
            this.Controls.Add(this.expandablePanelMotorPhaseFailureDetection);
            this.Controls.Add(this.expandablePanel2);
            this.Controls.Add(this.expandablePanel3);
            this.Controls.Add(this.expandablePanel_MotorTempSensorSetup);
            this.Controls.Add(this.expandablePanel1);
            this.Name = "MotorProtectionControl";
            this.Controls.SetChildIndex(this.expandablePanel1, 0);
            this.Controls.SetChildIndex(this.expandablePanel_MotorTempSensorSetup, 0);
            this.Controls.SetChildIndex(this.expandablePanel3, 0);
            this.Controls.SetChildIndex(this.expandablePanel2, 0);
            this.Controls.SetChildIndex(this.expandablePanelMotorPhaseFailureDetection, 0);
            this.Controls.SetChildIndex(this.expandablePanel5, 0);
            this.Controls.SetChildIndex(this.expandablePanel6, 0);
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.expandablePanel_MotorTempSensorSetup.ResumeLayout(false);
            this.expandablePanel_MotorTempSensorSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.expandablePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.expandablePanel2.ResumeLayout(false);
            this.expandablePanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.expandablePanelMotorPhaseFailureDetection.ResumeLayout(false);
            this.expandablePanelMotorPhaseFailureDetection.PerformLayout();
            this.expandablePanel5.ResumeLayout(false);
            this.expandablePanel5.PerformLayout();
            this.panelWarningOverspeed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.expandablePanel6.ResumeLayout(false);
            this.expandablePanel6.PerformLayout();
            this.panelNetworkTargetTorqueBottom.ResumeLayout(false);
            this.panelNetworkTargetTorqueBottom.PerformLayout();
            this.panelNetworkTargetTorqueUp.ResumeLayout(false);
            this.panelNetworkTargetTorqueUp.PerformLayout();
            this.panelFixedLimitBottom.ResumeLayout(false);
            this.panelFixedLimitBottom.PerformLayout();
            this.panelFixedLimitUp.ResumeLayout(false);
            this.panelFixedLimitUp.PerformLayout();
            this.panelTorqueMonitoring.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);
        }

        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_6075_000;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelUL;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl4;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel_MotorTempSensorSetup;
        private System.Windows.Forms.Label label4;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2D49_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl6;
        private System.Windows.Forms.Label label6;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl2;
        private System.Windows.Forms.Label label9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_6075_000_2;
        private System.Windows.Forms.Label label10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl8;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_6075_000_3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.LinkLabel linkLabel_AdvancedMotorSetup;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel4;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2D4B_3;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelMotorPhaseFailureDetection;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl16;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl15;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl14;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl13;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl12;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl11;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_6075_000_4;
        private System.Windows.Forms.Label label14;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C01_004;
        private System.Windows.Forms.Label label8;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_6076_000;
        private Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput.ValueTextBoxControl valueTextBoxControl2x0x6075;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentValue;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl20;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D44Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x400CSub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2C01_005;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2949Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6072Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2B10Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6077Sub0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_2831_000_3;
        private System.Windows.Forms.Label labelUnit_6075;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2949Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2949Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C00Sub0;
        private System.Windows.Forms.PictureBox pictureBox6;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel5;
        private System.Windows.Forms.Panel panelTorqueMonitoring;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D67Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2D67Sub2;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2949Sub2;
        private System.Windows.Forms.Label labelMinusBottom;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6072Sub0_2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2949Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2949Sub3;
        private System.Windows.Forms.Panel panelNetworkTargetTorqueUp;
        private System.Windows.Forms.Label labelNetworkTargetTorqueUp;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x60E0Sub0Up;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DA5Sub4Up;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DA4Sub4Up;
        private System.Windows.Forms.Panel panelFixedLimitUp;
        private System.Windows.Forms.TextBox textBoxLimitUp;
        private System.Windows.Forms.Label labelUnitLimitUp;
        private System.Windows.Forms.Label labelNameLimitUp;
        private System.Windows.Forms.Panel panelNetworkTargetTorqueBottom;
        private System.Windows.Forms.Label labelNetworkTargetTorqueBottom;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x60E1Sub0Bottom;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DA5Sub4Bottom;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DA4Sub4Bottom;
        private System.Windows.Forms.Panel panelFixedLimitBottom;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label labelNameLimitBottom;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6072Sub0_Bottom;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6072Sub0_Up;
        private System.Windows.Forms.PictureBox pictureBox7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6080Sub0;
        private System.Windows.Forms.Label labelSetpoint;
        private System.Windows.Forms.Panel panelWarningOverspeed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox8;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x6080Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2D44Sub1;
    }
}
