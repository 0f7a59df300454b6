namespace Lanrovel.AddIn.DeviceI900.DiagnosticDialogs
{
    using Lanrovel.AddIn.DeviceI900.DiagnosticDialogs.FieldbusControls;
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    using GraphicsToolBox = Lanrovel.Gui.GraphicsToolbox;

    partial class NetworkDiagnosisForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;

        private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl;
        private System.Windows.Forms.Panel panelExpandablePanelMain;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFieldbusDetails;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelEngineeringPortDetails;
        private System.Windows.Forms.Panel panelEngineeringPort;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelSystembusDetails;
        private System.Windows.Forms.Panel panelSystembus;
        private System.Windows.Forms.Panel panelFieldbus;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumber1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumber2;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumber3;
        private System.Windows.Forms.Label labelFieldbus;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label labelEngineeringPort;
        private System.Windows.Forms.Label labelOnboardEtherCAT;
        private System.Windows.Forms.Panel panelFieldbusControl;
        private System.Windows.Forms.Label labelNoFieldbus;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pictureBox2;
        private ParameterValueComponent parValComp_2388;
        private ParameterControl parameterControl0x2452Sub1;
        private ParameterControl parameterControl0x5851Sub3;
        private ParameterControl parameterControl0x2372Sub6;
        private ParameterControl parameterControl0x5851Sub1;
        private ParameterControl parameterControl0x2372Sub9;
        private System.Windows.Forms.Panel panelRolleNotMaster;
        private ParameterControl parameterControl0x2378Sub0;
        private ParameterControl parameterControl0x2379Sub0;
        private System.Windows.Forms.Panel panelRolleMaster;
        private ParameterControl parameterControl0x2452Sub5;
        private ParameterControl parameterControl0x2452Sub3;
        private ParameterControl parameterControl0x2452Sub2;
        private System.Windows.Forms.Panel panelEtherCatMaster;
        private ParameterControl parameterControl0x5851Sub7;
        private ParameterControl parameterControl0x5851Sub6;
        private System.Windows.Forms.Label label9;
        private ParameterControl parameterControl0x5851Sub2;
        private ParameterControl parameterControl0x5851Sub5;
        private System.Windows.Forms.Label label8;
        private Lanrovel.ParameterDialogs.Devicei900.Common.EtherCatTableControl etherCatTableControl;
        private System.Windows.Forms.Panel panelFieldbusDetailsControl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.AddIn.DeviceI900.DiagnosticDialogs.NetworkDiagnosisForm));
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.panelExpandablePanelMain = new System.Windows.Forms.Panel();
            this.expandablePanelEngineeringPortDetails = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl0x2452Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2452Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2452Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panelEngineeringPort = new System.Windows.Forms.Panel();
            this.parameterControl0x2452Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelEngineeringPort = new System.Windows.Forms.Label();
            this.expandablePanelSystembusDetails = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelEtherCatMaster = new System.Windows.Forms.Panel();
            this.etherCatTableControl = new Lanrovel.ParameterDialogs.Devicei900.Common.EtherCatTableControl();
            this.parameterControl0x5851Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5851Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label9 = new System.Windows.Forms.Label();
            this.parameterControl0x5851Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5851Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelSystembus = new System.Windows.Forms.Panel();
            this.panelRolleNotMaster = new System.Windows.Forms.Panel();
            this.parameterControl0x2378Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2379Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelRolleMaster = new System.Windows.Forms.Panel();
            this.parameterControl0x5851Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5851Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2372Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2372Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelOnboardEtherCAT = new System.Windows.Forms.Label();
            this.expandablePanelFieldbusDetails = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelFieldbusDetailsControl = new System.Windows.Forms.Panel();
            this.panelFieldbus = new System.Windows.Forms.Panel();
            this.labelNoFieldbus = new System.Windows.Forms.Label();
            this.panelFieldbusControl = new System.Windows.Forms.Panel();
            this.labelFieldbus = new System.Windows.Forms.Label();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumber1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumber2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumber3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.panelMain = new System.Windows.Forms.Panel();
            this.parValComp_2388 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.panelExpandablePanelMain.SuspendLayout();
            this.expandablePanelEngineeringPortDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panelEngineeringPort.SuspendLayout();
            this.expandablePanelSystembusDetails.SuspendLayout();
            this.panelEtherCatMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelSystembus.SuspendLayout();
            this.panelRolleNotMaster.SuspendLayout();
            this.panelRolleMaster.SuspendLayout();
            this.expandablePanelFieldbusDetails.SuspendLayout();
            this.panelFieldbus.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelExpandablePanelMain
            // 
            this.panelExpandablePanelMain.Controls.Add(this.expandablePanelEngineeringPortDetails);
            this.panelExpandablePanelMain.Controls.Add(this.panelEngineeringPort);
            this.panelExpandablePanelMain.Controls.Add(this.expandablePanelSystembusDetails);
            this.panelExpandablePanelMain.Controls.Add(this.panelSystembus);
            this.panelExpandablePanelMain.Controls.Add(this.expandablePanelFieldbusDetails);
            this.panelExpandablePanelMain.Controls.Add(this.panelFieldbus);
            resources.ApplyResources(this.panelExpandablePanelMain, "panelExpandablePanelMain");
            this.panelExpandablePanelMain.Name = "panelExpandablePanelMain";
            // 
            // expandablePanelEngineeringPortDetails
            // 
            this.expandablePanelEngineeringPortDetails.Controls.Add(this.parameterControl0x2452Sub5);
            this.expandablePanelEngineeringPortDetails.Controls.Add(this.parameterControl0x2452Sub3);
            this.expandablePanelEngineeringPortDetails.Controls.Add(this.parameterControl0x2452Sub2);
            this.expandablePanelEngineeringPortDetails.Controls.Add(this.label7);
            this.expandablePanelEngineeringPortDetails.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.expandablePanelEngineeringPortDetails, "expandablePanelEngineeringPortDetails");
            this.expandablePanelEngineeringPortDetails.ExpandedHeight = 180;
            this.expandablePanelEngineeringPortDetails.Name = "expandablePanelEngineeringPortDetails";
            this.expandablePanelEngineeringPortDetails.ExpandedChanged += new System.EventHandler(this.expandablePanelEngineeringPortDetails_ExpandedChanged);
            // 
            // parameterControl0x2452Sub5
            // 
            this.parameterControl0x2452Sub5.AllowEdit = false;
            this.parameterControl0x2452Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2452Sub5, "parameterControl0x2452Sub5");
            this.parameterControl0x2452Sub5.Name = "parameterControl0x2452Sub5";
            this.parameterControl0x2452Sub5.ParameterId = "I2452:5";
            this.parameterControl0x2452Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2452Sub3
            // 
            this.parameterControl0x2452Sub3.AllowEdit = false;
            this.parameterControl0x2452Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2452Sub3, "parameterControl0x2452Sub3");
            this.parameterControl0x2452Sub3.Name = "parameterControl0x2452Sub3";
            this.parameterControl0x2452Sub3.ParameterId = "I2452:3";
            this.parameterControl0x2452Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2452Sub2
            // 
            this.parameterControl0x2452Sub2.AllowEdit = false;
            this.parameterControl0x2452Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2452Sub2, "parameterControl0x2452Sub2");
            this.parameterControl0x2452Sub2.Name = "parameterControl0x2452Sub2";
            this.parameterControl0x2452Sub2.ParameterId = "I2452:2";
            this.parameterControl0x2452Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Lanrovel.AddIn.DeviceI900.DiagnosticDialogs.Images.RJ45_125x125;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // panelEngineeringPort
            // 
            this.panelEngineeringPort.Controls.Add(this.parameterControl0x2452Sub1);
            this.panelEngineeringPort.Controls.Add(this.labelEngineeringPort);
            resources.ApplyResources(this.panelEngineeringPort, "panelEngineeringPort");
            this.panelEngineeringPort.Name = "panelEngineeringPort";
            // 
            // parameterControl0x2452Sub1
            // 
            this.parameterControl0x2452Sub1.AllowEdit = false;
            this.parameterControl0x2452Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2452Sub1, "parameterControl0x2452Sub1");
            this.parameterControl0x2452Sub1.Name = "parameterControl0x2452Sub1";
            this.parameterControl0x2452Sub1.ParameterId = "I2452:1";
            this.parameterControl0x2452Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelEngineeringPort
            // 
            this.labelEngineeringPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelEngineeringPort, "labelEngineeringPort");
            this.labelEngineeringPort.Name = "labelEngineeringPort";
            this.labelEngineeringPort.UseCompatibleTextRendering = true;
            // 
            // expandablePanelSystembusDetails
            // 
            this.expandablePanelSystembusDetails.Controls.Add(this.panelEtherCatMaster);
            this.expandablePanelSystembusDetails.Controls.Add(this.label5);
            this.expandablePanelSystembusDetails.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.expandablePanelSystembusDetails, "expandablePanelSystembusDetails");
            this.expandablePanelSystembusDetails.ExpandedHeight = 725;
            this.expandablePanelSystembusDetails.Name = "expandablePanelSystembusDetails";
            this.expandablePanelSystembusDetails.ExpandedChanged += new System.EventHandler(this.expandablePanelSystembusDetails_ExpandedChanged);
            // 
            // panelEtherCatMaster
            // 
            this.panelEtherCatMaster.Controls.Add(this.etherCatTableControl);
            this.panelEtherCatMaster.Controls.Add(this.parameterControl0x5851Sub7);
            this.panelEtherCatMaster.Controls.Add(this.parameterControl0x5851Sub6);
            this.panelEtherCatMaster.Controls.Add(this.label9);
            this.panelEtherCatMaster.Controls.Add(this.parameterControl0x5851Sub2);
            this.panelEtherCatMaster.Controls.Add(this.parameterControl0x5851Sub5);
            this.panelEtherCatMaster.Controls.Add(this.label8);
            resources.ApplyResources(this.panelEtherCatMaster, "panelEtherCatMaster");
            this.panelEtherCatMaster.Name = "panelEtherCatMaster";
            // 
            // etherCatTableControl
            // 
            resources.ApplyResources(this.etherCatTableControl, "etherCatTableControl");
            this.etherCatTableControl.Name = "etherCatTableControl";
            this.etherCatTableControl.Title = null;
            // 
            // parameterControl0x5851Sub7
            // 
            this.parameterControl0x5851Sub7.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5851Sub7, "parameterControl0x5851Sub7");
            this.parameterControl0x5851Sub7.Name = "parameterControl0x5851Sub7";
            this.parameterControl0x5851Sub7.ParameterId = "I5851:7";
            this.parameterControl0x5851Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5851Sub6
            // 
            this.parameterControl0x5851Sub6.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5851Sub6, "parameterControl0x5851Sub6");
            this.parameterControl0x5851Sub6.Name = "parameterControl0x5851Sub6";
            this.parameterControl0x5851Sub6.ParameterId = "I5851:6";
            this.parameterControl0x5851Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label9
            // 
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.UseCompatibleTextRendering = true;
            // 
            // parameterControl0x5851Sub2
            // 
            this.parameterControl0x5851Sub2.AllowEdit = false;
            this.parameterControl0x5851Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeftText;
            resources.ApplyResources(this.parameterControl0x5851Sub2, "parameterControl0x5851Sub2");
            this.parameterControl0x5851Sub2.Name = "parameterControl0x5851Sub2";
            this.parameterControl0x5851Sub2.ParameterId = "I5851:2";
            this.parameterControl0x5851Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5851Sub5
            // 
            this.parameterControl0x5851Sub5.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5851Sub5, "parameterControl0x5851Sub5");
            this.parameterControl0x5851Sub5.Name = "parameterControl0x5851Sub5";
            this.parameterControl0x5851Sub5.ParameterId = "I5851:5";
            this.parameterControl0x5851Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label8
            // 
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.UseCompatibleTextRendering = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.AddIn.DeviceI900.DiagnosticDialogs.Images.RJ45_125x125;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panelSystembus
            // 
            this.panelSystembus.Controls.Add(this.panelRolleNotMaster);
            this.panelSystembus.Controls.Add(this.panelRolleMaster);
            this.panelSystembus.Controls.Add(this.parameterControl0x2372Sub6);
            this.panelSystembus.Controls.Add(this.parameterControl0x2372Sub9);
            this.panelSystembus.Controls.Add(this.labelOnboardEtherCAT);
            resources.ApplyResources(this.panelSystembus, "panelSystembus");
            this.panelSystembus.Name = "panelSystembus";
            // 
            // panelRolleNotMaster
            // 
            this.panelRolleNotMaster.Controls.Add(this.parameterControl0x2378Sub0);
            this.panelRolleNotMaster.Controls.Add(this.parameterControl0x2379Sub0);
            resources.ApplyResources(this.panelRolleNotMaster, "panelRolleNotMaster");
            this.panelRolleNotMaster.Name = "panelRolleNotMaster";
            // 
            // parameterControl0x2378Sub0
            // 
            this.parameterControl0x2378Sub0.AllowEdit = false;
            this.parameterControl0x2378Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2378Sub0, "parameterControl0x2378Sub0");
            this.parameterControl0x2378Sub0.Name = "parameterControl0x2378Sub0";
            this.parameterControl0x2378Sub0.ParameterId = "I2378:0";
            this.parameterControl0x2378Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2379Sub0
            // 
            this.parameterControl0x2379Sub0.AllowEdit = false;
            this.parameterControl0x2379Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2379Sub0, "parameterControl0x2379Sub0");
            this.parameterControl0x2379Sub0.Name = "parameterControl0x2379Sub0";
            this.parameterControl0x2379Sub0.ParameterId = "I2379:0";
            this.parameterControl0x2379Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelRolleMaster
            // 
            this.panelRolleMaster.Controls.Add(this.parameterControl0x5851Sub1);
            this.panelRolleMaster.Controls.Add(this.parameterControl0x5851Sub3);
            resources.ApplyResources(this.panelRolleMaster, "panelRolleMaster");
            this.panelRolleMaster.Name = "panelRolleMaster";
            // 
            // parameterControl0x5851Sub1
            // 
            this.parameterControl0x5851Sub1.AllowEdit = false;
            this.parameterControl0x5851Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x5851Sub1, "parameterControl0x5851Sub1");
            this.parameterControl0x5851Sub1.Name = "parameterControl0x5851Sub1";
            this.parameterControl0x5851Sub1.ParameterId = "I5851:1";
            this.parameterControl0x5851Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5851Sub3
            // 
            this.parameterControl0x5851Sub3.AllowEdit = false;
            this.parameterControl0x5851Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x5851Sub3, "parameterControl0x5851Sub3");
            this.parameterControl0x5851Sub3.Name = "parameterControl0x5851Sub3";
            this.parameterControl0x5851Sub3.ParameterId = "I5851:3";
            this.parameterControl0x5851Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2372Sub6
            // 
            this.parameterControl0x2372Sub6.AllowEdit = false;
            this.parameterControl0x2372Sub6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2372Sub6, "parameterControl0x2372Sub6");
            this.parameterControl0x2372Sub6.Name = "parameterControl0x2372Sub6";
            this.parameterControl0x2372Sub6.ParameterId = "I2372:6";
            this.parameterControl0x2372Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2372Sub9
            // 
            this.parameterControl0x2372Sub9.AllowEdit = false;
            this.parameterControl0x2372Sub9.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl_LanrovelLayout.LabelLeft;
            resources.ApplyResources(this.parameterControl0x2372Sub9, "parameterControl0x2372Sub9");
            this.parameterControl0x2372Sub9.Name = "parameterControl0x2372Sub9";
            this.parameterControl0x2372Sub9.ParameterId = "I2372:9";
            this.parameterControl0x2372Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelOnboardEtherCAT
            // 
            this.labelOnboardEtherCAT.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelOnboardEtherCAT, "labelOnboardEtherCAT");
            this.labelOnboardEtherCAT.Name = "labelOnboardEtherCAT";
            this.labelOnboardEtherCAT.UseCompatibleTextRendering = true;
            // 
            // expandablePanelFieldbusDetails
            // 
            this.expandablePanelFieldbusDetails.Controls.Add(this.panelFieldbusDetailsControl);
            resources.ApplyResources(this.expandablePanelFieldbusDetails, "expandablePanelFieldbusDetails");
            this.expandablePanelFieldbusDetails.ExpandedHeight = 265;
            this.expandablePanelFieldbusDetails.Name = "expandablePanelFieldbusDetails";
            this.expandablePanelFieldbusDetails.ExpandedChanged += new System.EventHandler(this.expandablePanelFieldbusDetails_ExpandedChanged);
            // 
            // panelFieldbusDetailsControl
            // 
            resources.ApplyResources(this.panelFieldbusDetailsControl, "panelFieldbusDetailsControl");
            this.panelFieldbusDetailsControl.Name = "panelFieldbusDetailsControl";
            // 
            // panelFieldbus
            // 
            this.panelFieldbus.Controls.Add(this.labelNoFieldbus);
            this.panelFieldbus.Controls.Add(this.panelFieldbusControl);
            this.panelFieldbus.Controls.Add(this.labelFieldbus);
            resources.ApplyResources(this.panelFieldbus, "panelFieldbus");
            this.panelFieldbus.Name = "panelFieldbus";
            // 
            // labelNoFieldbus
            // 
            resources.ApplyResources(this.labelNoFieldbus, "labelNoFieldbus");
            this.labelNoFieldbus.Name = "labelNoFieldbus";
            // 
            // panelFieldbusControl
            // 
            resources.ApplyResources(this.panelFieldbusControl, "panelFieldbusControl");
            this.panelFieldbusControl.Name = "panelFieldbusControl";
            // 
            // labelFieldbus
            // 
            this.labelFieldbus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelFieldbus, "labelFieldbus");
            this.labelFieldbus.Name = "labelFieldbus";
            this.labelFieldbus.UseCompatibleTextRendering = true;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // referenceNumber1
            // 
            resources.ApplyResources(this.referenceNumber1, "referenceNumber1");
            this.referenceNumber1.Name = "referenceNumber1";
            this.referenceNumber1.ReferenceNumber = 1;
            // 
            // referenceNumber2
            // 
            resources.ApplyResources(this.referenceNumber2, "referenceNumber2");
            this.referenceNumber2.Name = "referenceNumber2";
            this.referenceNumber2.ReferenceNumber = 2;
            // 
            // referenceNumber3
            // 
            resources.ApplyResources(this.referenceNumber3, "referenceNumber3");
            this.referenceNumber3.Name = "referenceNumber3";
            this.referenceNumber3.ReferenceNumber = 3;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.referenceNumberControl1);
            this.panelMain.Controls.Add(this.referenceNumberControl3);
            this.panelMain.Controls.Add(this.panelExpandablePanelMain);
            this.panelMain.Controls.Add(this.referenceNumberControl2);
            this.panelMain.Name = "panelMain";
            // 
            // parValComp_2388
            // 
            this.parValComp_2388.ParameterId = "I2388:0";
            this.parValComp_2388.ParameterMonitor = this.parameterMonitorComponent;
            this.parValComp_2388.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValComp_2388_ParameterResultNotified);
            // 
            // devicei900VisualizationControl
            // 
            resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            // 
            // NetworkDiagnosisForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.referenceNumber3);
            this.Controls.Add(this.referenceNumber2);
            this.Controls.Add(this.referenceNumber1);
            this.Controls.Add(this.devicei900VisualizationControl);
            this.Name = "NetworkDiagnosisForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NetworkDiagnosisForm_FormClosed);
            this.panelExpandablePanelMain.ResumeLayout(false);
            this.expandablePanelEngineeringPortDetails.ResumeLayout(false);
            this.expandablePanelEngineeringPortDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panelEngineeringPort.ResumeLayout(false);
            this.expandablePanelSystembusDetails.ResumeLayout(false);
            this.expandablePanelSystembusDetails.PerformLayout();
            this.panelEtherCatMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelSystembus.ResumeLayout(false);
            this.panelRolleNotMaster.ResumeLayout(false);
            this.panelRolleMaster.ResumeLayout(false);
            this.expandablePanelFieldbusDetails.ResumeLayout(false);
            this.panelFieldbus.ResumeLayout(false);
            this.panelFieldbus.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
