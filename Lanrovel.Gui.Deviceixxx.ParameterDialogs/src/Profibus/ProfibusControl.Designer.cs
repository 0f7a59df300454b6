#region Usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Profibus
{
    partial class ProfibusControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panelForExpandablePanels;
        private ExpandablePanel expandablePanelFieldbusCustomWords;
        private Panel panelContainerFieldbusCustomWords;
        private ExpandablePanel expandablePanelFieldbusDataMapping;
        private Label labelText1;
        private ParameterControl parameterControl_2341_001;
        private ParameterControl parameterControl_2342_001;
        private Panel panelDependent_2343_000;
        private ParameterControl parameterControl_2343_000;
        private ProfibusDipSwitchControl profibusDipSwitchControl1;
        private Label labelText3;
        private ParameterControl parameterControl_2342_002;
        private FieldbusMappingTableControl fieldbusMappingTableControl;
        private ExpandablePanel expandablePanelFaultReaction;
        private ParameterMonitorComponent parameterMonitorComponentFaultReaction;
        private ParameterControl parameterControl_2342_003;
        private ParameterControl parameterControl_2859_004;
        private ParameterControl parameterControl_2344_001;
        private Label labelText16;
        private ParameterControl parameterControl_2859_003;
        private ParameterControl parameterControl_2859_002;
        private ParameterControl parameterControl_2859_001;
        private Label labelText14;
        private Panel panel1;
        private Label lblRunReverseCCW;
        private Label lblRunForwardCW;
        private Label lblStartReverseCCW;
        private Label lblStartForwardCW;
        private Label label1;
        private PictureBox pictureBoxWarning;
        private ParameterControl parameterControl_282B_1;
        private ParameterControl parameterControl_2631_37;
        private Panel panelTop;
        private ParameterDialogLabel parameterDialogLabelPdoSelection;
        private ComboBox cbxSelectedPdo;
        private ParameterDialogLabel parameterDialogLabel1;
        private PictureBox pictureBoxInfo0x2341Sub1;
        private ToolTip toolTip1;
        private ExpandablePanel expandablePanelAlarmSuppression;
        private AlarmSuppressionControl AlarmSuppressionControl;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.Gui.Deviceixxx.ParameterDialogs.Profibus.ProfibusControl));
            this.panelForExpandablePanels = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusCustomWords = new ExpandablePanel();
            this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusDataMapping = new ExpandablePanel();
            this.fieldbusMappingTableControl = new Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl();
            this.parameterDialogLabelPdoSelection = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.cbxSelectedPdo = new System.Windows.Forms.ComboBox();
            this.expandablePanelAlarmSuppression = new ExpandablePanel();
            this.AlarmSuppressionControl = new AlarmSuppressionControl();
            this.expandablePanelFaultReaction = new ExpandablePanel();
            this.parameterControl_2342_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentFaultReaction = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl_2859_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2344_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText16 = new System.Windows.Forms.Label();
            this.parameterControl_2859_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2859_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2859_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText14 = new System.Windows.Forms.Label();
            this.labelText1 = new System.Windows.Forms.Label();
            this.parameterControl_2341_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2342_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelDependent_2343_000 = new System.Windows.Forms.Panel();
            this.pictureBoxInfo0x2341Sub1 = new System.Windows.Forms.PictureBox();
            this.profibusDipSwitchControl1 = new ProfibusDipSwitchControl();
            this.parameterControl_2343_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText3 = new System.Windows.Forms.Label();
            this.parameterControl_2342_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblRunReverseCCW = new System.Windows.Forms.Label();
            this.lblRunForwardCW = new System.Windows.Forms.Label();
            this.lblStartReverseCCW = new System.Windows.Forms.Label();
            this.lblStartForwardCW = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelTop = new System.Windows.Forms.Panel();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelForExpandablePanels.SuspendLayout();
            this.expandablePanelFieldbusCustomWords.SuspendLayout();
            this.expandablePanelFieldbusDataMapping.SuspendLayout();
            this.expandablePanelAlarmSuppression.SuspendLayout();
            this.expandablePanelFaultReaction.SuspendLayout();
            this.panelDependent_2343_000.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2341Sub1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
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
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterDialogLabelPdoSelection);
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.cbxSelectedPdo);
            resources.ApplyResources(this.expandablePanelFieldbusDataMapping, "expandablePanelFieldbusDataMapping");
            this.expandablePanelFieldbusDataMapping.ExpandedHeight = 525;
            this.expandablePanelFieldbusDataMapping.Name = "expandablePanelFieldbusDataMapping";
            // 
            // fieldbusMappingTableControl
            // 
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.None;
            resources.ApplyResources(this.fieldbusMappingTableControl, "fieldbusMappingTableControl");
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
            this.expandablePanelFaultReaction.Controls.Add(this.parameterControl_2342_003);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterControl_2859_004);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterControl_2344_001);
            this.expandablePanelFaultReaction.Controls.Add(this.labelText16);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterControl_2859_003);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterControl_2859_002);
            this.expandablePanelFaultReaction.Controls.Add(this.parameterControl_2859_001);
            this.expandablePanelFaultReaction.Controls.Add(this.labelText14);
            resources.ApplyResources(this.expandablePanelFaultReaction, "expandablePanelFaultReaction");
            this.expandablePanelFaultReaction.ExpandedHeight = 235;
            this.expandablePanelFaultReaction.Name = "expandablePanelFaultReaction";
            this.expandablePanelFaultReaction.ExpandedChanged += new System.EventHandler(this.expandablePanelFaultReaction_ExpandedChanged);
            // 
            // parameterControl_2342_003
            // 
            resources.ApplyResources(this.parameterControl_2342_003, "parameterControl_2342_003");
            this.parameterControl_2342_003.Name = "parameterControl_2342_003";
            this.parameterControl_2342_003.ParameterId = "I2342:3";
            this.parameterControl_2342_003.ParameterMonitor = this.parameterMonitorComponentFaultReaction;
            // 
            // parameterControl_2859_004
            // 
            this.parameterControl_2859_004.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2859_004, "parameterControl_2859_004");
            this.parameterControl_2859_004.Name = "parameterControl_2859_004";
            this.parameterControl_2859_004.ParameterId = "I2859:4";
            this.parameterControl_2859_004.ParameterMonitor = this.parameterMonitorComponentFaultReaction;
            // 
            // parameterControl_2344_001
            // 
            this.parameterControl_2344_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2344_001, "parameterControl_2344_001");
            this.parameterControl_2344_001.Name = "parameterControl_2344_001";
            this.parameterControl_2344_001.ParameterId = "I2344:1";
            this.parameterControl_2344_001.ParameterMonitor = this.parameterMonitorComponentFaultReaction;
            // 
            // labelText16
            // 
            resources.ApplyResources(this.labelText16, "labelText16");
            this.labelText16.Name = "labelText16";
            // 
            // parameterControl_2859_003
            // 
            this.parameterControl_2859_003.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2859_003, "parameterControl_2859_003");
            this.parameterControl_2859_003.Name = "parameterControl_2859_003";
            this.parameterControl_2859_003.ParameterId = "I2859:3";
            this.parameterControl_2859_003.ParameterMonitor = this.parameterMonitorComponentFaultReaction;
            // 
            // parameterControl_2859_002
            // 
            this.parameterControl_2859_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2859_002, "parameterControl_2859_002");
            this.parameterControl_2859_002.Name = "parameterControl_2859_002";
            this.parameterControl_2859_002.ParameterId = "I2859:2";
            this.parameterControl_2859_002.ParameterMonitor = this.parameterMonitorComponentFaultReaction;
            // 
            // parameterControl_2859_001
            // 
            this.parameterControl_2859_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2859_001, "parameterControl_2859_001");
            this.parameterControl_2859_001.Name = "parameterControl_2859_001";
            this.parameterControl_2859_001.ParameterId = "I2859:1";
            this.parameterControl_2859_001.ParameterMonitor = this.parameterMonitorComponentFaultReaction;
            // 
            // labelText14
            // 
            resources.ApplyResources(this.labelText14, "labelText14");
            this.labelText14.Name = "labelText14";
            // 
            // labelText1
            // 
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";
            // 
            // parameterControl_2341_001
            // 
            this.parameterControl_2341_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2341_001, "parameterControl_2341_001");
            this.parameterControl_2341_001.Name = "parameterControl_2341_001";
            this.parameterControl_2341_001.ParameterId = "I2341:1";
            this.parameterControl_2341_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2342_001
            // 
            this.parameterControl_2342_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2342_001, "parameterControl_2342_001");
            this.parameterControl_2342_001.Name = "parameterControl_2342_001";
            this.parameterControl_2342_001.ParameterId = "I2342:1";
            this.parameterControl_2342_001.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelDependent_2343_000
            // 
            this.panelDependent_2343_000.Controls.Add(this.pictureBoxInfo0x2341Sub1);
            this.panelDependent_2343_000.Controls.Add(this.profibusDipSwitchControl1);
            this.panelDependent_2343_000.Controls.Add(this.parameterControl_2343_000);
            resources.ApplyResources(this.panelDependent_2343_000, "panelDependent_2343_000");
            this.panelDependent_2343_000.Name = "panelDependent_2343_000";
            // 
            // pictureBoxInfo0x2341Sub1
            // 
            resources.ApplyResources(this.pictureBoxInfo0x2341Sub1, "pictureBoxInfo0x2341Sub1");
            this.pictureBoxInfo0x2341Sub1.Name = "pictureBoxInfo0x2341Sub1";
            this.pictureBoxInfo0x2341Sub1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxInfo0x2341Sub1, resources.GetString("pictureBoxInfo0x2341Sub1.ToolTip"));
            // 
            // profibusDipSwitchControl1
            // 
            resources.ApplyResources(this.profibusDipSwitchControl1, "profibusDipSwitchControl1");
            this.profibusDipSwitchControl1.Name = "profibusDipSwitchControl1";
            this.profibusDipSwitchControl1.ParameterId = "I2343:0";
            this.profibusDipSwitchControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2343_000
            // 
            this.parameterControl_2343_000.LanrovelLayout = 5;
            resources.ApplyResources(this.parameterControl_2343_000, "parameterControl_2343_000");
            this.parameterControl_2343_000.Name = "parameterControl_2343_000";
            this.parameterControl_2343_000.ParameterId = "I2343:0";
            this.parameterControl_2343_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelText3
            // 
            resources.ApplyResources(this.labelText3, "labelText3");
            this.labelText3.Name = "labelText3";
            // 
            // parameterControl_2342_002
            // 
            this.parameterControl_2342_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2342_002, "parameterControl_2342_002");
            this.parameterControl_2342_002.Name = "parameterControl_2342_002";
            this.parameterControl_2342_002.ParameterId = "I2342:2";
            this.parameterControl_2342_002.ParameterMonitor = this.parameterMonitorComponent;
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
            this.pictureBoxWarning.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // parameterControl_282B_1
            // 
            this.parameterControl_282B_1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
            this.parameterControl_282B_1.Name = "parameterControl_282B_1";
            this.parameterControl_282B_1.ParameterId = "I282B:1";
            this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_37
            // 
            this.parameterControl_2631_37.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
            this.parameterControl_2631_37.Name = "parameterControl_2631_37";
            this.parameterControl_2631_37.ParameterId = "I2631:37";
            this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.parameterDialogLabel1);
            this.panelTop.Controls.Add(this.parameterControl_2631_37);
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.labelText1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.parameterControl_2341_001);
            this.panelTop.Controls.Add(this.pictureBoxWarning);
            this.panelTop.Controls.Add(this.parameterControl_2342_001);
            this.panelTop.Controls.Add(this.parameterControl_282B_1);
            this.panelTop.Controls.Add(this.panelDependent_2343_000);
            this.panelTop.Controls.Add(this.parameterControl_2342_002);
            this.panelTop.Controls.Add(this.labelText3);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // ProfibusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForExpandablePanels);
            this.Controls.Add(this.panelTop);
            this.Name = "ProfibusControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.panelForExpandablePanels, 0);
            this.panelForExpandablePanels.ResumeLayout(false);
            this.expandablePanelFieldbusCustomWords.ResumeLayout(false);
            this.expandablePanelFieldbusDataMapping.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.ResumeLayout(false);
            this.expandablePanelAlarmSuppression.PerformLayout();
            this.expandablePanelFaultReaction.ResumeLayout(false);
            this.panelDependent_2343_000.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2341Sub1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
