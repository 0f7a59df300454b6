using System;
using System.Linq;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Powerlink
{
    public class PowerlinkControl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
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
                if (WriteAccessProtectionManager != null)
                {
                    WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerlinkControl));
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel0x23C3Sub0 = new System.Windows.Forms.Panel();
            this.pictureBoxInfo0x23C1Sub4 = new System.Windows.Forms.PictureBox();
            this.parCtrl23C3Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.rotarySwitchControl23C3Sub0 = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox.RotarySwitchControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRunReverseCCW = new System.Windows.Forms.Label();
            this.lblRunForwardCW = new System.Windows.Forms.Label();
            this.lblStartReverseCCW = new System.Windows.Forms.Label();
            this.lblStartForwardCW = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parCtrl23C1Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23C2Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl23C0Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelFaultReaction = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parCtrl2859Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl2859Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.expandablePanelDataMapping = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.fieldbusMappingTableControl = new Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl();
            this.parameterDialogLabelPdoSelection = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.cbxSelectedPdo = new System.Windows.Forms.ComboBox();
            this.expandablePanelFieldbusCustomWords = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
            this.expandablePanelDiagnosis = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.parCtrl_23C2Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl_23C9Sub1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parCtrl_23C8Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_23C2Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_23C2Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_23C2Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_23C2Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parCtrl_23C2Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x23C9Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.expandablePanelAlarmSuppression = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.AlarmSuppressionControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl();
            this.panelTop.SuspendLayout();
            this.panel0x23C3Sub0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x23C1Sub4)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.expandablePanelFaultReaction.SuspendLayout();
            this.expandablePanelDataMapping.SuspendLayout();
            this.expandablePanelFieldbusCustomWords.SuspendLayout();
            this.expandablePanelDiagnosis.SuspendLayout();
            this.panel2.SuspendLayout();
            this.expandablePanelAlarmSuppression.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel0x23C3Sub0);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.pictureBoxWarning);
            this.panelTop.Controls.Add(this.parameterControl_282B_1);
            this.panelTop.Controls.Add(this.parameterControl_2631_37);
            this.panelTop.Controls.Add(this.parameterDialogLabel1);
            this.panelTop.Controls.Add(this.parCtrl23C1Sub4);
            this.panelTop.Controls.Add(this.parCtrl23C2Sub4);
            this.panelTop.Controls.Add(this.parCtrl23C0Sub0);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panel0x23C3Sub0
            // 
            this.panel0x23C3Sub0.Controls.Add(this.pictureBoxInfo0x23C1Sub4);
            this.panel0x23C3Sub0.Controls.Add(this.parCtrl23C3Sub0);
            this.panel0x23C3Sub0.Controls.Add(this.rotarySwitchControl23C3Sub0);
            resources.ApplyResources(this.panel0x23C3Sub0, "panel0x23C3Sub0");
            this.panel0x23C3Sub0.Name = "panel0x23C3Sub0";
            // 
            // pictureBoxInfo0x23C1Sub4
            // 
            resources.ApplyResources(this.pictureBoxInfo0x23C1Sub4, "pictureBoxInfo0x23C1Sub4");
            this.pictureBoxInfo0x23C1Sub4.Name = "pictureBoxInfo0x23C1Sub4";
            this.pictureBoxInfo0x23C1Sub4.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxInfo0x23C1Sub4, resources.GetString("pictureBoxInfo0x23C1Sub4.ToolTip"));
            // 
            // parCtrl23C3Sub0
            // 
            this.parCtrl23C3Sub0.LanrovelLayout = Lanrovel.GuiToolbox.Layout.NumericTextBox;
            resources.ApplyResources(this.parCtrl23C3Sub0, "parCtrl23C3Sub0");
            this.parCtrl23C3Sub0.Name = "parCtrl23C3Sub0";
            this.parCtrl23C3Sub0.ParameterId = "I23C3:0";
            this.parCtrl23C3Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // rotarySwitchControl23C3Sub0
            // 
            resources.ApplyResources(this.rotarySwitchControl23C3Sub0, "rotarySwitchControl23C3Sub0");
            this.rotarySwitchControl23C3Sub0.Name = "rotarySwitchControl23C3Sub0";
            this.rotarySwitchControl23C3Sub0.ParameterId = "I23C3:0";
            this.rotarySwitchControl23C3Sub0.ParameterMonitor = this.parameterMonitorComponent;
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
            this.parameterControl_282B_1.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
            this.parameterControl_282B_1.Name = "parameterControl_282B_1";
            this.parameterControl_282B_1.ParameterId = "I282B:1";
            this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_37
            // 
            this.parameterControl_2631_37.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
            this.parameterControl_2631_37.Name = "parameterControl_2631_37";
            this.parameterControl_2631_37.ParameterId = "I2631:37";
            this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // parCtrl23C1Sub4
            // 
            this.parCtrl23C1Sub4.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl23C1Sub4, "parCtrl23C1Sub4");
            this.parCtrl23C1Sub4.Name = "parCtrl23C1Sub4";
            this.parCtrl23C1Sub4.ParameterId = "I23C1:4";
            this.parCtrl23C1Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23C2Sub4
            // 
            this.parCtrl23C2Sub4.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl23C2Sub4, "parCtrl23C2Sub4");
            this.parCtrl23C2Sub4.Name = "parCtrl23C2Sub4";
            this.parCtrl23C2Sub4.ParameterId = "I23C2:4";
            this.parCtrl23C2Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl23C0Sub0
            // 
            this.parCtrl23C0Sub0.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl23C0Sub0, "parCtrl23C0Sub0");
            this.parCtrl23C0Sub0.Name = "parCtrl23C0Sub0";
            this.parCtrl23C0Sub0.ParameterId = "I23C0:0";
            this.parCtrl23C0Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanelFaultReaction
            // 
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub10);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub11);
            this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub1);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabel2);
            resources.ApplyResources(this.expandablePanelFaultReaction, "expandablePanelFaultReaction");
            this.expandablePanelFaultReaction.ExpandedHeight = 165;
            this.expandablePanelFaultReaction.Name = "expandablePanelFaultReaction";
            // 
            // parCtrl2859Sub10
            // 
            this.parCtrl2859Sub10.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl2859Sub10, "parCtrl2859Sub10");
            this.parCtrl2859Sub10.Name = "parCtrl2859Sub10";
            this.parCtrl2859Sub10.ParameterId = "I2859:10";
            this.parCtrl2859Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub11
            // 
            this.parCtrl2859Sub11.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl2859Sub11, "parCtrl2859Sub11");
            this.parCtrl2859Sub11.Name = "parCtrl2859Sub11";
            this.parCtrl2859Sub11.ParameterId = "I2859:11";
            this.parCtrl2859Sub11.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl2859Sub1
            // 
            this.parCtrl2859Sub1.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl2859Sub1, "parCtrl2859Sub1");
            this.parCtrl2859Sub1.Name = "parCtrl2859Sub1";
            this.parCtrl2859Sub1.ParameterId = "I2859:1";
            this.parCtrl2859Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // expandablePanelDataMapping
            // 
            this.expandablePanelDataMapping.Controls.Add(this.fieldbusMappingTableControl);
            this.expandablePanelDataMapping.Controls.Add(this.parameterDialogLabelPdoSelection);
            this.expandablePanelDataMapping.Controls.Add(this.cbxSelectedPdo);
            resources.ApplyResources(this.expandablePanelDataMapping, "expandablePanelDataMapping");
            this.expandablePanelDataMapping.ExpandedHeight = 460;
            this.expandablePanelDataMapping.Name = "expandablePanelDataMapping";
            this.expandablePanelDataMapping.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // fieldbusMappingTableControl
            // 
            resources.ApplyResources(this.fieldbusMappingTableControl, "fieldbusMappingTableControl");
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.NONE;
            this.fieldbusMappingTableControl.MappingParameter = null;
            this.fieldbusMappingTableControl.Name = "fieldbusMappingTableControl";
            this.fieldbusMappingTableControl.ReadOnly = false;
            this.fieldbusMappingTableControl.ShowEdit = true;
            this.fieldbusMappingTableControl.ShowOnlyMappedParameter = false;
            this.fieldbusMappingTableControl.Title = null;
            // 
            // parameterDialogLabelPdoSelection
            // 
            resources.ApplyResources(this.parameterDialogLabelPdoSelection, "parameterDialogLabelPdoSelection");
            this.parameterDialogLabelPdoSelection.Name = "parameterDialogLabelPdoSelection";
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
            // expandablePanelFieldbusCustomWords
            // 
            this.expandablePanelFieldbusCustomWords.Controls.Add(this.panelContainerFieldbusCustomWords);
            resources.ApplyResources(this.expandablePanelFieldbusCustomWords, "expandablePanelFieldbusCustomWords");
            this.expandablePanelFieldbusCustomWords.ExpandedHeight = 815;
            this.expandablePanelFieldbusCustomWords.Name = "expandablePanelFieldbusCustomWords";
            this.expandablePanelFieldbusCustomWords.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // panelContainerFieldbusCustomWords
            // 
            resources.ApplyResources(this.panelContainerFieldbusCustomWords, "panelContainerFieldbusCustomWords");
            this.panelContainerFieldbusCustomWords.Name = "panelContainerFieldbusCustomWords";
            // 
            // expandablePanelDiagnosis
            // 
            this.expandablePanelDiagnosis.Controls.Add(this.panel2);
            resources.ApplyResources(this.expandablePanelDiagnosis, "expandablePanelDiagnosis");
            this.expandablePanelDiagnosis.ExpandedHeight = 225;
            this.expandablePanelDiagnosis.Name = "expandablePanelDiagnosis";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.parCtrl_23C2Sub8);
            this.panel2.Controls.Add(this.ledControl_23C9Sub1);
            this.panel2.Controls.Add(this.parCtrl_23C8Sub1);
            this.panel2.Controls.Add(this.parCtrl_23C2Sub7);
            this.panel2.Controls.Add(this.parCtrl_23C2Sub5);
            this.panel2.Controls.Add(this.parCtrl_23C2Sub3);
            this.panel2.Controls.Add(this.parCtrl_23C2Sub2);
            this.panel2.Controls.Add(this.parCtrl_23C2Sub1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // parCtrl_23C2Sub8
            // 
            resources.ApplyResources(this.parCtrl_23C2Sub8, "parCtrl_23C2Sub8");
            this.parCtrl_23C2Sub8.Name = "parCtrl_23C2Sub8";
            this.parCtrl_23C2Sub8.ParameterId = "I23C2:8";
            this.parCtrl_23C2Sub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl_23C9Sub1
            // 
            this.ledControl_23C9Sub1.BitExpression = null;
            resources.ApplyResources(this.ledControl_23C9Sub1, "ledControl_23C9Sub1");
            this.ledControl_23C9Sub1.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            this.ledControl_23C9Sub1.Name = "ledControl_23C9Sub1";
            this.ledControl_23C9Sub1.ParameterId = null;
            // 
            // parCtrl_23C8Sub1
            // 
            this.parCtrl_23C8Sub1.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl_23C8Sub1, "parCtrl_23C8Sub1");
            this.parCtrl_23C8Sub1.Name = "parCtrl_23C8Sub1";
            this.parCtrl_23C8Sub1.ParameterId = "I23C8:1";
            this.parCtrl_23C8Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_23C2Sub7
            // 
            resources.ApplyResources(this.parCtrl_23C2Sub7, "parCtrl_23C2Sub7");
            this.parCtrl_23C2Sub7.Name = "parCtrl_23C2Sub7";
            this.parCtrl_23C2Sub7.ParameterId = "I23C2:7";
            this.parCtrl_23C2Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_23C2Sub5
            // 
            this.parCtrl_23C2Sub5.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl_23C2Sub5, "parCtrl_23C2Sub5");
            this.parCtrl_23C2Sub5.Name = "parCtrl_23C2Sub5";
            this.parCtrl_23C2Sub5.ParameterId = "I23C2:5";
            this.parCtrl_23C2Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_23C2Sub3
            // 
            this.parCtrl_23C2Sub3.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl_23C2Sub3, "parCtrl_23C2Sub3");
            this.parCtrl_23C2Sub3.Name = "parCtrl_23C2Sub3";
            this.parCtrl_23C2Sub3.ParameterId = "I23C2:3";
            this.parCtrl_23C2Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_23C2Sub2
            // 
            this.parCtrl_23C2Sub2.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl_23C2Sub2, "parCtrl_23C2Sub2");
            this.parCtrl_23C2Sub2.Name = "parCtrl_23C2Sub2";
            this.parCtrl_23C2Sub2.ParameterId = "I23C2:2";
            this.parCtrl_23C2Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parCtrl_23C2Sub1
            // 
            this.parCtrl_23C2Sub1.LanrovelLayout = Lanrovel.GuiToolbox.Layout.ComboBox;
            resources.ApplyResources(this.parCtrl_23C2Sub1, "parCtrl_23C2Sub1");
            this.parCtrl_23C2Sub1.Name = "parCtrl_23C2Sub1";
            this.parCtrl_23C2Sub1.ParameterId = "I23C2:1";
            this.parCtrl_23C2Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x23C9Sub1
            // 
            this.parameterValueComponent0x23C9Sub1.ParameterId = "I23C9:1";
            this.parameterValueComponent0x23C9Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x23C9Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x23C9Sub1_ParameterResultNotified);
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
            // PowerlinkControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelDiagnosis);
            this.Controls.Add(this.expandablePanelFieldbusCustomWords);
            this.Controls.Add(this.expandablePanelDataMapping);
            this.Controls.Add(this.expandablePanelAlarmSuppression);
            this.Controls.Add(this.expandablePanelFaultReaction);
            this.Controls.Add(this.panelTop);
            this.Name = "PowerlinkControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.expandablePanelFaultReaction, 0);
            this.Controls.SetChildIndex(this.expandablePanelAlarmSuppression, 0);
            this.Controls.SetChildIndex(this.expandablePanelDataMapping, 0);
            this.Controls.SetChildIndex(this.expandablePanelFieldbusCustomWords, 0);
            this.Controls.SetChildIndex(this.expandablePanelDiagnosis, 0);
            this.panelTop.ResumeLayout(false);
            this.panel0x23C3Sub0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x23C1Sub4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.expandablePanelFaultReaction.ResumeLayout(false);
            this.expandablePanelDataMapping.ResumeLayout(false);
            this.expandablePanelFieldbusCustomWords.ResumeLayout(false);
            this.expandablePanelDiagnosis.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords.FieldbusCustomWordsControl fieldbusCustomWordsControl;
        private bool initialized;
        private System.Windows.Forms.Panel panelTop;
        private Lanrovel.Services.ApplicationLogic.IApplicationLogic ApplicationLogic { get; set; }
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblRunReverseCCW;
        private System.Windows.Forms.Label lblRunForwardCW;
        private System.Windows.Forms.Label lblStartReverseCCW;
        private System.Windows.Forms.Label lblStartForwardCW;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_282B_1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_37;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl23C3Sub0;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl23C1Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl23C2Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl23C0Sub0;
        private Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox.RotarySwitchControl rotarySwitchControl23C3Sub0;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFaultReaction;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub11;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelDataMapping;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFieldbusCustomWords;
        private System.Windows.Forms.Panel panelContainerFieldbusCustomWords;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub10;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelDiagnosis;
        private System.Windows.Forms.Panel panel2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_23C2Sub8;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_23C9Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_23C8Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_23C2Sub7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_23C2Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_23C2Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_23C2Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl_23C2Sub1;
        private Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl fieldbusMappingTableControl;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelPdoSelection;
        private System.Windows.Forms.ComboBox cbxSelectedPdo;
        public PowerlinkControl()
        {
            InitializeComponent();
        }

        public override void Initialize(Lanrovel.Model.Device.IDevice device, Lanrovel.Gui.ParameterDialogs.IParameterDialogDescription description, Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            this.fieldbusCustomWordsControl = new FieldbusCustomWords.FieldbusCustomWordsControl();
            this.fieldbusCustomWordsControl.Initialize(device, base.ParameterDialogContainer);
            this.panelContainerFieldbusCustomWords.Controls.Add(this.fieldbusCustomWordsControl);
            this.fieldbusCustomWordsControl.Dock = System.Windows.Forms.DockStyle.Top;

            this.pictureBoxInfo0x23C1Sub4.Image = global::Lanrovel.Common.Resources.Icons_16x16.ic_info_16x16;

            if (Engineering.SystemManager.IsInitialized)
            {
                this.WriteAccessProtectionManager = Engineering.SystemManager.GetService<Services.WriteAccessProtection.IWriteAccessProtectionManager>();
                this.ParameterManager = Engineering.SystemManager.GetService<Services.Parameter.IParameterManager>();
            }

            this.cbxSelectedPdo.SelectedIndex = 0;

            if (this.ParameterManager.GetParameter(device, new Model.Parameter.IndexId(0x23C3, 0)) == null)
                this.panel0x23C3Sub0.Visible = false;

            this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

            this.expandablePanelDataMapping.IsExpanded = false;
            this.expandablePanelFieldbusCustomWords.IsExpanded = false;

            lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new Model.Parameter.IndexId(0x2631, 6)) + ", ";
            lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new Model.Parameter.IndexId(0x2631, 7)) + ", ";
            lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new Model.Parameter.IndexId(0x2631, 8)) + ", ";
            lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new Model.Parameter.IndexId(0x2631, 9));
            this.ledControl_23C9Sub1.LabelText = Defines.GetDisplayNameAfterColonOrComplete(device, new Model.Parameter.IndexId(0x23C9, 1));

            this.fieldbusMappingTableControl.ReloadDataStart += FieldbusMappingTableControlOnReloadDataStart;
            this.fieldbusMappingTableControl.ReloadDataFinished += FieldbusMappingTableControlOnReloadDataFinished;

            fieldbusMappingTableControl.Initialize(device, new Model.Parameter.IndexId(0x24E0, 0), 16, 256);
            fieldbusMappingTableControl.ShowEdit = false;
            fieldbusMappingTableControl.RefreshData();

            InitializeAlarmSuppressionPanel(device);

            this.initialized = true;

            this.expandablePanelFaultReaction.IsExpanded = false;
            this.expandablePanelDataMapping.IsExpanded = false;
            this.expandablePanelFieldbusCustomWords.IsExpanded = false;
            this.expandablePanelDiagnosis.IsExpanded = false;
        }

        private void InitializeAlarmSuppressionPanel(Model.Device.IDevice device)
        {
            var smcParameter = Engineering.SystemManager.GetService<Services.Parameter.IParameterManager>().GetParameter(device, new Model.Parameter.IndexId(0x285C, 1));
            var errorList = new AlarmSuppression.ErrorListRetriever(device).GetErrorList();
            bool errorListContainsAlarmSuppressableItem = errorList != null && errorList.Any();
            if (smcParameter != null && errorListContainsAlarmSuppressableItem)
            {
                expandablePanelAlarmSuppression.IsExpanded = false;
                AlarmSuppressionControl.Initialize(device, errorList);
            }
            else
            {
                this.expandablePanelAlarmSuppression.Hide();
            }
        }

        private void FieldbusMappingTableControlOnReloadDataStart(object sender, EventArgs eventArgs)
        {
            this.cbxSelectedPdo.Enabled = false;
        }

        private void FieldbusMappingTableControlOnReloadDataFinished(object sender, EventArgs eventArgs)
        {
            this.cbxSelectedPdo.Enabled = true;
        }

        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender, Model.Device.DeviceEventArgs deviceEventArgs)
        {
            Model.Device.IDevice deviceEventOccursFor = deviceEventArgs.Device;
        }

        public override void OnShow()
        {
            base.OnShow();
            expandablePanel_ExpandedChanged(null, new EventArgs());
        }

        public override void OnHide()
        {
            base.OnHide();

            this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
        }

        private void expandablePanel_ExpandedChanged(object sender, EventArgs e)
        {
            if (this.expandablePanelFieldbusCustomWords.IsExpanded)
            {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        private System.Windows.Forms.ToolTip toolTip1;
        private Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl AlarmSuppressionControl;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x23C9Sub1;
        private System.Windows.Forms.Panel panel0x23C3Sub0;
        private System.Windows.Forms.PictureBox pictureBoxInfo0x23C1Sub4;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelAlarmSuppression;

        private Services.WriteAccessProtection.IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        private Services.Parameter.IParameterManager ParameterManager { get; set; }

        private void cbxSelectedPdo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.initialized)
            {
                return;
            }

            //RPDO1
            if (this.cbxSelectedPdo.SelectedItem.ToString() == "RPDO1")
            {
                this.fieldbusMappingTableControl.MappingParameter = new Model.Parameter.IndexId(0x24E0, 0);
                this.fieldbusMappingTableControl.AppliedPdoType = Gui.CommonDialogs.PdoType.RPDO1;
                this.fieldbusMappingTableControl.RefreshData();
            }
            else if (this.cbxSelectedPdo.SelectedItem.ToString() == "TPDO1") //TPDO1
            {
                this.fieldbusMappingTableControl.MappingParameter = new Model.Parameter.IndexId(0x24E1, 0);
                this.fieldbusMappingTableControl.AppliedPdoType = Gui.CommonDialogs.PdoType.TPDO1;
                this.fieldbusMappingTableControl.RefreshData();
            }
        }

        private void parameterValueComponent0x23C9Sub1_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }
            
            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 0)
            {
                this.ledControl_23C9Sub1.LedState = false;
            }
            else
            {
                this.ledControl_23C9Sub1.LedState = true;
            }
        }
    }
}
