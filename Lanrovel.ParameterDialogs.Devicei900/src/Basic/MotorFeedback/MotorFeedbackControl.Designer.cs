namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback
{
    partial class MotorFeedbackControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorFeedbackControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.expandablePanelPolePositionIdentification = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label360 = new System.Windows.Forms.Label();
            this.labelMinMovement = new System.Windows.Forms.Label();
            this.labelWithoutMovement = new System.Windows.Forms.Label();
            this.buttonIdentifyPolePosition = new System.Windows.Forms.Button();
            this.parameterControl0x2C03Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C03Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel360Electrical = new System.Windows.Forms.Panel();
            this.parameterControl0x2C61Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C61Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C61Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C61Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C61Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelWithMinMovement = new System.Windows.Forms.Panel();
            this.parameterControl0x2C62Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C62Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C62Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C62Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C62Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C62Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelRadioButtons = new System.Windows.Forms.Panel();
            this.radioButtonWithoutMovement = new System.Windows.Forms.RadioButton();
            this.radioButtonWithMinMovement = new System.Windows.Forms.RadioButton();
            this.radioButton360Electrical = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.expandablePanelCableCheck = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControl2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.btnExecuteCableCheck = new System.Windows.Forms.Button();
            this.parCtrl_2C64_1_CableCheck = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelOctX109HiperfaceDsl = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.pictureBoxI900X109 = new System.Windows.Forms.PictureBox();
            this.labelMessageInfo = new System.Windows.Forms.Label();
            this.pictureBoxMessageInfo = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2DE1Sub1ReadOnly = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelSlotASinCosHiperfaceSsiTtl = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.labelResultingParameter2 = new System.Windows.Forms.Label();
            this.panel0x2C40Sub0Eq5 = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label22 = new System.Windows.Forms.Label();
            this.parameterControl0x2C4ASub13 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C4ASub12 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C4ASub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.parameterControl0x2C4ASub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C4ASub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C4ASub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2C4ASub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C4ASub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C4ASub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelInfoSsiEncoder = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.pictureBoxMessageWarning = new System.Windows.Forms.PictureBox();
            this.panel0x2C40Sub0Eq2 = new System.Windows.Forms.Panel();
            this.ledControl0x2C41Sub8 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2C41Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C41Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C41Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C41Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C41Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel0x2C40Sub0Eq1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.buttonSelectEncoder = new System.Windows.Forms.Button();
            this.parameterControl0x2C46Sub0a = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C42Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C42Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C40Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelSlotAResolver = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.labelResultingParameter1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.buttonSelectResolver = new System.Windows.Forms.Button();
            this.parameterControl0x2C46Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C43Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.labelHeaderInfo = new System.Windows.Forms.Label();
            this.parameterControl0x2DDFSub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x606CSub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x6064Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C45Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxi950Feedback = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x2C40Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2C41Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.labelTwoCableTechnology = new System.Windows.Forms.Label();
            this.labelOneCableTechnology = new System.Windows.Forms.Label();
            this.labelBottomView = new System.Windows.Forms.Label();
            this.labelFrontView = new System.Windows.Forms.Label();
            this.parameterControl0x2DDFSub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2DE1Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parValComp_2DDF_5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parValComp_2C40_0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTipBtnSelectResolver = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipBtnSelectEncoder = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipBtnIdentifyPolePosition = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipForDisabledButtons = new System.Windows.Forms.ToolTip(this.components);
            this.parameterValueComponent0x6041Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTipBtnExecuteCableCheck = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain.SuspendLayout();
            this.expandablePanelPolePositionIdentification.SuspendLayout();
            this.panel360Electrical.SuspendLayout();
            this.panelWithMinMovement.SuspendLayout();
            this.panelRadioButtons.SuspendLayout();
            this.expandablePanelCableCheck.SuspendLayout();
            this.expandablePanelOctX109HiperfaceDsl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxI900X109)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessageInfo)).BeginInit();
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.SuspendLayout();
            this.panel0x2C40Sub0Eq5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.panelInfoSsiEncoder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessageWarning)).BeginInit();
            this.panel0x2C40Sub0Eq2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panel0x2C40Sub0Eq1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.expandablePanelSlotAResolver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxi950Feedback)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.expandablePanelPolePositionIdentification);
            this.panelMain.Controls.Add(this.expandablePanelCableCheck);
            this.panelMain.Controls.Add(this.expandablePanelOctX109HiperfaceDsl);
            this.panelMain.Controls.Add(this.expandablePanelSlotASinCosHiperfaceSsiTtl);
            this.panelMain.Controls.Add(this.expandablePanelSlotAResolver);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // expandablePanelPolePositionIdentification
            // 
            this.expandablePanelPolePositionIdentification.Controls.Add(this.label360);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.labelMinMovement);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.labelWithoutMovement);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.buttonIdentifyPolePosition);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.parameterControl0x2C03Sub4);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.parameterControl0x2C03Sub2);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.panel360Electrical);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.panelWithMinMovement);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.panelRadioButtons);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.label13);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.label12);
            this.expandablePanelPolePositionIdentification.Controls.Add(this.label11);
            resources.ApplyResources(this.expandablePanelPolePositionIdentification, "expandablePanelPolePositionIdentification");
            this.expandablePanelPolePositionIdentification.ExpandedHeight = 441;
            this.expandablePanelPolePositionIdentification.Name = "expandablePanelPolePositionIdentification";
            this.expandablePanelPolePositionIdentification.MouseMove += new System.Windows.Forms.MouseEventHandler(this.expandablePanel_MouseMove);
            // 
            // label360
            // 
            resources.ApplyResources(this.label360, "label360");
            this.label360.Name = "label360";
            // 
            // labelMinMovement
            // 
            resources.ApplyResources(this.labelMinMovement, "labelMinMovement");
            this.labelMinMovement.Name = "labelMinMovement";
            // 
            // labelWithoutMovement
            // 
            resources.ApplyResources(this.labelWithoutMovement, "labelWithoutMovement");
            this.labelWithoutMovement.Name = "labelWithoutMovement";
            // 
            // buttonIdentifyPolePosition
            // 
            resources.ApplyResources(this.buttonIdentifyPolePosition, "buttonIdentifyPolePosition");
            this.buttonIdentifyPolePosition.Name = "buttonIdentifyPolePosition";
            this.buttonIdentifyPolePosition.UseVisualStyleBackColor = true;
            this.buttonIdentifyPolePosition.Click += new System.EventHandler(this.buttonIdentifyPolePosition_Click);
            // 
            // parameterControl0x2C03Sub4
            // 
            this.parameterControl0x2C03Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C03Sub4, "parameterControl0x2C03Sub4");
            this.parameterControl0x2C03Sub4.Name = "parameterControl0x2C03Sub4";
            this.parameterControl0x2C03Sub4.ParameterId = "I2C03:4";
            this.parameterControl0x2C03Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C03Sub2
            // 
            this.parameterControl0x2C03Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C03Sub2, "parameterControl0x2C03Sub2");
            this.parameterControl0x2C03Sub2.Name = "parameterControl0x2C03Sub2";
            this.parameterControl0x2C03Sub2.ParameterId = "I2C03:2";
            this.parameterControl0x2C03Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panel360Electrical
            // 
            this.panel360Electrical.Controls.Add(this.parameterControl0x2C61Sub5);
            this.panel360Electrical.Controls.Add(this.parameterControl0x2C61Sub4);
            this.panel360Electrical.Controls.Add(this.parameterControl0x2C61Sub3);
            this.panel360Electrical.Controls.Add(this.parameterControl0x2C61Sub2);
            this.panel360Electrical.Controls.Add(this.parameterControl0x2C61Sub1);
            resources.ApplyResources(this.panel360Electrical, "panel360Electrical");
            this.panel360Electrical.Name = "panel360Electrical";
            // 
            // parameterControl0x2C61Sub5
            // 
            resources.ApplyResources(this.parameterControl0x2C61Sub5, "parameterControl0x2C61Sub5");
            this.parameterControl0x2C61Sub5.Name = "parameterControl0x2C61Sub5";
            this.parameterControl0x2C61Sub5.ParameterId = "I2C61:5";
            this.parameterControl0x2C61Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C61Sub4
            // 
            resources.ApplyResources(this.parameterControl0x2C61Sub4, "parameterControl0x2C61Sub4");
            this.parameterControl0x2C61Sub4.Name = "parameterControl0x2C61Sub4";
            this.parameterControl0x2C61Sub4.ParameterId = "I2C61:4";
            this.parameterControl0x2C61Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C61Sub3
            // 
            this.parameterControl0x2C61Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C61Sub3, "parameterControl0x2C61Sub3");
            this.parameterControl0x2C61Sub3.Name = "parameterControl0x2C61Sub3";
            this.parameterControl0x2C61Sub3.ParameterId = "I2C61:3";
            this.parameterControl0x2C61Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C61Sub2
            // 
            resources.ApplyResources(this.parameterControl0x2C61Sub2, "parameterControl0x2C61Sub2");
            this.parameterControl0x2C61Sub2.Name = "parameterControl0x2C61Sub2";
            this.parameterControl0x2C61Sub2.ParameterId = "I2C61:2";
            this.parameterControl0x2C61Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C61Sub1
            // 
            resources.ApplyResources(this.parameterControl0x2C61Sub1, "parameterControl0x2C61Sub1");
            this.parameterControl0x2C61Sub1.Name = "parameterControl0x2C61Sub1";
            this.parameterControl0x2C61Sub1.ParameterId = "I2C61:1";
            this.parameterControl0x2C61Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelWithMinMovement
            // 
            this.panelWithMinMovement.Controls.Add(this.parameterControl0x2C62Sub6);
            this.panelWithMinMovement.Controls.Add(this.parameterControl0x2C62Sub5);
            this.panelWithMinMovement.Controls.Add(this.parameterControl0x2C62Sub4);
            this.panelWithMinMovement.Controls.Add(this.parameterControl0x2C62Sub3);
            this.panelWithMinMovement.Controls.Add(this.parameterControl0x2C62Sub2);
            this.panelWithMinMovement.Controls.Add(this.parameterControl0x2C62Sub1);
            resources.ApplyResources(this.panelWithMinMovement, "panelWithMinMovement");
            this.panelWithMinMovement.Name = "panelWithMinMovement";
            // 
            // parameterControl0x2C62Sub6
            // 
            resources.ApplyResources(this.parameterControl0x2C62Sub6, "parameterControl0x2C62Sub6");
            this.parameterControl0x2C62Sub6.Name = "parameterControl0x2C62Sub6";
            this.parameterControl0x2C62Sub6.ParameterId = "I2C62:6";
            this.parameterControl0x2C62Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C62Sub5
            // 
            resources.ApplyResources(this.parameterControl0x2C62Sub5, "parameterControl0x2C62Sub5");
            this.parameterControl0x2C62Sub5.Name = "parameterControl0x2C62Sub5";
            this.parameterControl0x2C62Sub5.ParameterId = "I2C62:5";
            this.parameterControl0x2C62Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C62Sub4
            // 
            resources.ApplyResources(this.parameterControl0x2C62Sub4, "parameterControl0x2C62Sub4");
            this.parameterControl0x2C62Sub4.Name = "parameterControl0x2C62Sub4";
            this.parameterControl0x2C62Sub4.ParameterId = "I2C62:4";
            this.parameterControl0x2C62Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C62Sub3
            // 
            resources.ApplyResources(this.parameterControl0x2C62Sub3, "parameterControl0x2C62Sub3");
            this.parameterControl0x2C62Sub3.Name = "parameterControl0x2C62Sub3";
            this.parameterControl0x2C62Sub3.ParameterId = "I2C62:3";
            this.parameterControl0x2C62Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C62Sub2
            // 
            resources.ApplyResources(this.parameterControl0x2C62Sub2, "parameterControl0x2C62Sub2");
            this.parameterControl0x2C62Sub2.Name = "parameterControl0x2C62Sub2";
            this.parameterControl0x2C62Sub2.ParameterId = "I2C62:2";
            this.parameterControl0x2C62Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C62Sub1
            // 
            resources.ApplyResources(this.parameterControl0x2C62Sub1, "parameterControl0x2C62Sub1");
            this.parameterControl0x2C62Sub1.Name = "parameterControl0x2C62Sub1";
            this.parameterControl0x2C62Sub1.ParameterId = "I2C62:1";
            this.parameterControl0x2C62Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelRadioButtons
            // 
            this.panelRadioButtons.Controls.Add(this.radioButtonWithoutMovement);
            this.panelRadioButtons.Controls.Add(this.radioButtonWithMinMovement);
            this.panelRadioButtons.Controls.Add(this.radioButton360Electrical);
            resources.ApplyResources(this.panelRadioButtons, "panelRadioButtons");
            this.panelRadioButtons.Name = "panelRadioButtons";
            // 
            // radioButtonWithoutMovement
            // 
            resources.ApplyResources(this.radioButtonWithoutMovement, "radioButtonWithoutMovement");
            this.radioButtonWithoutMovement.Name = "radioButtonWithoutMovement";
            this.radioButtonWithoutMovement.UseVisualStyleBackColor = true;
            this.radioButtonWithoutMovement.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonWithMinMovement
            // 
            resources.ApplyResources(this.radioButtonWithMinMovement, "radioButtonWithMinMovement");
            this.radioButtonWithMinMovement.Name = "radioButtonWithMinMovement";
            this.radioButtonWithMinMovement.UseVisualStyleBackColor = true;
            this.radioButtonWithMinMovement.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton360Electrical
            // 
            resources.ApplyResources(this.radioButton360Electrical, "radioButton360Electrical");
            this.radioButton360Electrical.Checked = true;
            this.radioButton360Electrical.Name = "radioButton360Electrical";
            this.radioButton360Electrical.TabStop = true;
            this.radioButton360Electrical.UseVisualStyleBackColor = true;
            this.radioButton360Electrical.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // label13
            // 
            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // expandablePanelCableCheck
            // 
            this.expandablePanelCableCheck.Controls.Add(this.ledControl2);
            this.expandablePanelCableCheck.Controls.Add(this.ledControl1);
            this.expandablePanelCableCheck.Controls.Add(this.btnExecuteCableCheck);
            this.expandablePanelCableCheck.Controls.Add(this.parCtrl_2C64_1_CableCheck);
            resources.ApplyResources(this.expandablePanelCableCheck, "expandablePanelCableCheck");
            this.expandablePanelCableCheck.ExpandedHeight = 160;
            this.expandablePanelCableCheck.Name = "expandablePanelCableCheck";
            this.expandablePanelCableCheck.MouseMove += new System.Windows.Forms.MouseEventHandler(this.expandablePanel_MouseMove);
            // 
            // ledControl2
            // 
            this.ledControl2.BitExpression = null;
            this.ledControl2.BitIndex = 3;
            resources.ApplyResources(this.ledControl2, "ledControl2");
            this.ledControl2.Name = "ledControl2";
            this.ledControl2.ParameterId = "I2C64:2";
            this.ledControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl1
            // 
            this.ledControl1.BitExpression = null;
            this.ledControl1.BitIndex = 2;
            resources.ApplyResources(this.ledControl1, "ledControl1");
            this.ledControl1.Name = "ledControl1";
            this.ledControl1.ParameterId = "I2C64:2";
            this.ledControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // btnExecuteCableCheck
            // 
            resources.ApplyResources(this.btnExecuteCableCheck, "btnExecuteCableCheck");
            this.btnExecuteCableCheck.Name = "btnExecuteCableCheck";
            this.btnExecuteCableCheck.UseVisualStyleBackColor = true;
            this.btnExecuteCableCheck.Click += new System.EventHandler(this.btnExecuteCableCheck_Click);
            // 
            // parCtrl_2C64_1_CableCheck
            // 
            this.parCtrl_2C64_1_CableCheck.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parCtrl_2C64_1_CableCheck, "parCtrl_2C64_1_CableCheck");
            this.parCtrl_2C64_1_CableCheck.Name = "parCtrl_2C64_1_CableCheck";
            this.parCtrl_2C64_1_CableCheck.ParameterId = "I2C64:1";
            this.parCtrl_2C64_1_CableCheck.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelOctX109HiperfaceDsl
            // 
            this.expandablePanelOctX109HiperfaceDsl.Controls.Add(this.pictureBoxI900X109);
            this.expandablePanelOctX109HiperfaceDsl.Controls.Add(this.labelMessageInfo);
            this.expandablePanelOctX109HiperfaceDsl.Controls.Add(this.pictureBoxMessageInfo);
            this.expandablePanelOctX109HiperfaceDsl.Controls.Add(this.parameterControl0x2DE1Sub1ReadOnly);
            resources.ApplyResources(this.expandablePanelOctX109HiperfaceDsl, "expandablePanelOctX109HiperfaceDsl");
            this.expandablePanelOctX109HiperfaceDsl.ExpandedHeight = 125;
            this.expandablePanelOctX109HiperfaceDsl.Name = "expandablePanelOctX109HiperfaceDsl";
            // 
            // pictureBoxI900X109
            // 
            this.pictureBoxI900X109.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.i900_X109_55x50;
            resources.ApplyResources(this.pictureBoxI900X109, "pictureBoxI900X109");
            this.pictureBoxI900X109.Name = "pictureBoxI900X109";
            this.pictureBoxI900X109.TabStop = false;
            // 
            // labelMessageInfo
            // 
            resources.ApplyResources(this.labelMessageInfo, "labelMessageInfo");
            this.labelMessageInfo.Name = "labelMessageInfo";
            // 
            // pictureBoxMessageInfo
            // 
            resources.ApplyResources(this.pictureBoxMessageInfo, "pictureBoxMessageInfo");
            this.pictureBoxMessageInfo.Name = "pictureBoxMessageInfo";
            this.pictureBoxMessageInfo.TabStop = false;
            // 
            // parameterControl0x2DE1Sub1ReadOnly
            // 
            this.parameterControl0x2DE1Sub1ReadOnly.AllowEdit = false;
            this.parameterControl0x2DE1Sub1ReadOnly.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2DE1Sub1ReadOnly, "parameterControl0x2DE1Sub1ReadOnly");
            this.parameterControl0x2DE1Sub1ReadOnly.Name = "parameterControl0x2DE1Sub1ReadOnly";
            this.parameterControl0x2DE1Sub1ReadOnly.ParameterId = "I2DE1:1";
            this.parameterControl0x2DE1Sub1ReadOnly.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelSlotASinCosHiperfaceSsiTtl
            // 
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.labelResultingParameter2);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.panel0x2C40Sub0Eq5);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.panelInfoSsiEncoder);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.panel0x2C40Sub0Eq2);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.panel0x2C40Sub0Eq1);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.buttonSelectEncoder);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.parameterControl0x2C46Sub0a);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.parameterControl0x2C42Sub1);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.parameterControl0x2C42Sub2);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Controls.Add(this.parameterControl0x2C40Sub0);
            resources.ApplyResources(this.expandablePanelSlotASinCosHiperfaceSsiTtl, "expandablePanelSlotASinCosHiperfaceSsiTtl");
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.ExpandedHeight = 420;
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.Name = "expandablePanelSlotASinCosHiperfaceSsiTtl";
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.expandablePanel_MouseMove);
            // 
            // labelResultingParameter2
            // 
            resources.ApplyResources(this.labelResultingParameter2, "labelResultingParameter2");
            this.labelResultingParameter2.Name = "labelResultingParameter2";
            // 
            // panel0x2C40Sub0Eq5
            // 
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label23);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.pictureBox9);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.pictureBox8);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label22);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub13);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub12);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub8);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label20);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label21);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label18);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label17);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label16);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.label14);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub5);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub9);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub2);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.pictureBox6);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.pictureBox5);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub4);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub3);
            this.panel0x2C40Sub0Eq5.Controls.Add(this.parameterControl0x2C4ASub1);
            resources.ApplyResources(this.panel0x2C40Sub0Eq5, "panel0x2C40Sub0Eq5");
            this.panel0x2C40Sub0Eq5.Name = "panel0x2C40Sub0Eq5";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.reference_B_16x16;
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.reference_A_16x16;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // parameterControl0x2C4ASub13
            // 
            this.parameterControl0x2C4ASub13.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C4ASub13, "parameterControl0x2C4ASub13");
            this.parameterControl0x2C4ASub13.Name = "parameterControl0x2C4ASub13";
            this.parameterControl0x2C4ASub13.ParameterId = "I2C4A:13";
            this.parameterControl0x2C4ASub13.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C4ASub12
            // 
            this.parameterControl0x2C4ASub12.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C4ASub12, "parameterControl0x2C4ASub12");
            this.parameterControl0x2C4ASub12.Name = "parameterControl0x2C4ASub12";
            this.parameterControl0x2C4ASub12.ParameterId = "I2C4A:12";
            this.parameterControl0x2C4ASub12.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C4ASub8
            // 
            this.parameterControl0x2C4ASub8.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C4ASub8, "parameterControl0x2C4ASub8");
            this.parameterControl0x2C4ASub8.Name = "parameterControl0x2C4ASub8";
            this.parameterControl0x2C4ASub8.ParameterId = "I2C4A:8";
            this.parameterControl0x2C4ASub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // parameterControl0x2C4ASub5
            // 
            this.parameterControl0x2C4ASub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C4ASub5, "parameterControl0x2C4ASub5");
            this.parameterControl0x2C4ASub5.Name = "parameterControl0x2C4ASub5";
            this.parameterControl0x2C4ASub5.ParameterId = "I2C4A:5";
            this.parameterControl0x2C4ASub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C4ASub9
            // 
            this.parameterControl0x2C4ASub9.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C4ASub9, "parameterControl0x2C4ASub9");
            this.parameterControl0x2C4ASub9.Name = "parameterControl0x2C4ASub9";
            this.parameterControl0x2C4ASub9.ParameterId = "I2C4A:9";
            this.parameterControl0x2C4ASub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C4ASub2
            // 
            this.parameterControl0x2C4ASub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C4ASub2, "parameterControl0x2C4ASub2");
            this.parameterControl0x2C4ASub2.Name = "parameterControl0x2C4ASub2";
            this.parameterControl0x2C4ASub2.ParameterId = "I2C4A:2";
            this.parameterControl0x2C4ASub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.SSI_EncoderSubD15_175x150;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.SSI_telegram_350x75;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // parameterControl0x2C4ASub4
            // 
            this.parameterControl0x2C4ASub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C4ASub4, "parameterControl0x2C4ASub4");
            this.parameterControl0x2C4ASub4.Name = "parameterControl0x2C4ASub4";
            this.parameterControl0x2C4ASub4.ParameterId = "I2C4A:4";
            this.parameterControl0x2C4ASub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C4ASub3
            // 
            this.parameterControl0x2C4ASub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C4ASub3, "parameterControl0x2C4ASub3");
            this.parameterControl0x2C4ASub3.Name = "parameterControl0x2C4ASub3";
            this.parameterControl0x2C4ASub3.ParameterId = "I2C4A:3";
            this.parameterControl0x2C4ASub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C4ASub1
            // 
            this.parameterControl0x2C4ASub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C4ASub1, "parameterControl0x2C4ASub1");
            this.parameterControl0x2C4ASub1.Name = "parameterControl0x2C4ASub1";
            this.parameterControl0x2C4ASub1.ParameterId = "I2C4A:1";
            this.parameterControl0x2C4ASub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelInfoSsiEncoder
            // 
            this.panelInfoSsiEncoder.Controls.Add(this.label19);
            this.panelInfoSsiEncoder.Controls.Add(this.pictureBoxMessageWarning);
            resources.ApplyResources(this.panelInfoSsiEncoder, "panelInfoSsiEncoder");
            this.panelInfoSsiEncoder.Name = "panelInfoSsiEncoder";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // pictureBoxMessageWarning
            // 
            this.pictureBoxMessageWarning.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxMessageWarning, "pictureBoxMessageWarning");
            this.pictureBoxMessageWarning.Name = "pictureBoxMessageWarning";
            this.pictureBoxMessageWarning.TabStop = false;
            // 
            // panel0x2C40Sub0Eq2
            // 
            this.panel0x2C40Sub0Eq2.Controls.Add(this.ledControl0x2C41Sub8);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.parameterControl0x2C41Sub3);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.parameterControl0x2C41Sub2);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.parameterControl0x2C41Sub1);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.parameterControl0x2C41Sub7);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.parameterControl0x2C41Sub5);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.label8);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.label9);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.label10);
            this.panel0x2C40Sub0Eq2.Controls.Add(this.pictureBox4);
            resources.ApplyResources(this.panel0x2C40Sub0Eq2, "panel0x2C40Sub0Eq2");
            this.panel0x2C40Sub0Eq2.Name = "panel0x2C40Sub0Eq2";
            // 
            // ledControl0x2C41Sub8
            // 
            this.ledControl0x2C41Sub8.BitExpression = null;
            resources.ApplyResources(this.ledControl0x2C41Sub8, "ledControl0x2C41Sub8");
            this.ledControl0x2C41Sub8.Name = "ledControl0x2C41Sub8";
            this.ledControl0x2C41Sub8.ParameterId = "I2C41:8";
            this.ledControl0x2C41Sub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C41Sub3
            // 
            this.parameterControl0x2C41Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C41Sub3, "parameterControl0x2C41Sub3");
            this.parameterControl0x2C41Sub3.Name = "parameterControl0x2C41Sub3";
            this.parameterControl0x2C41Sub3.ParameterId = "I2C41:3";
            this.parameterControl0x2C41Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C41Sub2
            // 
            this.parameterControl0x2C41Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C41Sub2, "parameterControl0x2C41Sub2");
            this.parameterControl0x2C41Sub2.Name = "parameterControl0x2C41Sub2";
            this.parameterControl0x2C41Sub2.ParameterId = "I2C41:2";
            this.parameterControl0x2C41Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C41Sub1
            // 
            this.parameterControl0x2C41Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C41Sub1, "parameterControl0x2C41Sub1");
            this.parameterControl0x2C41Sub1.Name = "parameterControl0x2C41Sub1";
            this.parameterControl0x2C41Sub1.ParameterId = "I2C41:1";
            this.parameterControl0x2C41Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C41Sub7
            // 
            this.parameterControl0x2C41Sub7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C41Sub7, "parameterControl0x2C41Sub7");
            this.parameterControl0x2C41Sub7.Name = "parameterControl0x2C41Sub7";
            this.parameterControl0x2C41Sub7.ParameterId = "I2C41:7";
            this.parameterControl0x2C41Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C41Sub5
            // 
            this.parameterControl0x2C41Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C41Sub5, "parameterControl0x2C41Sub5");
            this.parameterControl0x2C41Sub5.Name = "parameterControl0x2C41Sub5";
            this.parameterControl0x2C41Sub5.ParameterId = "I2C41:5";
            this.parameterControl0x2C41Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.Hiperface_absolute_value_EncoderSubD15_175x150;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // panel0x2C40Sub0Eq1
            // 
            this.panel0x2C40Sub0Eq1.Controls.Add(this.label4);
            this.panel0x2C40Sub0Eq1.Controls.Add(this.label7);
            this.panel0x2C40Sub0Eq1.Controls.Add(this.label6);
            this.panel0x2C40Sub0Eq1.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.panel0x2C40Sub0Eq1, "panel0x2C40Sub0Eq1");
            this.panel0x2C40Sub0Eq1.Name = "panel0x2C40Sub0Eq1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.SinCos_EncoderSubD15_175x150;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // buttonSelectEncoder
            // 
            resources.ApplyResources(this.buttonSelectEncoder, "buttonSelectEncoder");
            this.buttonSelectEncoder.Name = "buttonSelectEncoder";
            this.buttonSelectEncoder.UseVisualStyleBackColor = true;
            this.buttonSelectEncoder.Click += new System.EventHandler(this.buttonEncoder_Click);
            // 
            // parameterControl0x2C46Sub0a
            // 
            this.parameterControl0x2C46Sub0a.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop3;
            resources.ApplyResources(this.parameterControl0x2C46Sub0a, "parameterControl0x2C46Sub0a");
            this.parameterControl0x2C46Sub0a.Name = "parameterControl0x2C46Sub0a";
            this.parameterControl0x2C46Sub0a.ParameterId = "I2C46:0";
            this.parameterControl0x2C46Sub0a.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C42Sub1
            // 
            this.parameterControl0x2C42Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C42Sub1, "parameterControl0x2C42Sub1");
            this.parameterControl0x2C42Sub1.Name = "parameterControl0x2C42Sub1";
            this.parameterControl0x2C42Sub1.ParameterId = "I2C42:1";
            this.parameterControl0x2C42Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C42Sub2
            // 
            this.parameterControl0x2C42Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop4Plus;
            resources.ApplyResources(this.parameterControl0x2C42Sub2, "parameterControl0x2C42Sub2");
            this.parameterControl0x2C42Sub2.Name = "parameterControl0x2C42Sub2";
            this.parameterControl0x2C42Sub2.ParameterId = "I2C42:2";
            this.parameterControl0x2C42Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C40Sub0
            // 
            this.parameterControl0x2C40Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C40Sub0, "parameterControl0x2C40Sub0");
            this.parameterControl0x2C40Sub0.Name = "parameterControl0x2C40Sub0";
            this.parameterControl0x2C40Sub0.ParameterId = "I2C40:0";
            this.parameterControl0x2C40Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelSlotAResolver
            // 
            this.expandablePanelSlotAResolver.Controls.Add(this.labelResultingParameter1);
            this.expandablePanelSlotAResolver.Controls.Add(this.label3);
            this.expandablePanelSlotAResolver.Controls.Add(this.label2);
            this.expandablePanelSlotAResolver.Controls.Add(this.pictureBox2);
            this.expandablePanelSlotAResolver.Controls.Add(this.buttonSelectResolver);
            this.expandablePanelSlotAResolver.Controls.Add(this.parameterControl0x2C46Sub0);
            this.expandablePanelSlotAResolver.Controls.Add(this.parameterControl0x2C43Sub0);
            this.expandablePanelSlotAResolver.Controls.Add(this.label1);
            resources.ApplyResources(this.expandablePanelSlotAResolver, "expandablePanelSlotAResolver");
            this.expandablePanelSlotAResolver.Name = "expandablePanelSlotAResolver";
            this.expandablePanelSlotAResolver.MouseMove += new System.Windows.Forms.MouseEventHandler(this.expandablePanel_MouseMove);
            // 
            // labelResultingParameter1
            // 
            resources.ApplyResources(this.labelResultingParameter1, "labelResultingParameter1");
            this.labelResultingParameter1.Name = "labelResultingParameter1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.ResolverSubD9_175x100;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // buttonSelectResolver
            // 
            resources.ApplyResources(this.buttonSelectResolver, "buttonSelectResolver");
            this.buttonSelectResolver.Name = "buttonSelectResolver";
            this.buttonSelectResolver.UseVisualStyleBackColor = true;
            this.buttonSelectResolver.Click += new System.EventHandler(this.buttonResolver_Click);
            // 
            // parameterControl0x2C46Sub0
            // 
            this.parameterControl0x2C46Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop3;
            resources.ApplyResources(this.parameterControl0x2C46Sub0, "parameterControl0x2C46Sub0");
            this.parameterControl0x2C46Sub0.Name = "parameterControl0x2C46Sub0";
            this.parameterControl0x2C46Sub0.ParameterId = "I2C46:0";
            this.parameterControl0x2C46Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C43Sub0
            // 
            this.parameterControl0x2C43Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop3;
            resources.ApplyResources(this.parameterControl0x2C43Sub0, "parameterControl0x2C43Sub0");
            this.parameterControl0x2C43Sub0.Name = "parameterControl0x2C43Sub0";
            this.parameterControl0x2C43Sub0.ParameterId = "I2C43:0";
            this.parameterControl0x2C43Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelHeaderInfo
            // 
            resources.ApplyResources(this.labelHeaderInfo, "labelHeaderInfo");
            this.labelHeaderInfo.Name = "labelHeaderInfo";
            // 
            // parameterControl0x2DDFSub5
            // 
            this.parameterControl0x2DDFSub5.AllowEdit = false;
            this.parameterControl0x2DDFSub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2DDFSub5, "parameterControl0x2DDFSub5");
            this.parameterControl0x2DDFSub5.Name = "parameterControl0x2DDFSub5";
            this.parameterControl0x2DDFSub5.ParameterId = "I2DDF:5";
            this.parameterControl0x2DDFSub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x606CSub0
            // 
            this.parameterControl0x606CSub0.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x606CSub0, "parameterControl0x606CSub0");
            this.parameterControl0x606CSub0.Name = "parameterControl0x606CSub0";
            this.parameterControl0x606CSub0.ParameterId = "I606C:0";
            this.parameterControl0x606CSub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x6064Sub0
            // 
            this.parameterControl0x6064Sub0.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x6064Sub0, "parameterControl0x6064Sub0");
            this.parameterControl0x6064Sub0.Name = "parameterControl0x6064Sub0";
            this.parameterControl0x6064Sub0.ParameterId = "I6064:0";
            this.parameterControl0x6064Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C45Sub0
            // 
            this.parameterControl0x2C45Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2C45Sub0, "parameterControl0x2C45Sub0");
            this.parameterControl0x2C45Sub0.Name = "parameterControl0x2C45Sub0";
            this.parameterControl0x2C45Sub0.ParameterId = "I2C45:0";
            this.parameterControl0x2C45Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBoxi950Feedback
            // 
            this.pictureBoxi950Feedback.Image = global::Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource.i950_feedback_425x400;
            resources.ApplyResources(this.pictureBoxi950Feedback, "pictureBoxi950Feedback");
            this.pictureBoxi950Feedback.Name = "pictureBoxi950Feedback";
            this.pictureBoxi950Feedback.TabStop = false;
            // 
            // parameterValueComponent0x2C40Sub0
            // 
            this.parameterValueComponent0x2C40Sub0.ParameterId = "I2C40:0";
            this.parameterValueComponent0x2C40Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C40Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C40Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x2C41Sub8
            // 
            this.parameterValueComponent0x2C41Sub8.ParameterId = "I2C41:8";
            this.parameterValueComponent0x2C41Sub8.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C41Sub8.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C41Sub8_ParameterResultNotified);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.devicei900VisualizationControl);
            this.panelTop.Controls.Add(this.labelTwoCableTechnology);
            this.panelTop.Controls.Add(this.labelOneCableTechnology);
            this.panelTop.Controls.Add(this.labelBottomView);
            this.panelTop.Controls.Add(this.labelFrontView);
            this.panelTop.Controls.Add(this.parameterControl0x2DDFSub7);
            this.panelTop.Controls.Add(this.parameterControl0x2DE1Sub1);
            this.panelTop.Controls.Add(this.pictureBoxi950Feedback);
            this.panelTop.Controls.Add(this.labelHeaderInfo);
            this.panelTop.Controls.Add(this.parameterControl0x2C45Sub0);
            this.panelTop.Controls.Add(this.parameterControl0x2DDFSub5);
            this.panelTop.Controls.Add(this.parameterControl0x6064Sub0);
            this.panelTop.Controls.Add(this.parameterControl0x606CSub0);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // devicei900VisualizationControl
            // 
            resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            this.devicei900VisualizationControl.TabStop = false;
            // 
            // labelTwoCableTechnology
            // 
            resources.ApplyResources(this.labelTwoCableTechnology, "labelTwoCableTechnology");
            this.labelTwoCableTechnology.Name = "labelTwoCableTechnology";
            // 
            // labelOneCableTechnology
            // 
            resources.ApplyResources(this.labelOneCableTechnology, "labelOneCableTechnology");
            this.labelOneCableTechnology.Name = "labelOneCableTechnology";
            // 
            // labelBottomView
            // 
            resources.ApplyResources(this.labelBottomView, "labelBottomView");
            this.labelBottomView.Name = "labelBottomView";
            // 
            // labelFrontView
            // 
            resources.ApplyResources(this.labelFrontView, "labelFrontView");
            this.labelFrontView.Name = "labelFrontView";
            // 
            // parameterControl0x2DDFSub7
            // 
            this.parameterControl0x2DDFSub7.AllowEdit = false;
            this.parameterControl0x2DDFSub7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2DDFSub7, "parameterControl0x2DDFSub7");
            this.parameterControl0x2DDFSub7.Name = "parameterControl0x2DDFSub7";
            this.parameterControl0x2DDFSub7.ParameterId = "I2DDF:7";
            this.parameterControl0x2DDFSub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2DE1Sub1
            // 
            this.parameterControl0x2DE1Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Desktop1;
            resources.ApplyResources(this.parameterControl0x2DE1Sub1, "parameterControl0x2DE1Sub1");
            this.parameterControl0x2DE1Sub1.Name = "parameterControl0x2DE1Sub1";
            this.parameterControl0x2DE1Sub1.ParameterId = "I2DE1:1";
            this.parameterControl0x2DE1Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parValComp_2DDF_5
            // 
            this.parValComp_2DDF_5.ParameterId = "I2DDF:5";
            this.parValComp_2DDF_5.ParameterMonitor = this.parameterMonitorComponent;
            this.parValComp_2DDF_5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValComp_2DDF_5_ParameterResultNotified);
            // 
            // parValComp_2C40_0
            // 
            this.parValComp_2C40_0.ParameterId = "I2C40:0";
            this.parValComp_2C40_0.ParameterMonitor = this.parameterMonitorComponent;
            this.parValComp_2C40_0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValComp_2C40_0_ParameterResultNotified);

            // 
            // toolTipForDisabledButtons
            // 
            this.toolTipForDisabledButtons.ShowAlways = true;
            // 
            // parameterValueComponent0x6041Sub0
            // 
            this.parameterValueComponent0x6041Sub0.ParameterId = "I6041:0";
            this.parameterValueComponent0x6041Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x6041Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.ParameterValueComponent0X6041Sub0_ParameterResultNotified);
            // 
            // MotorFeedbackControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTop);
            this.Name = "MotorFeedbackControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelMain.ResumeLayout(false);
            this.expandablePanelPolePositionIdentification.ResumeLayout(false);
            this.expandablePanelPolePositionIdentification.PerformLayout();
            this.panel360Electrical.ResumeLayout(false);
            this.panelWithMinMovement.ResumeLayout(false);
            this.panelRadioButtons.ResumeLayout(false);
            this.panelRadioButtons.PerformLayout();
            this.expandablePanelCableCheck.ResumeLayout(false);
            this.expandablePanelOctX109HiperfaceDsl.ResumeLayout(false);
            this.expandablePanelOctX109HiperfaceDsl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxI900X109)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessageInfo)).EndInit();
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.ResumeLayout(false);
            this.expandablePanelSlotASinCosHiperfaceSsiTtl.PerformLayout();
            this.panel0x2C40Sub0Eq5.ResumeLayout(false);
            this.panel0x2C40Sub0Eq5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.panelInfoSsiEncoder.ResumeLayout(false);
            this.panelInfoSsiEncoder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessageWarning)).EndInit();
            this.panel0x2C40Sub0Eq2.ResumeLayout(false);
            this.panel0x2C40Sub0Eq2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panel0x2C40Sub0Eq1.ResumeLayout(false);
            this.panel0x2C40Sub0Eq1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.expandablePanelSlotAResolver.ResumeLayout(false);
            this.expandablePanelSlotAResolver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxi950Feedback)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2DDFSub5;
        private System.Windows.Forms.Label labelHeaderInfo;
        private GuiToolbox.ExpandablePanel expandablePanelPolePositionIdentification;
        private System.Windows.Forms.Label labelMinMovement;
        private System.Windows.Forms.Label labelWithoutMovement;
        private System.Windows.Forms.Button buttonIdentifyPolePosition;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C03Sub4;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C03Sub2;
        private System.Windows.Forms.Panel panel360Electrical;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C61Sub5;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C61Sub4;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C61Sub3;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C61Sub2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C61Sub1;
        private System.Windows.Forms.Panel panelRadioButtons;
        private System.Windows.Forms.RadioButton radioButtonWithoutMovement;
        private System.Windows.Forms.RadioButton radioButtonWithMinMovement;
        private System.Windows.Forms.RadioButton radioButton360Electrical;
        private System.Windows.Forms.Panel panelWithMinMovement;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C62Sub6;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C62Sub5;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C62Sub4;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C62Sub3;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C62Sub2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C62Sub1;       
        private GuiToolbox.ExpandablePanel expandablePanelSlotAResolver;
        private System.Windows.Forms.Button buttonSelectResolver;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C46Sub0;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C43Sub0;
        private System.Windows.Forms.Label label1;
        private GuiToolbox.ExpandablePanel expandablePanelSlotASinCosHiperfaceSsiTtl;
        private System.Windows.Forms.Button buttonSelectEncoder;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C46Sub0a;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C42Sub1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C42Sub2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C40Sub0;
        private System.Windows.Forms.Panel panel0x2C40Sub0Eq2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C41Sub3;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C41Sub2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C41Sub1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C41Sub7;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C41Sub5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Panel panel0x2C40Sub0Eq1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox3;        
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C40Sub0;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C41Sub8;        
        private System.Windows.Forms.Panel panelTop;
        private ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl;
        private System.Windows.Forms.PictureBox pictureBoxi950Feedback;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label360;
        private Gui.ParameterToolbox.ParameterValueComponent parValComp_2DDF_5;
        private Gui.ParameterToolbox.ParameterValueComponent parValComp_2C40_0;
        private System.Windows.Forms.Panel panel0x2C40Sub0Eq5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub2;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub3;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub1;
        private System.Windows.Forms.Panel panelInfoSsiEncoder;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub5;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub9;
        private System.Windows.Forms.PictureBox pictureBoxMessageWarning;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub13;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub12;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ToolTip toolTipBtnSelectResolver;
        private System.Windows.Forms.ToolTip toolTipBtnSelectEncoder;
        private System.Windows.Forms.ToolTip toolTipBtnIdentifyPolePosition;
        private System.Windows.Forms.ToolTip toolTipForDisabledButtons;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x606CSub0;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x6064Sub0;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C45Sub0;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2C4ASub4;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2DE1Sub1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2DDFSub7;
        private System.Windows.Forms.Label labelFrontView;
        private System.Windows.Forms.Label labelBottomView;
        private System.Windows.Forms.Label labelOneCableTechnology;
        private System.Windows.Forms.Label labelTwoCableTechnology;
        private GuiToolbox.ExpandablePanel expandablePanelOctX109HiperfaceDsl;
        private System.Windows.Forms.PictureBox pictureBoxMessageInfo;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x2DE1Sub1ReadOnly;
        private System.Windows.Forms.Label labelMessageInfo;
        private System.Windows.Forms.PictureBox pictureBoxI900X109;
        private System.Windows.Forms.Label labelResultingParameter2;
        private System.Windows.Forms.Label labelResultingParameter1;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x6041Sub0;
        private Gui.ParameterToolbox.LedControl ledControl0x2C41Sub8;
        private GuiToolbox.ExpandablePanel expandablePanelCableCheck;
        private Gui.ParameterToolbox.LedControl ledControl2;
        private Gui.ParameterToolbox.LedControl ledControl1;
        private System.Windows.Forms.Button btnExecuteCableCheck;
        private Gui.ParameterToolbox.ParameterControl parCtrl_2C64_1_CableCheck;
        private System.Windows.Forms.ToolTip toolTipBtnExecuteCableCheck;
    }
}
