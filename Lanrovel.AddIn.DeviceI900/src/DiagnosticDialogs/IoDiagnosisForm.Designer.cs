namespace Lanrovel.AddIn.DeviceI900.DiagnosticDialogs
{
    partial class IoDiagnosisForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoDiagnosisForm));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelDeviceBottomView = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.ledControl0x6041Sub0Bit14 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.expandablePanel_IO_Ext = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.pictureBoxInvertDo6 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDo5 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDo4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDo3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDo2 = new System.Windows.Forms.PictureBox();
            this.ledControl10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl9 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl8 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl7 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl6 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBoxInvertDi9 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi8 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi7 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi6 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi5 = new System.Windows.Forms.PictureBox();
            this.ledControl1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterDialogLabelApplication_IO_Ext = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.devicei900VisualizationControl2 = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.devicei900VisualizationControl1 = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.pictureBoxInvertDo1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi4 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInvertDi1 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2634Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonAin1 = new System.Windows.Forms.Button();
            this.buttonDI4 = new System.Windows.Forms.Button();
            this.buttonDI3 = new System.Windows.Forms.Button();
            this.buttonDI2 = new System.Windows.Forms.Button();
            this.buttonDI1 = new System.Windows.Forms.Button();
            this.parameterControl0x5020Sub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterDialogLabelAI1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl0x2636Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.ledControl0x2DA4Sub16Bit11 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x2DA4Sub16Bit10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x2DA4Sub16Bit9 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2DA4Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxConvertVtoX = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledControl0x4016Sub0Bit5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.parameterDialogLabelDI4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelApplication = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelDI3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelDI2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelDI1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.ledControl_60FD_000_19 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl_60FD_000_18 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl_60FD_000_17 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl_60FD_000_16 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x2634Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2635Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2636Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2632Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2635Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2635Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2635Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2635Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2635Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.closeButtonPlaceHolderPanel = new System.Windows.Forms.Panel();
            this.mainPanel.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelDeviceBottomView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.expandablePanel_IO_Ext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConvertVtoX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.panelBottom);
            this.mainPanel.Controls.Add(this.panel3);
            this.mainPanel.Name = "mainPanel";
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add(this.panelDeviceBottomView);
            this.panelBottom.Controls.Add(this.expandablePanel_IO_Ext);
            this.panelBottom.Name = "panelBottom";
            // 
            // panelDeviceBottomView
            // 
            this.panelDeviceBottomView.Controls.Add(this.label2);
            this.panelDeviceBottomView.Controls.Add(this.ledControl0x6041Sub0Bit14);
            this.panelDeviceBottomView.Controls.Add(this.parameterDialogLabel3);
            this.panelDeviceBottomView.Controls.Add(this.pictureBox4);
            resources.ApplyResources(this.panelDeviceBottomView, "panelDeviceBottomView");
            this.panelDeviceBottomView.Name = "panelDeviceBottomView";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ledControl0x6041Sub0Bit14
            // 
            this.ledControl0x6041Sub0Bit14.BitExpression = null;
            this.ledControl0x6041Sub0Bit14.BitIndex = 14;
            resources.ApplyResources(this.ledControl0x6041Sub0Bit14, "ledControl0x6041Sub0Bit14");
            this.ledControl0x6041Sub0Bit14.Name = "ledControl0x6041Sub0Bit14";
            this.ledControl0x6041Sub0Bit14.ParameterId = "I6041:0";
            this.ledControl0x6041Sub0Bit14.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Images.i900_x106_x107_200x200;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // expandablePanel_IO_Ext
            // 
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDo6);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDo5);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDo4);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDo3);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDo2);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl10);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl9);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl8);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl7);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl6);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDi9);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDi8);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDi7);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDi6);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxInvertDi5);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl1);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl2);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl3);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl4);
            this.expandablePanel_IO_Ext.Controls.Add(this.ledControl5);
            this.expandablePanel_IO_Ext.Controls.Add(this.parameterDialogLabelApplication_IO_Ext);
            this.expandablePanel_IO_Ext.Controls.Add(this.parameterDialogLabel2);
            this.expandablePanel_IO_Ext.Controls.Add(this.devicei900VisualizationControl2);
            this.expandablePanel_IO_Ext.Controls.Add(this.label4);
            this.expandablePanel_IO_Ext.Controls.Add(this.pictureBox6);
            resources.ApplyResources(this.expandablePanel_IO_Ext, "expandablePanel_IO_Ext");
            this.expandablePanel_IO_Ext.ExpandedHeight = 401;
            this.expandablePanel_IO_Ext.IsExpanded = false;
            this.expandablePanel_IO_Ext.Name = "expandablePanel_IO_Ext";
            // 
            // pictureBoxInvertDo6
            // 
            this.pictureBoxInvertDo6.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDo6, "pictureBoxInvertDo6");
            this.pictureBoxInvertDo6.Name = "pictureBoxInvertDo6";
            this.pictureBoxInvertDo6.TabStop = false;
            // 
            // pictureBoxInvertDo5
            // 
            this.pictureBoxInvertDo5.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDo5, "pictureBoxInvertDo5");
            this.pictureBoxInvertDo5.Name = "pictureBoxInvertDo5";
            this.pictureBoxInvertDo5.TabStop = false;
            // 
            // pictureBoxInvertDo4
            // 
            this.pictureBoxInvertDo4.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDo4, "pictureBoxInvertDo4");
            this.pictureBoxInvertDo4.Name = "pictureBoxInvertDo4";
            this.pictureBoxInvertDo4.TabStop = false;
            // 
            // pictureBoxInvertDo3
            // 
            this.pictureBoxInvertDo3.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDo3, "pictureBoxInvertDo3");
            this.pictureBoxInvertDo3.Name = "pictureBoxInvertDo3";
            this.pictureBoxInvertDo3.TabStop = false;
            // 
            // pictureBoxInvertDo2
            // 
            this.pictureBoxInvertDo2.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDo2, "pictureBoxInvertDo2");
            this.pictureBoxInvertDo2.Name = "pictureBoxInvertDo2";
            this.pictureBoxInvertDo2.TabStop = false;
            // 
            // ledControl10
            // 
            this.ledControl10.BitExpression = null;
            this.ledControl10.BitIndex = 21;
            resources.ApplyResources(this.ledControl10, "ledControl10");
            this.ledControl10.Name = "ledControl10";
            this.ledControl10.ParameterId = "I282C:2";
            this.ledControl10.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl10.TextRequired = false;
            // 
            // ledControl9
            // 
            this.ledControl9.BitExpression = null;
            this.ledControl9.BitIndex = 20;
            resources.ApplyResources(this.ledControl9, "ledControl9");
            this.ledControl9.Name = "ledControl9";
            this.ledControl9.ParameterId = "I282C:2";
            this.ledControl9.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl9.TextRequired = false;
            // 
            // ledControl8
            // 
            this.ledControl8.BitExpression = null;
            this.ledControl8.BitIndex = 19;
            resources.ApplyResources(this.ledControl8, "ledControl8");
            this.ledControl8.Name = "ledControl8";
            this.ledControl8.ParameterId = "I282C:2";
            this.ledControl8.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl8.TextRequired = false;
            // 
            // ledControl7
            // 
            this.ledControl7.BitExpression = null;
            this.ledControl7.BitIndex = 18;
            resources.ApplyResources(this.ledControl7, "ledControl7");
            this.ledControl7.Name = "ledControl7";
            this.ledControl7.ParameterId = "I282C:2";
            this.ledControl7.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl7.TextRequired = false;
            // 
            // ledControl6
            // 
            this.ledControl6.BitExpression = null;
            this.ledControl6.BitIndex = 24;
            resources.ApplyResources(this.ledControl6, "ledControl6");
            this.ledControl6.Name = "ledControl6";
            this.ledControl6.ParameterId = "I60FD:0";
            this.ledControl6.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl6.TextRequired = false;
            // 
            // pictureBoxInvertDi9
            // 
            this.pictureBoxInvertDi9.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDi9, "pictureBoxInvertDi9");
            this.pictureBoxInvertDi9.Name = "pictureBoxInvertDi9";
            this.pictureBoxInvertDi9.TabStop = false;
            // 
            // pictureBoxInvertDi8
            // 
            this.pictureBoxInvertDi8.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDi8, "pictureBoxInvertDi8");
            this.pictureBoxInvertDi8.Name = "pictureBoxInvertDi8";
            this.pictureBoxInvertDi8.TabStop = false;
            // 
            // pictureBoxInvertDi7
            // 
            this.pictureBoxInvertDi7.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDi7, "pictureBoxInvertDi7");
            this.pictureBoxInvertDi7.Name = "pictureBoxInvertDi7";
            this.pictureBoxInvertDi7.TabStop = false;
            // 
            // pictureBoxInvertDi6
            // 
            this.pictureBoxInvertDi6.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDi6, "pictureBoxInvertDi6");
            this.pictureBoxInvertDi6.Name = "pictureBoxInvertDi6";
            this.pictureBoxInvertDi6.TabStop = false;
            // 
            // pictureBoxInvertDi5
            // 
            this.pictureBoxInvertDi5.Image = Images.IO_No_Negation_25x20;
            resources.ApplyResources(this.pictureBoxInvertDi5, "pictureBoxInvertDi5");
            this.pictureBoxInvertDi5.Name = "pictureBoxInvertDi5";
            this.pictureBoxInvertDi5.TabStop = false;
            // 
            // ledControl1
            // 
            this.ledControl1.BitExpression = null;
            this.ledControl1.BitIndex = 17;
            resources.ApplyResources(this.ledControl1, "ledControl1");
            this.ledControl1.Name = "ledControl1";
            this.ledControl1.ParameterId = "I282C:2";
            this.ledControl1.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl1.TextRequired = false;
            // 
            // ledControl2
            // 
            this.ledControl2.BitExpression = null;
            this.ledControl2.BitIndex = 23;
            resources.ApplyResources(this.ledControl2, "ledControl2");
            this.ledControl2.Name = "ledControl2";
            this.ledControl2.ParameterId = "I60FD:0";
            this.ledControl2.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl2.TextRequired = false;
            // 
            // ledControl3
            // 
            this.ledControl3.BitExpression = null;
            this.ledControl3.BitIndex = 22;
            resources.ApplyResources(this.ledControl3, "ledControl3");
            this.ledControl3.Name = "ledControl3";
            this.ledControl3.ParameterId = "I60FD:0";
            this.ledControl3.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl3.TextRequired = false;
            // 
            // ledControl4
            // 
            this.ledControl4.BitExpression = null;
            this.ledControl4.BitIndex = 21;
            resources.ApplyResources(this.ledControl4, "ledControl4");
            this.ledControl4.Name = "ledControl4";
            this.ledControl4.ParameterId = "I60FD:0";
            this.ledControl4.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl4.TextRequired = false;
            // 
            // ledControl5
            // 
            this.ledControl5.BitExpression = null;
            this.ledControl5.BitIndex = 20;
            resources.ApplyResources(this.ledControl5, "ledControl5");
            this.ledControl5.Name = "ledControl5";
            this.ledControl5.ParameterId = "I60FD:0";
            this.ledControl5.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl5.TextRequired = false;
            // 
            // parameterDialogLabelApplication_IO_Ext
            // 
            resources.ApplyResources(this.parameterDialogLabelApplication_IO_Ext, "parameterDialogLabelApplication_IO_Ext");
            this.parameterDialogLabelApplication_IO_Ext.Name = "parameterDialogLabelApplication_IO_Ext";
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // devicei900VisualizationControl2
            // 
            resources.ApplyResources(this.devicei900VisualizationControl2, "devicei900VisualizationControl2");
            this.devicei900VisualizationControl2.Name = "devicei900VisualizationControl2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Images.IO_diagnosis_extension_500x375;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.devicei900VisualizationControl1);
            this.panel3.Controls.Add(this.pictureBoxInvertDo1);
            this.panel3.Controls.Add(this.pictureBoxInvertDi4);
            this.panel3.Controls.Add(this.pictureBoxInvertDi3);
            this.panel3.Controls.Add(this.pictureBoxInvertDi2);
            this.panel3.Controls.Add(this.pictureBoxInvertDi1);
            this.panel3.Controls.Add(this.parameterControl0x2634Sub2);
            this.panel3.Controls.Add(this.buttonAin1);
            this.panel3.Controls.Add(this.buttonDI4);
            this.panel3.Controls.Add(this.buttonDI3);
            this.panel3.Controls.Add(this.buttonDI2);
            this.panel3.Controls.Add(this.buttonDI1);
            this.panel3.Controls.Add(this.parameterControl0x5020Sub30);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.parameterDialogLabelAI1);
            this.panel3.Controls.Add(this.parameterControl0x2636Sub1);
            this.panel3.Controls.Add(this.pictureBox3);
            this.panel3.Controls.Add(this.parameterDialogLabel1);
            this.panel3.Controls.Add(this.ledControl0x2DA4Sub16Bit11);
            this.panel3.Controls.Add(this.ledControl0x2DA4Sub16Bit10);
            this.panel3.Controls.Add(this.ledControl0x2DA4Sub16Bit9);
            this.panel3.Controls.Add(this.parameterControl0x2DA4Sub1);
            this.panel3.Controls.Add(this.pictureBoxConvertVtoX);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.ledControl0x4016Sub0Bit5);
            this.panel3.Controls.Add(this.pictureBox5);
            this.panel3.Controls.Add(this.parameterDialogLabelDI4);
            this.panel3.Controls.Add(this.parameterDialogLabelApplication);
            this.panel3.Controls.Add(this.parameterDialogLabelDI3);
            this.panel3.Controls.Add(this.parameterDialogLabelDI2);
            this.panel3.Controls.Add(this.parameterDialogLabelDI1);
            this.panel3.Controls.Add(this.ledControl_60FD_000_19);
            this.panel3.Controls.Add(this.ledControl_60FD_000_18);
            this.panel3.Controls.Add(this.ledControl_60FD_000_17);
            this.panel3.Controls.Add(this.ledControl_60FD_000_16);
            this.panel3.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // devicei900VisualizationControl1
            // 
            resources.ApplyResources(this.devicei900VisualizationControl1, "devicei900VisualizationControl1");
            this.devicei900VisualizationControl1.Name = "devicei900VisualizationControl1";
            // 
            // pictureBoxInvertDo1
            // 
            this.pictureBoxInvertDo1.Image = Images.NO_Negation_42x13;
            resources.ApplyResources(this.pictureBoxInvertDo1, "pictureBoxInvertDo1");
            this.pictureBoxInvertDo1.Name = "pictureBoxInvertDo1";
            this.pictureBoxInvertDo1.TabStop = false;
            // 
            // pictureBoxInvertDi4
            // 
            this.pictureBoxInvertDi4.Image = Images.NO_Negation_42x13;
            resources.ApplyResources(this.pictureBoxInvertDi4, "pictureBoxInvertDi4");
            this.pictureBoxInvertDi4.Name = "pictureBoxInvertDi4";
            this.pictureBoxInvertDi4.TabStop = false;
            // 
            // pictureBoxInvertDi3
            // 
            this.pictureBoxInvertDi3.Image = Images.NO_Negation_42x13;
            resources.ApplyResources(this.pictureBoxInvertDi3, "pictureBoxInvertDi3");
            this.pictureBoxInvertDi3.Name = "pictureBoxInvertDi3";
            this.pictureBoxInvertDi3.TabStop = false;
            // 
            // pictureBoxInvertDi2
            // 
            this.pictureBoxInvertDi2.Image = Images.NO_Negation_42x13;
            resources.ApplyResources(this.pictureBoxInvertDi2, "pictureBoxInvertDi2");
            this.pictureBoxInvertDi2.Name = "pictureBoxInvertDi2";
            this.pictureBoxInvertDi2.TabStop = false;
            // 
            // pictureBoxInvertDi1
            // 
            this.pictureBoxInvertDi1.Image = Images.NO_Negation_42x13;
            resources.ApplyResources(this.pictureBoxInvertDi1, "pictureBoxInvertDi1");
            this.pictureBoxInvertDi1.Name = "pictureBoxInvertDi1";
            this.pictureBoxInvertDi1.TabStop = false;
            // 
            // parameterControl0x2634Sub2
            // 
            this.parameterControl0x2634Sub2.AllowEdit = false;
            this.parameterControl0x2634Sub2.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2634Sub2, "parameterControl0x2634Sub2");
            this.parameterControl0x2634Sub2.Name = "parameterControl0x2634Sub2";
            this.parameterControl0x2634Sub2.ParameterId = "I2634:2";
            this.parameterControl0x2634Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // buttonAin1
            // 
            resources.ApplyResources(this.buttonAin1, "buttonAin1");
            this.buttonAin1.Name = "buttonAin1";
            this.buttonAin1.UseVisualStyleBackColor = true;
            this.buttonAin1.Click += new System.EventHandler(this.buttonAin1_Click);
            // 
            // buttonDI4
            // 
            resources.ApplyResources(this.buttonDI4, "buttonDI4");
            this.buttonDI4.Name = "buttonDI4";
            this.buttonDI4.UseVisualStyleBackColor = true;
            this.buttonDI4.Click += new System.EventHandler(this.buttonDI4_Click);
            // 
            // buttonDI3
            // 
            resources.ApplyResources(this.buttonDI3, "buttonDI3");
            this.buttonDI3.Name = "buttonDI3";
            this.buttonDI3.UseVisualStyleBackColor = true;
            this.buttonDI3.Click += new System.EventHandler(this.buttonDI3_Click);
            // 
            // buttonDI2
            // 
            resources.ApplyResources(this.buttonDI2, "buttonDI2");
            this.buttonDI2.Name = "buttonDI2";
            this.buttonDI2.UseVisualStyleBackColor = true;
            this.buttonDI2.Click += new System.EventHandler(this.buttonDI2_Click);
            // 
            // buttonDI1
            // 
            resources.ApplyResources(this.buttonDI1, "buttonDI1");
            this.buttonDI1.Name = "buttonDI1";
            this.buttonDI1.UseVisualStyleBackColor = true;
            this.buttonDI1.Click += new System.EventHandler(this.buttonDI1_Click);
            // 
            // parameterControl0x5020Sub30
            // 
            this.parameterControl0x5020Sub30.AllowEdit = false;
            this.parameterControl0x5020Sub30.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x5020Sub30, "parameterControl0x5020Sub30");
            this.parameterControl0x5020Sub30.Name = "parameterControl0x5020Sub30";
            this.parameterControl0x5020Sub30.ParameterId = "I5020:30";
            this.parameterControl0x5020Sub30.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterDialogLabelAI1
            // 
            resources.ApplyResources(this.parameterDialogLabelAI1, "parameterDialogLabelAI1");
            this.parameterDialogLabelAI1.Name = "parameterDialogLabelAI1";
            // 
            // parameterControl0x2636Sub1
            // 
            this.parameterControl0x2636Sub1.AllowEdit = false;
            this.parameterControl0x2636Sub1.LanrovelLayout = 0;
            resources.ApplyResources(this.parameterControl0x2636Sub1, "parameterControl0x2636Sub1");
            this.parameterControl0x2636Sub1.Name = "parameterControl0x2636Sub1";
            this.parameterControl0x2636Sub1.ParameterId = "I2636:1";
            this.parameterControl0x2636Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Images.i900_X3_150x200;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // ledControl0x2DA4Sub16Bit11
            // 
            this.ledControl0x2DA4Sub16Bit11.BitExpression = null;
            this.ledControl0x2DA4Sub16Bit11.BitIndex = 11;
            this.ledControl0x2DA4Sub16Bit11.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x2DA4Sub16Bit11, "ledControl0x2DA4Sub16Bit11");
            this.ledControl0x2DA4Sub16Bit11.Name = "ledControl0x2DA4Sub16Bit11";
            this.ledControl0x2DA4Sub16Bit11.ParameterId = "I2DA4:16";
            this.ledControl0x2DA4Sub16Bit11.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x2DA4Sub16Bit10
            // 
            this.ledControl0x2DA4Sub16Bit10.BitExpression = null;
            this.ledControl0x2DA4Sub16Bit10.BitIndex = 10;
            this.ledControl0x2DA4Sub16Bit10.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x2DA4Sub16Bit10, "ledControl0x2DA4Sub16Bit10");
            this.ledControl0x2DA4Sub16Bit10.Name = "ledControl0x2DA4Sub16Bit10";
            this.ledControl0x2DA4Sub16Bit10.ParameterId = "I2DA4:16";
            this.ledControl0x2DA4Sub16Bit10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x2DA4Sub16Bit9
            // 
            this.ledControl0x2DA4Sub16Bit9.BitExpression = null;
            this.ledControl0x2DA4Sub16Bit9.BitIndex = 9;
            this.ledControl0x2DA4Sub16Bit9.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControl0x2DA4Sub16Bit9, "ledControl0x2DA4Sub16Bit9");
            this.ledControl0x2DA4Sub16Bit9.Name = "ledControl0x2DA4Sub16Bit9";
            this.ledControl0x2DA4Sub16Bit9.ParameterId = "I2DA4:16";
            this.ledControl0x2DA4Sub16Bit9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2DA4Sub1
            // 
            this.parameterControl0x2DA4Sub1.LanrovelLayout = 6;
            resources.ApplyResources(this.parameterControl0x2DA4Sub1, "parameterControl0x2DA4Sub1");
            this.parameterControl0x2DA4Sub1.Name = "parameterControl0x2DA4Sub1";
            this.parameterControl0x2DA4Sub1.ParameterId = "I2DA4:1";
            this.parameterControl0x2DA4Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBoxConvertVtoX
            // 
            this.pictureBoxConvertVtoX.Image = Images.Convert_V_to___75x50;
            resources.ApplyResources(this.pictureBoxConvertVtoX, "pictureBoxConvertVtoX");
            this.pictureBoxConvertVtoX.Name = "pictureBoxConvertVtoX";
            this.pictureBoxConvertVtoX.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Images.IO_diagnosis_AI_200x75;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ledControl0x4016Sub0Bit5
            // 
            this.ledControl0x4016Sub0Bit5.BitExpression = null;
            resources.ApplyResources(this.ledControl0x4016Sub0Bit5, "ledControl0x4016Sub0Bit5");
            this.ledControl0x4016Sub0Bit5.Name = "ledControl0x4016Sub0Bit5";
            this.ledControl0x4016Sub0Bit5.ParameterId = "I4016:5";
            this.ledControl0x4016Sub0Bit5.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x4016Sub0Bit5.TextRequired = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Images.IO_diagnosis_DO_200x50;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // parameterDialogLabelDI4
            // 
            resources.ApplyResources(this.parameterDialogLabelDI4, "parameterDialogLabelDI4");
            this.parameterDialogLabelDI4.Name = "parameterDialogLabelDI4";
            // 
            // parameterDialogLabelApplication
            // 
            resources.ApplyResources(this.parameterDialogLabelApplication, "parameterDialogLabelApplication");
            this.parameterDialogLabelApplication.Name = "parameterDialogLabelApplication";
            // 
            // parameterDialogLabelDI3
            // 
            resources.ApplyResources(this.parameterDialogLabelDI3, "parameterDialogLabelDI3");
            this.parameterDialogLabelDI3.Name = "parameterDialogLabelDI3";
            // 
            // parameterDialogLabelDI2
            // 
            resources.ApplyResources(this.parameterDialogLabelDI2, "parameterDialogLabelDI2");
            this.parameterDialogLabelDI2.Name = "parameterDialogLabelDI2";
            // 
            // parameterDialogLabelDI1
            // 
            resources.ApplyResources(this.parameterDialogLabelDI1, "parameterDialogLabelDI1");
            this.parameterDialogLabelDI1.Name = "parameterDialogLabelDI1";
            // 
            // ledControl_60FD_000_19
            // 
            this.ledControl_60FD_000_19.BitExpression = null;
            this.ledControl_60FD_000_19.BitIndex = 19;
            resources.ApplyResources(this.ledControl_60FD_000_19, "ledControl_60FD_000_19");
            this.ledControl_60FD_000_19.Name = "ledControl_60FD_000_19";
            this.ledControl_60FD_000_19.ParameterId = "I60FD:0";
            this.ledControl_60FD_000_19.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_60FD_000_19.TextRequired = false;
            // 
            // ledControl_60FD_000_18
            // 
            this.ledControl_60FD_000_18.BitExpression = null;
            this.ledControl_60FD_000_18.BitIndex = 18;
            resources.ApplyResources(this.ledControl_60FD_000_18, "ledControl_60FD_000_18");
            this.ledControl_60FD_000_18.Name = "ledControl_60FD_000_18";
            this.ledControl_60FD_000_18.ParameterId = "I60FD:0";
            this.ledControl_60FD_000_18.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_60FD_000_18.TextRequired = false;
            // 
            // ledControl_60FD_000_17
            // 
            this.ledControl_60FD_000_17.BitExpression = null;
            this.ledControl_60FD_000_17.BitIndex = 17;
            resources.ApplyResources(this.ledControl_60FD_000_17, "ledControl_60FD_000_17");
            this.ledControl_60FD_000_17.Name = "ledControl_60FD_000_17";
            this.ledControl_60FD_000_17.ParameterId = "I60FD:0";
            this.ledControl_60FD_000_17.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_60FD_000_17.TextRequired = false;
            // 
            // ledControl_60FD_000_16
            // 
            this.ledControl_60FD_000_16.BitExpression = null;
            this.ledControl_60FD_000_16.BitIndex = 16;
            resources.ApplyResources(this.ledControl_60FD_000_16, "ledControl_60FD_000_16");
            this.ledControl_60FD_000_16.Name = "ledControl_60FD_000_16";
            this.ledControl_60FD_000_16.ParameterId = "I60FD:0";
            this.ledControl_60FD_000_16.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl_60FD_000_16.TextRequired = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Images.IO_diagnosis_DI_200x125;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // parameterValueComponent0x2634Sub2
            // 
            this.parameterValueComponent0x2634Sub2.ParameterId = "I2634:2";
            this.parameterValueComponent0x2634Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2634Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2634Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2635Sub2
            // 
            this.parameterValueComponent0x2635Sub2.ParameterId = "I2635:2";
            this.parameterValueComponent0x2635Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2635Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2635Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub4
            // 
            this.parameterValueComponent0x2632Sub4.ParameterId = "I2632:4";
            this.parameterValueComponent0x2632Sub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub4_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub3
            // 
            this.parameterValueComponent0x2632Sub3.ParameterId = "I2632:3";
            this.parameterValueComponent0x2632Sub3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub3.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub3_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub2
            // 
            this.parameterValueComponent0x2632Sub2.ParameterId = "I2632:2";
            this.parameterValueComponent0x2632Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub1
            // 
            this.parameterValueComponent0x2632Sub1.ParameterId = "I2632:1";
            this.parameterValueComponent0x2632Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x2636Sub1
            // 
            this.parameterValueComponent0x2636Sub1.ParameterId = "I2636:1";
            this.parameterValueComponent0x2636Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2636Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2636Sub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub5
            // 
            this.parameterValueComponent0x2632Sub5.ParameterId = "I2632:5";
            this.parameterValueComponent0x2632Sub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub5_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub6
            // 
            this.parameterValueComponent0x2632Sub6.ParameterId = "I2632:6";
            this.parameterValueComponent0x2632Sub6.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub6.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub6_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub7
            // 
            this.parameterValueComponent0x2632Sub7.ParameterId = "I2632:7";
            this.parameterValueComponent0x2632Sub7.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub7.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub7_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub8
            // 
            this.parameterValueComponent0x2632Sub8.ParameterId = "I2632:8";
            this.parameterValueComponent0x2632Sub8.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub8.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub8_ParameterResultNotified);
            // 
            // parameterValueComponent0x2632Sub9
            // 
            this.parameterValueComponent0x2632Sub9.ParameterId = "I2632:9";
            this.parameterValueComponent0x2632Sub9.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2632Sub9.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2632Sub9_ParameterResultNotified);
            // 
            // parameterValueComponent0x2635Sub3
            // 
            this.parameterValueComponent0x2635Sub3.ParameterId = "I2635:3";
            this.parameterValueComponent0x2635Sub3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2635Sub3.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2635Sub3_ParameterResultNotified);
            // 
            // parameterValueComponent0x2635Sub4
            // 
            this.parameterValueComponent0x2635Sub4.ParameterId = "I2635:4";
            this.parameterValueComponent0x2635Sub4.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2635Sub4.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2635Sub4_ParameterResultNotified);
            // 
            // parameterValueComponent0x2635Sub5
            // 
            this.parameterValueComponent0x2635Sub5.ParameterId = "I2635:5";
            this.parameterValueComponent0x2635Sub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2635Sub5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2635Sub5_ParameterResultNotified);
            // 
            // parameterValueComponent0x2635Sub6
            // 
            this.parameterValueComponent0x2635Sub6.ParameterId = "I2635:6";
            this.parameterValueComponent0x2635Sub6.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2635Sub6.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2635Sub6_ParameterResultNotified);
            // 
            // parameterValueComponent0x2635Sub7
            // 
            this.parameterValueComponent0x2635Sub7.ParameterId = "I2635:7";
            this.parameterValueComponent0x2635Sub7.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2635Sub7.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2635Sub7_ParameterResultNotified);
            // 
            // closeButtonPlaceHolderPanel
            // 
            resources.ApplyResources(this.closeButtonPlaceHolderPanel, "closeButtonPlaceHolderPanel");
            this.closeButtonPlaceHolderPanel.Name = "closeButtonPlaceHolderPanel";
            // 
            // IoDiagnosisForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.closeButtonPlaceHolderPanel);
            this.Name = "IoDiagnosisForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NetworkDiagnosisForm_FormClosed);
            this.Load += new System.EventHandler(this.IoDiagnosisForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelDeviceBottomView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.expandablePanel_IO_Ext.ResumeLayout(false);
            this.expandablePanel_IO_Ext.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInvertDi1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConvertVtoX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel mainPanel;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2634Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2635Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2636Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub6;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub7;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub8;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2632Sub9;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2635Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2635Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2635Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2635Sub6;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2635Sub7;
        private System.Windows.Forms.Panel panel3;
        private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl1;
        private System.Windows.Forms.PictureBox pictureBoxInvertDo1;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi4;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi3;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi2;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2634Sub2;
        private System.Windows.Forms.Button buttonAin1;
        private System.Windows.Forms.Button buttonDI4;
        private System.Windows.Forms.Button buttonDI3;
        private System.Windows.Forms.Button buttonDI2;
        private System.Windows.Forms.Button buttonDI1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub30;
        private System.Windows.Forms.Label label1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelAI1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2636Sub1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2DA4Sub16Bit11;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2DA4Sub16Bit10;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2DA4Sub16Bit9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DA4Sub1;
        private System.Windows.Forms.PictureBox pictureBoxConvertVtoX;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x4016Sub0Bit5;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI4;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelApplication;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI3;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI2;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_19;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_18;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_17;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_16;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelDeviceBottomView;
        private System.Windows.Forms.Label label2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x6041Sub0Bit14;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel_IO_Ext;
        private System.Windows.Forms.PictureBox pictureBoxInvertDo6;
        private System.Windows.Forms.PictureBox pictureBoxInvertDo5;
        private System.Windows.Forms.PictureBox pictureBoxInvertDo4;
        private System.Windows.Forms.PictureBox pictureBoxInvertDo3;
        private System.Windows.Forms.PictureBox pictureBoxInvertDo2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl10;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl9;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl8;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl7;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl6;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi9;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi8;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi7;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi6;
        private System.Windows.Forms.PictureBox pictureBoxInvertDi5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl5;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelApplication_IO_Ext;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox6;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
        private System.Windows.Forms.Panel closeButtonPlaceHolderPanel;
    }
}
