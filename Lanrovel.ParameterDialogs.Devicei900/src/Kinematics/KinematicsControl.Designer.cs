namespace Lanrovel.ParameterDialogs.Devicei900.Kinematics
{
    partial class KinematicsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KinematicsControl));
            this.panelTopMenu = new System.Windows.Forms.Panel();
            this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            this.expandablePanelOwnAxis = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.labelOnMotorSideUnit = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxLoadFactor = new System.Windows.Forms.TextBox();
            this.panelActiveTaEqual10 = new System.Windows.Forms.Panel();
            this.linkLabelLimits5 = new System.Windows.Forms.LinkLabel();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxResolutionTraversingRange = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.parameterControl0x500ASub32a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x608FSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.panel0x500ASub30Equal0 = new System.Windows.Forms.Panel();
            this.parameterControl0x500ASub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelLimits2 = new System.Windows.Forms.LinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panel0x500ASub30Equal1 = new System.Windows.Forms.Panel();
            this.linkLabelLimits1 = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x500ASub37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub32 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxTotalTransmission = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAddTransmission = new System.Windows.Forms.TextBox();
            this.parameterControl0x500ASub26 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub25 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTransmission = new System.Windows.Forms.TextBox();
            this.parameterControl0x500ASub34 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub33 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub35 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelPositionGainDescription = new System.Windows.Forms.Label();
            this.textBoxOnMotorSide = new System.Windows.Forms.TextBox();
            this.parameterControl0x500ASub29 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelMotor = new System.Windows.Forms.LinkLabel();
            this.linkLabelMotorBrake = new System.Windows.Forms.LinkLabel();
            this.ledControl0x500ASub5Bit0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2910Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelMotorFeedback = new System.Windows.Forms.LinkLabel();
            this.parameterValueComponent0x500ASub29 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub33 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub34 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub25 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub26 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub30 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2910Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanelFeedback = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelActiveTaEqual10a = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x500BSub32 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500BSub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTransmission2 = new System.Windows.Forms.TextBox();
            this.parameterControl0x500BSub34 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500BSub33 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500BSub35 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel0x500BSub30Equal1 = new System.Windows.Forms.Panel();
            this.linkLabelLimits3 = new System.Windows.Forms.LinkLabel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.panel0x500BSub30Equal0 = new System.Windows.Forms.Panel();
            this.parameterControl0x500BSub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelLimits4 = new System.Windows.Forms.LinkLabel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.linkLabelMotorFeedbackB = new System.Windows.Forms.LinkLabel();
            this.parameterValueComponent0x500BSub30 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500BSub33 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500BSub34 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x4000Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x608FSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub32 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x500ASub37 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanelVM = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.pictureBox0x500CSub30 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x500CSub31 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500CSub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x500CSub30 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelTopMenu.SuspendLayout();
            this.expandablePanelOwnAxis.SuspendLayout();
            this.panelActiveTaEqual10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.panel0x500ASub30Equal0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel0x500ASub30Equal1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.expandablePanelFeedback.SuspendLayout();
            this.panelActiveTaEqual10a.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.panel0x500BSub30Equal1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panel0x500BSub30Equal0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.expandablePanelVM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0x500CSub30)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTopMenu
            // 
            this.panelTopMenu.Controls.Add(this.navigationControl1);
            resources.ApplyResources(this.panelTopMenu, "panelTopMenu");
            this.panelTopMenu.Name = "panelTopMenu";
            // 
            // navigationControl1
            // 
            resources.ApplyResources(this.navigationControl1, "navigationControl1");
            this.navigationControl1.Name = "navigationControl1";
            // 
            // expandablePanelOwnAxis
            // 
            this.expandablePanelOwnAxis.Controls.Add(this.labelOnMotorSideUnit);
            this.expandablePanelOwnAxis.Controls.Add(this.label7);
            this.expandablePanelOwnAxis.Controls.Add(this.textBoxLoadFactor);
            this.expandablePanelOwnAxis.Controls.Add(this.panelActiveTaEqual10);
            this.expandablePanelOwnAxis.Controls.Add(this.pictureBox10);
            this.expandablePanelOwnAxis.Controls.Add(this.label5);
            this.expandablePanelOwnAxis.Controls.Add(this.textBoxResolutionTraversingRange);
            this.expandablePanelOwnAxis.Controls.Add(this.label3);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub32a);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x608FSub1);
            this.expandablePanelOwnAxis.Controls.Add(this.pictureBox9);
            this.expandablePanelOwnAxis.Controls.Add(this.pictureBox8);
            this.expandablePanelOwnAxis.Controls.Add(this.pictureBox7);
            this.expandablePanelOwnAxis.Controls.Add(this.panel0x500ASub30Equal0);
            this.expandablePanelOwnAxis.Controls.Add(this.panel0x500ASub30Equal1);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub37);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub32);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub30);
            this.expandablePanelOwnAxis.Controls.Add(this.label6);
            this.expandablePanelOwnAxis.Controls.Add(this.textBoxTotalTransmission);
            this.expandablePanelOwnAxis.Controls.Add(this.label4);
            this.expandablePanelOwnAxis.Controls.Add(this.textBoxAddTransmission);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub26);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub25);
            this.expandablePanelOwnAxis.Controls.Add(this.label2);
            this.expandablePanelOwnAxis.Controls.Add(this.textBoxTransmission);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub34);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub33);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub35);
            this.expandablePanelOwnAxis.Controls.Add(this.pictureBox1);
            this.expandablePanelOwnAxis.Controls.Add(this.labelPositionGainDescription);
            this.expandablePanelOwnAxis.Controls.Add(this.textBoxOnMotorSide);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x500ASub29);
            this.expandablePanelOwnAxis.Controls.Add(this.linkLabelMotor);
            this.expandablePanelOwnAxis.Controls.Add(this.linkLabelMotorBrake);
            this.expandablePanelOwnAxis.Controls.Add(this.ledControl0x500ASub5Bit0);
            this.expandablePanelOwnAxis.Controls.Add(this.parameterControl0x2910Sub1);
            this.expandablePanelOwnAxis.Controls.Add(this.linkLabelMotorFeedback);
            resources.ApplyResources(this.expandablePanelOwnAxis, "expandablePanelOwnAxis");
            this.expandablePanelOwnAxis.ExpandedHeight = 605;
            this.expandablePanelOwnAxis.Name = "expandablePanelOwnAxis";
            // 
            // labelOnMotorSideUnit
            // 
            resources.ApplyResources(this.labelOnMotorSideUnit, "labelOnMotorSideUnit");
            this.labelOnMotorSideUnit.Name = "labelOnMotorSideUnit";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBoxLoadFactor
            // 
            resources.ApplyResources(this.textBoxLoadFactor, "textBoxLoadFactor");
            this.textBoxLoadFactor.Name = "textBoxLoadFactor";
            this.textBoxLoadFactor.ReadOnly = true;
            // 
            // panelActiveTaEqual10
            // 
            this.panelActiveTaEqual10.Controls.Add(this.linkLabelLimits5);
            this.panelActiveTaEqual10.Controls.Add(this.pictureBox11);
            resources.ApplyResources(this.panelActiveTaEqual10, "panelActiveTaEqual10");
            this.panelActiveTaEqual10.Name = "panelActiveTaEqual10";
            // 
            // linkLabelLimits5
            // 
            resources.ApplyResources(this.linkLabelLimits5, "linkLabelLimits5");
            this.linkLabelLimits5.Name = "linkLabelLimits5";
            this.linkLabelLimits5.TabStop = true;
            this.linkLabelLimits5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.i900_kinematic_speed_control_200x125;
            resources.ApplyResources(this.pictureBox11, "pictureBox11");
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_formula_2_75x100;
            resources.ApplyResources(this.pictureBox10, "pictureBox10");
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxResolutionTraversingRange
            // 
            resources.ApplyResources(this.textBoxResolutionTraversingRange, "textBoxResolutionTraversingRange");
            this.textBoxResolutionTraversingRange.Name = "textBoxResolutionTraversingRange";
            this.textBoxResolutionTraversingRange.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // parameterControl0x500ASub32a
            // 
            this.parameterControl0x500ASub32a.AllowEdit = false;
            this.parameterControl0x500ASub32a.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameValueUnit;
            resources.ApplyResources(this.parameterControl0x500ASub32a, "parameterControl0x500ASub32a");
            this.parameterControl0x500ASub32a.Name = "parameterControl0x500ASub32a";
            this.parameterControl0x500ASub32a.ParameterId = "I500A:32";
            this.parameterControl0x500ASub32a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x608FSub1
            // 
            this.parameterControl0x608FSub1.AllowEdit = false;
            this.parameterControl0x608FSub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameValueUnit;
            resources.ApplyResources(this.parameterControl0x608FSub1, "parameterControl0x608FSub1");
            this.parameterControl0x608FSub1.Name = "parameterControl0x608FSub1";
            this.parameterControl0x608FSub1.ParameterId = "I608F:1";
            this.parameterControl0x608FSub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_formula_5_220x25;
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_formula_1_125x200;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_formula_3_75x50;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // panel0x500ASub30Equal0
            // 
            this.panel0x500ASub30Equal0.Controls.Add(this.parameterControl0x500ASub31);
            this.panel0x500ASub30Equal0.Controls.Add(this.linkLabelLimits2);
            this.panel0x500ASub30Equal0.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.panel0x500ASub30Equal0, "panel0x500ASub30Equal0");
            this.panel0x500ASub30Equal0.Name = "panel0x500ASub30Equal0";
            // 
            // parameterControl0x500ASub31
            // 
            resources.ApplyResources(this.parameterControl0x500ASub31, "parameterControl0x500ASub31");
            this.parameterControl0x500ASub31.Name = "parameterControl0x500ASub31";
            this.parameterControl0x500ASub31.ParameterId = "I500A:31";
            this.parameterControl0x500ASub31.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelLimits2
            // 
            resources.ApplyResources(this.linkLabelLimits2, "linkLabelLimits2");
            this.linkLabelLimits2.Name = "linkLabelLimits2";
            this.linkLabelLimits2.TabStop = true;
            this.linkLabelLimits2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.i900_kinematic_modulo_200x125;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // panel0x500ASub30Equal1
            // 
            this.panel0x500ASub30Equal1.Controls.Add(this.linkLabelLimits1);
            this.panel0x500ASub30Equal1.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panel0x500ASub30Equal1, "panel0x500ASub30Equal1");
            this.panel0x500ASub30Equal1.Name = "panel0x500ASub30Equal1";
            // 
            // linkLabelLimits1
            // 
            resources.ApplyResources(this.linkLabelLimits1, "linkLabelLimits1");
            this.linkLabelLimits1.Name = "linkLabelLimits1";
            this.linkLabelLimits1.TabStop = true;
            this.linkLabelLimits1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.i900_kinematic_limited_200x125;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // parameterControl0x500ASub37
            // 
            this.parameterControl0x500ASub37.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x500ASub37, "parameterControl0x500ASub37");
            this.parameterControl0x500ASub37.Name = "parameterControl0x500ASub37";
            this.parameterControl0x500ASub37.ParameterId = "I500A:37";
            this.parameterControl0x500ASub37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500ASub32
            // 
            resources.ApplyResources(this.parameterControl0x500ASub32, "parameterControl0x500ASub32");
            this.parameterControl0x500ASub32.Name = "parameterControl0x500ASub32";
            this.parameterControl0x500ASub32.ParameterId = "I500A:32";
            this.parameterControl0x500ASub32.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500ASub30
            // 
            this.parameterControl0x500ASub30.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameUnit;
            resources.ApplyResources(this.parameterControl0x500ASub30, "parameterControl0x500ASub30");
            this.parameterControl0x500ASub30.Name = "parameterControl0x500ASub30";
            this.parameterControl0x500ASub30.ParameterId = "I500A:30";
            this.parameterControl0x500ASub30.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBoxTotalTransmission
            // 
            resources.ApplyResources(this.textBoxTotalTransmission, "textBoxTotalTransmission");
            this.textBoxTotalTransmission.Name = "textBoxTotalTransmission";
            this.textBoxTotalTransmission.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxAddTransmission
            // 
            resources.ApplyResources(this.textBoxAddTransmission, "textBoxAddTransmission");
            this.textBoxAddTransmission.Name = "textBoxAddTransmission";
            this.textBoxAddTransmission.ReadOnly = true;
            // 
            // parameterControl0x500ASub26
            // 
            resources.ApplyResources(this.parameterControl0x500ASub26, "parameterControl0x500ASub26");
            this.parameterControl0x500ASub26.Name = "parameterControl0x500ASub26";
            this.parameterControl0x500ASub26.ParameterId = "I500A:26";
            this.parameterControl0x500ASub26.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500ASub25
            // 
            resources.ApplyResources(this.parameterControl0x500ASub25, "parameterControl0x500ASub25");
            this.parameterControl0x500ASub25.Name = "parameterControl0x500ASub25";
            this.parameterControl0x500ASub25.ParameterId = "I500A:25";
            this.parameterControl0x500ASub25.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxTransmission
            // 
            resources.ApplyResources(this.textBoxTransmission, "textBoxTransmission");
            this.textBoxTransmission.Name = "textBoxTransmission";
            this.textBoxTransmission.ReadOnly = true;
            // 
            // parameterControl0x500ASub34
            // 
            resources.ApplyResources(this.parameterControl0x500ASub34, "parameterControl0x500ASub34");
            this.parameterControl0x500ASub34.Name = "parameterControl0x500ASub34";
            this.parameterControl0x500ASub34.ParameterId = "I500A:34";
            this.parameterControl0x500ASub34.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500ASub33
            // 
            resources.ApplyResources(this.parameterControl0x500ASub33, "parameterControl0x500ASub33");
            this.parameterControl0x500ASub33.Name = "parameterControl0x500ASub33";
            this.parameterControl0x500ASub33.ParameterId = "I500A:33";
            this.parameterControl0x500ASub33.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500ASub35
            // 
            this.parameterControl0x500ASub35.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameUnit;
            resources.ApplyResources(this.parameterControl0x500ASub35, "parameterControl0x500ASub35");
            this.parameterControl0x500ASub35.Name = "parameterControl0x500ASub35";
            this.parameterControl0x500ASub35.ParameterId = "I500A:35";
            this.parameterControl0x500ASub35.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_1_100x550;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelPositionGainDescription
            // 
            resources.ApplyResources(this.labelPositionGainDescription, "labelPositionGainDescription");
            this.labelPositionGainDescription.Name = "labelPositionGainDescription";
            // 
            // textBoxOnMotorSide
            // 
            resources.ApplyResources(this.textBoxOnMotorSide, "textBoxOnMotorSide");
            this.textBoxOnMotorSide.Name = "textBoxOnMotorSide";
            this.textBoxOnMotorSide.ReadOnly = true;
            // 
            // parameterControl0x500ASub29
            // 
            this.parameterControl0x500ASub29.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameUnit;
            resources.ApplyResources(this.parameterControl0x500ASub29, "parameterControl0x500ASub29");
            this.parameterControl0x500ASub29.Name = "parameterControl0x500ASub29";
            this.parameterControl0x500ASub29.ParameterId = "I500A:29";
            this.parameterControl0x500ASub29.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelMotor
            // 
            resources.ApplyResources(this.linkLabelMotor, "linkLabelMotor");
            this.linkLabelMotor.Name = "linkLabelMotor";
            this.linkLabelMotor.TabStop = true;
            this.linkLabelMotor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelMotorBrake
            // 
            resources.ApplyResources(this.linkLabelMotorBrake, "linkLabelMotorBrake");
            this.linkLabelMotorBrake.Name = "linkLabelMotorBrake";
            this.linkLabelMotorBrake.TabStop = true;
            this.linkLabelMotorBrake.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // ledControl0x500ASub5Bit0
            // 
            this.ledControl0x500ASub5Bit0.BitExpression = null;
            resources.ApplyResources(this.ledControl0x500ASub5Bit0, "ledControl0x500ASub5Bit0");
            this.ledControl0x500ASub5Bit0.Name = "ledControl0x500ASub5Bit0";
            this.ledControl0x500ASub5Bit0.ParameterId = "I500A:5";
            this.ledControl0x500ASub5Bit0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2910Sub1
            // 
            this.parameterControl0x2910Sub1.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2910Sub1, "parameterControl0x2910Sub1");
            this.parameterControl0x2910Sub1.Name = "parameterControl0x2910Sub1";
            this.parameterControl0x2910Sub1.ParameterId = "I2910:1";
            this.parameterControl0x2910Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelMotorFeedback
            // 
            resources.ApplyResources(this.linkLabelMotorFeedback, "linkLabelMotorFeedback");
            this.linkLabelMotorFeedback.Name = "linkLabelMotorFeedback";
            this.linkLabelMotorFeedback.TabStop = true;
            this.linkLabelMotorFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterValueComponent0x500ASub29
            // 
            this.parameterValueComponent0x500ASub29.ParameterId = "I500A:29";
            this.parameterValueComponent0x500ASub29.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub29.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub29_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub33
            // 
            this.parameterValueComponent0x500ASub33.ParameterId = "I500A:33";
            this.parameterValueComponent0x500ASub33.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub33.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub33_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub34
            // 
            this.parameterValueComponent0x500ASub34.ParameterId = "I500A:34";
            this.parameterValueComponent0x500ASub34.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub34.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub34_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub25
            // 
            this.parameterValueComponent0x500ASub25.ParameterId = "I500A:25";
            this.parameterValueComponent0x500ASub25.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub25.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub25_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub26
            // 
            this.parameterValueComponent0x500ASub26.ParameterId = "I500A:26";
            this.parameterValueComponent0x500ASub26.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub26.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub26_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub30
            // 
            this.parameterValueComponent0x500ASub30.ParameterId = "I500A:30";
            this.parameterValueComponent0x500ASub30.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub30.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub30_ParameterResultNotified);
            // 
            // parameterValueComponent0x2910Sub1
            // 
            this.parameterValueComponent0x2910Sub1.ParameterId = "I2910:1";
            this.parameterValueComponent0x2910Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2910Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2910Sub1_ParameterResultNotified);
            // 
            // expandablePanelFeedback
            // 
            this.expandablePanelFeedback.Controls.Add(this.panelActiveTaEqual10a);
            this.expandablePanelFeedback.Controls.Add(this.pictureBox12);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500BSub32);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500BSub30);
            this.expandablePanelFeedback.Controls.Add(this.label1);
            this.expandablePanelFeedback.Controls.Add(this.textBoxTransmission2);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500BSub34);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500BSub33);
            this.expandablePanelFeedback.Controls.Add(this.parameterControl0x500BSub35);
            this.expandablePanelFeedback.Controls.Add(this.panel0x500BSub30Equal1);
            this.expandablePanelFeedback.Controls.Add(this.panel0x500BSub30Equal0);
            this.expandablePanelFeedback.Controls.Add(this.pictureBox4);
            this.expandablePanelFeedback.Controls.Add(this.linkLabelMotorFeedbackB);
            resources.ApplyResources(this.expandablePanelFeedback, "expandablePanelFeedback");
            this.expandablePanelFeedback.ExpandedHeight = 460;
            this.expandablePanelFeedback.Name = "expandablePanelFeedback";
            // 
            // panelActiveTaEqual10a
            // 
            this.panelActiveTaEqual10a.Controls.Add(this.linkLabel1);
            this.panelActiveTaEqual10a.Controls.Add(this.pictureBox13);
            resources.ApplyResources(this.panelActiveTaEqual10a, "panelActiveTaEqual10a");
            this.panelActiveTaEqual10a.Name = "panelActiveTaEqual10a";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.i900_kinematic_speed_control_200x125;
            resources.ApplyResources(this.pictureBox13, "pictureBox13");
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.TabStop = false;
            // 
            // pictureBox12
            // 
            this.pictureBox12.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_formula_4_125x100;
            resources.ApplyResources(this.pictureBox12, "pictureBox12");
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.TabStop = false;
            // 
            // parameterControl0x500BSub32
            // 
            resources.ApplyResources(this.parameterControl0x500BSub32, "parameterControl0x500BSub32");
            this.parameterControl0x500BSub32.Name = "parameterControl0x500BSub32";
            this.parameterControl0x500BSub32.ParameterId = "I500B:32";
            this.parameterControl0x500BSub32.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500BSub30
            // 
            this.parameterControl0x500BSub30.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameUnit;
            resources.ApplyResources(this.parameterControl0x500BSub30, "parameterControl0x500BSub30");
            this.parameterControl0x500BSub30.Name = "parameterControl0x500BSub30";
            this.parameterControl0x500BSub30.ParameterId = "I500B:30";
            this.parameterControl0x500BSub30.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxTransmission2
            // 
            resources.ApplyResources(this.textBoxTransmission2, "textBoxTransmission2");
            this.textBoxTransmission2.Name = "textBoxTransmission2";
            this.textBoxTransmission2.ReadOnly = true;
            // 
            // parameterControl0x500BSub34
            // 
            resources.ApplyResources(this.parameterControl0x500BSub34, "parameterControl0x500BSub34");
            this.parameterControl0x500BSub34.Name = "parameterControl0x500BSub34";
            this.parameterControl0x500BSub34.ParameterId = "I500B:34";
            this.parameterControl0x500BSub34.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500BSub33
            // 
            resources.ApplyResources(this.parameterControl0x500BSub33, "parameterControl0x500BSub33");
            this.parameterControl0x500BSub33.Name = "parameterControl0x500BSub33";
            this.parameterControl0x500BSub33.ParameterId = "I500B:33";
            this.parameterControl0x500BSub33.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500BSub35
            // 
            this.parameterControl0x500BSub35.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameUnit;
            resources.ApplyResources(this.parameterControl0x500BSub35, "parameterControl0x500BSub35");
            this.parameterControl0x500BSub35.Name = "parameterControl0x500BSub35";
            this.parameterControl0x500BSub35.ParameterId = "I500B:35";
            this.parameterControl0x500BSub35.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panel0x500BSub30Equal1
            // 
            this.panel0x500BSub30Equal1.Controls.Add(this.linkLabelLimits3);
            this.panel0x500BSub30Equal1.Controls.Add(this.pictureBox6);
            resources.ApplyResources(this.panel0x500BSub30Equal1, "panel0x500BSub30Equal1");
            this.panel0x500BSub30Equal1.Name = "panel0x500BSub30Equal1";
            // 
            // linkLabelLimits3
            // 
            resources.ApplyResources(this.linkLabelLimits3, "linkLabelLimits3");
            this.linkLabelLimits3.Name = "linkLabelLimits3";
            this.linkLabelLimits3.TabStop = true;
            this.linkLabelLimits3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.i900_kinematic_limited_200x125;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // panel0x500BSub30Equal0
            // 
            this.panel0x500BSub30Equal0.Controls.Add(this.parameterControl0x500BSub31);
            this.panel0x500BSub30Equal0.Controls.Add(this.linkLabelLimits4);
            this.panel0x500BSub30Equal0.Controls.Add(this.pictureBox5);
            resources.ApplyResources(this.panel0x500BSub30Equal0, "panel0x500BSub30Equal0");
            this.panel0x500BSub30Equal0.Name = "panel0x500BSub30Equal0";
            // 
            // parameterControl0x500BSub31
            // 
            this.parameterControl0x500BSub31.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x500BSub31, "parameterControl0x500BSub31");
            this.parameterControl0x500BSub31.Name = "parameterControl0x500BSub31";
            this.parameterControl0x500BSub31.ParameterId = "I500B:31";
            this.parameterControl0x500BSub31.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelLimits4
            // 
            resources.ApplyResources(this.linkLabelLimits4, "linkLabelLimits4");
            this.linkLabelLimits4.Name = "linkLabelLimits4";
            this.linkLabelLimits4.TabStop = true;
            this.linkLabelLimits4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.i900_kinematic_modulo_200x125;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Kinematic_2_100x375;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // linkLabelMotorFeedbackB
            // 
            resources.ApplyResources(this.linkLabelMotorFeedbackB, "linkLabelMotorFeedbackB");
            this.linkLabelMotorFeedbackB.Name = "linkLabelMotorFeedbackB";
            this.linkLabelMotorFeedbackB.TabStop = true;
            this.linkLabelMotorFeedbackB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterValueComponent0x500BSub30
            // 
            this.parameterValueComponent0x500BSub30.ParameterId = "I500B:30";
            this.parameterValueComponent0x500BSub30.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500BSub30.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500BSub30_ParameterResultNotified);
            // 
            // parameterValueComponent0x500BSub33
            // 
            this.parameterValueComponent0x500BSub33.ParameterId = "I500B:33";
            this.parameterValueComponent0x500BSub33.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500BSub33.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500BSub33_ParameterResultNotified);
            // 
            // parameterValueComponent0x500BSub34
            // 
            this.parameterValueComponent0x500BSub34.ParameterId = "I500B:34";
            this.parameterValueComponent0x500BSub34.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500BSub34.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500BSub34_ParameterResultNotified);
            // 
            // parameterValueComponent0x4000Sub0
            // 
            this.parameterValueComponent0x4000Sub0.ParameterId = "I4000:0";
            this.parameterValueComponent0x4000Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x4000Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x4000Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x608FSub1
            // 
            this.parameterValueComponent0x608FSub1.ParameterId = "I608F:1";
            this.parameterValueComponent0x608FSub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x608FSub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x608FSub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub32
            // 
            this.parameterValueComponent0x500ASub32.ParameterId = "I500A:32";
            this.parameterValueComponent0x500ASub32.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub32.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub32_ParameterResultNotified);
            // 
            // parameterValueComponent0x500ASub37
            // 
            this.parameterValueComponent0x500ASub37.ParameterId = "I500A:37";
            this.parameterValueComponent0x500ASub37.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub37.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub37_ParameterResultNotified);
            // 
            // expandablePanelVM
            // 
            this.expandablePanelVM.Controls.Add(this.pictureBox0x500CSub30);
            this.expandablePanelVM.Controls.Add(this.parameterControl0x500CSub31);
            this.expandablePanelVM.Controls.Add(this.parameterControl0x500CSub30);
            resources.ApplyResources(this.expandablePanelVM, "expandablePanelVM");
            this.expandablePanelVM.ExpandedHeight = 250;
            this.expandablePanelVM.Name = "expandablePanelVM";
            // 
            // pictureBox0x500CSub30
            // 
            this.pictureBox0x500CSub30.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.limited_150x100;
            resources.ApplyResources(this.pictureBox0x500CSub30, "pictureBox0x500CSub30");
            this.pictureBox0x500CSub30.Name = "pictureBox0x500CSub30";
            this.pictureBox0x500CSub30.TabStop = false;
            // 
            // parameterControl0x500CSub31
            // 
            resources.ApplyResources(this.parameterControl0x500CSub31, "parameterControl0x500CSub31");
            this.parameterControl0x500CSub31.Name = "parameterControl0x500CSub31";
            this.parameterControl0x500CSub31.ParameterId = "I500C:31";
            this.parameterControl0x500CSub31.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500CSub30
            // 
            this.parameterControl0x500CSub30.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ParameterNameUnit;
            resources.ApplyResources(this.parameterControl0x500CSub30, "parameterControl0x500CSub30");
            this.parameterControl0x500CSub30.Name = "parameterControl0x500CSub30";
            this.parameterControl0x500CSub30.ParameterId = "I500C:30";
            this.parameterControl0x500CSub30.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x500CSub30
            // 
            this.parameterValueComponent0x500CSub30.ParameterId = "I500C:30";
            this.parameterValueComponent0x500CSub30.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500CSub30.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500CSub30_ParameterResultNotified);
            // 
            // KinematicsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelVM);
            this.Controls.Add(this.expandablePanelFeedback);
            this.Controls.Add(this.expandablePanelOwnAxis);
            this.Controls.Add(this.panelTopMenu);
            this.Name = "KinematicsControl";
            this.Controls.SetChildIndex(this.panelTopMenu, 0);
            this.Controls.SetChildIndex(this.expandablePanelOwnAxis, 0);
            this.Controls.SetChildIndex(this.expandablePanelFeedback, 0);
            this.Controls.SetChildIndex(this.expandablePanelVM, 0);
            this.panelTopMenu.ResumeLayout(false);
            this.expandablePanelOwnAxis.ResumeLayout(false);
            this.expandablePanelOwnAxis.PerformLayout();
            this.panelActiveTaEqual10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.panel0x500ASub30Equal0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel0x500ASub30Equal1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.expandablePanelFeedback.ResumeLayout(false);
            this.expandablePanelFeedback.PerformLayout();
            this.panelActiveTaEqual10a.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.panel0x500BSub30Equal1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panel0x500BSub30Equal0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.expandablePanelVM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox0x500CSub30)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTopMenu;
        private GuiToolbox.ExpandablePanel expandablePanelOwnAxis;
        private System.Windows.Forms.LinkLabel linkLabelMotorFeedback;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub29;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2910Sub1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x500ASub5Bit0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub29;
        private System.Windows.Forms.LinkLabel linkLabelMotor;
        private System.Windows.Forms.LinkLabel linkLabelMotorBrake;
        private System.Windows.Forms.Label labelPositionGainDescription;
        private System.Windows.Forms.TextBox textBoxOnMotorSide;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub37;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub32;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub30;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxTotalTransmission;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxAddTransmission;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub26;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub25;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxTransmission;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub34;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub33;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub35;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private GuiToolbox.ExpandablePanel expandablePanelFeedback;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.LinkLabel linkLabelMotorFeedbackB;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500BSub32;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500BSub30;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTransmission2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500BSub34;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500BSub33;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500BSub35;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500BSub30;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500BSub33;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500BSub34;
        private Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl navigationControl1;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox7;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub33;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub34;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub25;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub26;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub32a;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x608FSub1;
        private System.Windows.Forms.Panel panel0x500ASub30Equal0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub31;
        private System.Windows.Forms.LinkLabel linkLabelLimits1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub30;
        private System.Windows.Forms.Panel panel0x500ASub30Equal1;
        private System.Windows.Forms.LinkLabel linkLabelLimits2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2910Sub1;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxResolutionTraversingRange;
        private System.Windows.Forms.Label label3;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x608FSub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub32;
        private System.Windows.Forms.PictureBox pictureBox10;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x4000Sub0;
        private System.Windows.Forms.Panel panelActiveTaEqual10;
        private System.Windows.Forms.LinkLabel linkLabelLimits5;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox12;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500ASub37;
        private System.Windows.Forms.Panel panel0x500BSub30Equal1;
        private System.Windows.Forms.LinkLabel linkLabelLimits3;
        private System.Windows.Forms.Panel panel0x500BSub30Equal0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500BSub31;
        private System.Windows.Forms.LinkLabel linkLabelLimits4;
        private System.Windows.Forms.Label labelOnMotorSideUnit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxLoadFactor;
        private System.Windows.Forms.Panel panelActiveTaEqual10a;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox pictureBox13;
        private GuiToolbox.ExpandablePanel expandablePanelVM;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub31;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub30;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500CSub30;
        private System.Windows.Forms.PictureBox pictureBox0x500CSub30;
    }
}
