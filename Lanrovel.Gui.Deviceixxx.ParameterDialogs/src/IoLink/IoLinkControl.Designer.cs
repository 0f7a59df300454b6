namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.IoLink
{
    partial class IoLinkControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary> 
        /// Initializes designer variables.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoLinkControl));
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
            this.panelForExpandablePanels = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusCustomWords = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
            this.expandablePanelFieldbusDataMapping = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl0X231DSub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.fieldbusMappingTableControl = new Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl();
            this.parameterDialogLabelAssemblySelection = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.cbxSelectedPdo = new System.Windows.Forms.ComboBox();
            this.expandablePanelAlarmSuppression = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.AlarmSuppressionControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelForExpandablePanels.SuspendLayout();
            this.expandablePanelFieldbusCustomWords.SuspendLayout();
            this.expandablePanelFieldbusDataMapping.SuspendLayout();
            this.expandablePanelAlarmSuppression.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel1);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.pictureBoxWarning);
            this.panelTop.Controls.Add(this.parameterControl_282B_1);
            this.panelTop.Controls.Add(this.parameterControl_2631_37);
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
            this.pictureBoxWarning.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // parameterControl_282B_1
            // 
            this.parameterControl_282B_1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Minimal;
            resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
            this.parameterControl_282B_1.Name = "parameterControl_282B_1";
            this.parameterControl_282B_1.ParameterId = "I282B:1";
            this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_37
            // 
            this.parameterControl_2631_37.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Minimal;
            resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
            this.parameterControl_2631_37.Name = "parameterControl_2631_37";
            this.parameterControl_2631_37.ParameterId = "I2631:37";
            this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelForExpandablePanels
            // 
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelFieldbusCustomWords);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelFieldbusDataMapping);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelAlarmSuppression);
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
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterControl0X231DSub0);
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.fieldbusMappingTableControl);
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterDialogLabelAssemblySelection);
            this.expandablePanelFieldbusDataMapping.Controls.Add(this.cbxSelectedPdo);
            resources.ApplyResources(this.expandablePanelFieldbusDataMapping, "expandablePanelFieldbusDataMapping");
            this.expandablePanelFieldbusDataMapping.ExpandedHeight = 480;
            this.expandablePanelFieldbusDataMapping.Name = "expandablePanelFieldbusDataMapping";
            // 
            // parameterControl0X231DSub0
            // 
            this.parameterControl0X231DSub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Minimal;
            resources.ApplyResources(this.parameterControl0X231DSub0, "parameterControl0X231DSub0");
            this.parameterControl0X231DSub0.Name = "parameterControl0X231DSub0";
            this.parameterControl0X231DSub0.ParameterId = "I231D:0";
            this.parameterControl0X231DSub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // fieldbusMappingTableControl
            // 
            resources.ApplyResources(this.fieldbusMappingTableControl, "fieldbusMappingTableControl");
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.None;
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
            // IoLinkControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForExpandablePanels);
            this.Controls.Add(this.panelTop);
            this.Name = "IoLinkControl";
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
            this.ResumeLayout(false);

        }


        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelForExpandablePanels;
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
        private Gui.CommonDialogs.FieldbusMappingTableControl fieldbusMappingTableControl;
        private ParameterToolbox.ParameterControl parameterControl0X231DSub0;
        private GuiToolbox.ExpandablePanel expandablePanelAlarmSuppression;
        private AlarmSuppression.AlarmSuppressionControl AlarmSuppressionControl;
    }
}
