namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.EtherNetIp
{
    partial class EtherNetIpControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherNetIpControl));
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRunReverseCCW = new System.Windows.Forms.Label();
            this.lblRunForwardCW = new System.Windows.Forms.Label();
            this.lblStartReverseCCW = new System.Windows.Forms.Label();
            this.lblStartForwardCW = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parCtrl23A3Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parCtrl23A1Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23A0Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23A1Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23A2Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23A1Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23A2Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23A1Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23A2Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.rotarySwitchControl23A3Sub0 = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox.RotarySwitchControl();
            this.panelForExpandablePanels = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusCustomWords = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusDataMapping = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.fieldbusMappingTableControl = new Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl();
            this.parameterDialogLabelAssemblySelection = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.cbxSelectedPdo = new System.Windows.Forms.ComboBox();
            this.expandablePanelAlarmSuppression = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.AlarmSuppressionControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl();
            this.expandablePanelFaultReaction = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parCtrl2859Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parCtrl2859Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelForExpandablePanels.SuspendLayout();
            this.expandablePanelFieldbusCustomWords.SuspendLayout();
            this.expandablePanelFieldbusDataMapping.SuspendLayout();
            this.expandablePanelAlarmSuppression.SuspendLayout();
            this.expandablePanelFaultReaction.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.pictureBoxWarning);
            this.panelTop.Controls.Add(this.parameterControl_282B_1);
            this.panelTop.Controls.Add(this.parameterControl_2631_37);
            this.panelTop.Controls.Add(this.parameterDialogLabel3);
            this.panelTop.Controls.Add(this.parCtrl23A3Sub0);
            this.panelTop.Controls.Add(this.parameterDialogLabel1);
            this.panelTop.Controls.Add(this.parCtrl23A1Sub5);
            this.panelTop.Controls.Add(this.parCtrl23A0Sub0);
            this.panelTop.Controls.Add(this.parCtrl23A1Sub1);
            this.panelTop.Controls.Add(this.parCtrl23A2Sub3);
            this.panelTop.Controls.Add(this.parCtrl23A1Sub2);
            this.panelTop.Controls.Add(this.parCtrl23A2Sub2);
            this.panelTop.Controls.Add(this.parCtrl23A1Sub3);
            this.panelTop.Controls.Add(this.parCtrl23A2Sub1);
            this.panelTop.Controls.Add(this.rotarySwitchControl23A3Sub0);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblRunReverseCCW);
            this.panel1.Controls.Add(this.lblRunForwardCW);
            this.panel1.Controls.Add(this.lblStartReverseCCW);
            this.panel1.Controls.Add(this.lblStartForwardCW);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblRunReverseCCW
            // 
            resources.ApplyResources(this.lblRunReverseCCW, "lblRunReverseCCW");
            this.lblRunReverseCCW.Name = "lblRunReverseCCW";
            // 
            // lblRunForwardCW
            // 
            resources.ApplyResources(this.lblRunForwardCW, "lblRunForwardCW");
            this.lblRunForwardCW.Name = "lblRunForwardCW";
            // 
            // lblStartReverseCCW
            // 
            resources.ApplyResources(this.lblStartReverseCCW, "lblStartReverseCCW");
            this.lblStartReverseCCW.Name = "lblStartReverseCCW";
            // 
            // lblStartForwardCW
            // 
            resources.ApplyResources(this.lblStartForwardCW, "lblStartForwardCW");
            this.lblStartForwardCW.Name = "lblStartForwardCW";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // parameterControl_282B_1
            // 
            this.parameterControl_282B_1.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
            this.parameterControl_282B_1.Name = "parameterControl_282B_1";
            this.parameterControl_282B_1.ParameterId = "I282B:1";
            this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_37
            // 
            this.parameterControl_2631_37.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
            this.parameterControl_2631_37.Name = "parameterControl_2631_37";
            this.parameterControl_2631_37.ParameterId = "I2631:37";
            this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // parCtrl23A3Sub0
            // 
            this.parCtrl23A3Sub0.LanrovelLayout = ((Lanrovel.GuiToolbox.Helper.LanrovelLayout)((Lanrovel.GuiToolbox.Helper.LanrovelLayout.VerticalLabel | Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical)));
            resources.ApplyResources(this.parCtrl23A3Sub0, "parCtrl23A3Sub0");
            this.parCtrl23A3Sub0.Name = "parCtrl23A3Sub0";
            this.parCtrl23A3Sub0.ParameterId = "I23A3:0";
            this.parCtrl23A3Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // parCtrl23A1Sub5
            // 
            this.parCtrl23A1Sub5.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A1Sub5, "parCtrl23A1Sub5");
            this.parCtrl23A1Sub5.Name = "parCtrl23A1Sub5";
            this.parCtrl23A1Sub5.ParameterId = "I23A1:5";
            this.parCtrl23A1Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23A0Sub0
            // 
            this.parCtrl23A0Sub0.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A0Sub0, "parCtrl23A0Sub0");
            this.parCtrl23A0Sub0.Name = "parCtrl23A0Sub0";
            this.parCtrl23A0Sub0.ParameterId = "I23A0:0";
            this.parCtrl23A0Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23A1Sub1
            // 
            this.parCtrl23A1Sub1.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A1Sub1, "parCtrl23A1Sub1");
            this.parCtrl23A1Sub1.Name = "parCtrl23A1Sub1";
            this.parCtrl23A1Sub1.ParameterId = "I23A1:1";
            this.parCtrl23A1Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23A2Sub3
            // 
            this.parCtrl23A2Sub3.AllowEdit = false;
            this.parCtrl23A2Sub3.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A2Sub3, "parCtrl23A2Sub3");
            this.parCtrl23A2Sub3.Name = "parCtrl23A2Sub3";
            this.parCtrl23A2Sub3.ParameterId = "I23A2:3";
            this.parCtrl23A2Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23A1Sub2
            // 
            this.parCtrl23A1Sub2.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A1Sub2, "parCtrl23A1Sub2");
            this.parCtrl23A1Sub2.Name = "parCtrl23A1Sub2";
            this.parCtrl23A1Sub2.ParameterId = "I23A1:2";
            this.parCtrl23A1Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23A2Sub2
            // 
            this.parCtrl23A2Sub2.AllowEdit = false;
            this.parCtrl23A2Sub2.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A2Sub2, "parCtrl23A2Sub2");
            this.parCtrl23A2Sub2.Name = "parCtrl23A2Sub2";
            this.parCtrl23A2Sub2.ParameterId = "I23A2:2";
            this.parCtrl23A2Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23A1Sub3
            // 
            this.parCtrl23A1Sub3.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A1Sub3, "parCtrl23A1Sub3");
            this.parCtrl23A1Sub3.Name = "parCtrl23A1Sub3";
            this.parCtrl23A1Sub3.ParameterId = "I23A1:3";
            this.parCtrl23A1Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23A2Sub1
            // 
            this.parCtrl23A2Sub1.AllowEdit = false;
            this.parCtrl23A2Sub1.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl23A2Sub1, "parCtrl23A2Sub1");
            this.parCtrl23A2Sub1.Name = "parCtrl23A2Sub1";
            this.parCtrl23A2Sub1.ParameterId = "I23A2:1";
            this.parCtrl23A2Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // rotarySwitchControl23A3Sub0
            // 
            resources.ApplyResources(this.rotarySwitchControl23A3Sub0, "rotarySwitchControl23A3Sub0");
            this.rotarySwitchControl23A3Sub0.Name = "rotarySwitchControl23A3Sub0";
            this.rotarySwitchControl23A3Sub0.ParameterId = "I23A3:0";
            this.rotarySwitchControl23A3Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelForExpandablePanels
            // 
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelFieldbusCustomWords);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelFieldbusDataMapping);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelAlarmSuppression);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelFaultReaction);
            resources.ApplyResources(this.panelForExpandablePanels, "panelForExpandablePanels");
            this.panelForExpandablePanels.Name = "panelForExpandablePanels";
            // 
            // expandablePanelFieldbusCustomWords
            // 
            this.expandablePanelFieldbusCustomWords.Controls.Add(this.panelContainerFieldbusCustomWords);
            resources.ApplyResources(this.expandablePanelFieldbusCustomWords, "expandablePanelFieldbusCustomWords");
            this.expandablePanelFieldbusCustomWords.ExpandedHeight = 815;
            this.expandablePanelFieldbusCustomWords.Name = "expandablePanelFieldbusCustomWords";
            this.expandablePanelFieldbusCustomWords.ExpandedChanged += new System.EventHandler(this.expandablePanelFieldbusCustomWords_ExpandedChanged);
            // 
            // panelContainerFieldbusCustomWords
            // 
            resources.ApplyResources(this.panelContainerFieldbusCustomWords, "panelContainerFieldbusCustomWords");
            this.panelContainerFieldbusCustomWords.Name = "panelContainerFieldbusCustomWords";
            // 
            // expandablePanelFieldbusDataMapping
            // 
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.fieldbusMappingTableControl);
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterDialogLabelAssemblySelection);
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.cbxSelectedPdo);
            resources.ApplyResources(this.expandablePanelFieldbusDataMapping, "expandablePanelFieldbusDataMapping");
            this.expandablePanelFieldbusDataMapping.ExpandedHeight = 545;
            this.expandablePanelFieldbusDataMapping.Name = "expandablePanelFieldbusDataMapping";
            // 
            // fieldbusMappingTableControl
            // 
            resources.ApplyResources(this.fieldbusMappingTableControl, "fieldbusMappingTableControl");
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.Standard;
            this.fieldbusMappingTableControl.MappingParameter = null;
            this.fieldbusMappingTableControl.Name = "fieldbusMappingTableControl";
            this.fieldbusMappingTableControl.ReadOnly = false;
            this.fieldbusMappingTableControl.ShowEdit = true;
            this.fieldbusMappingTableControl.ShowOnlyMappedParameter = false;
            this.fieldbusMappingTableControl.Title = null;
            // 
            // parameterDialogLabelAssemblySelection
            // 
            resources.ApplyResources(this.parameterDialogLabelAssemblySelection, "parameterDialogLabelAssemblySelection");
            this.parameterDialogLabelAssemblySelection.Name = "parameterDialogLabelAssemblySelection";
            // 
            // cbxSelectedPdo
            // 
            this.cbxSelectedPdo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbxSelectedPdo, "cbxSelectedPdo");
            this.cbxSelectedPdo.FormattingEnabled = true;
            this.cbxSelectedPdo.Items.AddRange(new object[] {
            resources.GetString("cbxSelectedPdo.Items"),
            resources.GetString("cbxSelectedPdo.Items1")});
            this.cbxSelectedPdo.Name = "cbxSelectedPdo";
            this.cbxSelectedPdo.SelectedIndexChanged += new System.EventHandler(this.cbxSelectedPdo_SelectedIndexChanged);
            // 
            // expandablePanelAlarmSuppression
            // 
            this.expandablePanelAlarmSuppression.Controls.Add(this.AlarmSuppressionControl);
            resources.ApplyResources(this.expandablePanelAlarmSuppression, "expandablePanelAlarmSuppression");
            this.expandablePanelAlarmSuppression.ExpandedHeight = 411;
            this.expandablePanelAlarmSuppression.Name = "expandablePanelAlarmSuppression";
            // 
            // AlarmSuppressionControl
            // 
            resources.ApplyResources(this.AlarmSuppressionControl, "AlarmSuppressionControl");
            this.AlarmSuppressionControl.Name = "AlarmSuppressionControl";
            // 
            // expandablePanelFaultReaction
            // 
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub4);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub3);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabel2);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub7);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub6);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub1);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub5);
            resources.ApplyResources(this.expandablePanelFaultReaction, "expandablePanelFaultReaction");
            this.expandablePanelFaultReaction.ExpandedHeight = 240;
            this.expandablePanelFaultReaction.Name = "expandablePanelFaultReaction";
            // 
            // parCtrl2859Sub4
            // 
            this.parCtrl2859Sub4.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl2859Sub4, "parCtrl2859Sub4");
            this.parCtrl2859Sub4.Name = "parCtrl2859Sub4";
            this.parCtrl2859Sub4.ParameterId = "I2859:4";
            this.parCtrl2859Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub3
            // 
            this.parCtrl2859Sub3.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl2859Sub3, "parCtrl2859Sub3");
            this.parCtrl2859Sub3.Name = "parCtrl2859Sub3";
            this.parCtrl2859Sub3.ParameterId = "I2859:3";
            this.parCtrl2859Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // parCtrl2859Sub7
            // 
            this.parCtrl2859Sub7.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl2859Sub7, "parCtrl2859Sub7");
            this.parCtrl2859Sub7.Name = "parCtrl2859Sub7";
            this.parCtrl2859Sub7.ParameterId = "I2859:7";
            this.parCtrl2859Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub6
            // 
            this.parCtrl2859Sub6.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl2859Sub6, "parCtrl2859Sub6");
            this.parCtrl2859Sub6.Name = "parCtrl2859Sub6";
            this.parCtrl2859Sub6.ParameterId = "I2859:6";
            this.parCtrl2859Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub1
            // 
            this.parCtrl2859Sub1.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl2859Sub1, "parCtrl2859Sub1");
            this.parCtrl2859Sub1.Name = "parCtrl2859Sub1";
            this.parCtrl2859Sub1.ParameterId = "I2859:1";
            this.parCtrl2859Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub5
            // 
            this.parCtrl2859Sub5.LanrovelLayout = Lanrovel.GuiToolbox.Helper.LanrovelLayout.Vertical;
            resources.ApplyResources(this.parCtrl2859Sub5, "parCtrl2859Sub5");
            this.parCtrl2859Sub5.Name = "parCtrl2859Sub5";
            this.parCtrl2859Sub5.ParameterId = "I2859:5";
            this.parCtrl2859Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // EtherNetIpControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForExpandablePanels);
            this.Controls.Add(this.panelTop);
            this.Name = "EtherNetIpControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelForExpandablePanels, 0);
            this.panelTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.panelForExpandablePanels.ResumeLayout(false);
            this.expandablePanelFieldbusCustomWords.ResumeLayout(false);
            this.expandablePanelFieldbusDataMapping.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.PerformLayout();
            this.expandablePanelFaultReaction.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Toolbox.RotarySwitchControl rotarySwitchControl23A3Sub0;
        private System.Windows.Forms.Panel panelTop;
        private GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        private ParameterToolbox.ParameterControl parCtrl23A1Sub5;
        private ParameterToolbox.ParameterControl parCtrl23A0Sub0;
        private ParameterToolbox.ParameterControl parCtrl23A1Sub1;
        private ParameterToolbox.ParameterControl parCtrl23A2Sub3;
        private ParameterToolbox.ParameterControl parCtrl23A1Sub2;
        private ParameterToolbox.ParameterControl parCtrl23A2Sub2;
        private ParameterToolbox.ParameterControl parCtrl23A1Sub3;
        private ParameterToolbox.ParameterControl parCtrl23A2Sub1;
        private ParameterToolbox.ParameterControl parCtrl23A3Sub0;
        private System.Windows.Forms.Panel panelForExpandablePanels;
        private GuiToolbox.ExpandablePanel expandablePanelFaultReaction;
        private ParameterToolbox.ParameterControl parCtrl2859Sub4;
        private ParameterToolbox.ParameterControl parCtrl2859Sub3;
        private GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        private ParameterToolbox.ParameterControl parCtrl2859Sub7;
        private ParameterToolbox.ParameterControl parCtrl2859Sub6;
        private ParameterToolbox.ParameterControl parCtrl2859Sub1;
        private ParameterToolbox.ParameterControl parCtrl2859Sub5;
        private GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
        private GuiToolbox.ExpandablePanel expandablePanelFieldbusDataMapping;
        private GuiToolbox.ParameterDialogLabel parameterDialogLabelAssemblySelection;
        private System.Windows.Forms.ComboBox cbxSelectedPdo;
        private GuiToolbox.ExpandablePanel expandablePanelFieldbusCustomWords;
        private System.Windows.Forms.Panel panelContainerFieldbusCustomWords;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblRunReverseCCW;
        private System.Windows.Forms.Label lblRunForwardCW;
        private System.Windows.Forms.Label lblStartReverseCCW;
        private System.Windows.Forms.Label lblStartForwardCW;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private ParameterToolbox.ParameterControl parameterControl_282B_1;
        private ParameterToolbox.ParameterControl parameterControl_2631_37;
        private CommonDialogs.FieldbusMappingTableControl fieldbusMappingTableControl;
        private GuiToolbox.ExpandablePanel expandablePanelAlarmSuppression;
        private AlarmSuppression.AlarmSuppressionControl AlarmSuppressionControl;
    }
}
